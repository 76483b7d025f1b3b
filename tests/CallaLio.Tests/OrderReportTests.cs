/*
 * Checks how order and report models turn the server's integer codes into Chinese labels, with "-"
 * for any code or flag mix they do not name. It also checks how the card-order detail view model
 * loads its record. Building a CardORViewModel posts to the fake back end straight away. The test
 * then reads the last form sent to see which API and card kind were asked for. It also checks the
 * single row built from the reply, whose cent amounts show in yuan.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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
        public void CashIncomeReportNamesTheServerKindsAndSinglePayFlags()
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
            // Kind 6 is outside the five named kinds, so it falls back to "-".
            Assert.Equal("-", new CashIncome { IncomeKind = 6 }.IncomeType);

            // The detail's pay-type filter sends 32, 64 and 128; a mixed payment has no single name.
            Assert.Equal("现金", new CashIncomeDetail { PayFlag = (int)EPaymentFlag.Cash }.PayType);
            Assert.Equal("刷卡", new CashIncomeDetail { PayFlag = (int)EPaymentFlag.BankCard }.PayType);
            Assert.Equal("扫码", new CashIncomeDetail { PayFlag = (int)EPaymentFlag.OutSP }.PayType);
            // Pay flags are bit values; Cash | BankCard has no single name and gives "-".
            Assert.Equal("-", new CashIncomeDetail { PayFlag = (int)(EPaymentFlag.Cash | EPaymentFlag.BankCard) }.PayType);
        }

        [Fact]
        public void AchievementDetailNamesBuyersAndStoreOrderTypes()
        {
            Assert.Equal("会员", new AchievementDetail { BuyerType = 3 }.CustomerType);
            Assert.Equal("散客", new AchievementDetail { BuyerType = 1 }.CustomerType);
            // Only buyer types 3 and 1 have names; type 2 shows "-".
            Assert.Equal("-", new AchievementDetail { BuyerType = 2 }.CustomerType);

            Assert.Equal("销售商品、服务", new AchievementDetail { OrderType = (int)EStoreOrderType.Normal }.OrderTypeDes);
            Assert.Equal("会员充值", new AchievementDetail { OrderType = (int)EStoreOrderType.ChargeOrder }.OrderTypeDes);
            Assert.Equal("会员开卡", new AchievementDetail { OrderType = (int)EStoreOrderType.CardOrder }.OrderTypeDes);
            Assert.Equal("销售次卡", new AchievementDetail { OrderType = (int)EStoreOrderType.TimeCardOrder }.OrderTypeDes);
            Assert.Equal("-", new AchievementDetail { OrderType = (int)EStoreOrderType.Suspend }.OrderTypeDes);
        }
    }

    /// <summary>
    /// Shares the static StandApi that FakeBackEnd configures, so it must not run alongside the
    /// other classes that reconfigure it.
    /// </summary>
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

        /// <summary>
        /// The source picks the record kind, the state sets the head title and the discount decides
        /// the discount label.
        /// </summary>
        private CardORViewModel Open(UseFilterType source, OrderState state, long discount)
        {
            // One reply serves both the member lookup and the card record.
            _server.Reply = "{\"code\":0,\"message\":\"\",\"data\":{\"RealName\":\"王芳\",\"Discount\":" + discount + "," +
                            "\"InitialValue\":50000,\"ChargeAmount\":20000,\"PresentAmount\":3000,\"TotalAmount\":60000," +
                            "\"ChargeBalance\":53000,\"FinalFee\":49900,\"ExpiresTime\":-1,\"OpNmae\":\"小李\",\"Remark\":\"老客\"}}";
            // The constructor posts before it returns, so the fields it sent can be checked right
            // after this call.
            return new CardORViewModel(new StoreOrder
            {
                OrderNumber = "S001", Phone = "13800000000", OrderSource = (int)source, OrderState = (int)state
            });
        }

        [Fact]
        public void CardOrdersShowTheRecordOfTheirKind()
        {
            // An open-card order asks for card kind "1"; the amounts 50000, 3000, 53000 and 49900
            // cents show as 500, 30, 530 and 499 yuan.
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
            // ExpiresTime -1 reads as never expiring.
            Assert.Equal("永久有效", row.EffectiveDaysDes);
            Assert.Equal("小李", row.ComEmpDes);
            Assert.Equal("老客", open.Remarks);

            // A recharge order uses the recharge-record API. A discount of 850 switches the label
            // from the gift wording to the discount wording, and ChargeAmount 20000 shows as 200.
            var recharge = Open(UseFilterType.MemberRecharge, OrderState.Cancelled, 850);
            Assert.Equal("card.findRechargeRecord", _server.LastForm["api"]);
            Assert.Equal("已取消", recharge.HeadTitle);
            Assert.Equal("开卡享折扣", recharge.OrderProjects[0].DiscountDes);
            Assert.Equal(200m, recharge.OrderProjects[0].RechargeMoney);

            // The WorkNumber source is treated as a time-card order and asked for with kinds
            // "2,3,4". NotOut has no head title, and the 60000-cent total shows as present money
            // 600.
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
