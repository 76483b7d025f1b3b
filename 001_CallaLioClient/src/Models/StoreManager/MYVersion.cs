using CallaLio.Client.Bases;
using System.Windows;

namespace CallaLio.Client.Models.StoreManager
{
    /// <summary>
    /// A purchasable edition tier shown as a selectable card.
    /// </summary>
    public class MYVersion : BindableBase
    {
        /// <summary>
        /// 标识符
        /// </summary>
        public int Id { get; set; }

        private bool _isSelected;
        /// <summary>
        /// 是否选中
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set { SetProperty(ref _isSelected, value); }
        }

        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 项目
        /// </summary>
        public string Items { get; set; }

        /// <summary>
        /// 项目可见性
        /// </summary>
        public Visibility ItemsVisibility { get; set; }

        /// <summary>
        /// 价格
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 专业版价格
        /// </summary>
        public decimal ProPrice { get; set; }

        /// <summary>
        /// 是否已购买
        /// </summary>
        public bool IsPurchased { get; set; }

        /// <summary>
        /// 模块标识位
        /// </summary>
        public int ModuleFlags { get; set; }
        
    }
}
