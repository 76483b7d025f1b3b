/*
 * Offers four fixed interval choices, with each length carried as the member's numeric value.
 */
namespace CallaLio.Client.Models.Activity.VipPromotion
{
    /// <summary>
    /// 时间间隔，值为天数（作为 cycleDays 发送）
    /// </summary>
    public enum TimeIntervalEnum
    {
        ThirtyDays = 30,
        SixtyDays = 60,
        NineDays = 90,
        HundredEightyDays = 180
    }
}
