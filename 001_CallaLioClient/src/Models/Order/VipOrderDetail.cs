using CallaLio.Client.Bases;

namespace CallaLio.Client.Models.Order
{
    /// <summary>
    /// One consumption row in a member's order history, kept as display strings for binding.
    /// </summary>
    public class VipOrderDetail : BindableBase
    {
        /// <summary>
        /// 消费时间
        /// </summary>
        public string CreateTime { get; set; }

        /// <summary>
        /// 订单号
        /// </summary>
        public string OrderNumber { get; set; }

        /// <summary>
        /// 消费项目
        /// </summary>
        public string ConsumeItems { get; set; }

        /// <summary>
        /// 消费金额
        /// </summary>
        public string Cost { get; set; }

        /// <summary>
        /// 营业员
        /// </summary>
        public string Cashier { get; set; }

        /// <summary>
        /// 消费提成信息
        /// </summary>
        public string CmsEmps { get; set; }

        /// <summary>
        /// 余额
        /// </summary>
        public decimal Balance { get; set; }

    }
}
