namespace CallaLio.Client.Models.Stock
{
    /// <summary>
    /// 供应商进货信息
    /// </summary>
    public class SupplyDetail
    {
        /// <summary>
        /// 序号
        /// </summary>
        public int Id { get; set; }
        
        /// <summary>
        /// 订单日期
        /// </summary>
        public string OrderTime { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string GoodsName { get; set; }

        /// <summary>
        /// 单价
        /// </summary>
        public decimal UnitPrice { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public int Amount { get; set; }

        /// <summary>
        /// 订单开销
        /// </summary>
        public decimal OrderCost { get; set; }

        /// <summary>
        /// 支付金额
        /// </summary>
        public decimal PayMoney { get; set; }

        /// <summary>
        /// 欠账
        /// </summary>
        public decimal Arrears { get; set; }

        /// <summary>
        /// 是否还款
        /// </summary>
        public bool IsOwed { get; set; }
    }
}
