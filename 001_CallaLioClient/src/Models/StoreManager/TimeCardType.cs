/*
 * Bindable count-card type whose validity text is derived rather than stored. EffectiveDes has no
 * setter, so the EffectiveDays and IsForever setters each raise its change notification after
 * storing their own value, and bound text refreshes. Projects is created empty in the constructor
 * and filled by callers.
 */
using System.Collections.ObjectModel;
using CallaLio.Client.Bases;
using CallaLio.Client.Models.Common;

namespace CallaLio.Client.Models.StoreManager
{
    /// <summary>
    /// 计次卡类型
    /// </summary>
    public class TimeCardType : BindableBase
    {
        public TimeCardType()
        {
            // Projects is never null on a new instance, so callers can add items without checking.
            Projects = new ObservableCollection<TimeCardTypeProject>();
        }

        /// <summary>
        /// 计次卡ID
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 排序编号
        /// </summary>
        private int _orderNumber;
        public int OrderNumber
        {
            get { return _orderNumber; }
            set { SetProperty(ref _orderNumber, value); }
        }

        /// <summary>
        /// 名称
        /// </summary>
        private string _name;
        public string Name
        {
            get { return _name; }
            set { SetProperty(ref _name, value); }
        }

        /// <summary>
        /// 名字首字母（程序生成）
        /// </summary>
        public string FirstLetters { get; set; }

        /// <summary>
        /// 总次数
        /// </summary>
        private int _amount;
        public int Amount
        {
            get { return _amount; }
            set { SetProperty(ref _amount, value); }
        }

        /// <summary>
        /// 售价
        /// </summary>
        private decimal _price;
        public decimal Price
        {
            get { return _price; }
            set { SetProperty(ref _price, value); }
        }

        /// <summary>
        /// 有效天数
        /// </summary>
        private int _effectiveDays;
        public int EffectiveDays
        {
            get { return _effectiveDays; }
            set
            {
                SetProperty(ref _effectiveDays, value);
                // Raised after every set, because EffectiveDes reads EffectiveDays and would
                // otherwise show stale text.
                OnPropertyChanged("EffectiveDes");
            }
        }

        /// <summary>
        /// 有效描述信息
        /// </summary>
        private string _effctiveDes;

        /// <summary>
        /// 是否永久有效
        /// </summary>
        private bool _isForever;
        public bool IsForever
        {
            get { return _isForever; }
            set
            {
                SetProperty(ref _isForever, value);
                // IsForever decides which branch EffectiveDes takes, so its change is announced
                // under that name as well.
                OnPropertyChanged("EffectiveDes");
            }
        }

        /// <summary>
        /// 对有效期的图示
        /// </summary>
        public string EffectiveDes
        {
            // IsForever takes precedence over the day count: with IsForever false and
            // EffectiveDays 30 the text reads 自办卡之日起30天有效, and with IsForever true it reads 永久有效
            // whatever EffectiveDays holds.
            get { return IsForever ? "永久有效" : string.Format("自办卡之日起{0}天有效", EffectiveDays); }
        }

        /// <summary>
        /// 选用的项目
        /// </summary>
        public ObservableCollection<TimeCardTypeProject> Projects { get; set; }
    }
}
