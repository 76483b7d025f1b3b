/*
 * Describes a member recharge activity: priority, name, applicable member types, validity period,
 * state, display texts and its recharge packages. Priority, name, member types, state and the two
 * display texts notify bindings; the dates, IsForever and Packages are plain auto-properties.
 */
using System;
using CallaLio.Client.Models.StoreManager;
using System.Collections.ObjectModel;

namespace CallaLio.Client.Models.VipManager
{
    public class RechargeActivity:CallaLio.Client.Bases.BindableBase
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
        public ObservableCollection<VipType> FitVipTypes
        {
            get { return _fitVipTypes; }
            set { SetProperty(ref _fitVipTypes, value); }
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
        /// <summary>
        /// StartTimeDisplay and VipTypeDisplay start null and are never derived here from
        /// StartTime, EndTime or FitVipTypes; they show only what a caller assigns.
        /// </summary>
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

        public ObservableCollection<ActivityPackage> Packages { get; set; }

        public RechargeActivity()
        {
            _fitVipTypes = new ObservableCollection<VipType>();
            // Packages is created here, but its setter does not notify, so replacing the
            // collection after binding leaves the view on the old one.
            Packages = new ObservableCollection<ActivityPackage>();
        }
    }
}
