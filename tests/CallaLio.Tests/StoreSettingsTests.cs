/*
 * Tests how the client reads the store's employees, service items and time-card types from a fake
 * back end, and how it adds and removes a per-user auto-start value in the registry. Each back-end
 * test sets the fake server's canned reply, calls one DomainDataHelper method, and then checks
 * both the form fields that were sent and the converted list that comes back. The store code is
 * set in the constructor before any call, because the request forms carry it. The server is
 * disposed after each test.
 */
using System;
using System.IO;
using System.Linq;
using CallaLio.Client.Commons.Settings;
using CallaLio.Client.Commons.Utils.Registry;
using CallaLio.Client.ViewModels.Common;
using CallaLio.Service;
using CallaLio.Service.AutoGen.Obravan;
using Xunit;

namespace CallaLio.Tests
{
    /// <summary>
    /// Tests in one xUnit collection never run in parallel, and these tests share the static store
    /// code and the fake server, so they must run one at a time.
    /// </summary>
    [Collection("StandApi")]
    public class StoreSettingsTests : IDisposable
    {
        private readonly FakeBackEnd _server = new FakeBackEnd();

        public StoreSettingsTests()
        {
            // This is a static setting and every back-end request reads it, which is why it is set
            // again before each test.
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
            // SerializeObject turns the list text into a quoted, escaped JSON string, so the list
            // is encoded twice. For example, [] becomes "[]" inside the Data field.
            return "{\"code\":0,\"message\":\"\",\"data\":{\"ErrCode\":" + errCode + ",\"ErrMsg\":\"e\",\"Data\":"
                   + Newtonsoft.Json.JsonConvert.SerializeObject(listJson) + "}}";
        }

        [Fact]
        public void EmployeesOnTheJobAreKeptAndNumberedWithWagesReadFromCents()
        {
            // The employee settings, the cashier's commission staff and the bonus scheme dialog list these.
            _server.Reply = Wrapped(0, "[" +
                "{\"ID\":7,\"RealName\":\"张三\",\"Name\":\"店长\",\"JobRole\":2,\"WorkState\":3,\"Sex\":1,\"LowWage\":100000}," +
                "{\"ID\":8,\"RealName\":\"李四\",\"Name\":\"技师\",\"JobRole\":5,\"WorkState\":1,\"Sex\":2,\"Cashier\":1,\"LowWage\":350050,\"Phone\":\"13812345678\",\"WorkId\":\"A8\",\"ShortLetter\":\"LS\"}," +
                "{\"ID\":9,\"RealName\":\"王五\",\"Name\":\"助理\",\"JobRole\":4,\"WorkState\":1}]");

            // With no argument, the employee with WorkState 3 is dropped and only the two with
            // WorkState 1 are kept. OrderNumber then counts the kept rows from 1.
            var onJob = DomainDataHelper.GetEmployees();

            Assert.Equal("merchant.getEmployeeList", _server.LastForm["api"]);
            Assert.Equal("S001", _server.LastForm["storeCode"]);
            Assert.Equal(new[] { 8, 9 }, onJob.Select(e => e.Id));
            Assert.Equal(new[] { 1, 2 }, onJob.Select(e => e.OrderNumber));
            var employee = onJob[0];
            Assert.Equal("李四", employee.Name);
            Assert.Equal("LS", employee.FirstLetters);
            Assert.Equal("技师", employee.Post);
            Assert.Equal(5, employee.PostId);
            // The wage arrives in cents, so 350050 becomes 3500.50.
            Assert.Equal(3500.50m, employee.Salary);
            Assert.Equal(2, employee.Sex);
            Assert.Equal(1, employee.JobState);
            Assert.Equal("A8", employee.JobNumber);

            // Passing false keeps every row, including the one with WorkState 3, and renumbers all
            // three from 1.
            var all = DomainDataHelper.GetEmployees(false);
            Assert.Equal(new[] { 1, 2, 3 }, all.Select(e => e.OrderNumber));
            Assert.Equal(3, all[0].JobState);

            // A non-zero ErrCode gives an empty list even though Data still holds a row.
            _server.Reply = Wrapped(5, "[{\"ID\":9,\"WorkState\":1}]");
            Assert.Empty(DomainDataHelper.GetEmployees(false));
        }

        [Fact]
        public void ServicesAreTheServiceItemsWithTheirPricingMode()
        {
            // The service settings and the bonus follow-up visit settings list these.
            _server.Reply = Wrapped(0, "[{\"ItemId\":3,\"Title\":\"洗剪吹\",\"ShortLetter\":\"XJC\",\"Price\":5800,\"PriceBasis\":3,\"AwardBasis\":2}," +
                "{\"ItemId\":5,\"Title\":\"烫发\",\"ShortLetter\":\"TF\",\"Price\":19900}]");

            var services = DomainDataHelper.GetServices();

            Assert.Equal("shop.queryItem", _server.LastForm["api"]);
            Assert.Equal(((int)EItemType.Service).ToString(), _server.LastForm["productType"]);
            Assert.Equal(new[] { 3, 5 }, services.Select(s => s.Id));
            Assert.Equal(new[] { 1, 2 }, services.Select(s => s.OrderNumber));
            var service = services[0];
            // A price of 5800 cents becomes 58. PriceBasis and AwardBasis map to the pricing mode
            // and the commission setting.
            Assert.Equal(58m, service.Price);
            Assert.Equal(3, service.VipPiceType);
            Assert.Equal(2, service.CommissionSetting);
            Assert.Equal(new[] { "XJC", "TF" }, services.Select(s => s.FirstLetters));

            _server.Reply = "{\"code\":0,\"message\":\"\",\"data\":null}";
            // When data is null, the result is an empty list rather than null.
            Assert.Empty(DomainDataHelper.GetServices());
        }

        [Fact]
        public void TimeCardTypesWithoutExpiryAreForever()
        {
            _server.Reply = Wrapped(0, "[" +
                "{\"Id\":4,\"CardName\":\"十次卡\",\"SalePrice\":80000,\"InitialValue\":10,\"ExpiresDay\":0}," +
                "{\"Id\":5,\"CardName\":\"月卡\",\"SalePrice\":30000,\"InitialValue\":4,\"ExpiresDay\":30}]");

            var types = DomainDataHelper.GetTimeCardTypes();

            Assert.Equal(((int)ECardKind.TimeCard).ToString(), _server.LastForm["kind"]);
            // An ExpiresDay of 0 marks the card as forever valid and gives it the fixed forever
            // text. An ExpiresDay of 30 puts the day count into the description instead.
            Assert.True(types[0].IsForever);
            Assert.Equal("永久有效", types[0].EffectiveDes);
            Assert.Equal(10, types[0].Amount);
            Assert.False(types[1].IsForever);
            Assert.Equal("自办卡之日起30天有效", types[1].EffectiveDes);
            // A SalePrice of 30000 cents becomes 300.
            Assert.Equal(300m, types[1].Price);
        }

        [Fact]
        public void AutoStartAddsKeepsAndRemovesItsRunValue()
        {
            // Mono keeps the registry in files under the user's home; a unique name leaves nothing behind.
            var name = "CallaLio.Tests." + Guid.NewGuid().ToString("N");
            const string run = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run";

            // Removing a value that is not there returns false.
            Assert.False(AutoStartHelper.SetAutoStart(name, false));

            Assert.True(AutoStartHelper.SetAutoStart(name, true));
            // Adding the same value a second time still returns true.
            Assert.True(AutoStartHelper.SetAutoStart(name, true));
            using (var key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(run))
            {
                // The Run value must name a file that exists on disk.
                Assert.True(File.Exists((string)key.GetValue(name)));
            }

            Assert.True(AutoStartHelper.SetAutoStart(name, false));
            using (var key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(run))
            {
                Assert.DoesNotContain(name, key.GetValueNames());
            }
            // After the value is removed, a second removal reports false again.
            Assert.False(AutoStartHelper.SetAutoStart(name, false));
        }
    }
}
