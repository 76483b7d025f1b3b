/*
 * One package in a member recharge activity: a minimum recharge amount, a cash gift, gifted card
 * projects, and display state for warnings, expiry and selection. Name, the two warning
 * visibilities, the gift project list and IsChecked notify bindings. MiniPrice, PresentMoney,
 * IsEdited and IsExpired are plain, so later changes to them do not refresh a bound view, and
 * nothing here sets the warnings from the amounts.
 */
using CallaLio.Client.ViewModels.VipManager;
using CallaLio.Client.Commons.Utils.Date;
using CallaLio.Client.Models.StoreManager;
using System.Collections.ObjectModel;
using CallaLio.Client.Models.Common;
using CallaLio.Client.Bases;
using System.Windows;

namespace CallaLio.Client.Models.VipManager
{
    /// <summary>
    /// 活动实例数据结构
    /// </summary>
    public class ActivityPackage:BindableBase
    {
        public int Id { get; set; }

        private string _name;
        /// <summary>
        /// 活动名称
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { SetProperty(ref _name, value); }
        }

        /// <summary>
        /// 是否编辑过
        /// </summary>
        public bool IsEdited { get; set; }

        /// <summary>
        /// 最低充值金额
        /// </summary>
        public decimal MiniPrice { get; set; }

        private Visibility _miniPriceWarnVisibility;
        /// <summary>
        /// 最低充值金额警告可见性
        /// </summary>
        public Visibility MiniPriceWarnVisibility
        {
            get { return _miniPriceWarnVisibility; }
            set { SetProperty(ref _miniPriceWarnVisibility, value); }
        }

        private Visibility _presentWarnVisibility;
        /// <summary>
        /// 充值卡金额警告可见性
        /// </summary>
        public Visibility PresentWarnVisibility 
        {
            get { return _presentWarnVisibility; }
            set { SetProperty(ref _presentWarnVisibility, value); }
        }

        /// <summary>
        /// 现金赠送
        /// </summary>
        public decimal PresentMoney { get; set; }

        private ObservableCollection<TimeCardTypeProject> _presentProjects; 
        /// <summary>
        /// 赠送项目
        /// </summary>
        public ObservableCollection<TimeCardTypeProject> PresentProjects
        {
            get { return _presentProjects; }
            set { SetProperty(ref _presentProjects, value); }
        }

        /// <summary>
        /// 活动是否过期
        /// </summary>
        public bool IsExpired { get; set; }

        private bool _isChecked;
        /// <summary>
        /// 是否被选中
        /// </summary>
        public bool IsChecked 
        {
            get { return _isChecked; }
            set { SetProperty(ref _isChecked, value); }
        }

        public ActivityPackage()
        {
            // Both warnings start hidden; without these lines they would default to Visible, the
            // enum's zero value, and show on every new package.
            _miniPriceWarnVisibility = Visibility.Collapsed;
            _presentWarnVisibility = Visibility.Collapsed;
            // The gift list is created here so it can be bound and added to at once; replacing it
            // through the property notifies bindings of the new collection.
            _presentProjects = new ObservableCollection<TimeCardTypeProject>();
        }
    }

}
