namespace CallaLio.Client.Models.Activity.MsgPromotion
{
    /// <summary>
    /// 用量使用记录（发送短信记录）
    /// </summary>
    public class MsgUseRecord
    {
        /// <summary>
        /// 序号
        /// </summary>
        public int OrderNumber { get; set; }

        /// <summary>
        /// 发送时间
        /// </summary>
        public string SendDate { get; set; }

        /// <summary>
        /// 发送对象
        /// </summary>
        public string SendTarget { get; set; }

        /// <summary>
        /// 成功数量
        /// </summary>
        public int SuccessAmount { get; set; }

        /// <summary>
        /// 内容
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// 失败数量
        /// </summary>
        public int FailAmount { get; set; }
    }
}
