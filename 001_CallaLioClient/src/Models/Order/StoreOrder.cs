using System.Collections.Generic;

namespace CallaLio.Client.Models.Order
{
    /// <summary>
    /// 订单基类
    /// </summary>
    public class StoreOrder
    {
        /// <summary>
        /// 订单Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 订单号
        /// </summary>
        public string OrderNumber { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public string CreateTime { get; set; }

        /// <summary>
        /// 客户名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 订单来源
        /// </summary>
        public int OrderSource { get; set; }

        /// <summary>
        ///是否是会员客单
        /// </summary>
        public int PayFlag { get; set; }

        /// <summary>
        /// 订单来源说明
        /// </summary>
        public string OrderSourceDes { get; set; }

        /// <summary>
        /// 客户号码
        /// </summary>
        public string Phone { get; set; }

        /// <summary>
        /// 客户项目
        /// </summary>
        public string Projects { get; set; }

        /// <summary>
        /// 营业员
        /// </summary>
        public string Cashier { get; set; }

        /// <summary>
        /// 订单状态
        /// </summary>
        public int OrderState { get; set; }

        /// <summary>
        /// 订单状态说明
        /// </summary>
        public string OrderStateDes { get; set; }

        /// <summary>
        /// Free-text note for the order, stored as given with no length or format check here.
        /// </summary>
        public string Remarks { get; set; }

        /// <summary>
        /// Kind of client order; its values are defined by the ClientOrderType enum.
        /// </summary>
        public ClientOrderType ClientOrderType { get; set; }

        /// <summary>
        /// Payment method kept as display text rather than a code.
        /// </summary>
        public string PayType { get; set; }

        /// <summary>
        /// Loose key/value pairs for order data that has no typed property of its own.
        /// </summary>
        public Dictionary<string, string> Extra { get; set; }

        /// <summary>
        /// Extra starts as an empty dictionary, so callers can add entries without a null check.
        /// </summary>
        public StoreOrder()
        {
            Extra = new Dictionary<string, string>();
        }
    }
}
