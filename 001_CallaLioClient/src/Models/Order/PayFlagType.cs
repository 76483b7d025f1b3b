/*
 * The members are bit combinations: TimesCardMixed (1192) is CashPaymentMemberDeduction (168) plus
 * 1024, so a single bit is tested with &.
 */
namespace CallaLio.Client.Models.Order
{
    /// <summary>
    /// 会员/次卡订单的支付标志（EPaymentFlag 的组合，收银下单时写入）
    /// </summary>
    public enum PayFlagType
    {
        MemberDeduction = 8,
        WorkerQuotaUsed = 1024,
        TimesCardMemberMixed = 8 | 1024,
        CashPaymentMemberDeduction = 32 | 128 | 8,
        TimesCardMixed = 32 | 128 | 8 | 1024
    }
}
