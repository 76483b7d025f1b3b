/*
 * No values are given, so Vip is 0, TimeCard 1 and Tourist 2. Reordering the members changes them.
 */
namespace CallaLio.Client.ViewModels.Cashier
{
    /// <summary>
    /// 收银的订单类型
    /// </summary>
    public enum OrderType
    {
        Vip,
        TimeCard,
        Tourist
    }
}
