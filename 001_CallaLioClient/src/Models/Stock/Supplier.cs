namespace CallaLio.Client.Models.Stock
{
    /// <summary>
    /// Supplier is a plain record with no change notification.
    /// </summary>
    public class Supplier
    {
        /// <summary>
        /// 供应商Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 序号
        /// </summary>
        public int SortNumber { get; set; }

        /// <summary>
        /// 供应商类别
        /// </summary>
        public string Category { get; set; }

        /// <summary>
        /// 供应商类别Id
        /// </summary>
        public int CategoryId { get; set; }

        /// <summary>
        /// 供应商名称
        /// </summary>
        public string SupplierName { get; set; }

        /// <summary>
        /// 联系人
        /// </summary>
        public string Contact { get; set; }

        /// <summary>
        /// 供应商电话
        /// </summary>
        public string Phone { get; set; }

        /// <summary>
        /// 欠账
        /// </summary>
        public decimal Arrears { get; set; }

        /// <summary>
        /// 是否添加
        /// </summary>
        public bool IsAdd { get; set; }
    }
}
