using System.Collections.ObjectModel;
using System.Windows;
using CallaLio.Client.Bases;

namespace CallaLio.Client.Models.MainWindow
{
    /// <summary>
    /// 菜单项
    /// </summary>
    public class MenuItem : BindableBase
    {
        /// <summary>
        /// Items default to level 2 with no home-page or cashier flag; Parent stays null until it
        /// is assigned.
        /// </summary>
        public MenuItem()
        { 
            this.IsHomePage = false;
            this.IsCashierEnabled = false;
            this.Level = 2;
            // Children starts empty so leaf items can be enumerated without a null check.
            Children = new ObservableCollection<MenuItem>();
        }

        /// <summary>
        /// Id
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 父项
        /// </summary>
        public MenuItem Parent { get; set; }

        /// <summary>
        /// 是否是首页
        /// </summary>
        public bool IsHomePage { get; set; }

        /// <summary>
        /// 是否能使用收银功能
        /// </summary>
        public bool IsCashierEnabled { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 子项目录的图片地址
        /// </summary>
        public string ChildImageSource { get; set; }

        /// <summary>
        /// 子项目录选中的图片地址
        /// </summary>
        public string ChildSelectedImageSource { get; set; }

        /// <summary>
        /// 是否选中
        /// </summary>
        private bool _isSelected;
        /// <summary>
        /// IsSelected and IsExpanded raise change notifications so tree or menu views follow
        /// changes made in code.
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set { SetProperty(ref _isSelected, value); }
        }

        /// <summary>
        /// 是否延展
        /// </summary>
        private bool _isExpanded;
        public bool IsExpanded
        {
            get { return _isExpanded; }
            set { SetProperty(ref _isExpanded, value); }
        }

        /// <summary>
        /// 地址
        /// </summary>
        public string Url { get; set; }

        /// <summary>
        /// 菜单级别：1-->1级；2-->二级；3-->三级。
        /// </summary>
        public int Level { get; set; }

        /// <summary>
        /// 菜单的内容
        /// </summary>
        public object Content { get; set; }

        /// <summary>
        /// 模块标识
        /// </summary>
        public int ModuleFlag { get; set; }

        /// <summary>
        /// 子集
        /// </summary>
        public ObservableCollection<MenuItem> Children { get; set; }
    }
}
