namespace CallaLio.Client.ViewModels.Cashier
{
    /// <summary>
    /// 提成计算方式（服务端 SItemEmployeeAward.AmountBasis：固定金额 2，比例 3）
    /// </summary>
    public enum CmsPercentageBasisEnum
    {
        FIXED_AMOUNT = 2,
        PROPORTION = 3
    }
}
