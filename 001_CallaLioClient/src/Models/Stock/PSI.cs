namespace CallaLio.Client.Models.Stock
{
    /// <summary>
    /// 进销存信息(统计报表显示此类)
    /// </summary>
    public class PSI
    {
        /// <summary>
        /// 序号
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 商品Id
        /// </summary>
        public int SortNumber { get; set; }

        /// <summary>
        /// 类别
        /// </summary>
        public string CategoryName { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string GoodsName { get; set; }

        /// <summary>
        /// 商品规格
        /// </summary>
        public string Specifications { get; set; }

        /// <summary>
        /// 采购量
        /// </summary>
        public int PurchaseAmount { get; set; }

        /// <summary>
        /// 销售量
        /// </summary>
        public int SaleAmount { get; set; }

        /// <summary>
        /// 实际库存量
        /// </summary>
        public int RequisitionsAmount { get; set; }

        /// <summary>
        /// 剩余库存量
        /// </summary>
        public int RemainAmount { get; set; }
    }
}
