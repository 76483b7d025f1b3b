namespace CallaLio.Client.ViewModels.Cashier
{
    /// <summary>
    /// 项目类型（服务端 ItemKind / productType：商品 1，服务 2）
    /// </summary>
    public enum ItemTypeEnum
    {
        GOODS = 1,
        SERVICE = 2
    }
}
