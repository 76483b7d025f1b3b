/*
 * Drives a point-of-sale cashier screen that keeps two order drafts at once: a walk-in (tourist)
 * draft and a member draft, which is paid by member balance (Vip) or by time-card uses (TimeCard).
 * OrderType decides which draft the commands, totals, warnings and the outgoing order use. Each
 * line change goes through UpdateProjectDatas for the line's money, SetProductCms for employee
 * commissions and RefreshSumInfo for the draft totals. CreateOrder turns the active draft into a
 * server order, and SubmitOrderToServer sends it either as a new order or as an edit of the
 * already-stored order in _suspOrderNumber, then binds the chosen seat when area cashiering is on.
 * Slow server work runs on Task.Factory threads and is applied through
 * Application.Current.Dispatcher, while several smaller server calls run directly on the UI
 * thread.
 */
using CallaLio.Client.Bases;
using CallaLio.Client.Commons.Settings;
using CallaLio.Client.Commons.Utils;
using CallaLio.Client.Commons.Utils.Serializer;
using CallaLio.Client.Controls.Windows;
using CallaLio.Client.Models.Cashier;
using CallaLio.Client.Models.Common;
using CallaLio.Client.Models.Order;
using CallaLio.Client.Models.StoreManager;
using CallaLio.Client.Models.VipManager;
using CallaLio.Client.ViewModels.Common;
using CallaLio.Client.ViewModels.MainWindow;
using CallaLio.Client.Views.Cashier;
using CallaLio.Client.Views.Common;
using CallaLio.Service;
using CallaLio.Service.AutoGen;
using CallaLio.Service.AutoGen.Obravan;
using SPagingParams = CallaLio.Service.AutoGen.Prod.SPagingParams;
using SPagingResult = CallaLio.Service.AutoGen.Prod.SPagingResult;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Commands;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;

namespace CallaLio.Client.ViewModels.Cashier
{
    using Result = CallaLio.Service.AutoGen.Obravan.Result;
    using Service = CallaLio.Client.Models.StoreManager.Service;

    public class CashierViewModel : BindableBase
    {
        #region PublicProperties

        /// <summary>
        /// Backs the member-search popup. SearchVMembers opens it whenever the loaded list holds at
        /// least one member, and a blank search or ClearTouristOrderInfoes closes it.
        /// </summary>
        private bool _isVmPopOpened;
        public bool IsVmPopOpened
        {
            get { return _isVmPopOpened; }
            set { SetProperty(ref _isVmPopOpened, value); }
        }

        /// <summary>
        /// Number of an order already on the server that the screen is editing, set by OnSeatClick
        /// and LoadHangOrder. While it is non-empty, a payment edits that order through
        /// submitEditableStoreOrder, and parking the draft replaces it with a new order. Both clear
        /// methods empty it, and so does MixPay when the settlement window is cancelled.
        /// </summary>
        private string _suspOrderNumber;
        /// <summary>
        /// Visibility's default value is Visible, so the loading indicator shows from construction
        /// until the background load in InitProperties collapses it. OnVMemberScrollChanged also
        /// treats Visible as "a request is running" and loads no further page while it is shown.
        /// </summary>
        private Visibility _loadingVisibility;
        /// <summary>
        /// Members found by the phone search, appended one page at a time by SearchVMembers and
        /// emptied on every fresh search.
        /// </summary>
        private ObservableCollection<VipMember> _vipMembers;
        public ObservableCollection<VipMember> VipMembers
        {
            get { return _vipMembers; }
            set { SetProperty(ref _vipMembers, value); }
        }

        private VipMember _selectedMember;
        public VipMember SelectedMember
        {
            get { return _selectedMember; }
            set { SetProperty(ref _selectedMember, value); }
        }

        public Visibility LoadingVisibility
        {
            get { return _loadingVisibility; }
            set { SetProperty(ref _loadingVisibility, value); }
        }

        /// <summary>
        /// Post-based commission rates. The getter loads them once on first read and keeps them for
        /// the life of the view model, so rates changed elsewhere are not seen until a new view
        /// model is built.
        /// </summary>
        private ObservableCollection<PostCommission> _globalPostCmses;

        /// <summary>
        /// 全局岗位提成实体集
        /// </summary>
        public ObservableCollection<PostCommission> GlobalPostCmses
        {
            get
            {
                if (_globalPostCmses == null)
                    _globalPostCmses = DomainDataHelper.GetPostCommissions();
                return _globalPostCmses;
            }
        }

        /// <summary>
        /// Search keyword for members. SearchVMembers reads it again when a request starts, so the
        /// text at that moment is what the server receives.
        /// </summary>
        private string _searchPhone;
        public string SearchPhone
        {
            get { return _searchPhone; }
            set { SetProperty(ref _searchPhone, value); }
        }

        private VipMember _vipMember;
        /// <summary>
        /// Set once a requested page comes back with no members. Further scroll loads are then
        /// skipped until a new search, OnCallback or ClearTouristOrderInfoes resets it.
        /// </summary>
        private bool _isVMemberLast = false;
        /// <summary>
        /// Raised on every fresh member search so that a reply of an earlier search is dropped.
        /// </summary>
        private int _vMemberSearchVersion;

        /// <summary>
        /// The member whose draft is open. SetGoodsVipPrice, SetServiceVipPrice and GetCustomPrice
        /// read its Disocunt and VTypeId, so it must be set before VIP lines are priced.
        /// </summary>
        public VipMember VipMember
        {
            get { return _vipMember; }
            set { SetProperty(ref _vipMember, value); }
        }

        /// <summary>
        /// Shown only to an admin while a Vip member order is loaded (see LoadHangOrder); every
        /// other case collapses it.
        /// </summary>
        private Visibility _updateVisibility;
        public Visibility UpdateVisibility
        {
            get { return _updateVisibility; }
            set { SetProperty(ref _updateVisibility, value); }
        }

        /// <summary>
        /// Selects the active draft. RefreshSumInfo, SetWarnVisibility, CreateOrder,
        /// OnAmountChanged and SetProductCms all branch on it, so it must be set before lines are
        /// built or totals refreshed.
        /// </summary>
        private OrderType _orderType;
        public OrderType OrderType
        {
            get { return _orderType; }
            set { SetProperty(ref _orderType, value); }
        }

        #endregion PublicProperties

        #region OriginalData

        /// <summary>
        /// Unfiltered catalogue. The search methods filter copies of it, and
        /// RefreshHandOrderProjects looks items up in it. A worker thread replaces both fields
        /// during construction and, when they are still empty, during LoadHangOrder.
        /// </summary>
        private ObservableCollection<Goods> _originalGoodses;
        private ObservableCollection<Service> _originalServices;

        #endregion OriginalData

        #region TouristInfolds

        /// <summary>
        /// Tab index of the tourist picker: 0 adds the selected service and 1 adds the selected
        /// goods, as read by OnTouristAddProject.
        /// </summary>
        private int _touristSelectedIndex;

        public int TouristSelectedIndex
        {
            get { return _touristSelectedIndex; }
            set { SetProperty(ref _touristSelectedIndex, value); }
        }

        private string _touristGoodsCondition;

        public string TouristGoodsCondition
        {
            get { return _touristGoodsCondition; }
            set { SetProperty(ref _touristGoodsCondition, value); }
        }

        private string _touristServiceCondition;

        public string TouristServiceCondition
        {
            get { return _touristServiceCondition; }
            set { SetProperty(ref _touristServiceCondition, value); }
        }

        private ObservableCollection<Goods> _touristGoodses;

        public ObservableCollection<Goods> TouristGoodses
        {
            get { return _touristGoodses; }
            set { SetProperty(ref _touristGoodses, value); }
        }

        private ObservableCollection<Service> _touristServices;

        public ObservableCollection<Service> TouristServices
        {
            get { return _touristServices; }
            set { SetProperty(ref _touristServices, value); }
        }

        private Goods _touristSelectedGoods;

        public Goods TouristSelectedGoods
        {
            get { return _touristSelectedGoods; }
            set { SetProperty(ref _touristSelectedGoods, value); }
        }

        private Service _touristSelectedService;

        public Service TouristSelectedService
        {
            get { return _touristSelectedService; }
            set { SetProperty(ref _touristSelectedService, value); }
        }

        /// <summary>
        /// Changing this asks for confirmation and calls the server to grant or revoke discount
        /// permission. On failure or cancel the reverted value is stored and notified. During
        /// construction (_isLoaded false) it is stored without prompting.
        /// </summary>
        private bool _isCanDiscount;

        public bool IsCanDiscount
        {
            get { return _isCanDiscount; }
            set
            {
                // Prompts and server calls happen only after construction. Each path either keeps
                // the new value or writes the opposite back into value, so the store below always
                // records what the server now holds.
                if (_isLoaded)
                {
                    if (value)
                    {
                        // Granting needs a verification code. A closed or cancelled dialog yields
                        // false or null, and either way the checkbox reverts to false.
                        var win = new SendVerificationCodeWindow(CallaLio.Service.AutoGen.ECheckSense.ACCREDIT).ShowDialog();
                        if (win.HasValue && win.Value)
                        {
                            var parameters = new Dictionary<string, string>
                            {
                                {"storeCode", StoreInfoSetting.StoreCode},
                                {"operatorId", StoreInfoSetting.LoginEmpId.ToString()}
                            };
                            var response = StandApi.SinglePost<CallaLio.Service.AutoGen.Result>("shop.addDiscountPerm", parameters);
                            if (response.Data != null && response.Data.ErrCode == 0)
                            {
                                // Granting only unlocks editing on the existing tourist lines and
                                // leaves their prices as they are.
                                foreach (var project in TouristOrderProjects)
                                {
                                    project.IsCanDiscount = true;
                                }
                                StoreInfoSetting.IsCanDiscount = true;
                            }
                            else
                                value = false;
                        }
                        else
                            value = false;
                    }
                    else
                    {
                        var win = new ConfirmTipWindow("确定不允许收银时优惠", true).ShowDialog();
                        if (win.HasValue && win.Value)
                        {
                            var parameters = new Dictionary<string, string>
                            {
                                {"storeCode", StoreInfoSetting.StoreCode},
                                {"operatorId", StoreInfoSetting.LoginEmpId.ToString()}
                            };
                            var response = StandApi.SinglePost<CallaLio.Service.AutoGen.Result>("shop.cancelDiscountPerm", parameters);
                            if (response.Data != null && response.Data.ErrCode == 0)
                            {
                                foreach (var project in TouristOrderProjects)
                                {
                                    project.IsCanDiscount = false;
                                    // Revoking the permission resets each line to its full price.
                                    project.ActualSumCost = project.SumPrice;
                                    project.DiscountMoney = 0;
                                }
                                // RefreshSumInfo follows OrderType, so the tourist totals are
                                // rebuilt here only while the tourist draft is active.
                                RefreshSumInfo();
                                StoreInfoSetting.IsCanDiscount = false;
                            }
                            else
                                value = true;
                        }
                        else
                            value = true;
                    }
                }
                // After a revert, value equals the stored field, so SetProperty reports no change.
                // The explicit OnPropertyChanged makes the binding read the property again, which
                // puts a checkbox the user clicked back in its old state.
                if (!SetProperty(ref _isCanDiscount, value))
                    OnPropertyChanged();
            }
        }

        /// <summary>
        /// Collapsed for admins, so the discount-permission switch is shown only to other staff.
        /// </summary>
        private Visibility _isCanDisVisibility;

        public Visibility IsCanDisVisibility
        {
            get { return _isCanDisVisibility; }
            set { SetProperty(ref _isCanDisVisibility, value); }
        }

        /// <summary>
        /// Tourist total at full line prices, the sum of each line's SumPrice.
        /// </summary>
        private decimal _touristSumPrice;

        public decimal TouristSumPrice
        {
            get { return _touristSumPrice; }
            set { SetProperty(ref _touristSumPrice, value); }
        }

        /// <summary>
        /// Tourist total of per-line discounts. The coupon is not part of it.
        /// </summary>
        private decimal _touristSumDiscount;

        public decimal TouristSumDiscount
        {
            get { return _touristSumDiscount; }
            set { SetProperty(ref _touristSumDiscount, value); }
        }

        /// <summary>
        /// What the walk-in customer pays: the sum of line ActualSumCost less TCouponValue, never
        /// below zero.
        /// </summary>
        private decimal _touristActualCost;

        public decimal TouristActualCost
        {
            get { return _touristActualCost; }
            set { SetProperty(ref _touristActualCost, value); }
        }

        /// <summary>
        /// Lines of the tourist draft. A reload replaces the whole collection, and
        /// ClearTouristOrderInfoes empties it in place.
        /// </summary>
        private ObservableCollection<OrderProject> _touristOrderProjects;

        public ObservableCollection<OrderProject> TouristOrderProjects
        {
            get { return _touristOrderProjects; }
            set { SetProperty(ref _touristOrderProjects, value); }
        }

        private OrderProject _touristSelectedOrderProject;

        public OrderProject TouristSelectedOrderProject
        {
            get { return _touristSelectedOrderProject; }
            set { SetProperty(ref _touristSelectedOrderProject, value); }
        }

        private string _touristRemarks;

        public string TouristRemarks
        {
            get { return _touristRemarks; }
            set { SetProperty(ref _touristRemarks, value); }
        }

        /// <summary>
        /// Warning shown when the tourist draft has no lines, updated only by SetWarnVisibility.
        /// </summary>
        private Visibility _noTProjectWarnVisibility;

        public Visibility NoTProjectWarnVisibility
        {
            get { return _noTProjectWarnVisibility; }
            set { SetProperty(ref _noTProjectWarnVisibility, value); }
        }

        /// <summary>
        /// The edit box shows while no coupon is applied and hides once OnSearchCoupon succeeds.
        /// OnRemoveCoupon shows it again.
        /// </summary>
        private Visibility _tEditCouponVisibility;

        public Visibility TEditCouponVisibility
        {
            get { return _tEditCouponVisibility; }
            set { SetProperty(ref _tEditCouponVisibility, value); }
        }

        /// <summary>
        /// Shown once a coupon is applied. CreateOrder treats it being Visible as "the coupon is in
        /// force" when it submits a normal order.
        /// </summary>
        private Visibility _tDisCouponVisibility;

        public Visibility TDisCouponVisibility
        {
            get { return _tDisCouponVisibility; }
            set { SetProperty(ref _tDisCouponVisibility, value); }
        }

        /// <summary>
        /// Typed coupon code for the tourist draft. It goes to the server on a coupon check and,
        /// once applied, with the order.
        /// </summary>
        private string _tCouponCode;

        public string TCouponCode
        {
            get { return _tCouponCode; }
            set { SetProperty(ref _tCouponCode, value); }
        }

        /// <summary>
        /// Coupon amount taken off TouristActualCost, and zero while no coupon is applied.
        /// </summary>
        private decimal _tCouponValue;

        public decimal TCouponValue
        {
            get { return _tCouponValue; }
            set { SetProperty(ref _tCouponValue, value); }
        }

        #endregion TouristInfolds

        #region Vip

        /// <summary>
        /// Tab index of the member picker: 0 is services, 1 is goods and 2 is time cards, as used
        /// by OnVipSearch and VipAddProject.
        /// </summary>
        private int _vipSelectedIndex;

        public int VipSelectedIndex
        {
            get { return _vipSelectedIndex; }
            set { SetProperty(ref _vipSelectedIndex, value); }
        }

        /// <summary>
        /// Tab header width: 80 when the member has time cards and 120 otherwise, set in
        /// LoadHangOrder.
        /// </summary>
        private double _vipTabItemWidth;

        public double VipTabItemWidth
        {
            get { return _vipTabItemWidth; }
            set { SetProperty(ref _vipTabItemWidth, value); }
        }

        /// <summary>
        /// The four member warnings below are set only by SetWarnVisibility. Each is Visible when
        /// its list is empty.
        /// </summary>
        private Visibility _noVServiceWarnVisibility;

        public Visibility NoVServiceWarnVisibility
        {
            get { return _noVServiceWarnVisibility; }
            set { SetProperty(ref _noVServiceWarnVisibility, value); }
        }

        private Visibility _noVGoodsWarnVisibility;

        public Visibility NoVGoodsWarnVisibility
        {
            get { return _noVGoodsWarnVisibility; }
            set { SetProperty(ref _noVGoodsWarnVisibility, value); }
        }

        private Visibility _noVTCardWarnVisibility;

        public Visibility NoVTCardWarnVisibility
        {
            get { return _noVTCardWarnVisibility; }
            set { SetProperty(ref _noVTCardWarnVisibility, value); }
        }

        private Visibility _noVProjectWarnVisibility;

        public Visibility NoVProjectWarnVisibility
        {
            get { return _noVProjectWarnVisibility; }
            set { SetProperty(ref _noVProjectWarnVisibility, value); }
        }

        private string _vipGoodsCondition;

        public string VipGoodsCondition
        {
            get { return _vipGoodsCondition; }
            set { SetProperty(ref _vipGoodsCondition, value); }
        }

        private string _vipServiceCondition;

        public string VipServiceCondition
        {
            get { return _vipServiceCondition; }
            set { SetProperty(ref _vipServiceCondition, value); }
        }

        private string _vipTimeCardCondition;

        public string VipTimeCardCondition
        {
            get { return _vipTimeCardCondition; }
            set { SetProperty(ref _vipTimeCardCondition, value); }
        }

        /// <summary>
        /// Member goods list. It holds the same Goods objects as the catalogue, filtered by
        /// SearchGoodses.
        /// </summary>
        private ObservableCollection<Goods> _vipGoodses;

        public ObservableCollection<Goods> VipGoodses
        {
            get { return _vipGoodses; }
            set { SetProperty(ref _vipGoodses, value); }
        }

        private ObservableCollection<Service> _vipServices;

        public ObservableCollection<Service> VipServices
        {
            get { return _vipServices; }
            set { SetProperty(ref _vipServices, value); }
        }

        /// <summary>
        /// Time cards of the loaded member. Each card's PresentProjects carry the uses left, which
        /// adding, deleting and resizing time-card lines move up and down.
        /// </summary>
        private ObservableCollection<TimeCardItem> _vipTimeCards;

        public ObservableCollection<TimeCardItem> VipTimeCards
        {
            get { return _vipTimeCards; }
            set { SetProperty(ref _vipTimeCards, value); }
        }

        private Goods _vipSelectedGoods;

        public Goods VipSelectedGoods
        {
            get { return _vipSelectedGoods; }
            set { SetProperty(ref _vipSelectedGoods, value); }
        }

        private Service _vipSelectedService;

        public Service VipSelectedService
        {
            get { return _vipSelectedService; }
            set { SetProperty(ref _vipSelectedService, value); }
        }

        private string _vipRemarks;

        public string VipRemarks
        {
            get { return _vipRemarks; }
            set { SetProperty(ref _vipRemarks, value); }
        }

        /// <summary>
        /// Uses drawn from time cards in the member draft. In Vip mode it counts only TIMECARD
        /// lines, and in TimeCard mode it counts every line. OnAmountChanged compares it before and
        /// after a change to know how many uses to move.
        /// </summary>
        private int _timeCardAmount;

        public int TimeCardAmount
        {
            get { return _timeCardAmount; }
            set { SetProperty(ref _timeCardAmount, value); }
        }

        /// <summary>
        /// Money totals of the member draft. Only lines paid by member price (PayType VIP) count
        /// toward them, and time-card lines count only in TimeCardAmount.
        /// </summary>
        private decimal _vipSumPrice;

        public decimal VipSumPrice
        {
            get { return _vipSumPrice; }
            set { SetProperty(ref _vipSumPrice, value); }
        }

        private decimal _vipSumDiscount;

        public decimal VipSumDiscount
        {
            get { return _vipSumDiscount; }
            set { SetProperty(ref _vipSumDiscount, value); }
        }

        /// <summary>
        /// Amount due after the coupon, never below zero. OnPayOrder checks it against the member's
        /// balance and uses it to decide between a direct charge and the settlement window.
        /// </summary>
        private decimal _vipActualCost;

        public decimal VipActualCost
        {
            get { return _vipActualCost; }
            set { SetProperty(ref _vipActualCost, value); }
        }

        private Visibility _vEditCouponVisibility;

        public Visibility VEditCouponVisibility
        {
            get { return _vEditCouponVisibility; }
            set { SetProperty(ref _vEditCouponVisibility, value); }
        }

        private Visibility _vDisCouponVisibility;

        public Visibility VDisCouponVisibility
        {
            get { return _vDisCouponVisibility; }
            set { SetProperty(ref _vDisCouponVisibility, value); }
        }

        private string _vCouponCode;

        public string VCouponCode
        {
            get { return _vCouponCode; }
            set { SetProperty(ref _vCouponCode, value); }
        }

        private decimal _vCouponValue;

        public decimal VCouponValue
        {
            get { return _vCouponValue; }
            set { SetProperty(ref _vCouponValue, value); }
        }

        /// <summary>
        /// Shown when the member has time cards or the draft is a TimeCard order, so the uses
        /// counter appears only then.
        /// </summary>
        private Visibility _timeCardAmountVisibility;

        public Visibility TimeCardAmountVisibility
        {
            get { return _timeCardAmountVisibility; }
            set { SetProperty(ref _timeCardAmountVisibility, value); }
        }

        private bool _isIncludeTimeCard;

        public bool IsIncludeTimeCard
        {
            get { return _isIncludeTimeCard; }
            set { SetProperty(ref _isIncludeTimeCard, value); }
        }

        /// <summary>
        /// Lines of the member draft, which may mix PayType VIP and TIMECARD lines in Vip mode.
        /// </summary>
        private ObservableCollection<OrderProject> _vipOrderProjects;

        public ObservableCollection<OrderProject> VipOrderProjects
        {
            get { return _vipOrderProjects; }
            set { SetProperty(ref _vipOrderProjects, value); }
        }

        private OrderProject _vipSelectedOrderProject;

        public OrderProject VipSelectedOrderProject
        {
            get { return _vipSelectedOrderProject; }
            set { SetProperty(ref _vipSelectedOrderProject, value); }
        }

        #endregion Vip

        #region OtherProperty

        /// <summary>
        /// Guard flags. If AmountChangedCommand runs while either is set, OnAmountChanged returns
        /// at once. They are raised only around code that itself changes a time-card amount or
        /// removes a line, so card uses are not moved twice.
        /// </summary>
        private bool _isTCardDeleted;
        private bool _isTCardAdded;

        /// <summary>
        /// Search text for the time-card list, used by OnTimeCardSearch.
        /// </summary>
        private string _timeCardCondition;

        public string TimeCardCondition
        {
            get { return _timeCardCondition; }
            set { SetProperty(ref _timeCardCondition, value); }
        }

        #endregion OtherProperty

        #region CashierFormInfo

        /// <summary>
        /// Shows the chosen seat's name on the order page. It starts the same as the area page
        /// visibility and is collapsed again by ClearTouristOrderInfoes.
        /// </summary>
        private Visibility _seatVisibility;

        public Visibility SeatVisibility
        {
            get { return _seatVisibility; }
            set { SetProperty(ref _seatVisibility, value); }
        }

        private string _seatName;

        public string SeatName
        {
            get { return _seatName; }
            set { SetProperty(ref _seatName, value); }
        }

        #endregion CashierFormInfo

        #region AreaForm

        public DelegateCommand<Seat> SeatClickCommand { get; set; }
        public DelegateCommand<Seat> CleanSeatCommand { get; set; }

        /// <summary>
        /// Id of the seat picked on the area page, where 0 means no seat. SubmitOrderToServer binds
        /// the new order to the place only when it is non-zero.
        /// </summary>
        private int _bindingSeatId;
        /// <summary>
        /// The area page and the order page are switched as a pair, so only one of them is shown at
        /// a time.
        /// </summary>
        private Visibility _areaPageVisibility;

        public Visibility AreaPageVisibility
        {
            get { return _areaPageVisibility; }
            set { SetProperty(ref _areaPageVisibility, value); }
        }

        private Visibility _orderPageVisibility;

        public Visibility OrderPageVisibility
        {
            get { return _orderPageVisibility; }
            set { SetProperty(ref _orderPageVisibility, value); }
        }

        private bool _isAutoCleanChecked;

        /// <summary>
        /// SetAutoCleanSate calls the server first. When it fails, value is flipped back, and the
        /// re-notify below makes the checkbox show the unchanged state again.
        /// </summary>
        public bool IsAutoCleanChecked
        {
            get { return _isAutoCleanChecked; }
            set
            {
                if (!SetAutoCleanSate(value))
                    value = !value;
                if (!SetProperty(ref _isAutoCleanChecked, value))
                    OnPropertyChanged();
            }
        }

        /// <summary>
        /// Menu entries hold separate Area objects that copy only the name, id and selection, while
        /// AllAreas holds the areas with their seats.
        /// </summary>
        private ObservableCollection<Area> _menuAreas;

        public ObservableCollection<Area> MenuAreas
        {
            get { return _menuAreas; }
            set { SetProperty(ref _menuAreas, value); }
        }

        private Area _selectedMenuArea;

        public Area SelectedMenuArea
        {
            get { return _selectedMenuArea; }
            set { SetProperty(ref _selectedMenuArea, value); }
        }

        private ObservableCollection<Area> _allAreas;

        public ObservableCollection<Area> AllAreas
        {
            get { return _allAreas; }
            set { SetProperty(ref _allAreas, value); }
        }

        #endregion AreaForm

        /// <summary>
        /// _isLoaded turns true only after both init steps, so the IsCanDiscount setter starts
        /// prompting and calling the server only after construction.
        /// </summary>
        public CashierViewModel()
        {
            InitProperties();
            InitCommands();
            _isLoaded = true;
        }

        /// <summary>
        /// Writes backing fields directly, so no change notifications are raised for these start
        /// values.
        /// </summary>
        private void InitProperties()
        {
            _vipMembers = new ObservableCollection<VipMember>();
            _updateVisibility = Visibility.Collapsed;
            _orderType = OrderType.Tourist;
            _tEditCouponVisibility = Visibility.Visible;
            _tDisCouponVisibility = Visibility.Collapsed;
            _vEditCouponVisibility = Visibility.Visible;
            _vDisCouponVisibility = Visibility.Collapsed;
            _tCouponCode = string.Empty;
            _tCouponValue = 0;
            _vCouponCode = string.Empty;
            _vCouponValue = 0;
            _timeCardAmountVisibility = Visibility.Collapsed;
            _isCanDiscount = StoreInfoSetting.IsCanDiscount;
            // Admins get the permission switch hidden.
            _isCanDisVisibility = StoreInfoSetting.IsAdmin ? Visibility.Collapsed : Visibility.Visible;
            _touristOrderProjects = new ObservableCollection<OrderProject>();
            _touristGoodses = new ObservableCollection<Goods>();
            _touristServices = new ObservableCollection<Service>();
            _vipGoodses = new ObservableCollection<Goods>();
            _vipServices = new ObservableCollection<Service>();
            _vipTimeCards = new ObservableCollection<TimeCardItem>();
            _vipOrderProjects = new ObservableCollection<OrderProject>();
            _originalServices = new ObservableCollection<Service>();
            _originalGoodses = new ObservableCollection<Goods>();
            // With area cashiering the screen opens on the seat map, and otherwise it opens on the
            // order page.
            _areaPageVisibility = StoreInfoSetting.IsAreaCashier ? Visibility.Visible : Visibility.Collapsed;
            _seatVisibility = _areaPageVisibility;
            _seatName = string.Empty;
            _orderPageVisibility = StoreInfoSetting.IsAreaCashier ? Visibility.Collapsed : Visibility.Visible;
            _isAutoCleanChecked = StoreInfoSetting.IsAutoClean;
            _menuAreas = new ObservableCollection<Area>();
            _allAreas = new ObservableCollection<Area>();
            // The catalogue and, for area cashiers, the bound orders and seat map load on a worker
            // thread. The results are applied to bound properties only inside the dispatcher
            // callback.
            Task.Factory.StartNew(() =>
            {
                // Both fields are replaced from the worker thread. LoadHangOrder checks for empty
                // lists and loads them itself if it runs before this finishes.
                _originalGoodses = DomainDataHelper.GetGoodses();
                _originalServices = DomainDataHelper.GetServices();
                var areas = new ObservableCollection<Area>();
                if (StoreInfoSetting.IsAreaCashier)
                {
                    var orders = GetBindingOrders();
                    areas = SearchAreas(orders);
                }
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    // When there are no areas (area cashiering off, or an empty reply), MenuAreas
                    // and AllAreas keep the empty collections created above.
                    if (areas.Any())
                    {
                        MenuAreas = new ObservableCollection<Area>(areas.Select(
                            a => new Area { Name = a.Name, Id = a.Id, IsSelected = a.IsSelected }));
                        AllAreas = areas;
                    }
                    // Each picker list gets its own collection, but all of them share the same
                    // Goods and Service objects.
                    TouristGoodses = new ObservableCollection<Goods>(_originalGoodses);
                    TouristServices = new ObservableCollection<Service>(_originalServices);
                    VipGoodses = new ObservableCollection<Goods>(_originalGoodses);
                    VipServices = new ObservableCollection<Service>(_originalServices);
                    // Collapsing the indicator here ends the loading state that the Visibility
                    // default started.
                    LoadingVisibility = Visibility.Collapsed;
                }));
            });
        }

        /// <summary>
        /// Every command is wired to its handler here. The handlers read OrderType and the selected
        /// items when they run, not when they are created.
        /// </summary>
        private void InitCommands()
        {
            SeatClickCommand = new DelegateCommand<Seat>(OnSeatClick);
            CleanSeatCommand = new DelegateCommand<Seat>(OnCleanSeat);
            SearchVipMemberCommand = new DelegateCommand(OnSearchVipMember);
            SelectedVipMemberCommand = new DelegateCommand(OnSelectVipMember);
            VMemberScrollChangedCommand = new DelegateCommand(OnVMemberScrollChanged);
            CallbackCommand = new DelegateCommand(OnCallback);
            OpenCardCommand = new DelegateCommand(OnOpenCard);
            RechargeCommand = new DelegateCommand(OnRecharge);
            TouristAddProjectCommand = new DelegateCommand(OnTouristAddProject);
            VipSearchCommand = new DelegateCommand(OnVipSearch);
            TimeCardSearchCommand = new DelegateCommand(OnTimeCardSearch);
            AddTimeCardProjectCommand = new DelegateCommand<TimeCardTypeProject>(OnAddTimeCardProject);
            AmountChangedCommand = new DelegateCommand(OnAmountChanged);
            ActualCostChangedCommand = new DelegateCommand(OnActualCostChanged);
            DeleteProjectCommand = new DelegateCommand(OnDeleteProject);
            AddCmsEmployeeCommand = new DelegateCommand<OrderProject>(OnAddCmsEmployee);
            SaveOrderCommand = new DelegateCommand(OnSaveOrder);
            PayOrderCommand = new DelegateCommand(OnPayOrder);
            SearchVipDetailCommand = new DelegateCommand(OnSearchVipDetail);
            UpdateVTypeCommand = new DelegateCommand(OnUpdateVType);
            SearchCouponCommand = new DelegateCommand(OnSearchCoupon);
            RemoveCouponCommand = new DelegateCommand(OnRemoveCoupon);
        }

        #region AreaSearch

        /// <summary>
        /// Builds the seat map from one server query made with areaId "-1". Areas come back sorted
        /// by SortingNumber, and each seat gets the order number bound to its place id from orders,
        /// or an empty string. A null reply or null Data yields an empty collection.
        /// </summary>
        private ObservableCollection<Area> SearchAreas(Dictionary<int, string> orders)
        {
            var results = new ObservableCollection<Area>();
            var parameters = new Dictionary<string, string>
            {
                {"storeCode", StoreInfoSetting.StoreCode},
                {"areaId", "-1"}
            };
            var response = StandApi.SinglePost<Result>("mod-consume-place.queryConsumePlaceList", parameters);
            if (response != null && response.Data != null)
            {
                var model = response.Data.Data;
                var areas = JsonSerializerHelper.DeserializeFromJson<List<SAreaVo>>(model);
                // OrderBy keeps the server order for areas with the same SortingNumber.
                var sortAreas = areas.OrderBy(m => m.SortingNumber);
                foreach (var area in sortAreas)
                {
                    var cashierArea = new Area
                    {
                        Id = area.AreaId,
                        Name = area.AreaName
                    };
                    if (area.PlaceVo != null)
                    {
                        foreach (var place in area.PlaceVo)
                        {
                            // A seat whose status is 3 is marked IsDisabled, the same status
                            // OnSeatClick refuses.
                            cashierArea.Seats.Add(new Seat
                            {
                                Id = place.PlaceId,
                                Name = place.PlaceName,
                                Capacity = place.Max_person,
                                IsDisabled = place.Status == 3,
                                AreaId = area.AreaId,
                                State = place.Status,
                                BindingOrder = orders.ContainsKey(place.PlaceId) ? orders[place.PlaceId] : string.Empty
                            });
                        }
                    }
                    // An area with no seats shows its empty-area warning instead of a blank grid.
                    cashierArea.NoSeatWarnVisibility = cashierArea.Seats.Any() ? Visibility.Collapsed : Visibility.Visible;
                    results.Add(cashierArea);

                    // This runs after every added area, but it only ever selects the first one, so
                    // the first sorted area starts selected.
                    if (results.Any())
                    {
                        results[0].IsSelected = true;
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// Returns an empty map when the server gives no data, so every seat then shows no bound
        /// order.
        /// </summary>
        private Dictionary<int, string> GetBindingOrders()
        {
            var orderDics = new Dictionary<int, string>();

            var parameters = new Dictionary<string, string>
            {
                {"storeCode", StoreInfoSetting.StoreCode}
            };
            // Maps a place id to the order number currently bound to it. A reply with no Data
            // leaves the map empty.
            var response = StandApi.SinglePost<Dictionary<int, string>>("mod-consume-place.placeSales", parameters);
            if (response != null && response.Data != null)
            {
                orderDics = response.Data;
            }
            return orderDics;
        }

        /// <summary>
        /// Seats with state 4 or 3 are refused with a tip. Any other seat is remembered, and the
        /// order page opens at once. If the seat already has an order, that order's lines load in
        /// the background and fill the tourist draft when they arrive.
        /// </summary>
        private void OnSeatClick(Seat seat)
        {
            if (seat != null)
            {
                if (seat.State == 4)
                {
                    new MessageTipWindow("未打扫，不可使用").ShowDialog();
                }
                else if (seat.State == 3)
                {
                    new MessageTipWindow("已禁用，不可使用").ShowDialog();
                }
                else
                {
                    // Stored before the page switch, so the next submit binds to this seat.
                    _bindingSeatId = seat.Id;
                    if (!string.IsNullOrWhiteSpace(seat.BindingOrder))
                    {
                        // From here on, paying edits the stored order and parking replaces it.
                        _suspOrderNumber = seat.BindingOrder;
                        LoadingVisibility = Visibility.Visible;
                        Task.Factory.StartNew(() =>
                        {
                            var result = SearchOrderDetails(seat.BindingOrder);
                            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                            {
                                // The remark is empty when the server order has no Extend data,
                                // and the lines list is empty when the query failed.
                                TouristRemarks = result.Item1;
                                TouristOrderProjects = result.Item2;
                                OrderType = OrderType.Tourist;
                                SetWarnVisibility();
                                RefreshSumInfo();
                                LoadingVisibility = Visibility.Collapsed;
                            }));
                        });
                    }
                    AreaPageVisibility = Visibility.Collapsed;
                    OrderPageVisibility = Visibility.Visible;
                    SeatVisibility = Visibility.Visible;
                    SeatName = seat.Name;
                }
            }
        }

        /// <summary>
        /// Runs the clean call on the UI thread. Only an ErrCode of 0 marks the seat FREE locally.
        /// A server error shows the server's message, and a missing reply shows a generic failure
        /// tip.
        /// </summary>
        private void OnCleanSeat(Seat seat)
        {
            if (seat != null)
            {
                var parameters = new Dictionary<string, string>
                {
                    {"storeCode", StoreInfoSetting.StoreCode},
                    {"placeId", seat.Id.ToString()}
                };
                var response = StandApi.SinglePost<Result>("mod-consume-place.placeClean", parameters);
                if (response != null && response.Data != null)
                {
                    if (response.Data.ErrCode == 0)
                    {
                        new MessageTipWindow("打扫成功").ShowDialog();
                        seat.State = (int)ECashRegisterStatus.FREE;
                    }
                    else new MessageTipWindow(response.Data.ErrMsg).ShowDialog();
                }
                else
                {
                    new MessageTipWindow("打扫失败").ShowDialog();
                }
            }
        }

        #endregion AreaSearch

        #region SearchVipService

        /// <summary>
        /// Rebuilds editable lines from a stored server order. The unit price becomes both Price
        /// and VipPrice, and the discount is the absolute value of AdjustAmount. For example, 2 at
        /// a converted price of 15 with AdjustAmount -5 gives SumPrice 30, DiscountMoney 5 and
        /// ActualSumCost 25. A discount above the total gives a cost of 0.
        /// </summary>
        private Tuple<string, ObservableCollection<OrderProject>> SearchOrderDetails(string orderNumber)
        {
            var results = new ObservableCollection<OrderProject>();

            // outcome already holds the same results collection, so lines added later are still
            // returned when Extend is null. Only the remark then stays empty.
            var outcome = new Tuple<string, ObservableCollection<OrderProject>>(string.Empty, results);
            var parameters = new Dictionary<string, string>
            {
                {"storeCode", StoreInfoSetting.StoreCode},
                {"orderNo", orderNumber}
            };
            var response = StandApi.SinglePost<SComplexStoreOrder>("order.getStoreOrder", parameters);
            // On a failed reply nothing is filled, so the caller gets an empty remark and no
            // lines.
            if (response.Data != null && response.Data.ErrCode == 0)
            {
                var items = response.Data.Items;
                var extends = response.Data.Extend;
                foreach (var item in items)
                {
                    var project = new OrderProject
                    {
                        Name = item.ItemName,
                        DiscountMoney = Math.Abs(item.AdjustAmount.ToDecimalData()),
                        Price = item.UnitPrice.ToDecimalData(),
                        VipPrice = item.UnitPrice.ToDecimalData(),
                        Amount = item.Quantity,
                        ItemType = item.ItemKind,
                        ItemId = item.ItemId,
                        IsCanDiscount = StoreInfoSetting.IsCanDiscount
                    };
                    project.SumPrice = Math.Round(project.Amount * project.VipPrice, 2);
                    project.ActualSumCost = Math.Round(project.SumPrice - project.DiscountMoney, 2) > 0
                        ? Math.Round(project.SumPrice - project.DiscountMoney, 2)
                        : 0;
                    results.Add(project);

                    if (item.Awards != null)
                    {
                        // The employee list is fetched once per item with awards. An award whose
                        // operator is no longer in the list gets PositionId 0, which matches no
                        // post rate in SetProductCms.
                        var allEmps = DomainDataHelper.GetEmployees(true);
                        foreach (var emp in item.Awards)
                        {
                            var theEmp = allEmps.FirstOrDefault(e => e.Id == emp.OperatorId);
                            project.CommissionEmps.Add(new CommissionEmp
                            {
                                Name = emp.OperatorName,
                                Id = emp.OperatorId,
                                Commission = emp.AwardValue.ToDecimalData(),
                                PositionId = theEmp == null ? 0 : theEmp.PostId
                            });
                        }
                        // The description is rebuilt only when awards were present, so items
                        // without awards keep the default description.
                        project.EmpCmsDes = project.CombineCmsDes();
                    }
                }

                if (extends != null)
                {
                    outcome = new Tuple<string, ObservableCollection<OrderProject>>(extends.Remark, results);
                }
            }

            return outcome;
        }

        /// <summary>
        /// Sends AUTOMATIC for true and MANUAL for false. Only when ErrCode is 0 is
        /// StoreInfoSetting.IsAutoClean updated and true returned. Both failure paths show a tip
        /// and return false, which tells IsAutoCleanChecked to undo the change.
        /// </summary>
        private bool SetAutoCleanSate(bool type)
        {
            var parameters = new Dictionary<string, string>
            {
                {"storeCode", StoreInfoSetting.StoreCode},
                {"cleanType", type?((int)ECashRegisterCleanRule.AUTOMATIC).ToString():((int)ECashRegisterCleanRule.MANUAL).ToString()}
            };
            var response = StandApi.SinglePost<Result>("mod-consume-place.cleanSettings", parameters);
            if (response != null && response.Data != null)
            {
                if (response.Data.ErrCode == 0)
                {
                    StoreInfoSetting.IsAutoClean = type;
                    return true;
                }
                else
                {
                    new MessageTipWindow(response.Data.ErrMsg).ShowDialog();
                    return false;
                }
            }
            else
            {
                new MessageTipWindow("设置失败").ShowDialog();
                return false;
            }
        }

        #endregion SearchVipService

        #region VipMemberSearch

        /// <summary>
        /// A fresh search always starts from an empty list. A blank phone closes the popup without
        /// calling the server.
        /// </summary>
        private void OnSearchVipMember()
        {
            VipMembers.Clear();
            _isVMemberLast = false;
            if (string.IsNullOrWhiteSpace(SearchPhone))
            {
                IsVmPopOpened = false;
                return;
            }
            SearchVMembers(0);
        }

        /// <summary>
        /// The next page starts at the number of members already loaded. Nothing is requested while
        /// a load is running, after the last page, or with a blank keyword.
        /// </summary>
        private void OnVMemberScrollChanged()
        {
            if (string.IsNullOrWhiteSpace(SearchPhone) || _isVMemberLast || LoadingVisibility == Visibility.Visible)
                return;
            SearchVMembers(VipMembers.Count);
        }

        /// <summary>
        /// Requests the page from startIndex to startIndex + PageAmount. If PageAmount were 20, the
        /// first call asks for 0 to 20 and the next scroll asks for 20 to 40. Replies are applied
        /// on the dispatcher and dropped when a newer fresh search has started since.
        /// </summary>
        private void SearchVMembers(int startIndex)
        {
            LoadingVisibility = Visibility.Visible;
            if (startIndex == 0)
            {
                // Only a fresh search (startIndex 0) moves the version on, so replies to scroll
                // pages of the current search are still applied.
                _vMemberSearchVersion++;
            }
            var version = _vMemberSearchVersion;
            Task.Factory.StartNew(() =>
            {
                var parameters = new Dictionary<string, string>
                {
                    {"storeCode", StoreInfoSetting.StoreCode},
                    {"keyword", SearchPhone},
                    {
                        "params", JsonSerializerHelper.SerializerToJson(new SPagingParams
                        {
                            Begin = startIndex,
                            Over = startIndex + GlobalSetting.PageAmount
                        })
                    }
                };
                var result = StandApi.SinglePost<SPagingResult>("customer.searchCustomer", parameters);
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    // A stale reply leaves the indicator alone, and the newer search's own reply
                    // collapses it.
                    if (version != _vMemberSearchVersion)
                    {
                        return;
                    }
                    if (result != null && result.Data != null && result.Data.ErrCode == 0)
                    {
                        if (startIndex == 0)
                        {
                            // A first page replaces whatever the list holds at that moment.
                            VipMembers.Clear();
                        }
                        var members = new ObservableCollection<VipMember>();
                        var customerObj = JsonSerializerHelper.DeserializeFromJson<List<SCustomModel>>(result.Data.Data);
                        if (customerObj != null)
                        {
                            foreach (var model in customerObj)
                            {
                                members.Add(new VipMember
                                {
                                    Name = model.Name,
                                    Phone = model.Phone
                                });
                            }

                            // An empty page marks the end of the results. An unreadable reply
                            // (null list) neither adds members nor sets the end flag.
                            if (members.Any())
                                VipMembers.AddRange(members);
                            else
                                _isVMemberLast = true;
                        }
                    }
                    LoadingVisibility = Visibility.Collapsed;
                    // The popup stays open only while there is at least one member to pick.
                    IsVmPopOpened = VipMembers.Any();
                }));
            });
        }

        /// <summary>
        /// Turns the current tourist draft into a member draft for the picked member. A member
        /// whose phone fails the phone check clears VipMember instead and changes nothing else.
        /// </summary>
        private void OnSelectVipMember()
        {
            if (SelectedMember != null)
            {
                var phone = SelectedMember.Phone;
                if (PhoneCheckHelper.IsPhone(SelectedMember.Phone))
                {
                    // Lines, remark, seat and order number are copied first because LoadHangOrder
                    // clears the tourist draft in place. Without a new collection, the lines
                    // handed over would be emptied before they were read.
                    var projects = new ObservableCollection<OrderProject>(TouristOrderProjects);
                    var remarks = TouristRemarks;
                    var seatId = _bindingSeatId;
                    var orderNo = _suspOrderNumber;
                    LoadHangOrder(projects, orderNo, true, phone, remarks, seatId);
                }
                else
                {
                    VipMember = null;
                }
            }
        }

        #endregion VipMemberSearch

        #region MainAction

        public DelegateCommand SearchVipMemberCommand { get; set; }
        public DelegateCommand SelectedVipMemberCommand { get; set; }
        public DelegateCommand VMemberScrollChangedCommand { get; set; }
        public DelegateCommand CallbackCommand { get; set; }
        public DelegateCommand OpenCardCommand { get; set; }
        public DelegateCommand RechargeCommand { get; set; }
        public DelegateCommand TouristAddProjectCommand { get; set; }
        public DelegateCommand VipSearchCommand { get; set; }
        public DelegateCommand TimeCardSearchCommand { get; set; }
        public DelegateCommand<TimeCardTypeProject> AddTimeCardProjectCommand { get; set; }
        public DelegateCommand AmountChangedCommand { get; set; }
        public DelegateCommand ActualCostChangedCommand { get; set; }
        public DelegateCommand DeleteProjectCommand { get; set; }
        public DelegateCommand<OrderProject> AddCmsEmployeeCommand { get; set; }
        public DelegateCommand SaveOrderCommand { get; set; }
        public DelegateCommand PayOrderCommand { get; set; }
        public DelegateCommand SearchVipDetailCommand { get; set; }
        public DelegateCommand UpdateVTypeCommand { get; set; }
        public DelegateCommand SearchCouponCommand { get; set; }
        public DelegateCommand RemoveCouponCommand { get; set; }
        /// <summary>
        /// Read by the IsCanDiscount setter. It stays false until the constructor has finished.
        /// </summary>
        private bool _isLoaded = false;

        /// <summary>
        /// Resets both drafts and returns to tourist mode. It runs after a successful park, payment
        /// or member-type change. Area cashiers go back to the seat map, which is reloaded in the
        /// background because seat bindings may have changed.
        /// </summary>
        private void OnCallback()
        {
            SearchPhone = string.Empty;
            _isVMemberLast = false;
            VipMembers.Clear();
            ClearVipOrderInfoes();
            ClearTouristOrderInfoes();
            OrderType = OrderType.Tourist;
            if (StoreInfoSetting.IsAreaCashier)
            {
                LoadingVisibility = Visibility.Visible;
                OrderPageVisibility = Visibility.Collapsed;
                AreaPageVisibility = Visibility.Visible;
                Task.Factory.StartNew(() =>
                {
                    var orders = GetBindingOrders();
                    var areas = SearchAreas(orders);
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        // The menu again gets separate Area copies, and AllAreas keeps the seats.
                        MenuAreas = new ObservableCollection<Area>(areas.Select(
                            a => new Area { Name = a.Name, Id = a.Id, IsSelected = a.IsSelected }));
                        AllAreas = areas;
                        LoadingVisibility = Visibility.Collapsed;
                    }));
                });
            }
            else
            {
                OrderPageVisibility = Visibility.Visible;
                AreaPageVisibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Does not touch OrderType. The time-card and line lists are cleared in place, so views
        /// bound to them stay attached.
        /// </summary>
        private void ClearVipOrderInfoes()
        {
            _suspOrderNumber = string.Empty;
            VipMember = null;
            UpdateVisibility = Visibility.Collapsed;
            VipGoodsCondition = string.Empty;
            VipServiceCondition = string.Empty;
            VipTimeCardCondition = string.Empty;
            TimeCardCondition = string.Empty;
            IsIncludeTimeCard = false;
            VipSumPrice = 0;
            VipSumDiscount = 0;
            VipActualCost = 0;
            TimeCardAmount = 0;
            VipRemarks = string.Empty;
            TimeCardAmountVisibility = Visibility.Collapsed;
            VEditCouponVisibility = Visibility.Visible;
            VDisCouponVisibility = Visibility.Collapsed;
            VCouponCode = string.Empty;
            VCouponValue = 0;
            VipTimeCards.Clear();
            VipOrderProjects.Clear();
            _bindingSeatId = 0;
        }

        /// <summary>
        /// Ends with SetWarnVisibility, which refreshes only the warnings of the current OrderType.
        /// </summary>
        private void ClearTouristOrderInfoes()
        {
            _suspOrderNumber = string.Empty;
            SearchPhone = string.Empty;
            VipMembers.Clear();
            IsVmPopOpened = false;
            TouristGoodsCondition = string.Empty;
            TouristServiceCondition = string.Empty;
            TouristActualCost = 0;
            TouristRemarks = string.Empty;
            TouristSumDiscount = 0;
            TouristSumPrice = 0;
            TEditCouponVisibility = Visibility.Visible;
            TDisCouponVisibility = Visibility.Collapsed;
            TCouponCode = string.Empty;
            TCouponValue = 0;
            TouristOrderProjects.Clear();
            SeatVisibility = Visibility.Collapsed;
            SeatName = string.Empty;
            _bindingSeatId = 0;
            SetWarnVisibility();
        }

        /// <summary>
        /// Switches the main window to another menu page through its view model. Nothing happens
        /// when the main window's DataContext is not a MainWindowViewModel.
        /// </summary>
        private void OnOpenCard()
        {
            var mainWindow = Application.Current.MainWindow.DataContext as MainWindowViewModel;
            if (mainWindow != null)
            {
                mainWindow.SetMeunContent("40004");
            }
        }

        private void OnRecharge()
        {
            var mainWindow = Application.Current.MainWindow.DataContext as MainWindowViewModel;
            if (mainWindow != null)
            {
                mainWindow.SetMeunContent("40005");
            }
        }

        /// <summary>
        /// Filters the list on the visible tab: 1 is goods, 0 is services, and 2 marks a matching
        /// time-card project instead of filtering.
        /// </summary>
        private void OnVipSearch()
        {
            if (VipSelectedIndex == 1)
            {
                VipGoodses = SearchGoodses(VipGoodsCondition);
            }
            else if (VipSelectedIndex == 0)
            {
                VipServices = SearchServices(VipServiceCondition);
            }
            else if (VipSelectedIndex == 2)
            {
                SearchTimeCard(VipTimeCardCondition);
            }
            SetWarnVisibility();
        }

        /// <summary>
        /// A keyword of only ASCII letters and digits is matched against FirstLetters without
        /// regard to case; any other keyword is matched as a substring of Name. For example, "ab"
        /// finds FirstLetters "XABY", while "hair cut" goes to the Name path because of the space.
        /// A blank keyword returns the whole catalogue.
        /// </summary>
        private ObservableCollection<Goods> SearchGoodses(string searchCondition)
        {
            ObservableCollection<Goods> results;
            if (!string.IsNullOrWhiteSpace(searchCondition))
            {
                if (Regex.IsMatch(searchCondition, "^[0-9A-Za-z]+$"))
                {
                    results = new ObservableCollection<Goods>(_originalGoodses.Where(
                        g => g.FirstLetters.ToUpper().Contains(searchCondition.ToUpper())));
                }
                else
                    results = new ObservableCollection<Goods>(_originalGoodses.Where(
                        g => g.Name.Contains(searchCondition)));
            }
            else
            {
                results = new ObservableCollection<Goods>(_originalGoodses);
            }

            for (var i = 0; i < results.Count; i++)
            {
                // The results hold the catalogue objects themselves, so this numbering (1 to n in
                // result order) is written onto objects that the other lists share.
                results[i].OrderNumber = i + 1;
            }

            return results;
        }

        /// <summary>
        /// Same rules as SearchGoodses, applied to services.
        /// </summary>
        private ObservableCollection<Service> SearchServices(string searchCondition)
        {
            ObservableCollection<Service> results;
            if (!string.IsNullOrWhiteSpace(searchCondition))
            {
                if (Regex.IsMatch(searchCondition, "^[0-9A-Za-z]+$"))
                {
                    results = new ObservableCollection<Service>(_originalServices.Where(
                        g => g.FirstLetters.ToUpper().Contains(searchCondition.ToUpper())));
                }
                else
                    results = new ObservableCollection<Service>(_originalServices.Where(
                        g => g.Name.Contains(searchCondition)));
            }
            else
            {
                results = new ObservableCollection<Service>(_originalServices);
            }

            for (var i = 0; i < results.Count; i++)
            {
                results[i].OrderNumber = i + 1;
            }

            return results;
        }

        /// <summary>
        /// Uses the standalone time-card search box, while OnVipSearch uses the member tab's box.
        /// </summary>
        private void OnTimeCardSearch()
        {
            SearchTimeCard(TimeCardCondition);
        }

        /// <summary>
        /// Marks only the first matching time-card project and stops. The initials match here
        /// ignores case, like the goods and service searches.
        /// </summary>
        private void SearchTimeCard(string searchCondition)
        {
            // IsChecked is only ever set to true here, so marks from earlier searches stay on.
            if (!string.IsNullOrWhiteSpace(searchCondition))
            {
                foreach (var timeCardModel in VipTimeCards)
                {
                    foreach (var project in timeCardModel.PresentProjects)
                    {
                        if (Regex.IsMatch(searchCondition, "^[0-9A-Za-z]+$"))
                        {
                            if (FirstLetterHelper.GetFirstPinyin(project.Name).ToUpper().Contains(searchCondition.ToUpper()))
                            {
                                project.IsChecked = true;
                                return;
                            }
                        }
                        else
                        {
                            if (project.Name.Contains(searchCondition))
                            {
                                project.IsChecked = true;
                                return;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Public so the view can call it directly. Goods merge into an existing line, while
        /// services always add a new line. Warnings and totals refresh even when nothing was
        /// selected.
        /// </summary>
        public void OnTouristAddProject()
        {
            if (TouristSelectedIndex == 1)
            {
                if (TouristSelectedGoods != null)
                    TouristAddGoods(TouristSelectedGoods);
            }
            else if (TouristSelectedIndex == 0)
            {
                if (TouristSelectedService != null)
                    TourisAddService(TouristSelectedService);
            }
            SetWarnVisibility();
            RefreshSumInfo();
        }

        /// <summary>
        /// An existing goods line for the same item gets one more unit. For example, price 12 with
        /// 2 units becomes 3 units and SumPrice 36, and ActualSumCost also becomes 36 while the
        /// line has no discount.
        /// </summary>
        private void TouristAddGoods(Goods selectedGoods)
        {
            var selectedproject = TouristOrderProjects.Where(p => p.ItemType == (int)ItemTypeEnum.GOODS)
                .FirstOrDefault(p => p.ItemId == selectedGoods.Id);
            if (selectedproject != null)
            {
                selectedproject.Amount += 1;
                UpdateProjectDatas(selectedproject);
            }
            else
            {
                // PayType FREE marks a tourist line, priced at the list price with VipPrice equal
                // to Price.
                var project = new OrderProject
                {
                    Name = selectedGoods.Name,
                    PayType = (int)PayTypeEnum.FREE,
                    ItemType = (int)ItemTypeEnum.GOODS,
                    ItemId = selectedGoods.Id,
                    Price = selectedGoods.Price,
                    VipPrice = selectedGoods.Price,
                    Amount = 1,
                    ActualSumCost = selectedGoods.Price,
                    IsCanDiscount = StoreInfoSetting.IsCanDiscount
                };
                UpdateProjectDatas(project);
                TouristOrderProjects.Add(project);
            }
        }

        /// <summary>
        /// Every service add creates its own line, even for a service already in the draft.
        /// </summary>
        private void TourisAddService(Service selectedService)
        {
            var project = new OrderProject
            {
                Name = selectedService.Name,
                PayType = (int)PayTypeEnum.FREE,
                ItemType = (int)ItemTypeEnum.SERVICE,
                ItemId = selectedService.Id,
                Price = selectedService.Price,
                VipPrice = selectedService.Price,
                Amount = 1,
                ActualSumCost = selectedService.Price,
                IsCanDiscount = StoreInfoSetting.IsCanDiscount
            };
            UpdateProjectDatas(project);
            TouristOrderProjects.Add(project);
        }

        /// <summary>
        /// Needs a loaded member, because the member prices below read VipMember. Goods merge only
        /// with goods lines paid at member price, so a time-card line for the same item stays
        /// separate.
        /// </summary>
        public void VipAddProject()
        {
            if (VipMember == null)
            {
                new MessageTipWindow("请先查询会员信息").ShowDialog();
                return;
            }
            if (VipSelectedIndex == 1)
            {
                if (VipSelectedGoods != null)
                    VipAddGoods(VipSelectedGoods);
            }
            else if (VipSelectedIndex == 0)
            {
                if (VipSelectedService != null)
                    VipAddService(VipSelectedService);
            }
            SetWarnVisibility();
            RefreshSumInfo();
        }

        private void VipAddGoods(Goods selectedGoods)
        {
            var selectedproject = VipOrderProjects.Where(p => p.ItemType == (int)ItemTypeEnum.GOODS && p.PayType == (int)PayTypeEnum.VIP)
                .FirstOrDefault(p => p.ItemId == selectedGoods.Id);
            if (selectedproject != null)
            {
                selectedproject.Amount += 1;
                UpdateProjectDatas(selectedproject);
            }
            else
            {
                // VipPrice comes from the member's price rule. Price keeps the list price for
                // display, while SumPrice uses VipPrice.
                var project = new OrderProject
                {
                    Name = selectedGoods.Name,
                    PayType = (int)PayTypeEnum.VIP,
                    ItemType = (int)ItemTypeEnum.GOODS,
                    ItemId = selectedGoods.Id,
                    Price = selectedGoods.Price,
                    VipPrice = SetGoodsVipPrice(selectedGoods),
                    Amount = 1,
                    IsCanDiscount = StoreInfoSetting.IsCanDiscount
                };
                // A new member line starts with no discount, so its cost equals one unit at member
                // price.
                project.ActualSumCost = project.VipPrice;
                UpdateProjectDatas(project);
                VipOrderProjects.Add(project);
            }
        }

        private void VipAddService(Service selectedService)
        {
            var project = new OrderProject
            {
                Name = selectedService.Name,
                PayType = (int)PayTypeEnum.VIP,
                ItemType = (int)ItemTypeEnum.SERVICE,
                ItemId = selectedService.Id,
                Price = selectedService.Price,
                VipPrice = SetServiceVipPrice(selectedService),
                Amount = 1,
                IsCanDiscount = StoreInfoSetting.IsCanDiscount
            };
            project.ActualSumCost = project.VipPrice;
            UpdateProjectDatas(project);
            VipOrderProjects.Add(project);
        }

        /// <summary>
        /// UNIVERSAL keeps the list price. CUSTOM asks the server for the price of the member's
        /// card type. DISCOUNT multiplies by Disocunt / 10, so price 88 with Disocunt 8.5 gives
        /// 74.80. Any other type falls back to the list price.
        /// </summary>
        private decimal SetGoodsVipPrice(Goods goods)
        {
            if (goods.VipPiceType == (int)CustomPriceTypeEnum.UNIVERSAL)
            {
                return goods.Price;
            }
            else if (goods.VipPiceType == (int)CustomPriceTypeEnum.CUSTOM)
            {
                return GetCustomPrice(goods.Id, goods.Price);
            }
            else if (goods.VipPiceType == (int)CustomPriceTypeEnum.DISCOUNT)
            {
                return Math.Round(goods.Price * VipMember.Disocunt / 10, 2);
            }
            return goods.Price;
        }

        /// <summary>
        /// Same price rules as SetGoodsVipPrice, applied to a service.
        /// </summary>
        private decimal SetServiceVipPrice(Service service)
        {
            if (service.VipPiceType == (int)CustomPriceTypeEnum.UNIVERSAL)
            {
                return service.Price;
            }
            else if (service.VipPiceType == (int)CustomPriceTypeEnum.CUSTOM)
            {
                return GetCustomPrice(service.Id, service.Price);
            }
            else if (service.VipPiceType == (int)CustomPriceTypeEnum.DISCOUNT)
            {
                return Math.Round(service.Price * VipMember.Disocunt / 10, 2);
            }
            return service.Price;
        }

        /// <summary>
        /// Makes a server call on the calling thread. It picks the custom price whose CardTid
        /// equals the member's VTypeId and falls back to the list price when the item, its price
        /// list or a matching entry is missing.
        /// </summary>
        private decimal GetCustomPrice(int itemId, decimal price)
        {
            Dictionary<string, string> parameters = new Dictionary<string, string>
            {
                {"storeCode", StoreInfoSetting.StoreCode},
                {"itemId",itemId.ToString()}
            };
            var response = StandApi.SinglePost<SItemResult>("shop.getItem", parameters);
            if (response.Data != null)
            {
                var customPrices = response.Data.CustomPrice;
                if (customPrices != null)
                {
                    var customPriceModel = customPrices.FirstOrDefault(p => p.CardTid == VipMember.VTypeId);
                    if (customPriceModel != null)
                    {
                        return customPriceModel.UnitPrice.ToDecimalData();
                    }
                }
            }
            return price;
        }

        /// <summary>
        /// Adds one use of a time-card project only while the card has uses left (Amount &gt; 0),
        /// and every add takes one use off the card. Type 1 merges into an existing line of the
        /// same card and card item, and type 2 always adds a new line.
        /// </summary>
        private void OnAddTimeCardProject(TimeCardTypeProject project)
        {
            if (project != null && project.Amount > 0)
            {
                // The line is priced at the card's TimeCardPrice through VipPrice and tied back to
                // the card by CardId and CardItemId, which GetRecoverTimeCardItem uses later.
                var orderModel = new OrderProject
                {
                    Name = project.Name,
                    Price = project.Price,
                    VipPrice = project.TimeCardPrice,
                    CardId = project.CardId,
                    PayType = (int)PayTypeEnum.TIMECARD,
                    ItemType = project.Type,
                    ItemId = project.TypeId,
                    CardItemId = project.CardItemId,
                    Amount = 1
                };
                if (project.Type == 1)
                {
                    var existedProject = VipOrderProjects.FirstOrDefault(
                        p => p.PayType == (int)PayTypeEnum.TIMECARD && p.CardId == project.CardId && p.ItemType == 1 && p.CardItemId == project.CardItemId);
                    if (existedProject != null)
                    {
                        // The amount change below is already paid for by the card decrement, so
                        // the flag stops OnAmountChanged from taking a second use.
                        _isTCardAdded = true;
                        existedProject.Amount += 1;
                        _isTCardAdded = false;
                        UpdateProjectDatas(existedProject);
                    }
                    else
                    {
                        VipOrderProjects.Add(orderModel);
                    }
                    project.Amount -= 1;
                }
                else if (project.Type == 2)
                {
                    VipOrderProjects.Add(orderModel);
                    project.Amount -= 1;
                }
                // Fills SumPrice, ActualSumCost and DiscountMoney of orderModel. With no discount,
                // ActualSumCost becomes Amount times VipPrice.
                UpdateProjectDatas(orderModel);
            }
            SetWarnVisibility();
            RefreshSumInfo();
        }

        /// <summary>
        /// Keeps time-card stock in step with a changed project amount. For a time-card line, the
        /// difference between the old and new TimeCardAmount is moved onto or off the card item it
        /// was drawn from. An increase beyond the uses the card has left is undone on the line itself.
        /// </summary>
        private void OnAmountChanged()
        {
            if (_isTCardDeleted)
                return;
            if (_isTCardAdded)
                return;
            // TimeCardAmount still holds the total from before the edit, and it is recomputed
            // below to find how much the edit moved.
            var tOldAmount = TimeCardAmount;
            if ((OrderType == OrderType.Vip || OrderType == OrderType.TimeCard) && VipSelectedOrderProject != null)
            {
                if (VipSelectedOrderProject.PayType == (int)PayTypeEnum.TIMECARD)
                {
                    var orderRecoverTimeCardModel = GetRecoverTimeCardItem();

                    // The new total counts only time-card lines in Vip mode and every line in
                    // TimeCard mode, matching RefreshSumInfo.
                    if (OrderType == OrderType.Vip)
                        TimeCardAmount = VipOrderProjects.Where(p => p.PayType == (int)PayTypeEnum.TIMECARD).Sum(p => p.Amount);
                    else if (OrderType == OrderType.TimeCard)
                        TimeCardAmount = VipOrderProjects.Sum(p => p.Amount);

                    // The amount went down, so as many uses go back to the card item.
                    if (tOldAmount > TimeCardAmount)
                    {
                        // For example, a line going from 4 to 2 with nothing else drawn gives back
                        // 2 uses to its card item.
                        if (orderRecoverTimeCardModel != null)
                        {
                            orderRecoverTimeCardModel.Amount += tOldAmount - TimeCardAmount;
                        }
                    }
                    else if (tOldAmount < TimeCardAmount)
                    {
                        // The part of the increase beyond the uses the card has left is rolled
                        // back on both the total and the line.
                        var overAmount = Math.Max(TimeCardAmount - tOldAmount - orderRecoverTimeCardModel.Amount, 0);
                        // For example, with 3 uses left and a line raised from 1 to 5: the
                        // increase is 4 and the excess is max(4 - 3, 0) = 1. The total and the
                        // line drop to 4, and the card item falls by 3 to 0.
                        TimeCardAmount -= overAmount;
                        VipSelectedOrderProject.Amount -= overAmount;
                        orderRecoverTimeCardModel.Amount -= TimeCardAmount - tOldAmount;
                    }
                }
                // Every member line, time-card or not, gets its money and commissions recomputed
                // after the amount change.
                UpdateProjectDatas(VipSelectedOrderProject);
                RefreshCommissions(VipSelectedOrderProject);
            }
            else if (OrderType == OrderType.Tourist && TouristSelectedOrderProject != null)
            {
                UpdateProjectDatas(TouristSelectedOrderProject);
                RefreshCommissions(TouristSelectedOrderProject);
            }
            RefreshSumInfo();
        }

        /// <summary>
        /// Rebuilds the totals of the active draft only. For example, tourist lines costing 30 and
        /// 25 with a 60 coupon give TouristActualCost 0, because the result never goes below zero.
        /// In Vip mode, money totals count only VIP lines, and TimeCard mode updates only the use
        /// count.
        /// </summary>
        private void RefreshSumInfo()
        {
            if (OrderType == OrderType.Tourist)
            {
                TouristSumPrice = TouristOrderProjects.Sum(p => p.SumPrice);
                var actualCost = TouristOrderProjects.Sum(p => p.ActualSumCost);
                TouristActualCost = actualCost - TCouponValue > 0 ? actualCost - TCouponValue : 0;
                TouristSumDiscount = TouristOrderProjects.Sum(p => p.DiscountMoney);
            }
            else if (OrderType == OrderType.Vip)
            {
                VipSumPrice = VipOrderProjects.Where(p => p.PayType == (int)PayTypeEnum.VIP).Sum(p => p.SumPrice);
                VipSumDiscount = VipOrderProjects.Where(p => p.PayType == (int)PayTypeEnum.VIP).Sum(p => p.DiscountMoney);
                var actualCost = VipOrderProjects.Where(p => p.PayType == (int)PayTypeEnum.VIP).Sum(p => p.ActualSumCost);
                VipActualCost = actualCost - VCouponValue > 0 ? actualCost - VCouponValue : 0;
                TimeCardAmount = VipOrderProjects.Where(p => p.PayType == (int)PayTypeEnum.TIMECARD).Sum(p => p.Amount);
            }
            else if (OrderType == OrderType.TimeCard)
            {
                TimeCardAmount = VipOrderProjects.Sum(p => p.Amount);
            }
        }

        /// <summary>
        /// 修改订单项目的相关信息
        /// </summary>
        /// <param name="selectedProject"></param>
        /// <param name="isActualChanged"></param>
        private void UpdateProjectDatas(OrderProject selectedProject, bool isActualChanged = false)
        {
            if (selectedProject != null)
            {
                // The line total always follows VipPrice times Amount, rounded to two places, on
                // both paths.
                selectedProject.SumPrice = Math.Round(selectedProject.VipPrice * selectedProject.Amount, 2);
                // Amount path. A line without a discount follows the full total. A discounted line
                // keeps its cost, capped at the new total, and the discount is recomputed. For
                // example, VipPrice 20 with cost 50 and 3 units gives a discount of 10, and
                // raising it to 4 units keeps the cost at 50 and gives a discount of 30.
                if (!isActualChanged)
                {
                    if (selectedProject.DiscountMoney == 0)
                        selectedProject.ActualSumCost = Math.Round(selectedProject.Amount * selectedProject.VipPrice, 2);
                    selectedProject.ActualSumCost = selectedProject.ActualSumCost > selectedProject.SumPrice ? selectedProject.SumPrice : selectedProject.ActualSumCost;
                    selectedProject.DiscountMoney = Math.Round(selectedProject.SumPrice - selectedProject.ActualSumCost, 2) > 0
                            ? Math.Round(selectedProject.SumPrice - selectedProject.ActualSumCost, 2)
                            : 0;
                }
                else
                    selectedProject.DiscountMoney = Math.Round(selectedProject.SumPrice - selectedProject.ActualSumCost, 2) > 0
                           ? Math.Round(selectedProject.SumPrice - selectedProject.ActualSumCost, 2)
                           : 0;
            }
        }

        /// <summary>
        /// 商品修改后，相关提成展示数据跟着修改
        /// </summary>
        /// <param name="selectedProject"></param>
        private void RefreshCommissions(OrderProject selectedProject)
        {
            // Recomputes the commissions of the employees already on the line, using the item's
            // own award rules from the server and otherwise the post rates. A reply without data
            // leaves only the post rates in play. The collection and its description are replaced
            // as a whole.
            var tempCommEmps = new ObservableCollection<CommissionEmp>();
            var productAwards = new List<SItemEmployeeAward>();

            var productParameters = new Dictionary<string, string>
            {
                {"storeCode", StoreInfoSetting.StoreCode},
                {"itemId",selectedProject.ItemId.ToString()}
            };
            var productResponse = StandApi.SinglePost<SItemResult>("shop.getItem", productParameters);
            if (productResponse.Data != null)
            {
                productAwards = productResponse.Data.EmployeeAward;
            }

            foreach (var cmsEmp in selectedProject.CommissionEmps)
            {
                tempCommEmps.Add(SetProductCms(cmsEmp, selectedProject, productAwards));
            }
            selectedProject.CommissionEmps = tempCommEmps;
            selectedProject.EmpCmsDes = selectedProject.CombineCmsDes();
        }

        /// <summary>
        /// Cost path. The typed ActualSumCost is kept and only the discount is derived from it,
        /// which is zero when the cost is at or above SumPrice. Card uses are not touched.
        /// </summary>
        private void OnActualCostChanged()
        {
            if ((OrderType == OrderType.Vip || OrderType == OrderType.TimeCard) && VipSelectedOrderProject != null)
            {
                UpdateProjectDatas(VipSelectedOrderProject, true);
                RefreshCommissions(VipSelectedOrderProject);
            }
            else if (OrderType == OrderType.Tourist && TouristSelectedOrderProject != null)
            {
                UpdateProjectDatas(TouristSelectedOrderProject, true);
                RefreshCommissions(TouristSelectedOrderProject);
            }
            RefreshSumInfo();
        }

        /// <summary>
        /// 删除项目
        /// </summary>
        private void OnDeleteProject()
        {
            // Tourist lines are removed with no further bookkeeping, and the totals are refreshed.
            if (OrderType == OrderType.Tourist)
            {
                if (TouristSelectedOrderProject != null)
                {
                    TouristOrderProjects.Remove(TouristSelectedOrderProject);
                    RefreshSumInfo();
                }
            }
            else if (OrderType == OrderType.Vip || OrderType == OrderType.TimeCard)
            {
                if (VipSelectedOrderProject != null)
                {
                    if (VipSelectedOrderProject.PayType == (int)PayTypeEnum.TIMECARD)
                    {
                        // The card item is looked up while VipSelectedOrderProject still names the
                        // line being removed, and the line's whole amount goes back to it.
                        var orderRecoverTimeCardModel = GetRecoverTimeCardItem();
                        if (orderRecoverTimeCardModel != null)
                        {
                            orderRecoverTimeCardModel.Amount += VipSelectedOrderProject.Amount;
                        }
                    }
                    // Removing a line and refreshing the totals can change amounts, so the flag
                    // keeps OnAmountChanged from moving uses again during that time.
                    _isTCardDeleted = true;
                    VipOrderProjects.Remove(VipSelectedOrderProject);
                    RefreshSumInfo();
                    _isTCardDeleted = false;
                }
            }
            SetWarnVisibility();
        }

        /// <summary>
        /// 重新获取收银项目关联的套餐卡信息，用于恢复已消费的数量
        /// </summary>
        /// <returns></returns>
        private TimeCardTypeProject GetRecoverTimeCardItem()
        {
            // Finds the card by CardId in VipTimeCards and then the project with the same Type and
            // CardItemId. It returns null for a line that is not a time-card line or when the card
            // is no longer listed.
            if (VipSelectedOrderProject != null && VipSelectedOrderProject.PayType == (int)PayTypeEnum.TIMECARD)
            {
                var orderTimeCardModel = VipTimeCards.FirstOrDefault(c => c.Id == VipSelectedOrderProject.CardId);
                if (orderTimeCardModel != null)
                {
                    return orderTimeCardModel.PresentProjects.Where(p => p.Type == VipSelectedOrderProject.ItemType)
                        .FirstOrDefault(p => p.CardItemId == VipSelectedOrderProject.CardItemId);
                }
            }
            return null;
        }

        /// <summary>
        /// 添加提成员工
        /// </summary>
        /// <param name="project"></param>
        private void OnAddCmsEmployee(OrderProject project)
        {
            // Offers every employee as a candidate, with the commission already worked out for
            // this line, and pre-selects the current ones. Only a confirmed dialog replaces the
            // line's employees with the dialog's selection.
            if (project != null)
            {
                var allEmps = DomainDataHelper.GetEmployees(true);
                if (allEmps.Any())
                {
                    var backupCommEmps = new List<CommissionEmp>();
                    var productAwards = new List<SItemEmployeeAward>();
                    var productParameters = new Dictionary<string, string>
                    {
                        {"storeCode", StoreInfoSetting.StoreCode},
                        {"itemId",project.ItemId.ToString()}
                    };
                    // Runs on the UI thread, and the item's own award rules apply to every
                    // candidate.
                    var productResponse = StandApi.SinglePost<SItemResult>("shop.getItem", productParameters);
                    if (productResponse.Data != null)
                    {
                        productAwards = productResponse.Data.EmployeeAward;
                    }

                    foreach (var item in allEmps)
                    {
                        var cmsEmp = new CommissionEmp
                        {
                            Id = item.Id,
                            PositionId = item.PostId,
                            Name = item.Name,
                            PositionName = item.Post,
                            FirstLetters = item.FirstLetters
                        };
                        backupCommEmps.Add(SetProductCms(cmsEmp, project, productAwards));
                    }

                    var window = new AddEmployeeWindow(project.CommissionEmps.ToList(), backupCommEmps, false);
                    var bo = window.ShowDialog();
                    if (bo.HasValue && bo.Value)
                    {
                        var formModel = window.DataContext as AddEmployeeViewModel;
                        if (formModel != null)
                        {
                            project.CommissionEmps = new ObservableCollection<CommissionEmp>(formModel.CallbackSelectedEmps);
                            project.EmpCmsDes = project.CombineCmsDes();
                        }
                    }
                }
                else
                {
                    new MessageTipWindow("未添加任何员工").ShowDialog();
                }
            }
        }

        /// <summary>
        /// Sets the commission in two stages and returns the same object it was given. First the
        /// post rate (goods or service) is applied to ActualSumCost in Tourist and Vip mode, or to
        /// SumPrice in TimeCard mode, so 10% of 80 gives 8.00. Then a CUSTOM award for the
        /// employee's post replaces it: a PROPORTION award sets the percent, and a FIXED_AMOUNT
        /// award pays the value per unit and works the percent back from it.
        /// </summary>
        private CommissionEmp SetProductCms(CommissionEmp cmsEmp, OrderProject project, List<SItemEmployeeAward> employeeAwards)
        {
            var postCommModel = GlobalPostCmses.FirstOrDefault(c => c.PostId == cmsEmp.PositionId);
            if (postCommModel != null)
            {
                if (project.ItemType == (int)ItemTypeEnum.GOODS)
                {
                    cmsEmp.CommissionPercent = postCommModel.GoodsCms;
                }
                else if (project.ItemType == (int)ItemTypeEnum.SERVICE)
                {
                    cmsEmp.CommissionPercent = postCommModel.ServiceCms;
                }

                // Money orders pay commission on what the customer actually pays, while time-card
                // orders use the full line total.
                if (OrderType == OrderType.Tourist || OrderType == OrderType.Vip)
                {
                    cmsEmp.Commission = Math.Round(project.ActualSumCost * cmsEmp.CommissionPercent / 100, 2);
                }
                else if (OrderType == OrderType.TimeCard)
                {
                    cmsEmp.Commission = Math.Round(project.SumPrice * cmsEmp.CommissionPercent / 100, 2);
                }
            }

            // The item award is matched on the employee's post id, so every employee in the same
            // post gets the same item rule.
            var productAward = employeeAwards.FirstOrDefault(c => c.EmpRid == cmsEmp.PositionId);
            if (productAward != null && productAward.AwardBasis == (int)CustomCommissionBasisEnum.CUSTOM)
            {
                if (productAward.AmountBasis == (int)CmsPercentageBasisEnum.PROPORTION)
                {
                    cmsEmp.CommissionPercent = productAward.Value.ToDecimalData();
                    if (OrderType == OrderType.Tourist || OrderType == OrderType.Vip)
                    {
                        cmsEmp.Commission = Math.Round(project.ActualSumCost * cmsEmp.CommissionPercent / 100, 2);
                    }
                    else if (OrderType == OrderType.TimeCard)
                    {
                        cmsEmp.Commission = Math.Round(project.SumPrice * cmsEmp.CommissionPercent / 100, 2);
                    }
                }
                else if (productAward.AmountBasis == (int)CmsPercentageBasisEnum.FIXED_AMOUNT)
                {
                    // For example, a fixed 5 per unit on 3 units gives 15, and with a cost of 60
                    // the percent shown becomes 25. A zero base shows 0%.
                    cmsEmp.Commission = productAward.Value.ToDecimalData() * project.Amount;
                    if (OrderType == OrderType.Tourist || OrderType == OrderType.Vip)
                    {
                        cmsEmp.CommissionPercent = project.ActualSumCost > 0
                                ? Math.Round(cmsEmp.Commission / project.ActualSumCost * 100, 2)
                                : 0;
                    }
                    else if (OrderType == OrderType.TimeCard)
                    {
                        cmsEmp.CommissionPercent = project.SumPrice > 0
                                ? Math.Round(cmsEmp.Commission / project.SumPrice * 100, 2)
                                : 0;
                    }
                }
            }

            return cmsEmp;
        }

        /// <summary>
        /// 构建提交订单结构
        /// </summary>
        /// <returns></returns>
        private SStoreOrder_In CreateOrder(EStoreOrderType storeOrderType = EStoreOrderType.ORDINARY, bool isCoupon = false)
        {
            var order = new SStoreOrder_In
            {
                Editable = IsCanDiscount,
                Items = new List<SOrderItem_In>(),
                OperatorId = StoreInfoSetting.LoginEmpId,
                OrderType = (int)storeOrderType
            };

            var projects = new ObservableCollection<OrderProject>();

            if (OrderType == OrderType.Tourist)
            {
                // Walk-in orders have no buyer and may be paid by cash, Alipay or WeChat.
                order.BuyerType = (int)EStoreOrderBuyerType.VISITOR;
                order.BuyerId = 0;
                order.PayFlag = (int)(EPaymentFlag.CASH | EPaymentFlag.ALIPAY | EPaymentFlag.WECHAT);
                order.Remark = TouristRemarks;
                projects = TouristOrderProjects;
                order.Subject = "店铺散客订单";

                if (isCoupon)
                {
                    order.CouponCode = TCouponCode;
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(TCouponCode) && TDisCouponVisibility == Visibility.Visible)
                    {
                        order.CouponCode = TCouponCode;
                    }
                }
            }
            else if (OrderType == OrderType.Vip || OrderType == OrderType.TimeCard)
            {
                order.BuyerType = (int)EStoreOrderBuyerType.VIP;
                projects = VipOrderProjects;
                order.Remark = VipRemarks;
                order.Subject = "店铺会员订单";

                if (isCoupon)
                {
                    order.CouponCode = VCouponCode;
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(VCouponCode) && VDisCouponVisibility == Visibility.Visible)
                    {
                        order.CouponCode = VCouponCode;
                    }
                }

                // Payment methods follow the mix of lines: only VIP lines give EASYPASS, only
                // time-card lines give TIMECARD, and a mix gives both. An empty list also gives
                // EASYPASS, since All is true for no elements.
                var payFlag = EPaymentFlag.EASYPASS;
                if (VipOrderProjects.All(p => p.PayType == (int)PayTypeEnum.VIP))
                {
                    payFlag = EPaymentFlag.EASYPASS;
                }
                else if (VipOrderProjects.All(p => p.PayType == (int)PayTypeEnum.TIMECARD))
                {
                    payFlag = EPaymentFlag.TIMECARD;
                }
                else if (VipOrderProjects.Any(p => p.PayType == (int)PayTypeEnum.VIP) &&
                    VipOrderProjects.Any(p => p.PayType == (int)PayTypeEnum.TIMECARD))
                {
                    payFlag = (EPaymentFlag.EASYPASS | EPaymentFlag.TIMECARD);
                }
                if (VipMember != null)
                {
                    order.BuyerId = VipMember.CusId;
                    // A member without a stored-value card still owing money may also pay by cash,
                    // Alipay or WeChat.
                    if (!VipMember.IsStoreCard && VipActualCost > 0)
                        payFlag = (EPaymentFlag.CASH | EPaymentFlag.ALIPAY | EPaymentFlag.WECHAT | payFlag);
                }
                order.PayFlag = (int)payFlag;
            }

            // A parked order allows every payment method and never carries a coupon, since payment
            // happens later.
            if (storeOrderType == EStoreOrderType.HANG)
            {
                order.PayFlag = (int)(EPaymentFlag.CASH | EPaymentFlag.ALIPAY | EPaymentFlag.WECHAT | EPaymentFlag.EASYPASS | EPaymentFlag.TIMECARD);
                order.CouponCode = string.Empty;
            }

            foreach (var project in projects)
            {
                // Quantity and discount come from the line, so the server total is Quantity at its
                // own unit price plus the negative AdjustAmount.
                var itemData = new SOrderItem_In
                {
                    ItemId = project.ItemId,
                    CardId = project.CardId,
                    CardItemId = project.CardItemId,
                    AdjustAmount = (-project.DiscountMoney).ToDbData(),
                    Quantity = project.Amount,
                    Awards = new List<SOperatorAward_In>()
                };
                order.Items.Add(itemData);
                foreach (var emp in project.CommissionEmps)
                {
                    itemData.Awards.Add(new SOperatorAward_In
                    {
                        OperatorId = emp.Id,
                        AwardValue = emp.Commission.ToDbData()
                    });
                }
            }
            return order;
        }

        /// <summary>
        /// 挂单操作
        /// </summary>
        private void OnSaveOrder()
        {
            // Only a tourist draft with lines can be parked, and a zero-cost one is refused. A
            // successful park resets the screen through OnCallback.
            if (OrderType == OrderType.Tourist && TouristOrderProjects.Any())
            {
                if (TouristActualCost == 0)
                {
                    new MessageTipWindow("0元订单不可暂存").ShowDialog();
                    return;
                }
                LoadingVisibility = Visibility.Visible;
                Task.Factory.StartNew(() =>
                {
                    // Runs on the worker thread, so CreateOrder reads the draft there while the UI
                    // stays busy behind the loading indicator.
                    var order = CreateOrder(EStoreOrderType.HANG, false);
                    var response = SubmitOrderToServer(order, true);
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        LoadingVisibility = Visibility.Collapsed;
                        if (response != null)
                        {
                            if (response.ErrCode == 0)
                            {
                                OnCallback();
                            }
                            else new MessageTipWindow(response.ErrMsg).ShowDialog();
                        }
                        else
                        {
                            new MessageTipWindow("暂存失败").ShowDialog();
                        }
                    }));
                });
            }
        }

        /// <summary>
        /// 结账
        /// </summary>
        private void OnPayOrder()
        {
            // Tourist drafts with nothing to pay go through a confirmation, and the rest go to the
            // settlement window.
            if (OrderType == OrderType.Tourist)
            {
                if (TouristOrderProjects.Any())
                {
                    if (TouristActualCost == 0)
                    {
                        FreeOrder("订单实付金额为0，是否确认结算？");
                    }
                    else
                    {
                        MixPay(TouristActualCost);
                    }
                }
            }
            else if (OrderType == OrderType.Vip || OrderType == OrderType.TimeCard)
            {
                if (VipOrderProjects.Any())
                {
                    // A member draft with no money due and no uses asks only for confirmation.
                    // Otherwise a Vip store-card member must have enough balance, and the
                    // payment-password dialog must be confirmed.
                    if (VipActualCost == 0 && TimeCardAmount == 0)
                    {
                        FreeOrder("会员卡支付0元，次卡扣次0次，是否确认结算？");
                    }
                    else
                    {
                        if (OrderType == OrderType.Vip && VipMember.IsStoreCard)
                        {
                            if (VipActualCost > _vipMember.Balance)
                            {
                                new MessageTipWindow("会员卡余额不足，请充值").ShowDialog();
                                return;
                            }
                        }
                        var window = new PayPasswordWindow(VipActualCost, TimeCardAmount, _vipMember.Password, _vipMember.IsPasswordEnabled);
                        var bo = window.ShowDialog();
                        if (bo.HasValue && bo.Value)
                        {
                            // Time-card orders and store-card members are charged without the
                            // settlement window. A non-store-card member who owes money is sent to
                            // MixPay.
                            if (OrderType == OrderType.TimeCard)
                            {
                                PayOrder();
                            }
                            else if (OrderType == OrderType.Vip)
                            {
                                if (VipMember.IsStoreCard)
                                {
                                    PayOrder();
                                }
                                else
                                {
                                    if (VipActualCost == 0)
                                        PayOrder();
                                    else
                                    {
                                        MixPay(VipActualCost);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Submits the order in the background, then opens the settlement window with the server's
        /// payment order number and the amount due. A confirmed settlement sets the seat to FREE or
        /// BUSY (for area cashiers) and resets the screen.
        /// </summary>
        private void MixPay(decimal orderCost)
        {
            LoadingVisibility = Visibility.Visible;
            Task.Factory.StartNew(() =>
            {
                var order = CreateOrder(EStoreOrderType.ORDINARY, false);
                var response = SubmitOrderToServer(order);
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    LoadingVisibility = Visibility.Collapsed;
                    if (response != null)
                    {
                        if (response.ErrCode == 0)
                        {
                            var settlementWindow = new SettlementWindow(response.PaymentOrderNo, orderCost);
                            var window = settlementWindow.ShowDialog();
                            if (window.HasValue && window.Value)
                            {
                                if (StoreInfoSetting.IsAreaCashier)
                                {
                                    DomainDataHelper.SetPlaceState(StoreInfoSetting.IsAutoClean ? ECashRegisterStatus.FREE : ECashRegisterStatus.BUSY, response.OrderNo);
                                }
                                OnCallback();
                            }
                            else _suspOrderNumber = string.Empty;
                        }
                        else new MessageTipWindow(response.ErrMsg).ShowDialog();
                    }
                    else
                    {
                        new MessageTipWindow("结算失败").ShowDialog();
                    }
                }));
            });
        }

        /// <summary>
        /// Asks for confirmation and then charges through PayOrder. A cancelled dialog leaves the
        /// draft as it is.
        /// </summary>
        private void FreeOrder(string tipMsg)
        {
            var window = new ConfirmTipWindow(tipMsg, true).ShowDialog();
            if (window.HasValue && window.Value)
            {
                PayOrder();
            }
        }

        /// <summary>
        /// Submits in the background, shows a success tip and resets the screen. A server error
        /// shows the server message, and no reply shows a generic failure.
        /// </summary>
        private void PayOrder()
        {
            LoadingVisibility = Visibility.Visible;
            Task.Factory.StartNew(() =>
            {
                var order = CreateOrder(EStoreOrderType.ORDINARY, false);
                var response = SubmitOrderToServer(order);
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    LoadingVisibility = Visibility.Collapsed;
                    if (response != null)
                    {
                        if (response.ErrCode == 0)
                        {
                            new MessageTipWindow("结算成功").ShowDialog();
                            OnCallback();
                        }
                        else new MessageTipWindow(response.ErrMsg).ShowDialog();
                    }
                    else
                    {
                        new MessageTipWindow("结算失败").ShowDialog();
                    }
                }));
            });
        }

        /// <summary>
        /// Runs on worker threads. An edited order is submitted only when a stored order number
        /// exists and the draft is not being parked, and otherwise a new order is created. After
        /// success, parking a stored order frees its place and destroys the old order, so only the
        /// new one remains. With a seat chosen, the place is taken by the new order number.
        /// </summary>
        private SSubmitResult SubmitOrderToServer(SStoreOrder_In order, bool isSuspend = false)
        {
            SSubmitResult resutls = null;
            if (!string.IsNullOrWhiteSpace(_suspOrderNumber) && !isSuspend)
            {
                var submitParamters = new Dictionary<string, string>
                {
                    {"storeCode", StoreInfoSetting.StoreCode},
                    {"orderNo",_suspOrderNumber},
                    {"order", JsonSerializerHelper.SerializerToJson(order)}
                };
                var submitResponse = StandApi.SinglePost<SSubmitResult>("order.submitEditableStoreOrder", submitParamters);
                if (submitResponse != null)
                {
                    resutls = submitResponse.Data;
                }
            }
            else
            {
                var submitParamters = new Dictionary<string, string>
                {
                    {"storeCode", StoreInfoSetting.StoreCode},
                    {"order", JsonSerializerHelper.SerializerToJson(order)}
                };
                var submitResponse = StandApi.SinglePost<SSubmitResult>("order.submitStoreOrder", submitParamters);
                if (submitResponse != null)
                {
                    resutls = submitResponse.Data;
                }
            }

            if (resutls != null && resutls.ErrCode == 0)
            {
                if (isSuspend && !string.IsNullOrWhiteSpace(_suspOrderNumber))
                {
                    var parameters = new Dictionary<string, string>
                    {
                        {"storeCode", StoreInfoSetting.StoreCode},
                        {"orderNo", _suspOrderNumber}
                    };
                    DomainDataHelper.SetPlaceState(ECashRegisterStatus.FREE, _suspOrderNumber);
                    StandApi.SinglePost<Result>("order.destroyStoreOrder", parameters);
                }

                if (StoreInfoSetting.IsAreaCashier && _bindingSeatId != 0)
                {
                    var response = StandApi.SinglePost<Result>("mod-consume-place.takePlace", new Dictionary<string, string>
                        {
                            {"storeCode", StoreInfoSetting.StoreCode},
                            {"placeId", _bindingSeatId.ToString()},
                            {"orderNo",resutls.OrderNo}
                        });
                    // When nothing is left to collect (a zero tourist cost, a store card, or a
                    // zero cost for another member), the place state is set here. MixPay sets it
                    // after settlement in the other cases.
                    if (OrderType == OrderType.Tourist)
                    {
                        if (TouristActualCost == 0)
                        {
                            SetPlaceState(resutls.OrderNo);
                        }
                    }
                    if ((OrderType == OrderType.TimeCard || OrderType == OrderType.Vip) && VipMember != null)
                    {
                        if (VipMember.IsStoreCard || (!VipMember.IsStoreCard && VipActualCost == 0))
                        {
                            SetPlaceState(resutls.OrderNo);
                        }
                    }
                }
            }

            return resutls;
        }

        /// <summary>
        /// Auto-clean frees the place at once, while manual cleaning leaves it BUSY until
        /// OnCleanSeat.
        /// </summary>
        private void SetPlaceState(string orderNo)
        {
            DomainDataHelper.SetPlaceState(StoreInfoSetting.IsAutoClean ? ECashRegisterStatus.FREE : ECashRegisterStatus.BUSY, orderNo);
        }

        /// <summary>
        /// 搜索会员消费详情
        /// </summary>
        private void OnSearchVipDetail()
        {
            // Opens the member's consumption history, telling the window whether the draft is a
            // Vip order.
            if (_vipMember != null)
            {
                new VipConsumeDetailWindow(_vipMember.Phone, OrderType == OrderType.Vip, _vipMember.VTypeId).ShowDialog();
            }
        }

        private void OnUpdateVType()
        {
            // A confirmed type change resets the whole screen, so the member must be searched
            // again to pick up the new type.
            if (VipMember != null)
            {
                var window = new UpdateVTypeWindow(VipMember).ShowDialog();
                if (window.HasValue && window.Value)
                {
                    OnCallback();
                }
            }
        }

        /// <summary>
        /// Only tourist and Vip drafts have a coupon code, so in TimeCard mode nothing is sent. The
        /// server prices the order with the code, and its couponTotalAmount, or 0 when it is
        /// missing or not an integer, becomes the coupon value.
        /// </summary>
        private void OnSearchCoupon()
        {
            var code = string.Empty;
            if (OrderType == OrderType.Tourist)
            {
                code = TCouponCode;
            }
            else if (OrderType == OrderType.Vip)
            {
                code = VCouponCode;
            }

            if (!string.IsNullOrWhiteSpace(code))
            {
                var order = CreateOrder(EStoreOrderType.ORDINARY, true);
                var parameters = new Dictionary<string, string>
                {
                    {"storeCode", StoreInfoSetting.StoreCode},
                    {"order",JsonSerializerHelper.SerializerToJson(order)}
                };
                var response = StandApi.SinglePost<Result>("order.prepareStoreOrder", parameters);
                if (response != null && response.Data != null)
                {
                    if (response.Data.ErrCode == 0)
                    {
                        var result = JsonSerializerHelper.DeserializeFromJson<SComplexStoreOrder>(response.Data.Data);
                        if (result != null)
                        {
                            var total = 0;
                            if (result.Extra.ContainsKey("couponTotalAmount"))
                            {
                                int.TryParse(result.Extra["couponTotalAmount"], out total);
                            }

                            if (OrderType == OrderType.Tourist)
                            {
                                TDisCouponVisibility = Visibility.Visible;
                                TEditCouponVisibility = Visibility.Collapsed;
                                TCouponValue = total.ToDecimalData();
                            }
                            else if (OrderType == OrderType.Vip)
                            {
                                VDisCouponVisibility = Visibility.Visible;
                                VEditCouponVisibility = Visibility.Collapsed;
                                VCouponValue = total.ToDecimalData();
                            }
                            RefreshSumInfo();
                        }
                    }
                    else
                    {
                        // A server message with a colon shows only the text after the first colon,
                        // so "E12:coupon expired" shows "coupon expired".
                        var tempArr = response.Data.ErrMsg.IndexOf(":");
                        if (tempArr == -1)
                        {
                            new MessageTipWindow(response.Data.ErrMsg).ShowDialog();
                        }
                        else new MessageTipWindow(response.Data.ErrMsg.Substring(tempArr + 1, response.Data.ErrMsg.Length - tempArr - 1)).ShowDialog();
                    }
                }
                else
                {
                    new MessageTipWindow("网络异常").ShowDialog();
                }
            }
        }

        /// <summary>
        /// Drops the applied coupon of the active draft and shows the code box again. The totals
        /// are refreshed in every mode.
        /// </summary>
        private void OnRemoveCoupon()
        {
            if (OrderType == OrderType.Tourist)
            {
                TDisCouponVisibility = Visibility.Collapsed;
                TEditCouponVisibility = Visibility.Visible;
                TCouponValue = 0;
                TCouponCode = string.Empty;
            }
            else if (OrderType == OrderType.Vip)
            {
                VDisCouponVisibility = Visibility.Collapsed;
                VEditCouponVisibility = Visibility.Visible;
                VCouponValue = 0;
                VCouponCode = string.Empty;
            }
            RefreshSumInfo();
        }

        #endregion MainAction

        #region Hangs

        /// <summary>
        /// Loads a parked or seat-bound order into the screen, as a member order when isVip is
        /// true and the phone has a member or card record. Both screens are cleared first, then
        /// the suspend number and seat are put back, because the clears reset them. Prices are
        /// worked out again from the current catalogue and member, so lines whose goods or service
        /// is no longer in the catalogue are dropped.
        /// </summary>
        public void LoadHangOrder(ObservableCollection<OrderProject> orderProjects, string orderNumber, bool isVip, string vipPhone, string remarks, int seatId)
        {
            LoadingVisibility = Visibility.Visible;
            ClearTouristOrderInfoes();
            ClearVipOrderInfoes();
            // Restored after the two clears, which reset both values to empty and 0.
            _suspOrderNumber = orderNumber;
            _bindingSeatId = seatId;
            Task.Factory.StartNew(() =>
            {
                // The catalogue is loaded here if the constructor's background load has not filled
                // it yet.
                if (_originalGoodses == null || !_originalGoodses.Any())
                {
                    _originalGoodses = DomainDataHelper.GetGoodses();
                }
                if (_originalServices == null || !_originalServices.Any())
                {
                    _originalServices = DomainDataHelper.GetServices();
                }

                if (isVip)
                {
                    // Both lookups run on the worker thread. The card-only record is fetched only
                    // when there is no member record.
                    var vMember = DomainDataHelper.SearchVipInfo(vipPhone);
                    var timeCards = DomainDataHelper.GetTimeCardItems(vipPhone);
                    VipMember tMember = null;
                    if (vMember == null)
                    {
                        tMember = DomainDataHelper.SearchCardBaseInfo(vipPhone);
                    }
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        VipGoodses = new ObservableCollection<Goods>(_originalGoodses);
                        VipServices = new ObservableCollection<Service>(_originalServices);
                        if (vMember != null)
                        {
                            VipMember = vMember;
                            OrderType = OrderType.Vip;
                            if (timeCards.Any())
                            {
                                IsIncludeTimeCard = true;
                                TimeCardAmountVisibility = Visibility.Visible;
                                VipTimeCards = new ObservableCollection<TimeCardItem>(timeCards);
                            }
                            // The narrower tab width leaves room for the extra time-card tab.
                            VipTabItemWidth = timeCards.Any() ? 80 : 120;
                            VipSelectedGoods = VipGoodses.FirstOrDefault();
                            VipSelectedService = VipServices.FirstOrDefault();
                            // Lines are repriced as member lines. SetProductCms reads OrderType,
                            // so OrderType is set to Vip before this call.
                            VipOrderProjects = RefreshHandOrderProjects(orderProjects, true);
                        }
                        else
                        {
                            if (tMember != null)
                            {
                                // A card-only customer gets an empty draft that draws on the
                                // cards, and coupons are hidden because TimeCard orders take none.
                                OrderType = OrderType.TimeCard;
                                TimeCardAmountVisibility = Visibility.Visible;
                                VipTimeCards = new ObservableCollection<TimeCardItem>(timeCards);
                                VipMember = tMember;
                                VipOrderProjects = new ObservableCollection<OrderProject>();
                                VEditCouponVisibility = Visibility.Collapsed;
                                VDisCouponVisibility = Visibility.Collapsed;
                            }
                            else
                            {
                                // Neither record was found, so the order is put back as a tourist
                                // order instead of losing its lines.
                                OrderType = OrderType.Tourist;
                                // OrderType is set to Tourist first, so the commissions rebuilt
                                // below use the tourist base.
                                TouristGoodses = new ObservableCollection<Goods>(_originalGoodses);
                                TouristServices = new ObservableCollection<Service>(_originalServices);
                                TouristRemarks = remarks;
                                TouristOrderProjects = RefreshHandOrderProjects(orderProjects, false);
                            }
                        }
                        if (StoreInfoSetting.IsAdmin && OrderType == OrderType.Vip)
                        {
                            UpdateVisibility = Visibility.Visible;
                        }
                        else
                            UpdateVisibility = Visibility.Collapsed;
                        // The remark goes into the member draft on every path of this branch,
                        // including the tourist fallback.
                        VipRemarks = remarks;
                        RefreshSumInfo();
                        SetWarnVisibility();
                        LoadingVisibility = Visibility.Collapsed;
                    }));
                }
                else
                {
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        // Non-member reloads always go to the tourist draft, with OrderType set
                        // before the lines are rebuilt.
                        OrderType = OrderType.Tourist;
                        TouristGoodses = new ObservableCollection<Goods>(_originalGoodses);
                        TouristServices = new ObservableCollection<Service>(_originalServices);
                        TouristRemarks = remarks;
                        TouristOrderProjects = RefreshHandOrderProjects(orderProjects, false);
                        RefreshSumInfo();
                        SetWarnVisibility();
                        LoadingVisibility = Visibility.Collapsed;
                    }));
                }
            });
        }

        /// <summary>
        /// Rebuilds each goods or service line from the current catalogue, keeping its amount and
        /// its old cost capped at the new total. For example, a cost of 50 on 2 units at a new
        /// price of 20 becomes 40 with no discount, and a cost of 30 gives a discount of 10. Lines
        /// whose item is missing, or whose ItemType is neither GOODS nor SERVICE, are dropped.
        /// </summary>
        private ObservableCollection<OrderProject> RefreshHandOrderProjects(ObservableCollection<OrderProject> orderProjects, bool isVip)
        {
            var results = new ObservableCollection<OrderProject>();
            foreach (var orderProject in orderProjects)
            {
                if (orderProject.ItemType == (int)ItemTypeEnum.GOODS)
                {
                    var goods = _originalGoodses.FirstOrDefault(g => g.Id == orderProject.ItemId);
                    if (goods != null)
                    {
                        var project = new OrderProject
                        {
                            Name = goods.Name,
                            PayType = isVip ? (int)PayTypeEnum.VIP : (int)PayTypeEnum.FREE,
                            ItemType = (int)ItemTypeEnum.GOODS,
                            ItemId = goods.Id,
                            Price = goods.Price,
                            VipPrice = isVip ? SetGoodsVipPrice(goods) : goods.Price,
                            Amount = orderProject.Amount,
                            IsCanDiscount = StoreInfoSetting.IsCanDiscount
                        };
                        project.SumPrice = Math.Round(project.Amount * project.VipPrice, 2);
                        project.ActualSumCost = orderProject.ActualSumCost > project.SumPrice ? project.SumPrice : orderProject.ActualSumCost;
                        UpdateHandProjectDatas(project);
                        project.CommissionEmps = LoadHangCmsEmps(orderProject.CommissionEmps, project);
                        project.EmpCmsDes = project.CombineCmsDes();
                        results.Add(project);
                    }
                }
                else if (orderProject.ItemType == (int)ItemTypeEnum.SERVICE)
                {
                    var service = _originalServices.FirstOrDefault(g => g.Id == orderProject.ItemId);
                    if (service != null)
                    {
                        var project = new OrderProject
                        {
                            Name = service.Name,
                            PayType = isVip ? (int)PayTypeEnum.VIP : (int)PayTypeEnum.FREE,
                            ItemType = (int)ItemTypeEnum.SERVICE,
                            ItemId = service.Id,
                            Price = service.Price,
                            VipPrice = isVip ? SetServiceVipPrice(service) : service.Price,
                            Amount = orderProject.Amount,
                            IsCanDiscount = StoreInfoSetting.IsCanDiscount
                        };
                        project.SumPrice = Math.Round(project.Amount * project.VipPrice, 2);
                        project.ActualSumCost = orderProject.ActualSumCost > project.SumPrice ? project.SumPrice : orderProject.ActualSumCost;
                        UpdateHandProjectDatas(project);
                        project.CommissionEmps = LoadHangCmsEmps(orderProject.CommissionEmps, project);
                        project.EmpCmsDes = project.CombineCmsDes();
                        results.Add(project);
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// The caller has already capped ActualSumCost at SumPrice, so the difference is the whole
        /// discount.
        /// </summary>
        private void UpdateHandProjectDatas(OrderProject project)
        {
            project.DiscountMoney = Math.Round(project.SumPrice - project.ActualSumCost, 2);
        }

        /// <summary>
        /// Keeps only commission employees who are still in the employee list, refreshes their name
        /// and post, and recomputes their commission for the rebuilt line. Each call makes its own
        /// server request for the item's award rules.
        /// </summary>
        private ObservableCollection<CommissionEmp> LoadHangCmsEmps(ObservableCollection<CommissionEmp> cmsEmps, OrderProject project)
        {
            ObservableCollection<CommissionEmp> tempCommEmps = new ObservableCollection<CommissionEmp>();
            var allEmps = DomainDataHelper.GetEmployees(true);
            var projectAwards = new List<SItemEmployeeAward>();
            Dictionary<string, string> productParameters = new Dictionary<string, string>
                {
                    {"storeCode", StoreInfoSetting.StoreCode},
                    {"itemId",project.ItemId.ToString()}
                };
            var productResponse = StandApi.SinglePost<SItemResult>("shop.getItem", productParameters);
            if (productResponse.Data != null)
            {
                projectAwards = productResponse.Data.EmployeeAward;
            }
            foreach (var cmsEmp in cmsEmps)
            {
                var theEmp = allEmps.FirstOrDefault(e => e.Id == cmsEmp.Id);
                if (theEmp != null)
                {
                    CommissionEmp commissionEmp = new CommissionEmp
                    {
                        Id = theEmp.Id,
                        PositionId = theEmp.PostId,
                        Name = theEmp.Name,
                        PositionName = theEmp.Post,
                        FirstLetters = theEmp.FirstLetters
                    };
                    tempCommEmps.Add(SetProductCms(commissionEmp, project, projectAwards));
                }
            }
            return tempCommEmps;
        }

        #endregion Hangs

        #region VisibilitySetting

        /// <summary>
        /// Updates only the warnings of the active mode. Tourist mode checks its lines, Vip mode
        /// checks its three pickers and lines, and TimeCard mode checks cards and lines.
        /// </summary>
        private void SetWarnVisibility()
        {
            if (OrderType == OrderType.Tourist)
            {
                NoTProjectWarnVisibility = TouristOrderProjects.Any()
                        ? Visibility.Collapsed
                        : Visibility.Visible;
            }
            else if (OrderType == OrderType.Vip)
            {
                NoVServiceWarnVisibility = VipServices.Any()
                     ? Visibility.Collapsed
                     : Visibility.Visible;
                NoVGoodsWarnVisibility = VipGoodses.Any()
                     ? Visibility.Collapsed
                     : Visibility.Visible;
                NoVTCardWarnVisibility = VipTimeCards.Any()
                     ? Visibility.Collapsed
                     : Visibility.Visible;
                NoVProjectWarnVisibility = VipOrderProjects.Any()
                     ? Visibility.Collapsed
                     : Visibility.Visible;
            }
            else if (OrderType == OrderType.TimeCard)
            {
                NoVTCardWarnVisibility = VipTimeCards.Any()
                     ? Visibility.Collapsed
                     : Visibility.Visible;
                NoVProjectWarnVisibility = VipOrderProjects.Any()
                     ? Visibility.Collapsed
                     : Visibility.Visible;
            }
        }

        #endregion VisibilitySetting
    }
}
