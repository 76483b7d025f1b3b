using System;
using System.Collections.Generic;
using System.Linq;
using CallaLio.Client.Commons.Utils.Date;
using CallaLio.Client.Models.Finance;
using CallaLio.Client.Models.Order;
using CallaLio.Client.Models.Report;
using CallaLio.Client.ViewModels.Order;
using CallaLio.Service;
using CallaLio.Service.AutoGen.Obravan;
using Xunit;

namespace CallaLio.Tests
{
    public class OrderReportTests
    {
        [Fact]
        public void ReportsStartOnTodayAndPickMonthsByNumber()
        {
            // The report view models preselect CommonIntervals[0] while they search DateType.Today.
            var common = DateTypeHelper.InitCommonIntervals();
            Assert.Equal(new[] { DateType.Today, DateType.Yesterday, DateType.LastWeek }, common.Select(i => i.Type).ToArray());
            Assert.Equal("今天", common[0].Name);

            var today = DateTypeHelper.GetStartEndTime(DateType.Today);
            Assert.Equal(DateTime.Today, DateTimeConverer.UnixTimeStampToDateTime(today[0]));
            Assert.Equal(DateTime.Today.AddDays(1).AddSeconds(-1), DateTimeConverer.UnixTimeStampToDateTime(today[1]));

            var months = DateTypeHelper.InitMonthes();
            Assert.Equal(Enumerable.Range(1, 12).ToArray(), months.Select(m => (int)m.Type).ToArray());
            var april = DateTypeHelper.GetStartEndTime(months[3].Type);
            Assert.Equal(new DateTime(DateTime.Now.Year, 4, 30, 23, 59, 59), DateTimeConverer.UnixTimeStampToDateTime(april[1]));
        }

        [Fact]
        public void IncomeRowsNameTheServerKindsAndSinglePayFlags()
        {
            var kinds = new Dictionary<EIncomeKind, string>
            {
                { EIncomeKind.NewCard, "会员开卡" },
                { EIncomeKind.CardCharge, "会员充值" },
                { EIncomeKind.NewTimeCard, "销售次卡" },
                { EIncomeKind.SalesProd, "销售商品" },
                { EIncomeKind.SalesService, "销售服务" },
            };
            foreach (var kind in kinds)
            {
                Assert.Equal(kind.Value, new CashIncome { IncomeKind = (int)kind.Key }.IncomeType);
            }
            Assert.Equal("-", new CashIncome { IncomeKind = 6 }.IncomeType);

            // The detail's pay-type filter sends 32, 64 and 128; a mixed payment has no single name.
            Assert.Equal("现金", new CashIncomeDetail { PayFlag = (int)EPaymentFlag.Cash }.PayType);
            Assert.Equal("刷卡", new CashIncomeDetail { PayFlag = (int)EPaymentFlag.BankCard }.PayType);
            Assert.Equal("扫码", new CashIncomeDetail { PayFlag = (int)EPaymentFlag.OutSP }.PayType);
            Assert.Equal("-", new CashIncomeDetail { PayFlag = (int)(EPaymentFlag.Cash | EPaymentFlag.BankCard) }.PayType);

            var tally = new WalletTally { CreateTime = new DateTime(2024, 5, 6, 7, 8, 9) };
            Assert.Equal("2024-05-06 07:08:09", tally.CreateTimeDes);
            tally.CreateTime = tally.CreateTime.AddDays(1);
            Assert.Equal("2024-05-07 07:08:09", tally.CreateTimeDes);
        }

        [Fact]
        public void AchievementRowsNameBuyersAndStoreOrderTypes()
        {
            Assert.Equal("会员", new AchievementDetail { BuyerType = 3 }.CustomerType);
            Assert.Equal("散客", new AchievementDetail { BuyerType = 1 }.CustomerType);
            Assert.Equal("-", new AchievementDetail { BuyerType = 2 }.CustomerType);

            Assert.Equal("销售商品、服务", new AchievementDetail { OrderType = (int)EStoreOrderType.Normal }.OrderTypeDes);
            Assert.Equal("会员充值", new AchievementDetail { OrderType = (int)EStoreOrderType.ChargeOrder }.OrderTypeDes);
            Assert.Equal("会员开卡", new AchievementDetail { OrderType = (int)EStoreOrderType.CardOrder }.OrderTypeDes);
            Assert.Equal("销售次卡", new AchievementDetail { OrderType = (int)EStoreOrderType.TimeCardOrder }.OrderTypeDes);
            Assert.Equal("-", new AchievementDetail { OrderType = (int)EStoreOrderType.Suspend }.OrderTypeDes);
        }

        [Fact]
        public void OrderStatesSourcesAndPayFlagsAreTheOnesTheServerAndCashierUse()
        {
            // The order list's state filter and the detail windows' headers (1 unpaid, 7 paid, 11 cancelled).
            Assert.Equal((int)EOrderState.StatAwaitingPayment, (int)OrderState.NotOut);
            Assert.Equal((int)EOrderState.StatCompleted, (int)OrderState.SoldOut);
            Assert.Equal((int)EOrderState.StatCancelled, (int)OrderState.Cancelled);
            Assert.Equal(0, (int)OrderState.NotExist);

            // An order's source is the type the cashier submits it with: ordinary, hung, recharge, card, time card.
            Assert.Equal((int)EStoreOrderType.ORDINARY, (int)UseFilterType.MemberPlusWorkNumberPayment);
            Assert.Equal((int)EStoreOrderType.HANG, (int)UseFilterType.ConsumptionPaid);
            Assert.Equal((int)EStoreOrderType.ChargeOrder, (int)UseFilterType.MemberRecharge);
            Assert.Equal((int)EStoreOrderType.CardOrder, (int)UseFilterType.OpenCard);
            Assert.Equal((int)EStoreOrderType.TimeCardOrder, (int)UseFilterType.WorkNumber);

            // The member order flags the cashier writes; a walk-in's flag has neither the card nor the time-card bit.
            const EPaymentFlag money = EPaymentFlag.CASH | EPaymentFlag.ALIPAY | EPaymentFlag.WECHAT;
            Assert.Equal((int)EPaymentFlag.EASYPASS, (int)PayFlagType.MemberDeduction);
            Assert.Equal((int)EPaymentFlag.TIMECARD, (int)PayFlagType.WorkerQuotaUsed);
            Assert.Equal((int)(EPaymentFlag.EASYPASS | EPaymentFlag.TIMECARD), (int)PayFlagType.TimesCardMemberMixed);
            Assert.Equal((int)(money | EPaymentFlag.EASYPASS), (int)PayFlagType.CashPaymentMemberDeduction);
            Assert.Equal((int)(money | EPaymentFlag.EASYPASS | EPaymentFlag.TIMECARD), (int)PayFlagType.TimesCardMixed);
            Assert.Equal(0, (int)money & ((int)PayFlagType.MemberDeduction | (int)PayFlagType.WorkerQuotaUsed));
        }
    }

    [Collection("StandApi")]
    public class CardOrderDetailTests : IDisposable
    {
        private readonly FakeBackEnd _server = new FakeBackEnd();

        public CardOrderDetailTests()
        {
        }

        public void Dispose()
        {
            _server.Dispose();
        }

        private CardORViewModel Open(UseFilterType source, OrderState state, long discount)
        {
            // One reply serves both the member lookup and the card record.
            _server.Reply = "{\"code\":0,\"message\":\"\",\"data\":{\"RealName\":\"王芳\",\"Discount\":" + discount + "," +
                            "\"InitialValue\":50000,\"ChargeAmount\":20000,\"PresentAmount\":3000,\"TotalAmount\":60000," +
                            "\"ChargeBalance\":53000,\"FinalFee\":49900,\"ExpiresTime\":-1,\"OpNmae\":\"小李\",\"Remark\":\"老客\"}}";
            return new CardORViewModel(new StoreOrder
            {
                OrderNumber = "S001", Phone = "13800000000", OrderSource = (int)source, OrderState = (int)state
            });
        }

        [Fact]
        public void CardOrdersShowTheRecordOfTheirKind()
        {
            var open = Open(UseFilterType.OpenCard, OrderState.SoldOut, 0);
            Assert.Equal("card.findRecord", _server.LastForm["api"]);
            Assert.Equal("1", _server.LastForm["cardType"]);
            Assert.Equal("S001", _server.LastForm["orderNo"]);
            Assert.Equal("已收款", open.HeadTitle);
            Assert.True(open.IsVipOrder);
            var row = open.OrderProjects.Single();
            Assert.Equal("会员开卡", row.ConsumeName);
            Assert.Equal("开卡送礼金", row.DiscountDes);
            Assert.Equal(new[] { 500m, 30m, 530m, 499m }, new[] { row.RechargeMoney, row.PresentMoney, row.Balance, row.ActualCost });
            Assert.Equal("永久有效", row.EffectiveDaysDes);
            Assert.Equal("小李", row.ComEmpDes);
            Assert.Equal("老客", open.Remarks);

            var recharge = Open(UseFilterType.MemberRecharge, OrderState.Cancelled, 850);
            Assert.Equal("card.findRechargeRecord", _server.LastForm["api"]);
            Assert.Equal("已取消", recharge.HeadTitle);
            Assert.Equal("开卡享折扣", recharge.OrderProjects[0].DiscountDes);
            Assert.Equal(200m, recharge.OrderProjects[0].RechargeMoney);

            var timeCard = Open(UseFilterType.WorkNumber, OrderState.NotOut, 0);
            Assert.Equal("card.findRecord", _server.LastForm["api"]);
            Assert.Equal("2,3,4", _server.LastForm["cardType"]);
            Assert.Null(timeCard.HeadTitle);
            Assert.False(timeCard.IsVipOrder);
            Assert.Equal("次卡开卡", timeCard.OrderProjects[0].ConsumeName);
            Assert.Equal(600m, timeCard.OrderProjects[0].PresentMoney);
        }
    }
}
