namespace CallaLio.Client.ViewModels.Cashier
{
    /// <summary>
    /// 订单买家类型（服务端 SStoreOrder_In.BuyerType：散客 1，会员 3）
    /// </summary>
    public enum EStoreOrderBuyerType
    {
        VISITOR = 1,
        VIP = 3
    }
}
