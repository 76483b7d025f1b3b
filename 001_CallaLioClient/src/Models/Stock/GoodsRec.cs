namespace CallaLio.Client.Models.Stock
{
    /// <summary>
    /// 商品领用记录
    /// </summary>
    public class GoodsRec
    {
        /// <summary>
        /// 序号
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 领用日期
        /// </summary>
        public string CreateTime { get; set; }

        /// <summary>
        /// 领用员工名称
        /// </summary>
        public string ApplyEmp { get; set; }

        /// <summary>
        /// 领用员工Id
        /// </summary>
        public int ApplyEmpId { get; set; }

        /// <summary>
        /// 商品类别
        /// </summary>
        public string GoodsCategory { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string GoodsName { get; set; }

        /// <summary>
        /// 商品规格
        /// </summary>
        public string Specifications { get; set; }

        /// <summary>
        /// 领用数量
        /// </summary>
        public int Amount { get; set; }

        /// <summary>
        /// 状态[0:“未通过”，1：“待审批”，2：“已批准”]
        /// </summary>
        public string State { get; set; }

        /// <summary>
        /// 是否启用审批
        /// </summary>
        public bool IsEnabled { get; set; }
    }
}
