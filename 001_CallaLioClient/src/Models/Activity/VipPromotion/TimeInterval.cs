namespace CallaLio.Client.Models.Activity.VipPromotion
{
    /// <summary>
    /// 定时发送时间
    /// </summary>
    public class TimeInterval
    {
        /// <summary>
        /// 内容
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// 推广短信模板类型（文本，如："新品上市"）
        /// </summary>
        public int MsgTemplateType { get; set; }

        /// <summary>
        /// 时间间隔（枚举，如：一周，三个月）
        /// </summary>
        public TimeIntervalEnum Interval { get; set; }
    }
}
