namespace CallaLio.Client.Models.Stock
{
    /// <summary>
    /// 供应商进货单的评估人信息
    /// </summary>
    public class EstEmp
    {
        /// <summary>
        /// 评估人名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 评估人Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 评估结果
        /// </summary>
        public string EstResult { get; set; }
    }
}
