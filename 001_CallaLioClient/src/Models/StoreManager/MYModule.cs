using System.Windows;

namespace CallaLio.Client.Models.StoreManager
{
    /// <summary>
    /// 美业模块
    /// </summary>
    public class MYModule
    {
        /// <summary>
        ///     获取或设置编号
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        ///     获取或设置标题名字
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        ///  获取或设置内容
        /// </summary>
        public string Items { get; set; }
        /// <summary>
        ///     为子项是否显示设置可见状态
        /// </summary>
        public Visibility ItemsVisibility { get; set; }
        /// <summary>
        /// 到期时间
        /// </summary>
        public string Enddate { get; set; }
    }
}
