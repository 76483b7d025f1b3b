namespace CallaLio.Client.Models.Order
{
    /// <summary>
    /// 店铺订单状态（order_state）：0 为全部；其余同服务端 EOrderState（待付款 1、已完成 7、已取消 11）
    /// </summary>
    public enum OrderState
    {
        NotExist = 0,
        NotOut = 1,
        SoldOut = 7,
        Cancelled = 11
    }
}
