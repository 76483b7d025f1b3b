namespace CallaLio.Client.Models.Activity.AllianceBonus
{
    /// <summary>
    /// One customer linked to the shareholder named in HolderName. ConAmount and ConTimes are that
    /// customer's transaction totals.
    /// </summary>
    public class SHolderCus
    {
        public int ID { get; set; }

        public int SortNumber { get; set; }
        /// <summary>
        /// 股东姓名
        /// </summary>
        public string HolderName { get; set; }
                /// <summary>
        /// 客户姓名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 手机号码
        /// </summary>
        public string Phone { get; set; }

        /// <summary>
        /// 性别
        /// </summary>
        public string Sex { get; set; }

        /// <summary>
        /// 交易金额
        /// </summary>
        public decimal ConAmount { get; set; }

        /// <summary>
        /// 交易次数
        /// </summary>
        public int ConTimes { get; set; }
    }
}
