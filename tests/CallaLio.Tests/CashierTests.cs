/*
 * Checks the money, commission and card rules behind the cashier. CashierTests works without a
 * server. CashierLookupTests sends DomainDataHelper's look-ups to a FakeBackEnd and checks two
 * things: the form each look-up posts, and how it turns the reply into client models. The server
 * gives money and discounts in hundredths, so for example a balance of 12345 is expected as
 * 123.45. The lookup class sets a static store code and the fake's reply, and it sits in the
 * StandApi xUnit collection, so it does not run in parallel with other classes in that collection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using CallaLio.Client.Commons.Settings;
using CallaLio.Client.Models.Cashier;
using CallaLio.Client.Models.Common;
using CallaLio.Client.Models.MainWindow;
using CallaLio.Client.ViewModels.Common;
using CallaLio.Client.ViewModels.StoreManager;
using CallaLio.Service;
using CallaLio.Service.AutoGen.Obravan;
using Newtonsoft.Json;
using Xunit;

namespace CallaLio.Tests
{
    /// <summary>
    /// The money and commission rules the cashier, card opening and recharge rest on: order lines, time-card
    /// projects and what DomainDataHelper makes of the server's answers.
    /// </summary>
    public class CashierTests
    {
        /// <summary>
        /// The expected text rounds 12.346 to 12.35 and 0.004 to 0.00 but keeps 5 as 5. Names join
        /// with commas in the order they were added, and no staff gives an empty string.
        /// </summary>
        [Fact]
        public void OrderDetailLinesNameTheirCommissionStaffWithAmountsToTwoPlaces()
        {
            var project = new OrderProject();
            Assert.Equal(string.Empty, project.CombineCmsDes());

            project.CommissionEmps.Add(new CommissionEmp { Name = "张三", Commission = 12.346m });
            Assert.Equal("张三(12.35)", project.CombineCmsDes());

            project.CommissionEmps.Add(new CommissionEmp { Name = "李四", Commission = 5m });
            project.CommissionEmps.Add(new CommissionEmp { Name = "王五", Commission = 0.004m });
            Assert.Equal("张三(12.35),李四(5),王五(0.00)", project.CombineCmsDes());
        }

        /// <summary>
        /// SumPrice is expected as Price × Amount, 19.99 × 3 = 59.97, ignoring the lower
        /// TimeCardPrice of 10. An Amount of 0 gives 0.
        /// </summary>
        [Fact]
        public void TimeCardProjectTotalIsUsesTimesOriginalPrice()
        {
            var project = new TimeCardTypeProject { Price = 19.99m, TimeCardPrice = 10m, Amount = 3 };
            Assert.Equal(59.97m, project.SumPrice);

            project.Amount = 0;
            Assert.Equal(0m, project.SumPrice);
        }

        [Fact]
        public void OnlyEntityCardsAreStoreCards()
        {
            Assert.True(DomainDataHelper.IsStoreCard((int)ECardViewFlag.EntityNotBind));
            Assert.True(DomainDataHelper.IsStoreCard((int)ECardViewFlag.EntityBound));
            // The flags the card type dialog saves read back as the kind it saved.
            Assert.True(DomainDataHelper.IsStoreCard((int)ECardFlag.StoreCard_StoreUsed));
            Assert.True(DomainDataHelper.IsStoreCard((int)ECardFlag.StoreCard_Open));
            // Zero, the cash-card flag and the raw value 4 must not count as store cards.
            foreach (var flag in new[] { 0, (int)ECardFlag.CashCard_CashUsed, 4 })
            {
                Assert.False(DomainDataHelper.IsStoreCard(flag));
            }
        }

        [Fact]
        public void ModuleCombinationsAreEveryNonEmptySetOfMenusOnceInMenuOrder()
        {
            // AllMenus is shared static state, so the test copies it first, and the finally puts
            // those menus back even when an assertion fails.
            var saved = GlobalSetting.AllMenus.ToList();
            try
            {
                GlobalSetting.AllMenus.Clear();
                // With no menus there is no combination at all, not even one empty set.
                Assert.Empty(DomainDataHelper.InitModCombinations());

                foreach (var flag in new[] { 1, 2, 4 })
                {
                    GlobalSetting.AllMenus.Add(new MenuItem { Name = "m" + flag, ModuleFlag = flag });
                }
                var combinations = DomainDataHelper.InitModCombinations();

                // Three flags give 2³ − 1 = 7 non-empty sets. The flags are distinct powers of
                // two, so each set's sum is unique, and sums of exactly 1 to 7 prove that every
                // set appears once.
                Assert.Equal(7, combinations.Count);
                var sums = combinations.Select(c => c.Sum(m => m.Flag)).OrderBy(s => s);
                Assert.Equal(Enumerable.Range(1, 7), sums);
                // Each combination must list its names in ascending flag order, for example m1, m4
                // and not m4, m1.
                Assert.All(combinations, c => Assert.Equal(c.OrderBy(m => m.Flag).Select(m => m.Name), c.Select(m => m.Name)));
            }
            finally
            {
                GlobalSetting.AllMenus.Clear();
                foreach (var menu in saved)
                {
                    GlobalSetting.AllMenus.Add(menu);
                }
            }
        }
    }

    /// <summary>
    /// DomainDataHelper's lookups answered by a fake back end.
    /// </summary>
    [Collection("StandApi")]
    public class CashierLookupTests : IDisposable
    {
        private readonly FakeBackEnd _server = new FakeBackEnd();

        public CashierLookupTests()
        {
            StoreInfoSetting.StoreCode = "S001";
        }

        public void Dispose()
        {
            _server.Dispose();
        }

        /// <summary>
        /// Wraps data in the {code, message, data} envelope that the API client reads, with code 0
        /// for success. Passing null gives a successful reply with no data.
        /// </summary>
        private void Answer(object data)
        {
            _server.Reply = JsonConvert.SerializeObject(new { code = 0, message = "", data });
        }

        /// <summary>
        /// Paged replies nest a second envelope whose Data is itself a JSON string, matching the
        /// string Data of the service's Result. A non-zero errCode stands in for a server error.
        /// </summary>
        private void AnswerPage(object rows, int errCode = 0)
        {
            Answer(new { ErrCode = errCode, ErrMsg = "", Data = JsonConvert.SerializeObject(rows) });
        }

        [Fact]
        public void MemberLookupReadsDiscountBalanceAndPayPassword()
        {
            // Balance 12345 is expected as 123.45 and Discount 850 as 8.5. CardFlag 3 marks a
            // store card, CusPayState 1 turns the pay password on, and Sex 2 reads as 女.
            Answer(new SCardEntityModel
            {
                Cusid = 7, RealName = "张三", Phone = "13812345678", Sex = 2, CardFlag = 3, CardTypeId = 4,
                CusType = 1, Balance = 12345, Discount = 850, CusPayPwd = "1234", CusPayState = 1
            });
            var member = DomainDataHelper.SearchVipInfo("13812345678");

            Assert.Equal("card.getMembership", _server.LastForm["api"]);
            Assert.Equal("13812345678", _server.LastForm["phone"]);
            Assert.Equal(7, member.CusId);
            Assert.Equal(8.5m, member.Disocunt);
            Assert.Equal(123.45m, member.Balance);
            Assert.True(member.IsStoreCard);
            Assert.True(member.IsPasswordEnabled);
            Assert.Equal("1234", member.Password);
            Assert.Equal("女", member.SexDes);

            // A reply with null data makes the look-up return null, not an empty member.
            Answer(null);
            Assert.Null(DomainDataHelper.SearchVipInfo("13812345678"));
        }

        [Fact]
        public void CardTypesTakeTheirDiscountOrGiftFromThePromotion()
        {
            // The cashier's card types and the card type settings list these.
            AnswerPage(new[]
            {
                new SMchCard { Id = 1, CardName = "金卡", SalePrice = 100000, CardFlag = 1, Rate = new SMchCardRate { PromBy = 2, PromDiscount = 850, PromBonus = 5000 } },
                new SMchCard { Id = 2, CardName = "礼卡", SalePrice = 50000, CardFlag = 3, Rate = new SMchCardRate { PromBy = 3, PromDiscount = 900, PromBonus = 20000 } },
                new SMchCard { Id = 3, CardName = "储值卡", SalePrice = 0, CardFlag = 2, Rate = new SMchCardRate { PromBy = 1, PromDiscount = 900, PromBonus = 100 } },
                new SMchCard { Id = 4, CardName = "无优惠" }
            });
            var types = DomainDataHelper.GetVipTypes(ECardKind.Store);

            Assert.Equal("merchant.queryMchCardList", _server.LastForm["api"]);
            // The store kind is posted as the form field kind = 1.
            Assert.Equal("1", _server.LastForm["kind"]);
            Assert.Equal(new[] { 1, 2, 3, 4 }, types.Select(t => t.OrderNumber));
            Assert.Equal(new[] { true, true, false, false }, types.Select(t => t.IsStoreCard));
            // SalePrice 100000 gives 1000. PromBy picks the promotion: 2 gives a discount (850 →
            // 8.5 with its 折 text), 3 gives a gift (20000 → 200 元), and 1 gives neither, so 0 and
            // empty text. A card with no Rate gets Type 0.
            Assert.Equal(1000m, types[0].Price);
            Assert.Equal(8.5m, types[0].Discount);
            Assert.Equal("开卡享折扣8.5折", types[0].DiscountDes);
            Assert.Equal(200m, types[1].Discount);
            Assert.Equal("开卡送礼金200元", types[1].DiscountDes);
            Assert.Equal(0m, types[2].Discount);
            Assert.Equal(string.Empty, types[2].DiscountDes);
            Assert.Equal(0, types[3].Type);

            // A non-zero ErrCode empties the list even though the page still holds a row.
            AnswerPage(new[] { new SMchCard { Id = 1 } }, 5);
            Assert.Empty(DomainDataHelper.GetVipTypes(ECardKind.Store));
        }

        [Fact]
        public void MemberTimeCardsCarryTheirRemainingUsesAndExpiry()
        {
            Answer(new[]
            {
                new SCardEntityModel
                {
                    Id = 11, Cusid = 7, CardName = "洗护10次", CardNo = "C1", ExpiresTime = 0,
                    Act = new List<SActivityItemView>
                    {
                        new SActivityItemView { Id = 21, ItemId = 31, ItemKind = 2, ItemTitle = "洗发", UnitPrice = 5000, FinalPrice = 3000, QuotaCount = 4 }
                    }
                },
                new SCardEntityModel { Id = 12, CardName = "过期卡", ExpiresTime = 1700000000, ExpiresDay = 0 },
                new SCardEntityModel { Id = 13, CardName = "年卡", ExpiresTime = 1700000000, ExpiresDay = 30 }
            });
            var cards = DomainDataHelper.GetTimeCardItems("13812345678");

            Assert.Equal("card.getCard", _server.LastForm["api"]);
            // ExpiresTime 0 means no expiry. Once an ExpiresTime is set, ExpiresDay 0 marks the
            // card expired, and 30 gives an end date 30 days from today.
            Assert.Equal("永久有效", cards[0].EndDate);
            Assert.False(cards[0].IsExpired);
            Assert.True(cards[1].IsExpired);
            Assert.False(cards[2].IsExpired);
            Assert.Equal(DateTime.Now.AddDays(30).ToString("yyyy-MM-dd"), cards[2].EndDate);

            var project = cards[0].PresentProjects.Single();
            // From the one activity item: Id 21 becomes CardItemId, ItemId 31 becomes TypeId, and
            // QuotaCount 4 sets both Amount and LoadedAmount. FinalPrice 3000 gives TimeCardPrice
            // 30 and SumMoney 30 × 4 = 120, and UnitPrice 5000 gives SumPrice 50 × 4 = 200.
            Assert.Equal(11, project.CardId);
            Assert.Equal(21, project.CardItemId);
            Assert.Equal(31, project.TypeId);
            Assert.Equal(2, project.Type);
            Assert.Equal(4, project.Amount);
            Assert.Equal(4, project.LoadedAmount);
            Assert.Equal(30m, project.TimeCardPrice);
            Assert.Equal(120m, project.SumMoney);
            Assert.Equal(200m, project.SumPrice);
            // The expired card has no Act list, and that yields an empty project list rather than
            // null.
            Assert.Empty(cards[1].PresentProjects);
        }

        [Fact]
        public void TimeCardTypeItemsArePricedByTheirQuota()
        {
            // The time-card member form, the card opening and the time-card type settings list these.
            Answer(new SMchCard
            {
                Id = 5,
                Items = new List<SMchCardItem>
                {
                    new SMchCardItem { CardItemId = 8, ItemId = 9, ItemKind = 1, ItemTitle = "护发素", Quota = 3, UnitPrice = 1999, FinalPrice = 1500, TotalAmount = 4500 }
                }
            });
            var project = DomainDataHelper.SearchTimeCardItems(5).Single();

            Assert.Equal("merchant.getMchCard", _server.LastForm["api"]);
            Assert.Equal("5", _server.LastForm["id"]);
            Assert.Equal(8, project.CardItemId);
            Assert.Equal(9, project.TypeId);
            // ItemKind 1 maps to Goods. UnitPrice 1999 gives Price 19.99 and SumPrice 19.99 × 3 =
            // 59.97. FinalPrice 1500 gives TimeCardPrice 15 and SumMoney 45, which equals both 15
            // × 3 and TotalAmount 4500 in hundredths.
            Assert.Equal((int)ProjectTimeCardInventoryType.Goods, project.Type);
            Assert.Equal(3, project.Amount);
            Assert.Equal(19.99m, project.Price);
            Assert.Equal(59.97m, project.SumPrice);
            Assert.Equal(15m, project.TimeCardPrice);
            Assert.Equal(45m, project.SumMoney);

            // A card with no Items and a null reply both give an empty list, not null.
            Answer(new SMchCard { Id = 5 });
            Assert.Empty(DomainDataHelper.SearchTimeCardItems(5));
            Answer(null);
            Assert.Empty(DomainDataHelper.SearchTimeCardItems(5));
        }
    }
}
