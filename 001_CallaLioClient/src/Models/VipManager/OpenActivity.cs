/*
 * Describes an account-opening activity: its priority, name, the member types it applies to, an
 * opening amount, gifted card projects, packages, validity period and state. Priority, name, type
 * list, amount, gift list, state and the three display strings notify bindings; StartTime,
 * EndTime, IsForever and ActivityPackages are plain auto-properties. The display strings are not
 * computed here from the dates, member types or gift list, so whoever changes those must also
 * rewrite the matching text.
 */
using System;
using System.Windows;
using CallaLio.Client.Models.StoreManager;
using CallaLio.Client.Bases;
using System.Collections.ObjectModel;
using CallaLio.Client.Models.Common;

namespace CallaLio.Client.Models.VipManager
{
    /// <summary>
    /// 开卡活动
    /// </summary>
    public class OpenActivity:BindableBase
    {
        public int Id { get; set; }

        /// <summary>
        /// 优先级
        /// </summary>
        private int _orderNumber;
        public int OrderNumber 
        {
            get { return _orderNumber; }
            set { SetProperty(ref _orderNumber, value); }
        }

        /// <summary>
        /// 活动名称
        /// </summary>
        private string _name;
        public string Name 
        {
            get { return _name; }
            set { SetProperty(ref _name, value); }
        }

        /// <summary>
        /// 适合会员级别
        /// </summary>
        private ObservableCollection<VipType> _fitVipTypes;
        /// <summary>
        /// Created in the constructor; assigning a new collection notifies bindings, while edits to
        /// the existing one are reported by the collection itself.
        /// </summary>
        public ObservableCollection<VipType> FitVipTypes 
        {
            get { return _fitVipTypes; }
            set { SetProperty(ref _fitVipTypes, value); }
        }

        /// <summary>
        /// 开卡金额
        /// </summary>
        private decimal _presentMoney;
        public decimal PresentMoney 
        {
            get { return _presentMoney; }
            set { SetProperty(ref _presentMoney, value); }
        }

        public ObservableCollection<ActivityPackage> ActivityPackages { get; set; }

        /// <summary>
        /// 赠送时段卡
        /// 赠送的时段卡的历史数据结构用于TimeCardTypeProject，时段卡数据传__
        /// id
        /// num
        /// total
        /// total_pri
        /// pt_id
        /// </summary>
        private ObservableCollection<TimeCardTypeProject> _presentProjects;
        public ObservableCollection<TimeCardTypeProject> PresentProjects 
        {
            get { return _presentProjects; }
            set { SetProperty(ref _presentProjects, value); }
        }

        /// <summary>
        /// 开始有效时间
        /// </summary>
        public DateTime StartTime { get; set; }

        /// <summary>
        /// 结束有效时间
        /// </summary>
        public DateTime EndTime { get; set; }

        /// <summary>
        /// 有效时间
        /// </summary>
        private string _startTimeDisplay;
        public string StartTimeDisplay 
        {
            get { return _startTimeDisplay; }
            set { SetProperty(ref _startTimeDisplay, value); }
        }
 

        /// <summary>
        /// 是否永久有效
        /// </summary>
        public bool IsForever { get; set; }

        private int _state;
        public int State 
        {
            get { return _state; }
            set { SetProperty(ref _state, value); }
        }

        private string _vipTypeDisplay;
        public string VipTypeDisplay 
        {
            get { return _vipTypeDisplay; }
            set { SetProperty(ref _vipTypeDisplay, value); }
        }

        private string _presentProjectDisplay;
        public string PresentProjectDisplay 
        {
            get { return _presentProjectDisplay; }
            set { SetProperty(ref _presentProjectDisplay, value); }
        }

        public OpenActivity()
        {
            _fitVipTypes = new ObservableCollection<VipType>();
            _presentProjects = new ObservableCollection<TimeCardTypeProject>();
            // The gift display starts as a dash, so an activity with no gifts shows a placeholder,
            // while the date and member-type texts start null until assigned.
            _presentProjectDisplay = "-";
            // ActivityPackages is created here and has no notifying setter, so a view sees changes
            // only through the collection's own events and not when the property is given a new
            // collection.
            ActivityPackages = new ObservableCollection<ActivityPackage>();
        }
    }
}
