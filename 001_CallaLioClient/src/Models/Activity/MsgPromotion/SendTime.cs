using CallaLio.Client.Bases;

namespace CallaLio.Client.Models.Activity.MsgPromotion
{
    /// <summary>
    /// 立即发送时间
    /// </summary>
    public class SendTime:BindableBase
    {
        /// <summary>
        /// 显示描述信息
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// 类型
        /// </summary>
        public int Type { get; set; }

        /// <summary>
        /// Unlike its base class's notification pattern, this is a plain property, so bound views
        /// do not see changes made in code.
        /// </summary>
        public bool IsSelected { get; set; }
    }
}
