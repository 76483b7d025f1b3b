namespace CallaLio.Client.Models.Stock
{
    /// <summary>
    /// 商品盘点信息
    /// </summary>
    public class Inventory
    {
        /// <summary>
        /// 盘点Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 盘点时间
        /// </summary>
        public string CreateTime { get; set; }

        /// <summary>
        /// 操作人
        /// </summary>
        public string Operator { get; set; }

        /// <summary>
        /// 商品类别
        /// </summary>
        public string GoodsCategory { get; set; }

        /// <summary>
        /// 类别误差
        /// </summary>
        public decimal Percent { get; set; }
    }
}
