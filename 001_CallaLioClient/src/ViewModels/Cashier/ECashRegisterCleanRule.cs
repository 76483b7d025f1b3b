namespace CallaLio.Client.ViewModels.Cashier
{
    /// <summary>
    /// 座位打扫规则（mod-consume-place.cleanSettings 的 cleanType：自动 1，手动 2）
    /// </summary>
    public enum ECashRegisterCleanRule
    {
        AUTOMATIC = 1,
        MANUAL = 2
    }
}
