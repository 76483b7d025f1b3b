namespace CallaLio.Client.ViewModels.Cashier
{
    /// <summary>
    /// 提成设置依据（服务端 SItemEmployeeAward.AwardBasis：自定义 3）
    /// </summary>
    public enum CustomCommissionBasisEnum
    {
        CUSTOM = 3
    }
}
