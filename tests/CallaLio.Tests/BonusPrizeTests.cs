using System;
using System.Collections.Generic;
using System.Linq;
using CallaLio.Client.Commons.Settings;
using CallaLio.Client.Commons.Utils.Serializer;
using CallaLio.Client.Models.Activity.EmpBonus;
using CallaLio.Client.ViewModels.Common;
using CallaLio.Service;
using CallaLio.Service.AutoGen;
using CallaLio.Service.AutoGen.Obravan;
using Newtonsoft.Json;
using Xunit;
using EItemType = CallaLio.Service.AutoGen.Obravan.EItemType;
using Result = CallaLio.Service.AutoGen.Obravan.Result;
using ClientPrizeType = CallaLio.Client.Models.Activity.PrizeDraw.EPrizeType;
using ServicePrizeType = CallaLio.Service.AutoGen.Obravan.EPrizeType;

namespace CallaLio.Tests
{
    /// <summary>
    /// Employee bonus and prize draw: the rules their screens rest on that run without WPF. Prize, VisitSetting and
    /// the view models hold Visibility fields, so they cannot load under Mono.
    /// </summary>
    [Collection("StandApi")]
    public class BonusPrizeTests : IDisposable
    {
        private readonly FakeBackEnd _server = new FakeBackEnd();

        public BonusPrizeTests()
        {
            StoreInfoSetting.StoreCode = "S1";
        }

        public void Dispose()
        {
            _server.Dispose();
        }

        /// <summary>The back end's answer: code 0 and the given data.</summary>
        private void Answer(object data)
        {
            _server.Reply = JsonConvert.SerializeObject(new { code = 0, message = "", data });
        }

        [Fact]
        public void PrizeKindsSendTheServiceNumbers()
        {
            // The save sends (int)Type as the prize type, and 2 for a slot whose kind was cleared.
            Assert.Equal((int)ServicePrizeType.Custom, (int)ClientPrizeType.自定义);
            Assert.Equal((int)ServicePrizeType.Coupon, (int)ClientPrizeType.现金券);
            Assert.Equal(ClientPrizeType.现金券, ClientPrizeType.CashCoupon);
            Assert.Equal(2, (int)ServicePrizeType.Thanks);
            Assert.DoesNotContain(2, Enum.GetValues(typeof(ClientPrizeType)).Cast<int>());
        }

        [Fact]
        public void SchemeTreeCheckMarksFollowTheEmployees()
        {
            var root = new BonusEmp { EmpName = "全部员工" };
            var post = new BonusEmp { EmpName = "发型师", Parent = root };
            root.Children.Add(post);
            var first = new BonusEmp { EmpName = "A", EmpId = 1, IsEmp = true, Parent = post };
            var second = new BonusEmp { EmpName = "B", EmpId = 2, IsEmp = true, Parent = post };
            post.Children.Add(first);
            post.Children.Add(second);

            first.IsChecked = true;
            Assert.Null(post.IsChecked);
            Assert.Null(root.IsChecked);

            second.IsChecked = true;
            Assert.True(post.IsChecked);
            Assert.True(root.IsChecked);

            root.IsChecked = false;
            Assert.False(first.IsChecked);
            Assert.False(second.IsChecked);

            post.IsChecked = true;
            Assert.True(first.IsChecked);
            Assert.True(second.IsChecked);

            // An undecided post leaves its employees as they are.
            first.IsChecked = false;
            post.IsChecked = null;
            Assert.False(first.IsChecked);
            Assert.True(second.IsChecked);
        }

        [Fact]
        public void SchemeDialogOffersOnlyStaffOnTheJob()
        {
            var staff = new List<SEmployee>
            {
                new SEmployee { ID = 7, RealName = "A", Name = "发型师", WorkState = 1 },
                new SEmployee { ID = 8, RealName = "B", Name = "发型师", WorkState = 2 },
                new SEmployee { ID = 9, RealName = "C", Name = "助理", WorkState = 1 },
            };
            Answer(new Result { ErrCode = 0, Data = JsonConvert.SerializeObject(staff) });

            var onJob = DomainDataHelper.GetEmployees(true);

            Assert.Equal("merchant.getEmployeeList", _server.LastForm["api"]);
            Assert.Equal("S1", _server.LastForm["storeCode"]);
            Assert.Equal(new[] { 7, 9 }, onJob.Select(e => e.Id));
            Assert.Equal(new[] { 1, 2 }, onJob.Select(e => e.OrderNumber));
            Assert.Equal(new[] { "发型师", "助理" }, onJob.Select(e => e.Post));
            Assert.Equal(new[] { "A", "C" }, onJob.Select(e => e.Name));
            Assert.Equal(3, DomainDataHelper.GetEmployees(false).Count);

            Answer(new Result { ErrCode = 4, ErrMsg = "no", Data = JsonConvert.SerializeObject(staff) });
            Assert.Empty(DomainDataHelper.GetEmployees(true));
        }

        [Fact]
        public void PrizeCouponChoicesAreTheStoresCashCoupons()
        {
            var coupons = new List<SDisCoupon>
            {
                new SDisCoupon { Coupon = new SCoupon { ID = 11, Subject = "10元券", TotalCount = 100, RestCount = 40 } },
                new SDisCoupon { Coupon = null },
                new SDisCoupon { Coupon = new SCoupon { ID = 12, Subject = "20元券", TotalCount = 5, RestCount = 5 } },
            };
            Answer(new SPagingResult { ErrCode = 0, Data = JsonConvert.SerializeObject(coupons) });

            var choices = DomainDataHelper.GetCashCoupons(1);

            Assert.Equal("coupon.pagingCouponOfStore", _server.LastForm["api"]);
            Assert.Equal("2", _server.LastForm["couponType"]);
            var paging = _server.LastForm["params"].DeserializeFromJson<SPagingParams>();
            Assert.Equal("1", paging.Opt["state"]);
            Assert.Equal(new[] { 11, 12 }, choices.Select(c => c.Id));
            Assert.Equal(new[] { "10元券", "20元券" }, choices.Select(c => c.Title));

            Answer(new SPagingResult { ErrCode = 1, Data = JsonConvert.SerializeObject(coupons) });
            Assert.Empty(DomainDataHelper.GetCashCoupons(1));
        }

        [Fact]
        public void VisitServicesCarryTheirSearchLetters()
        {
            var items = new List<SItemResult>
            {
                new SItemResult { ItemId = 3, Title = "洗剪吹", ShortLetter = "XJC", Price = 3800 },
                new SItemResult { ItemId = 5, Title = "烫发", ShortLetter = "TF", Price = 19900 },
            };
            Answer(new SPagingResult { ErrCode = 0, Data = JsonConvert.SerializeObject(items) });

            var services = DomainDataHelper.GetServices();

            Assert.Equal("shop.queryItem", _server.LastForm["api"]);
            Assert.Equal(((int)EItemType.Service).ToString(), _server.LastForm["productType"]);
            Assert.Equal(new[] { 3, 5 }, services.Select(s => s.Id));
            Assert.Equal(new[] { 1, 2 }, services.Select(s => s.OrderNumber));
            Assert.Equal(new[] { "XJC", "TF" }, services.Select(s => s.FirstLetters));
            Assert.Equal(new[] { 38m, 199m }, services.Select(s => s.Price));
        }

        [Fact]
        public void BonusAnalysisPageCarriesItsTimeRange()
        {
            var rows = new List<SEmpBonusChart> { new SEmpBonusChart { EmpId = 7, EmpName = "A", TotalConsumeAmount = 12345, TotalBonusAmount = 250 } };
            Answer(new SPagingResult
            {
                ErrCode = 0,
                Data = JsonConvert.SerializeObject(rows),
                Extra = new Dictionary<string, string> { { "beginTime", "1530374400" }, { "overTime", "1530460799" } }
            });

            var response = StandApi.SinglePost<SPagingResult>("mod-eb-store.empBonusSummaryChart", new Dictionary<string, string>());
            var sums = response.Data.Data.DeserializeFromJson<List<SEmpBonusChart>>();

            // The detail window asks for the employee's tickets within this range.
            Assert.Equal("1530374400", response.Data.Extra["beginTime"]);
            Assert.Equal("1530460799", response.Data.Extra["overTime"]);
            Assert.Equal(7, sums[0].EmpId);
            Assert.Equal(12345L, sums[0].TotalConsumeAmount);
            Assert.Equal(250L, sums[0].TotalBonusAmount);
        }
    }
}
