namespace CallaLio.Client.Models.Activity.PrizeDraw
{
    /// <summary>
    /// The prize types the prize editor offers; in this namespace it stands in for the service's
    /// EPrizeType. The numbers are the service's (Custom = 1, Coupon = 3), because PrizeViewModel
    /// sends (int)Type as SLotteryPrize.PrizeType.
    /// </summary>
    public enum EPrizeType
    {
        自定义 = 1,
        现金券 = 3,
        CashCoupon = 3
    }
}
