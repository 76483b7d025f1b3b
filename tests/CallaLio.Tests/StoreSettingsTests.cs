using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using CallaLio.Client.Commons.Settings;
using CallaLio.Client.Commons.Utils.Registry;
using CallaLio.Client.Commons.Utils.Serializer;
using CallaLio.Client.Models.MainWindow;
using CallaLio.Client.Models.StoreManager;
using CallaLio.Client.ViewModels.Common;
using CallaLio.Client.ViewModels.StoreManager;
using CallaLio.Service;
using CallaLio.Service.AutoGen.Obravan;
using Xunit;

namespace CallaLio.Tests
{
    [Collection("StandApi")]
    public class StoreSettingsTests : IDisposable
    {
        private readonly FakeBackEnd _server = new FakeBackEnd();

        public StoreSettingsTests()
        {
            StoreInfoSetting.StoreCode = "S001";
        }

        public void Dispose()
        {
            _server.Dispose();
        }

        /// <summary>
        /// The back end's envelope: data is a result whose Data field holds the list as JSON text.
        /// </summary>
        private static string Wrapped(int errCode, string listJson)
        {
            return "{\"code\":0,\"message\":\"\",\"data\":{\"ErrCode\":" + errCode + ",\"ErrMsg\":\"e\",\"Data\":"
                   + Newtonsoft.Json.JsonConvert.SerializeObject(listJson) + "}}";
        }

        [Fact]
        public void EmployeesOnTheJobAreKeptAndNumberedWithWagesReadFromCents()
        {
            _server.Reply = Wrapped(0, "[" +
                "{\"ID\":7,\"RealName\":\"张三\",\"Name\":\"店长\",\"JobRole\":2,\"WorkState\":3,\"Sex\":1,\"LowWage\":100000}," +
                "{\"ID\":8,\"RealName\":\"李四\",\"Name\":\"技师\",\"JobRole\":5,\"WorkState\":1,\"Sex\":2,\"Cashier\":1,\"LowWage\":350050,\"Phone\":\"13812345678\",\"WorkId\":\"A8\"}]");

            var onJob = DomainDataHelper.GetEmployees();

            Assert.Equal("merchant.getEmployeeList", _server.LastForm["api"]);
            Assert.Equal("S001", _server.LastForm["storeCode"]);
            var employee = Assert.Single(onJob);
            Assert.Equal(8, employee.Id);
            Assert.Equal(1, employee.OrderNumber);
            Assert.Equal("技师", employee.Post);
            Assert.Equal(5, employee.PostId);
            Assert.Equal(3500.50m, employee.Salary);
            Assert.Equal(2, employee.Sex);
            Assert.Equal(1, employee.JobState);
            Assert.Equal("A8", employee.JobNumber);

            var all = DomainDataHelper.GetEmployees(false);
            Assert.Equal(new[] { 1, 2 }, all.Select(e => e.OrderNumber));
            Assert.Equal(3, all[0].JobState);

            _server.Reply = Wrapped(5, "[{\"ID\":9,\"WorkState\":1}]");
            Assert.Empty(DomainDataHelper.GetEmployees(false));
        }

        [Fact]
        public void ServicesAreTheServiceItemsWithTheirPricingMode()
        {
            _server.Reply = Wrapped(0, "[{\"ItemId\":3,\"Title\":\"洗剪吹\",\"ShortLetter\":\"XJC\",\"Price\":5800,\"PriceBasis\":3,\"AwardBasis\":2}]");

            var services = DomainDataHelper.GetServices();

            Assert.Equal("shop.queryItem", _server.LastForm["api"]);
            Assert.Equal(((int)EItemType.Service).ToString(), _server.LastForm["productType"]);
            var service = Assert.Single(services);
            Assert.Equal(3, service.Id);
            Assert.Equal(1, service.OrderNumber);
            Assert.Equal(58m, service.Price);
            Assert.Equal(3, service.VipPiceType);
            Assert.Equal(2, service.CommissionSetting);
            Assert.Equal("XJC", service.FirstLetters);

            _server.Reply = "{\"code\":0,\"message\":\"\",\"data\":null}";
            Assert.Empty(DomainDataHelper.GetServices());
        }

        [Fact]
        public void CardTypesReadTheirDiscountOrBonusAndStoredFlag()
        {
            _server.Reply = Wrapped(0, "[" +
                "{\"Id\":1,\"CardName\":\"金卡\",\"CardFlag\":3,\"SalePrice\":100000,\"Rate\":{\"PromBy\":2,\"PromDiscount\":850,\"PromBonus\":9900}}," +
                "{\"Id\":2,\"CardName\":\"银卡\",\"CardFlag\":1,\"SalePrice\":50000,\"Rate\":{\"PromBy\":3,\"PromDiscount\":1000,\"PromBonus\":10000}}," +
                "{\"Id\":3,\"CardName\":\"折扣卡\",\"CardFlag\":2,\"SalePrice\":0}]");

            var types = DomainDataHelper.GetVipTypes(ECardKind.StoreCard);

            Assert.Equal("merchant.queryMchCardList", _server.LastForm["api"]);
            Assert.Equal("1", _server.LastForm["kind"]);
            Assert.Equal(3, types.Count);
            Assert.Equal(8.5m, types[0].Discount);
            Assert.Equal("开卡享折扣8.5折", types[0].DiscountDes);
            Assert.Equal(100m, types[1].Discount);
            Assert.Equal("开卡送礼金100元", types[1].DiscountDes);
            Assert.Equal(500m, types[1].Price);
            Assert.Equal(string.Empty, types[2].DiscountDes);
            Assert.Equal(new[] { true, true, false }, types.Select(t => t.IsStoreCard));

            // The flags the card type dialog saves read back as the kind it saved.
            Assert.True(DomainDataHelper.IsStoreCard((int)ECardFlag.StoreCard_StoreUsed));
            Assert.True(DomainDataHelper.IsStoreCard((int)ECardFlag.StoreCard_Open));
            Assert.False(DomainDataHelper.IsStoreCard((int)ECardFlag.CashCard_CashUsed));
        }

        [Fact]
        public void TimeCardTypesWithoutExpiryAreForeverAndTheirItemsKeepKindAndPrices()
        {
            _server.Reply = Wrapped(0, "[" +
                "{\"Id\":4,\"CardName\":\"十次卡\",\"SalePrice\":80000,\"InitialValue\":10,\"ExpiresDay\":0}," +
                "{\"Id\":5,\"CardName\":\"月卡\",\"SalePrice\":30000,\"InitialValue\":4,\"ExpiresDay\":30}]");

            var types = DomainDataHelper.GetTimeCardTypes();

            Assert.Equal(((int)ECardKind.TimeCard).ToString(), _server.LastForm["kind"]);
            Assert.True(types[0].IsForever);
            Assert.Equal("永久有效", types[0].EffectiveDes);
            Assert.Equal(10, types[0].Amount);
            Assert.False(types[1].IsForever);
            Assert.Equal("自办卡之日起30天有效", types[1].EffectiveDes);
            Assert.Equal(300m, types[1].Price);

            _server.Reply = "{\"code\":0,\"message\":\"\",\"data\":{\"Id\":5,\"Items\":[" +
                "{\"CardItemId\":11,\"ItemId\":3,\"ItemKind\":2,\"ItemTitle\":\"洗剪吹\",\"Quota\":4,\"UnitPrice\":10000,\"FinalPrice\":7500,\"TotalAmount\":30000}]}}";

            var item = Assert.Single(DomainDataHelper.SearchTimeCardItems(5));

            Assert.Equal("merchant.getMchCard", _server.LastForm["api"]);
            Assert.Equal("5", _server.LastForm["id"]);
            Assert.Equal((int)ProjectTimeCardInventoryType.Service, item.Type);
            Assert.Equal(3, item.TypeId);
            Assert.Equal(100m, item.Price);
            Assert.Equal(75m, item.TimeCardPrice);
            Assert.Equal(4, item.Amount);
            Assert.Equal(300m, item.SumMoney);
        }

        [Fact]
        public void SeatsSavedAsDisabledReadBackAsDisabled()
        {
            Assert.Equal((int)ConsumePlaceStatus.Disuse, (int)AreaStatusEnum.Disabled);
            Assert.NotEqual((int)ConsumePlaceStatus.InnerUse, (int)AreaStatusEnum.Disabled);
        }

        [Fact]
        public void AnnualFeesStartEnabledAndTellTheViewWhenTheyChange()
        {
            var fees = new AnnualFees { Years = 1 };
            var changed = new List<string>();
            ((INotifyPropertyChanged)fees).PropertyChanged += (s, e) => changed.Add(e.PropertyName);

            Assert.True(fees.IsEnabled);
            Assert.True(fees.IsOneYear);
            Assert.False(new AnnualFees { Years = 3 }.IsOneYear);

            fees.IsEnabled = false;
            fees.IsSelected = true;
            Assert.Equal(new[] { "IsEnabled", "IsSelected" }, changed);
        }

        [Fact]
        public void SystemSettingFlagsRoundTripThroughTheXmlFile()
        {
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                XmlSerializerHelper.SerializerToFile(file, new SystemSetting { IsAutoStart = true, IsHiddenTray = false, IsNoticeChange = true });

                var loaded = XmlSerializerHelper.DeserializeFromFile<SystemSetting>(file);

                Assert.True(loaded.IsAutoStart);
                Assert.False(loaded.IsHiddenTray);
                Assert.True(loaded.IsNoticeChange);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void AutoStartAddsKeepsAndRemovesItsRunValue()
        {
            // Mono keeps the registry in files under the user's home; a unique name leaves nothing behind.
            var name = "CallaLio.Tests." + Guid.NewGuid().ToString("N");
            const string run = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run";

            Assert.False(AutoStartHelper.SetAutoStart(name, false));

            Assert.True(AutoStartHelper.SetAutoStart(name, true));
            Assert.True(AutoStartHelper.SetAutoStart(name, true));
            using (var key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(run))
            {
                Assert.True(File.Exists((string)key.GetValue(name)));
            }

            Assert.True(AutoStartHelper.SetAutoStart(name, false));
            using (var key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(run))
            {
                Assert.DoesNotContain(name, key.GetValueNames());
            }
            Assert.False(AutoStartHelper.SetAutoStart(name, false));
        }
    }
}
