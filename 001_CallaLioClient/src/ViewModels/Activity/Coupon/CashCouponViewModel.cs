/*
 * Backs a cash-coupon screen with a list page and an edit page, shown or hidden through two
 * visibility properties. The list page has two tabs: coupons and coupon records. Each tab reloads
 * on a worker task whenever its state filter or the selected tab changes, and hands the result
 * back to the dispatcher, where a version counter drops replies that are out of date.
 * LoadCouponProperties fills the edit form with defaults, or with details fetched from the
 * service. Several setters keep check boxes mutually exclusive and rebuild the rule and validity
 * texts. OnSaveCoupon validates the form through CheckParameters, posts the coupon as JSON, and
 * then returns to the list and refreshes it.
 */
using Com.Line.Api.Sdk;
using CallaLio.Client.Bases;
using CallaLio.Client.Commons.Settings;
using CallaLio.Client.Commons.Utils.Date;
using CallaLio.Client.Commons.Utils.Serializer;
using CallaLio.Client.Controls.Windows;
using CallaLio.Client.Models.Activity.Coupon;
using CallaLio.Client.ViewModels.Common;
using CallaLio.Client.Views.Activity.Coupon;
using CallaLio.Service;
using CallaLio.Service.AutoGen;
using CallaLio.Service.AutoGen.Obravan;
using Microsoft.Practices.Prism.Commands;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace CallaLio.Client.ViewModels.Activity.Coupon
{
    using Result = CallaLio.Service.AutoGen.Obravan.Result;

    /// <summary>
    /// One instance holds both pages' state. The properties below mostly go through SetProperty,
    /// and several setters start searches or rewrite other properties as a side effect.
    /// </summary>
    public class CashCouponViewModel : BindableBase
    {
        /// <summary>
        /// The coupon opened for editing, or null when adding a new one. OnSaveCoupon sends its Id,
        /// or 0 when it is null. The detail-loading task reads this field when it runs.
        /// </summary>
        private CashCoupon _editCoupon;

        /// <summary>
        /// Raised on every fresh coupon search so that a reply of an earlier search is dropped.
        /// </summary>
        private int _couponSearchVersion;

        /// <summary>
        /// Raised on every fresh coupon record search so that a reply of an earlier search is
        /// dropped.
        /// </summary>
        private int _couponRecordSearchVersion;

        /// <summary>
        /// The list searches, the detail load and the save all share this one loading indicator, so
        /// whichever reply lands first collapses it.
        /// </summary>
        private Visibility _loadingVisibility;        
        public Visibility LoadingVisibility
        {
            get { return _loadingVisibility; }
            set { SetProperty(ref _loadingVisibility, value); }
        }

        private Visibility _reportPageVisibility;
        public Visibility ReportPageVisibility
        {
            get { return _reportPageVisibility; }
            set { SetProperty(ref _reportPageVisibility, value); }
        }

        private Visibility _editPageVisibility;
        public Visibility EditPageVisibility
        {
            get { return _editPageVisibility; }
            set { SetProperty(ref _editPageVisibility, value); }
        }

        private Int32 _tabSelectedIndex;
        public Int32 TabSelectedIndex
        {
            get { return _tabSelectedIndex; }
            set 
            { 
                // The state filter is reset through its backing field, so its setter does not
                // start a search of its own. The change is then announced by hand and exactly one
                // search runs. For example, picking tab 1 sets CouponRecordStates[1] and calls
                // SearchCouponRecords once. Any index other than 0 or 1 only stores the value.
                SetProperty(ref _tabSelectedIndex, value);
                if (value == 0)
                {
                    _couponSelectedState = CouponStates[1];
                    OnPropertyChanged("CouponSelectedState");
                    SearchCoupons();
                }
                else if (value == 1)
                {
                    _couponRecordSelectedState = CouponRecordStates[1];
                    OnPropertyChanged("CouponRecordSelectedState");
                    SearchCouponRecords();
                }
            }
        }

        /// <summary>
        /// After InitCouponStates this refers to the same collection instance as
        /// CouponRecordStates. It has no change notification, so it is assigned during
        /// construction.
        /// </summary>
        public ObservableCollection<CashCpState> CouponStates{get;set;}

        private CashCpState _couponSelectedState;
        public CashCpState CouponSelectedState
        {
            get { return _couponSelectedState; }
            set
            {
                SetProperty(ref _couponSelectedState, value);
                // A null selection, such as when the bound list clears its selection, skips the
                // search, because the search reads State from the selected item.
                if (value != null)
                {
                    SearchCoupons();
                }
            }
        }

        private ObservableCollection<CashCoupon> _coupons;
        public ObservableCollection<CashCoupon> Coupons
        {
            get { return _coupons; }
            set { SetProperty(ref _coupons, value); }
        }

        private Visibility _noCouponWarnVisibility;
        public Visibility NoCouponWarnVisibility
        {
            get { return _noCouponWarnVisibility; }
            set { SetProperty(ref _noCouponWarnVisibility, value); }
        }

        /// <summary>
        /// Same collection instance as CouponStates.
        /// </summary>
        public ObservableCollection<CashCpState> CouponRecordStates{get;set;}

        private CashCpState _couponRecordSelectedState;
        public CashCpState CouponRecordSelectedState
        {
            get { return _couponRecordSelectedState; }
            set
            {
                SetProperty(ref _couponRecordSelectedState, value);
                if (value != null)
                {
                    SearchCouponRecords();
                }
            }
        }

        private ObservableCollection<CashCoupon> _couponRecords;
        public ObservableCollection<CashCoupon> CouponRecords
        {
            get{ return _couponRecords; }
            set { SetProperty(ref _couponRecords, value); }
        }

        private Visibility _noCouponRecordWarnVisibility;
        public Visibility NoCouponRecordWarnVisibility
        {
            get { return _noCouponRecordWarnVisibility; }
            set { SetProperty(ref _noCouponRecordWarnVisibility, value); }
        }

        private String _title;
        public String Title
        {
            get { return _title; }
            set { SetProperty(ref _title, value); }
        }

        private String _couponTitle;
        public String CouponTitle
        {
            get { return _couponTitle; }
            set { SetProperty(ref _couponTitle, value); }
        }

        private Visibility _couponTitleWarnVisibility;
        public Visibility CouponTitleWarnVisibility
        {
            get { return _couponTitleWarnVisibility; }
            set { SetProperty(ref _couponTitleWarnVisibility, value); }
        }

        private Decimal _price;
        public Decimal Price
        {
            get { return _price; }
            set { SetProperty(ref _price, value); }
        }

        private Visibility _priceWarnVisibility;
        public Visibility PriceWarnVisibility
        {
            get { return _priceWarnVisibility; }
            set { SetProperty(ref _priceWarnVisibility, value); }
        }

        private Boolean _isAllUseChecked;
        public Boolean IsAllUseChecked
        {
            get { return _isAllUseChecked; }
            set
            {
                // Only a true value acts: it writes the any-purchase rule text and clears the two
                // other options. Setting false changes nothing else, so no option may end up
                // checked. The return value of SetProperty is ignored, so setting true again
                // rewrites the text even when nothing changed.
                SetProperty(ref _isAllUseChecked, value);
                if (value)
                {
                    RuleUseCon = "1：现金券在本店任意消费均可使用";
                    IsSaleChecked = false;
                    IsBuyChecked = false;
                }
            }
        }

        private Boolean _isSaleChecked;
        public Boolean IsSaleChecked
        {
            get { return _isSaleChecked; }
            set
            {
                SetProperty(ref _isSaleChecked, value);
                if (value)
                {
                    // The text embeds MinCost as it is now; MinCost's own setter keeps the text
                    // current while this option stays checked.
                    RuleUseCon = String.Format("1：现金券在本店消费满{0}元可使用", MinCost);
                    IsAllUseChecked = false;
                    IsBuyChecked = false;
                }
            }
        }

        private Decimal _minCost;
        public Decimal MinCost
        {
            get { return _minCost; }
            set
            {
                SetProperty(ref _minCost, value);
                // When IsSaleChecked is set before MinCost, as in the detail load, the text is
                // rebuilt here with the loaded amount. For example, an amount of 50 ends up in the
                // rule text as 50.
                if (IsSaleChecked)
                {
                    RuleUseCon = String.Format("1：现金券在本店消费满{0}元可使用",MinCost);
                }
            }
        }

        private Boolean _isBuyChecked;
        public Boolean IsBuyChecked
        {
            get { return _isBuyChecked; }
            set
            {
                // Clears the other two options but leaves RuleUseCon as it was.
                SetProperty(ref _isBuyChecked, value);
                if (value)
                {
                    IsAllUseChecked = false;
                    IsSaleChecked = false;
                }
            }
        }

        private Decimal _couponPrice;
        public Decimal CouponPrice
        {
            get { return _couponPrice; }
            set { SetProperty(ref _couponPrice, value); }
        }

        private Int32 _pubAmount;
        public Int32 PubAmount
        {
            get { return _pubAmount; }
            set { SetProperty(ref _pubAmount, value); }
        }

        private Visibility _pubAmountWarnVisibility;
        public Visibility PubAmountWarnVisibility
        {
            get { return _pubAmountWarnVisibility; }
            set { SetProperty(ref _pubAmountWarnVisibility, value); }
        }

        private String _instruction;
        public String Instruction
        {
            get { return _instruction; }
            set { SetProperty(ref _instruction, value); }
        }

        private Boolean _isLastDaysChecked;
        public Boolean IsLastDaysChecked
        {
            get { return _isLastDaysChecked; }
            set
            {
                // Last-days and date-range modes are mutually exclusive on true. Checking either
                // one recomputes ValidityPeriodDes right away.
                SetProperty(ref _isLastDaysChecked, value);
                if (value)
                {
                    IsRangeDaysChecked = false;
                    UpdateValidityPeriod();
                }
            }
        }

        private Int32 _lastDays;
        public Int32 LastDays
        {
            get { return _lastDays; }
            set 
            { 
                SetProperty(ref _lastDays, value);
                // The description is recomputed on every change. It only reflects LastDays while
                // the last-days mode is checked.
                UpdateValidityPeriod();
            }
        }

        private Boolean _isRangeDaysChecked;
        public Boolean IsRangeDaysChecked
        {
            get { return _isRangeDaysChecked; }
            set
            {
                SetProperty(ref _isRangeDaysChecked, value);
                if (value)
                {
                    IsLastDaysChecked = false;
                    UpdateValidityPeriod();
                }
            }
        }

        private DateTime _startTime;
        public DateTime StartTime
        {
            get { return _startTime; }
            set 
            { 
                // StartTime is stored before the comparison, so when EndTime's setter runs it sees
                // the new start. If the start moves past the end, EndTime is set to the same day.
                // EndTime's check value < StartTime is then false, so the two setters do not call
                // each other again.
                SetProperty(ref _startTime, value);
                if (value > EndTime)
                {
                    EndTime = value;
                }
                UpdateValidityPeriod();
            }
        }

        private DateTime _endTime;
        public DateTime EndTime
        {
            get { return _endTime; }
            set 
            { 
                // Mirror of StartTime: an end earlier than the start pulls StartTime back to it,
                // which keeps StartTime <= EndTime after either setter.
                SetProperty(ref _endTime, value);
                if (value < StartTime)
                {
                    StartTime = value;
                }
                UpdateValidityPeriod();
            }
        }

        private String _validityPeriodDes;
        public String ValidityPeriodDes
        {
            get { return _validityPeriodDes; }
            set { SetProperty(ref _validityPeriodDes, value); }
        }

        private Visibility _validityPeriodWarnVisibility;
        public Visibility ValidityPeriodWarnVisibility
        {
            get { return _validityPeriodWarnVisibility; }
            set { SetProperty(ref _validityPeriodWarnVisibility, value); }
        }

        private Boolean _isBaseOnSaleChecked;
        public Boolean IsBaseOnSaleChecked
        {
            get { return _isBaseOnSaleChecked; }
            set 
            { 
                SetProperty(ref _isBaseOnSaleChecked, value);
                // Rewritten on every set, true or false, so loading a coupon always leaves one of
                // the two combinability texts.
                RuleBaseSale = value ? "2：现金券可与其他活动同时优惠" : "2：现金券不可与其他活动同时优惠";
            }
        }

        private String _storeName;
        public String StoreName
        {
            get { return _storeName; }
            set { SetProperty(ref _storeName, value); }
        }

        private String _storePhone;
        public String StorePhone
        {
            get { return _storePhone; }
            set { SetProperty(ref _storePhone, value); }
        }

        private String _storeAddress;
        public String StoreAddress
        {
            get { return _storeAddress; }
            set { SetProperty(ref _storeAddress, value); }
        }

        private String _ruleUseCon;
        public String RuleUseCon
        {
            get { return _ruleUseCon; }
            set { SetProperty(ref _ruleUseCon, value); }
        }

        private String _ruleBaseSale;
        public String RuleBaseSale
        {
            get { return _ruleBaseSale; }
            set { SetProperty(ref _ruleBaseSale, value); }
        }

        private Visibility _coverVisibility;
        public Visibility CoverVisibility
        {
            get{ return _coverVisibility; }
            set { SetProperty(ref _coverVisibility, value); }
        }

        private Visibility _saveVisibility;
        public Visibility SaveVisibility
        {
            get { return _saveVisibility; }
            set { SetProperty(ref _saveVisibility, value); }
        }

        public DelegateCommand AddCouponCommand { get; set; }
        public DelegateCommand<CashCoupon> EditCouponCommand { get; set; }
        public DelegateCommand<CashCoupon> AbolishCouponCommand { get; set; }
        public DelegateCommand<CashCoupon> SearchCouponDetailCommand { get; set; }
        public DelegateCommand CallbackCommand { get; set; }
        public DelegateCommand SaveCouponCommand { get; set; }

        public CashCouponViewModel()
        {
            // Commands must exist before LoadDatas, because LoadDatas already starts the first
            // coupon search.
            InitCommands();
            LoadDatas();
        }

        private void InitCommands()
        {
            AddCouponCommand = new DelegateCommand(OnAddCoupon);
            EditCouponCommand = new DelegateCommand<CashCoupon>(OnEditCoupon);
            AbolishCouponCommand = new DelegateCommand<CashCoupon>(OnAbolishCoupon);
            CallbackCommand = new DelegateCommand(OnCallback);
            SaveCouponCommand = new DelegateCommand(OnSaveCoupon);
            SearchCouponDetailCommand = new DelegateCommand<CashCoupon>(OnSearchCouponDetail);
        }

        private void LoadDatas()
        {
            // The states must be built first, because SearchCoupons reads
            // CouponSelectedState.State on its worker task.
            InitCouponStates();
            ReportPageVisibility = Visibility.Visible;
            EditPageVisibility = Visibility.Collapsed;
            SearchCoupons();
        }

        private void InitCouponStates()
        {
            CouponStates = new ObservableCollection<CashCpState>();
            CouponRecordStates = new ObservableCollection<CashCpState>();
            var tempStates = new ObservableCollection<CashCpState>
            {
                new CashCpState{Des = "全部",    State = ECouponState.All},
                new CashCpState{Des = "进行中",  State = ECouponState.Ing},
                new CashCpState{Des = "已过期",  State = ECouponState.Expired},
                new CashCpState{Des = "已停用",  State = ECouponState.Disabled},
                new CashCpState{Des = "已领完",  State = ECouponState.NoAmount}
            };
            // Both filters share this single list, and both default to index 1. The backing fields
            // are written directly so that no search fires here; LoadDatas runs the first one
            // explicitly.
            CouponStates = tempStates;
            CouponRecordStates = tempStates;
            _couponSelectedState = CouponStates[1];
            _couponRecordSelectedState = CouponRecordStates[1];
        }

        private void SearchCoupons()
        {
            LoadingVisibility = Visibility.Visible;
            // The version is taken and raised on the UI thread. For example, two quick filter
            // changes give versions 1 and 2; if reply 1 arrives after reply 2, the counter is
            // already 2 and reply 1 is dropped.
            var version = ++_couponSearchVersion;
            Task.Factory.StartNew(() =>
            {
                // The filter is read when the task runs, not when SearchCoupons was called.
                var coupons = DomainDataHelper.GetCashCoupons((Int32)CouponSelectedState.State);
                    // The reply is posted to the dispatcher so that the bound collection and
                    // visibilities change on the UI thread.
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    // A stale reply returns before touching LoadingVisibility, so the newer search
                    // is left to collapse it.
                    if (version != _couponSearchVersion)
                    {
                        return;
                    }
                    Coupons = coupons;
                    LoadingVisibility = Visibility.Collapsed;
                    // The empty-list warning appears only when the latest reply holds no coupons.
                    NoCouponWarnVisibility = Coupons.Any() ? Visibility.Collapsed : Visibility.Visible;
                }));
            });
        }

        private void OnAddCoupon()
        {
            // Null selects the new-coupon branch of LoadCouponProperties.
            LoadCouponProperties(null);
        }

        private void OnEditCoupon(CashCoupon coupon)
        {
            if (coupon != null)
            {
                LoadCouponProperties(coupon);
            }
        }

        /// <summary>
        /// Switches to the edit page and clears all four warnings before filling the form. A new
        /// coupon gets fixed defaults right away. An existing one gets its fields from a service
        /// reply on a worker task.
        /// </summary>
        private void LoadCouponProperties(CashCoupon coupon)
        {
            _editCoupon = coupon;

            CoverVisibility = Visibility.Collapsed;
            SaveVisibility = Visibility.Visible;
            ReportPageVisibility = Visibility.Collapsed;
            EditPageVisibility = Visibility.Visible;
            CouponTitleWarnVisibility = Visibility.Collapsed;
            PriceWarnVisibility = Visibility.Collapsed;
            PubAmountWarnVisibility = Visibility.Collapsed;
            ValidityPeriodWarnVisibility = Visibility.Collapsed;
            
            StoreName = StoreInfoSetting.StoreName;
            StorePhone = StoreInfoSetting.BossPhone;
            StoreAddress = StoreInfoSetting.StoreAddress;
            // Both rule texts are cleared first. For a new coupon, the IsAllUseChecked and
            // IsBaseOnSaleChecked setters below rebuild them. For an existing coupon they stay
            // empty until the detail reply arrives, and stay empty if it carries no data.
            RuleBaseSale = String.Empty;
            RuleUseCon = String.Empty;
            
            if (coupon == null)
            {
                Title = "新增现金券";
                CouponTitle = String.Empty;
                Price = Decimal.Zero;
                CouponPrice = Decimal.Zero;
                MinCost = Decimal.Zero;
                // Setting true here also writes the any-purchase rule text through the setter.
                IsAllUseChecked = true;
                IsSaleChecked = false;
                IsBuyChecked = false;
                PubAmount = 0;
                Instruction = String.Empty;
                IsLastDaysChecked = false;
                LastDays = 0;
                // Range mode is the default. Its setter together with the two date setters leaves
                // ValidityPeriodDes showing today to today.
                IsRangeDaysChecked = true;
                StartTime = DateTime.Today;
                EndTime = DateTime.Today;
                IsBaseOnSaleChecked = false;
            }
            else
            {
                Title = "编辑现金券";
                // A coupon that cannot be edited is shown read-only: the cover appears, saving is
                // hidden and the title changes.
                if (!coupon.IsCanEdit)
                {
                    CoverVisibility = Visibility.Visible;
                    SaveVisibility = Visibility.Collapsed;
                    Title = "查看现金券";
                }

                LoadingVisibility = Visibility.Visible;
                Task.Factory.StartNew(() =>
                {
                    var param = new Dictionary<string, string>
                    {
                        {"storeCode", StoreInfoSetting.StoreCode},
                        {"couponId", _editCoupon.Id.ToString() }
                    };
                    // The post runs on the worker thread, and its result is only read inside the
                    // dispatcher callback below.
                    var result = StandApi.SinglePost<SDisCoupon>("coupon.getDiscountCouponOfStore", param);     
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        // When Data is null, only the loading indicator is cleared; the form
                        // fields keep whatever values they held before.
                        if (result.Data != null)
                        {
                            var detail = result.Data.Coupon;
                            CouponTitle = detail.Subject;
                            Price = DbDecimalConverter.ToDecimalData(detail.CouponValue);
                            // An AmountRequire of zero maps to the any-purchase option; any other
                            // value maps to the min-spend option. IsSaleChecked is set before
                            // MinCost so that the rule text picks up the loaded amount.
                            if (result.Data.AmountRequire == 0)
                            {
                                IsAllUseChecked = true;
                                IsSaleChecked = false;
                                MinCost = Decimal.Zero;
                            }
                            else
                            {
                                IsSaleChecked = true;
                                IsAllUseChecked = false;
                                MinCost = DbDecimalConverter.ToDecimalData(result.Data.AmountRequire);
                            }
                            PubAmount = detail.TotalCount;
                            CouponPrice = DbDecimalConverter.ToDecimalData(detail.SalePrice);
                            Instruction = detail.DetailRemark;
                            // A positive ExpiresDays selects last-days mode. LastDays is set after
                            // the mode so that the description uses the loaded count, and the
                            // dates fall back to today. Otherwise the stored Unix timestamps fill
                            // the range.
                            if (detail.ExpiresDays > 0)
                            {
                                IsLastDaysChecked = true;
                                IsRangeDaysChecked = false;
                                LastDays = detail.ExpiresDays;
                                StartTime = DateTime.Today;
                                EndTime = DateTime.Today;
                            }
                            else
                            {
                                IsLastDaysChecked = false;
                                IsRangeDaysChecked = true;
                                LastDays = 0;
                                // If the stored start is later than the current EndTime, the
                                // StartTime setter first pushes EndTime forward. The next line
                                // then overwrites EndTime with the stored end.
                                StartTime = DateTimeConverer.UnixTimeStampToDateTime(detail.BeginTime);
                                EndTime = DateTimeConverer.UnixTimeStampToDateTime(detail.OverTime);
                            }
                            // Only a MixUse of exactly 1 counts as combinable; any other value is
                            // treated as not combinable.
                            IsBaseOnSaleChecked = detail.MixUse==1;
                        }
                        LoadingVisibility = Visibility.Collapsed;
                    }));
                });
            }
        }

        /// <summary>
        /// The two checks run in turn. When neither mode is checked the description is left as it
        /// was, and range mode wins if both were somehow set.
        /// </summary>
        private void UpdateValidityPeriod()
        {
            if (IsLastDaysChecked)
            {
                ValidityPeriodDes = String.Format("领取后{0}天有效",LastDays);
            }
            if (IsRangeDaysChecked)
            {
                ValidityPeriodDes = String.Format("{0}至{1}", DateTimeConverer.DateTimeToString(StartTime), DateTimeConverer.DateTimeToString(EndTime));
            }
        }

        private void OnAbolishCoupon(CashCoupon coupon)
        {
            if (coupon != null)
            {
                // ShowDialog returns a nullable bool, and only an explicit true goes on to stop
                // the coupon.
                var isOk = new ConfirmTipWindow("是否将此现金券停用，停用后将不可使用！",true,360,150).ShowDialog();
                if(isOk !=null && isOk.Value)
                {
                    var param = new Dictionary<string, string>
                    {
                        {"storeCode", StoreInfoSetting.StoreCode},
                        {"couponId", coupon.Id.ToString() }
                    };
                    // Unlike the save and detail calls, this post runs on the calling UI thread.
                    var result = StandApi.SinglePost<Result>("coupon.stopCoupon", param);
                    if (result.Data.ErrCode != 0)
                    {
                        new MessageTipWindow(result.Data.ErrMsg).ShowDialog();
                    }
                    else
                    {
                        new MessageTipWindow("停用成功").ShowDialog();
                        // After stopping, the filter goes back to index 1 without firing its
                        // setter, and one refresh runs.
                        _couponSelectedState = CouponStates[1];
                        OnPropertyChanged("CouponSelectedState");
                        SearchCoupons();
                    }
                }
            }
        }

        private void OnCallback()
        {
            // Returns to the list without saving, clearing the form or refreshing the list.
            ReportPageVisibility = Visibility.Visible;
            EditPageVisibility = Visibility.Collapsed;
        }

        private void OnSaveCoupon()
        {
            // Nothing is sent unless every check passes; the first failing check shows its warning
            // instead.
            if (CheckParameters())
            {
                // The payload is built on the UI thread from the current form values, before the
                // worker task starts. Both dates are always sent, even in last-days mode, where
                // ExpiresDays carries the day count. In range mode ExpiresDays is 0.
                var sCoupon = new SDisCoupon();
                var coupon = new SCoupon
                {
                    ID = _editCoupon == null ? 0 : _editCoupon.Id,
                    Subject = CouponTitle,
                    CouponType = 2,
                    CouponValue = DbDecimalConverter.ToDbData(Price),
                    SalePrice = DbDecimalConverter.ToDbData(CouponPrice),
                    TotalCount = PubAmount,
                    ExpiresDays = _isLastDaysChecked ? LastDays : 0,
                    BeginTime = DateTimeConverer.DateTimeToZero(StartTime),
                    OverTime = DateTimeConverer.DateTimeToMidnight(EndTime),
                    DetailRemark = Instruction,
                    MixUse = IsBaseOnSaleChecked ? 1 : 0,
                    UseMode = 2,
                    Code = String.Empty
                };
                sCoupon.Coupon = coupon;
                // Any state other than IsAllUseChecked sends MinCost, including when only
                // IsBuyChecked is set.
                sCoupon.AmountRequire = IsAllUseChecked ? 0 : DbDecimalConverter.ToDbData(MinCost);
                sCoupon.SexRequire = 0;

                LoadingVisibility = Visibility.Visible;
                Task.Factory.StartNew(() =>
                {
                    // The whole coupon travels as one JSON string form value next to the store
                    // code.
                    var param = new Dictionary<string, string>
                    {
                        {"storeCode", StoreInfoSetting.StoreCode},
                        {"coupon", JsonSerializerHelper.SerializerToJson(sCoupon)}
                    };
                    var result = StandApi.SinglePost<Result>("coupon.saveDiscountCouponOfStore", param);

                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        // The indicator is collapsed before the modal message opens, so it is not
                        // left showing behind the dialog.
                        LoadingVisibility = Visibility.Collapsed;
                        if (result.Data.ErrCode != 0)
                        {
                            new MessageTipWindow(result.Data.ErrMsg).ShowDialog();
                        }
                        else
                        {
                            new MessageTipWindow("保存成功").ShowDialog();
                            // On success the view returns to the list and resets the filter to
                            // index 1 without firing its setter, then refreshes once.
                            ReportPageVisibility = Visibility.Visible;
                            EditPageVisibility = Visibility.Collapsed;
                            _couponSelectedState = CouponStates[1];
                            OnPropertyChanged("CouponSelectedState");
                            SearchCoupons();
                        }
                    }));
                });
            }
        }

        private Boolean CheckParameters()
        {
            // All warnings are cleared first. The checks then stop at the first failure, so at
            // most one warning shows. For example, an empty title with a zero Price shows only the
            // title warning.
            CouponTitleWarnVisibility = Visibility.Collapsed;
            PriceWarnVisibility = Visibility.Collapsed;
            PubAmountWarnVisibility = Visibility.Collapsed;
            ValidityPeriodWarnVisibility = Visibility.Collapsed;
            if(String.IsNullOrWhiteSpace(CouponTitle))
            {
                CouponTitleWarnVisibility = Visibility.Visible;
                return false;
            }
            // Only an exact zero is rejected here; the same holds for PubAmount and LastDays
            // below.
            if (Price == Decimal.Zero)
            {
                PriceWarnVisibility = Visibility.Visible;
                return false;
            }
            if (PubAmount == 0)
            {
                PubAmountWarnVisibility = Visibility.Visible;
                return false;
            }
            // Range mode needs no check here, because the date setters already keep StartTime no
            // later than EndTime.
            if (IsLastDaysChecked && LastDays == 0)
            {
                ValidityPeriodWarnVisibility = Visibility.Visible;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Mirrors SearchCoupons, with its own version counter and the record-tab filter, so
        /// replies on one tab never cancel the other. Both tabs still share LoadingVisibility.
        /// </summary>
        private void SearchCouponRecords()
        {
            LoadingVisibility = Visibility.Visible;
            var version = ++_couponRecordSearchVersion;
            Task.Factory.StartNew(() =>
            {
                // Calls the same helper as SearchCoupons, here with the record tab's selected
                // state.
                var couponRecords = DomainDataHelper.GetCashCoupons((Int32)CouponRecordSelectedState.State);
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    if (version != _couponRecordSearchVersion)
                    {
                        return;
                    }
                    CouponRecords = couponRecords;
                    LoadingVisibility = Visibility.Collapsed;
                    NoCouponRecordWarnVisibility = CouponRecords.Any() ? Visibility.Collapsed : Visibility.Visible;
                }));
            });
        }

        /// <summary>
        /// Opens a modal detail window for the chosen coupon; a null argument does nothing.
        /// </summary>
        private void OnSearchCouponDetail(CashCoupon coupon)
        {
            if (coupon != null)
            {
                var window = new CashCpRdDetailWindow(coupon);
                window.ShowDialog();
            }
        }
    }
}
