namespace CallaLio.Client.ViewModels.StoreManager
{
    /// <summary>
    /// 次卡项目的类型（与 TimeCardTypeProject.Type、SMchCardItem.ItemKind 同值：1 商品，2 服务）
    /// </summary>
    public enum ProjectTimeCardInventoryType
    {
        Goods = 1,
        Service = 2
    }
}
