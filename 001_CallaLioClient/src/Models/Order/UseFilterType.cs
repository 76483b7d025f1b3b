/*
 * Five sources numbered 1 to 5. There is no zero member, so default(UseFilterType) has no name.
 */
namespace CallaLio.Client.Models.Order
{
    /// <summary>
    /// 店铺订单来源（订单的 OrderType），同服务端 EStoreOrderType
    /// </summary>
    public enum UseFilterType
    {
        MemberPlusWorkNumberPayment = 1,
        ConsumptionPaid = 2,
        MemberRecharge = 3,
        OpenCard = 4,
        WorkNumber = 5
    }
}
