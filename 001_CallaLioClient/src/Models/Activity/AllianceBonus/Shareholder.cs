namespace CallaLio.Client.Models.Activity.AllianceBonus
{
    /// <summary>
    /// InitFee and BonusPercent are held on the shareholder itself. Editing a BonusScheme object
    /// does not change them.
    /// </summary>
    public class Shareholder
    {
        public int ID { get; set; }
        /// <summary>
        /// CreateTime is display text, not a DateTime.
        /// </summary>
        public int SortNumber { get; set; }
        /// <summary>
        /// 姓名
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 手机号码
        /// </summary>
        public string Phone { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public string CreateTime { get; set; }
        /// <summary>
        /// 方案名称
        /// </summary>
        public string SchemeName { get; set; }

        /// <summary>
        /// 初始费用
        /// </summary>
        public decimal InitFee { get; set; }

        /// <summary>
        /// 分成比例
        /// </summary>
        public decimal BonusPercent { get; set; }

        /// <summary>
        /// 所属门店
        /// </summary>
        public string StoreName { get; set; }

        /// <summary>
        /// 新建客户总数
        /// </summary>
        public int CusCount { get; set; }
    }
}
