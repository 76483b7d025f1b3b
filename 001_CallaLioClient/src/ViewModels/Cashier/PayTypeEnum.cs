namespace CallaLio.Client.ViewModels.Cashier
{
    /// <summary>
    /// 结算项目的支付方式（OrderProject.PayType，仅在收银内使用）
    /// </summary>
    public enum PayTypeEnum
    {
        /// <summary>
        /// 散客项目（未设置 PayType 的挂单项目即为散客项目）
        /// </summary>
        FREE = 0,
        /// <summary>
        /// 会员价项目
        /// </summary>
        VIP = 1,
        /// <summary>
        /// 次卡扣次项目
        /// </summary>
        TIMECARD = 2
    }
}
