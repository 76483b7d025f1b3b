using System;

namespace CallaLio.Client.Models.Activity.MsgPromotion
{
    /// <summary>
    /// 可用短信模板信息
    /// </summary>
    public class MsgTemplate
    {
        /// <summary>
        /// 短信模板Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 短信内容
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// 模板名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 短信类型
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// 是否选中
        /// </summary>
        public bool IsChecked { get; set; }
    }
}
