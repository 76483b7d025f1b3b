/*
 * Tests member handling in the client. It checks that a deep copy of a time-card member's projects
 * can be edited without changing the member. It checks how a phone lookup reply fills the member
 * form. It also checks when an import may start, which it reads through ImportViewModel's private
 * members by reflection. The back-end tests share a fake server and a static store code, so they
 * run in the same serial collection as the store settings tests.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using CallaLio.Client.Commons.Settings;
using CallaLio.Client.Commons.Utils;
using CallaLio.Client.Models.Common;
using CallaLio.Client.Models.VipManager;
using CallaLio.Client.ViewModels.Common;
using CallaLio.Client.ViewModels.VipManager;
using CallaLio.Service;
using Xunit;

namespace CallaLio.Tests
{
    public class VipManagerModelTests
    {
        [Fact]
        public void AnEditedCopyOfTheProjectsLeavesTheMemberAlone()
        {
            var member = new TimeCardMember();
            member.PresentProjects.Add(new TimeCardTypeProject { CardItemId = 7, TypeId = 3, Type = 2, Name = "烫发", Price = 19.99m, TimeCardPrice = 15m, Amount = 3 });

            // Editing the copy's Amount leaves the original at 3. SumPrice follows Price times
            // Amount, so 19.99 × 3 = 59.97 and 19.99 × 5 = 99.95, and TimeCardPrice has no effect
            // on it.
            var copy = DeepClone.DeepCopy(member.PresentProjects);
            copy[0].Amount = 5;

            var kept = member.PresentProjects[0];
            Assert.Equal(3, kept.Amount);
            Assert.Equal(59.97m, kept.SumPrice);
            Assert.Equal(7, copy[0].CardItemId);
            Assert.Equal(15m, copy[0].TimeCardPrice);
            Assert.Equal(99.95m, copy[0].SumPrice);
        }
    }

    [Collection("StandApi")]
    public class VipManagerBackEndTests : IDisposable
    {
        private readonly FakeBackEnd _server = new FakeBackEnd();

        public VipManagerBackEndTests()
        {
            StoreInfoSetting.StoreCode = "S1";
        }

        public void Dispose()
        {
            _server.Dispose();
        }

        [Fact]
        public void APhoneLookupFillsTheMemberForm()
        {
            _server.Reply = "{\"code\":0,\"message\":\"\",\"data\":{\"Id\":8,\"Cusid\":9,\"RealName\":\"小红\",\"Sex\":2,\"Birthday\":\"1990-01-02\"," +
                "\"Discount\":0,\"CusType\":1,\"Balance\":12345,\"Giftmoney\":500,\"CardFlag\":3,\"CusPayState\":1}}";

            var member = DomainDataHelper.SearchCardBaseInfo("13800000000");

            Assert.Equal("card.findPhone", _server.LastForm["api"]);
            Assert.Equal("13800000000", _server.LastForm["phone"]);
            // This lookup sends the store code under the field name shopCode, not storeCode.
            Assert.Equal("S1", _server.LastForm["shopCode"]);
            Assert.Equal("小红", member.Name);
            Assert.Equal("女", member.SexDes);
            Assert.Equal(new DateTime(1990, 1, 2), member.Birthday);
            // A discount of 0 is read as 10, and 850 is read as 8.5. Balance 12345 becomes 123.45
            // and Giftmoney 500 becomes 5.
            Assert.Equal(10m, member.Disocunt);
            Assert.Equal(123.45m, member.Balance);
            Assert.Equal(5m, member.PresentMoney);
            Assert.True(member.IsStoreCard);
            Assert.True(member.IsPasswordEnabled);

            // Sex 0 gives no description and an empty Birthday gives null. The changed CusType and
            // CardFlag clear both the store-card flag and the password flag.
            _server.Reply = "{\"code\":0,\"message\":\"\",\"data\":{\"Sex\":0,\"Birthday\":\"\",\"Discount\":850,\"CusType\":2,\"Balance\":7,\"CardFlag\":2}}";
            member = DomainDataHelper.SearchCardBaseInfo("13800000000");
            Assert.Null(member.SexDes);
            Assert.Null(member.Birthday);
            Assert.Equal(8.5m, member.Disocunt);
            Assert.Equal(7m, member.Balance);
            Assert.False(member.IsStoreCard);
            Assert.False(member.IsPasswordEnabled);

            _server.Reply = "{\"code\":0,\"message\":\"\",\"data\":null}";
            // When data is null, the lookup returns null.
            Assert.Null(DomainDataHelper.SearchCardBaseInfo("13800000000"));
        }

        private Tuple<bool, string> ImportState(ImportViewModel vm)
        {
            // The private server URL is pointed at the fake server with its trailing slash
            // removed, and then the private CheckImportState is invoked directly.
            typeof(ImportViewModel).GetField("_serverUrl", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(vm, _server.Url.TrimEnd('/'));
            return (Tuple<bool, string>)typeof(ImportViewModel).GetMethod("CheckImportState", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(vm, null);
        }

        private static int Count(ImportViewModel vm, string name)
        {
            return (int)typeof(ImportViewModel).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(vm);
        }

        [Fact]
        public void AnImportMayStartOnlyWhenTheLastOneIsDone()
        {
            var vm = new ImportViewModel();

            // This reply has no code/message/data envelope: ErrCode and the double-encoded Data
            // sit at the top level.
            _server.Reply = "{\"ErrCode\":0,\"Data\":\"[{\\\"success_number\\\":115,\\\"total_number\\\":120,\\\"state\\\":2,\\\"mq_state\\\":\\\"2\\\"}]\"}";
            Assert.Equal(Tuple.Create(true, ""), ImportState(vm));
            Assert.Equal(115, Count(vm, "_successCount"));
            // The failed count is total minus successes, so 120 − 115 = 5.
            Assert.Equal(5, Count(vm, "_failedCount"));

            _server.Reply = "{\"ErrCode\":0,\"Data\":\"[{\\\"success_number\\\":1,\\\"total_number\\\":9,\\\"state\\\":\\\"2\\\",\\\"mq_state\\\":\\\"1\\\"}]\"}";
            // While mq_state is "1", the check reports that the import is still running and leaves
            // the counts from the last check unchanged. A state given as a string is also
            // accepted.
            Assert.Equal(Tuple.Create(false, "数据正在导入，请稍后"), ImportState(vm));
            Assert.Equal(115, Count(vm, "_successCount"));

            _server.Reply = "{\"ErrCode\":0,\"Data\":\"[{\\\"state\\\":\\\"2\\\"}]\"}";
            // A row without mq_state gives the data error message.
            Assert.Equal(Tuple.Create(false, "数据异常"), ImportState(vm));

            _server.Reply = "{\"ErrCode\":0,\"Data\":\"[]\"}";
            // An empty list means no import has been recorded, so a new one may start.
            Assert.Equal(Tuple.Create(true, ""), ImportState(vm));

            _server.Reply = "{\"ErrCode\":4,\"ErrMsg\":\"门店不存在\"}";
            // A non-zero ErrCode passes ErrMsg through as the reason.
            Assert.Equal(Tuple.Create(false, "门店不存在"), ImportState(vm));
        }
    }
}
