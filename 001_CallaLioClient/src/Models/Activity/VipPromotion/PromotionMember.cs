namespace CallaLio.Client.Models.Activity.VipPromotion
{
    /// <summary>
    /// VIP推广员可用
    /// 推广项目名称（消费频率、储值总额、会员类型）扩展为详细人员信息).
    /// </summary>
    public class PromotionMember
    {
        /// <summary>
        /// 排序编号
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
        /// 消费额/储值额
        /// </summary>
        public decimal Money { get; set; }
    }
}
