namespace CallaLio.Client.Models.Activity.VipPromotion
{
    /// <summary>
    /// 通用/VIP推广员可用
    /// 系统自动创建的推广项目，不允许添加
    /// 系统自动为消费金额超过某一设定值的客户创建“客户留存推广”
    /// </summary>
    public class CorpseCustomer
    {
        /// <summary>
        /// 排序编号
        /// </summary>
        public int SortNumber { get; set; }

        /// <summary>
        /// 客户姓名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 手机号码
        /// </summary>
        public string Phone { get; set; }

        /// <summary>
        /// 最后消费时间
        /// </summary>
        public string LastConsumeDate { get; set; }

        /// <summary>
        /// 消费时长
        /// </summary>
        public int CorpseDays { get; set; }
    }
}
