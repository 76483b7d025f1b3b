/*
 * Plain row for one cash coupon usage record, pairing the customer's name and phone with the way,
 * order, coupon number, title and discount.
 */
namespace CallaLio.Client.Models.Activity.Coupon
{
    public class CashCpRdDetail
    {
        public int SortNumber { get; set; }
        public string Name { get; set; }
        public string Phone { get; set; }
        public string Way { get; set; }
        public string OrderNo { get; set; }
        public string CreateTime { get; set; }
        public string Title { get; set; }
        public decimal Discount { get; set; }
        public string CouponNo { get; set; }
    }
}
