/*
 * Covers the text-message count rule and the cash-coupon list that DomainDataHelper fetches from
 * the back end. ReplyCoupons builds a reply whose data holds a page, with the coupon wrappers
 * serialized a second time into a JSON string. The list helper parses that string, drops wrappers
 * with no coupon, and maps each coupon to a view item with its state label, counts, price and
 * validity text. A non-zero ErrCode or a null data layer at either level yields an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CallaLio.Client.Commons.Settings;
using CallaLio.Client.Commons.Utils;
using CallaLio.Client.Commons.Utils.Date;
using CallaLio.Client.ViewModels.Common;
using CallaLio.Service;
using CallaLio.Service.AutoGen.Obravan;
using SPagingParams = CallaLio.Service.AutoGen.Prod.SPagingParams;
using Newtonsoft.Json;
using Xunit;

namespace CallaLio.Tests
{
    public class PromotionTests
    {
        [Fact]
        public void TextsUpTo70CharactersAreOneMessageAndLongerOnesGoIn67CharacterParts()
        {
            // No text counts as zero messages.
            Assert.Equal(0, MessageHelper.GetMsgCount(null));
            Assert.Equal(0, MessageHelper.GetMsgCount(string.Empty));
            Assert.Equal(1, MessageHelper.GetMsgCount("a"));
            // Counting is by character, and each '短' is one UTF-16 char. So 70 of them fit one
            // message, 71 need ceil(71 / 67) = 2 parts, 134 is exactly 2 × 67, and 135 needs 3.
            Assert.Equal(1, MessageHelper.GetMsgCount(new string('短', 70)));
            Assert.Equal(2, MessageHelper.GetMsgCount(new string('短', 71)));
            Assert.Equal(2, MessageHelper.GetMsgCount(new string('短', 134)));
            Assert.Equal(3, MessageHelper.GetMsgCount(new string('短', 135)));
        }
    }

    [Collection("StandApi")]
    public class CashCouponListTests : IDisposable
    {
        private readonly FakeBackEnd _server = new FakeBackEnd();

        public CashCouponListTests()
        {
            // The list request sends this store code as storeCode.
            StoreInfoSetting.StoreCode = "S1";
        }

        public void Dispose()
        {
            _server.Dispose();
        }

        private void ReplyCoupons(int errCode, params SCoupon[] coupons)
        {
            var wrappers = coupons.Select(c => new SDisCoupon { Coupon = c }).ToList();
            // The rows are serialized on their own first, so the page carries them as a JSON
            // string inside the JSON reply.
            var page = new { ErrCode = errCode, ErrMsg = "", Count = wrappers.Count, Data = JsonConvert.SerializeObject(wrappers) };
            _server.Reply = JsonConvert.SerializeObject(new { code = 0, message = "", data = page });
        }

        private static SCoupon Coupon(int id, ECouponState state, int total, int rest, int used)
        {
            // CouponValue is in cents, so 1050 is 10.50; validity runs from 1 March to 31 March
            // 2024 at 23:59:59.
            return new SCoupon
            {
                ID = id,
                Subject = "券" + id,
                State = (int)state,
                TotalCount = total,
                RestCount = rest,
                UsedCount = used,
                CouponValue = 1050,
                BeginTime = new DateTime(2024, 3, 1).DateTimeToUnixTimestamp(),
                OverTime = new DateTime(2024, 3, 31, 23, 59, 59).DateTimeToUnixTimestamp()
            };
        }

        [Fact]
        public void ListAsksForCashCouponsInTheChosenStateAndShowsWhatEachAllows()
        {
            // The cash coupon screen and the prize draw's coupon choices list these.
            ReplyCoupons(0);

            // An empty reply is enough here, because this call only checks the request.
            DomainDataHelper.GetCashCoupons((int)ECouponState.Ing);

            Assert.Equal("coupon.pagingCouponOfStore", _server.LastForm["api"]);
            Assert.Equal("S1", _server.LastForm["storeCode"]);
            // "2" is the coupon kind for cash coupons, and the running state goes into the paging
            // options as "1".
            Assert.Equal("2", _server.LastForm["couponType"]);
            var paging = JsonConvert.DeserializeObject<SPagingParams>(_server.LastForm["params"]);
            Assert.Equal("1", paging.Opt["state"]);
            Assert.Equal(0, paging.Begin);
            // Begin 0 with Over int.MaxValue asks for the whole list in one page.
            Assert.Equal(int.MaxValue, paging.Over);

            // Only untouched or emptied running coupons can be edited, and only running or sold-out ones stopped.
            var untouched = Coupon(1, ECouponState.Publishing, 100, 100, 0);
            var partlyTaken = Coupon(2, ECouponState.Publishing, 100, 40, 25);
            partlyTaken.ExpiresDays = 7;
            var emptied = Coupon(3, ECouponState.Publishing, 10, 0, 2);
            var soldOut = Coupon(4, ECouponState.SoldOut, 10, 0, 10);
            var stopped = Coupon(5, ECouponState.Stop, 10, 5, 1);
            var expired = Coupon(6, ECouponState.Overtime, 10, 5, 1);
            var cancelled = Coupon(7, ECouponState.Delete, 10, 5, 1);
            ReplyCoupons(0, untouched, partlyTaken, emptied, soldOut, stopped, expired, cancelled);

            var list = DomainDataHelper.GetCashCoupons((int)ECouponState.All);
            var partly = list.Single(c => c.Id == 2);

            // A Publishing coupon can be edited when nothing is taken (coupon 1) or nothing is
            // left (coupon 3); the partly taken coupon 2 cannot. Only Publishing and SoldOut
            // coupons can be stopped.
            Assert.Equal(new[] { true, false, true, false, false, false, false }, list.Select(c => c.IsCanEdit));
            Assert.Equal(new[] { true, true, true, true, false, false, false }, list.Select(c => c.IsCanStop));
            Assert.Equal(new[] { "进行中", "进行中", "进行中", "已领完", "已停用", "已过期", "已作废" }, list.Select(c => c.StateDes));

            // Coupon 2 issued 100 and has 40 left, so 60 were taken; 25 of those are used, which
            // leaves 35 unused.
            Assert.Equal(60, partly.ReceiveAmount);
            Assert.Equal(40, partly.RemainAmount);
            Assert.Equal(35, partly.UnUsedAmount);
            Assert.Equal(10.50m, partly.Price);
            // ExpiresDays, when set, replaces the fixed date range with a days-after-receipt text.
            Assert.Equal("领取后7天有效", partly.ValidityPeriod);
            Assert.Equal("2024-03-01至2024-03-31", list.Single(c => c.Id == 1).ValidityPeriod);

            // An entry without its coupon is left out; a failed or empty answer gives no coupons.
            var wrappers = new[] { new SDisCoupon(), new SDisCoupon { Coupon = Coupon(2, ECouponState.Publishing, 5, 5, 0) } };
            _server.Reply = JsonConvert.SerializeObject(new { code = 0, message = "", data = new { ErrCode = 0, Data = JsonConvert.SerializeObject(wrappers) } });
            // The first wrapper has no coupon, so only coupon 2's title comes back.
            Assert.Equal(new[] { "券2" }, DomainDataHelper.GetCashCoupons((int)ECouponState.Ing).Select(c => c.Title));

            // ErrCode 5 marks a failed page, so the coupons in it are ignored.
            ReplyCoupons(5, Coupon(1, ECouponState.Publishing, 5, 5, 0));
            Assert.Empty(DomainDataHelper.GetCashCoupons((int)ECouponState.Ing));

            // Null data and a null inner Data each give an empty list instead of throwing.
            _server.Reply = "{\"code\":0,\"message\":\"\",\"data\":null}";
            Assert.Empty(DomainDataHelper.GetCashCoupons((int)ECouponState.Ing));

            _server.Reply = "{\"code\":0,\"message\":\"\",\"data\":{\"ErrCode\":0,\"Data\":null}}";
            Assert.Empty(DomainDataHelper.GetCashCoupons((int)ECouponState.Ing));
        }
    }
}
