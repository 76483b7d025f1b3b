/*
 * Five categories numbered 1 to 5, so an int above 5 casts to an unnamed value.
 */
namespace CallaLio.Client.Models.Order
{
    /// <summary>
    /// 订单在客户端的分类；默认值 0 不属于任何一类
    /// </summary>
    public enum ClientOrderType
    {
        VipConsume = 1,
        VipOpen = 2,
        VipRecharge = 3,
        TimeCardOpen = 4,
        Tourist = 5
    }
}
