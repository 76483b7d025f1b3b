/*
 * Runs the order center list. The constructor builds the state filter list with the unpaid entry
 * preselected, loads that state's orders and then creates the search and detail commands. Every
 * filter change (state, yesterday, last seven days, or a date range with keyword) rebuilds the
 * shared _storeOrderParameters dictionary, resets _isStoreOrderLast and calls SearchStoreOrders.
 * That method posts a paging request on a background task, turns each returned SListStoreOrder
 * into a StoreOrder with a source label and ClientOrderType, and adds the page on the UI thread.
 * _storeSearchVersion rises on each first-page search so that a page from an older search is
 * dropped. OnSearchDetail opens the dialog that matches the selected order's ClientOrderType.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using CallaLio.Client.Bases;
using CallaLio.Client.Commons.Settings;
using CallaLio.Client.Commons.Utils;
using CallaLio.Client.Commons.Utils.Date;
using CallaLio.Client.Commons.Utils.Serializer;
using CallaLio.Client.Models.Order;
using CallaLio.Client.Models.VipManager;
using CallaLio.Client.ViewModels.Common;
using CallaLio.Client.Views.Order;
using CallaLio.Service;
using CallaLio.Service.AutoGen.Obravan;
using SPagingParams = CallaLio.Service.AutoGen.Prod.SPagingParams;
using SPagingResult = CallaLio.Service.AutoGen.Prod.SPagingResult;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Commands;

namespace CallaLio.Client.ViewModels.Order
{
    /// <summary>
    /// 订单中心 viewmodel
    /// </summary>
    public class OrderCenterViewModel : BindableBase
    {

        #region 字段

        private Visibility _loadingVisibility;
        private Visibility _noOrderWarnVisibility;

        /// <summary>
        /// InitProperties writes this field directly, which skips the setter's search;
        /// LoadedStoreNoPayOrders then does the first load.
        /// </summary>
        private PayState _selectedState;
        /// <summary>
        /// 是否是客店消费最后一页
        /// </summary>
        bool _isStoreOrderLast;
        /// <summary>
        /// Date range picked by the user; the two setters keep the start no later than the end.
        /// </summary>
        private DateTime? _storeStartTime;
        private DateTime? _storeEndTime;
        private string _storeSearchCondition;
        /// <summary>
        /// Written by InitProperties and by the SelectedState setter, and read by SearchOrders for
        /// date and quick-range searches.
        /// </summary>
        private int _storeOrderState;
        private bool _isYesterdayChecked;
        private bool _isSevenDayChecked;

        private ObservableCollection<StoreOrder> _storeOrders;

        private StoreOrder _selectedStoreOrder;
        /// <summary>
        /// 客店 接口参数
        /// </summary>
        private Dictionary<string, string> _storeOrderParameters;
        /// <summary>
        /// 当前搜索的序号, 每次从第一页开始搜索时递增
        /// </summary>
        private int _storeSearchVersion;

        #endregion


        #region 属性
        /// <summary>
        /// 加载
        /// </summary>
        public Visibility LoadingVisibility
        {
            get { return _loadingVisibility; }
            set
            {
                SetProperty(ref _loadingVisibility, value);
            }
        }

        public Visibility NoOrderWarnVisibility
        {
            get { return _noOrderWarnVisibility; }
            set
            {
                SetProperty(ref _noOrderWarnVisibility, value);
            }
        }

        public ObservableCollection<PayState> AllStates { get; set; }

        public PayState SelectedState
        {
            get { return _selectedState; }
            set
            {
                SetProperty(ref _selectedState, value);
                // The search below runs even when the same state is assigned again, so
                // OnSearchDetail can reload unpaid orders by setting the current state; a null
                // value changes nothing else.
                if (value != null)
                {
                    // Clearing the quick ranges and dates here has no further effect, because
                    // false and null values skip those setters' own logic.
                    IsSevenDayChecked = false;
                    IsYesterdayChecked = false;
                    //清空 时间 搜索条件 
                    StoreStartTime = null;
                    StoreEndTime = null;
                    StoreSearchCondition = string.Empty;
                    //搜索 客店 单据
                    _storeOrderParameters.Clear();
                    // A state search sends only order_state, dropping any earlier dates and
                    // keyword.
                    _storeOrderState = value.State;
                    _storeOrderParameters.Add("order_state", _storeOrderState.ToString());
                    // Reset so that the guard in SearchStoreOrders lets the new search through.
                    _isStoreOrderLast = false;

                    SearchStoreOrders();
                }
            }
        }


        /// <summary>
        /// 昨日
        /// </summary>
        public bool IsYesterdayChecked
        {
            get { return _isYesterdayChecked; }
            set
            {
                SetProperty(ref _isYesterdayChecked, value);
                // Only checking runs a search; unchecking leaves the list as it is.
                if (value)
                {
                    //清空 时间 搜索条件
                    StoreStartTime = null;
                    StoreEndTime = null;
                    // The keyword is cleared before SearchOrders reads it, so a quick-range search
                    // always sends an empty keyword.
                    StoreSearchCondition = string.Empty;

                    // Both bounds come from yesterday, so the range covers that single day.
                    SearchOrders(DateTimeConverer.DateTimeToZero(DateTime.Today.AddDays(-1)).ToString(), DateTimeConverer.DateTimeToMidnight(DateTime.Today.AddDays(-1)).ToString());

                }
            }
        }
        /// <summary>
        /// 近7天
        /// </summary>
        public bool IsSevenDayChecked
        {
            get { return _isSevenDayChecked; }
            set
            {
                SetProperty(ref _isSevenDayChecked, value);
                if (value)
                {
                    //清空 时间 搜索条件
                    StoreStartTime = null;
                    StoreEndTime = null;
                    StoreSearchCondition = string.Empty;

                    // Starts seven days back and ends yesterday, so today is excluded: on day D
                    // the range runs from D-7 through D-1.
                    SearchOrders(DateTimeConverer.DateTimeToZero(DateTime.Today.AddDays(-7)).ToString(),
                        DateTimeConverer.DateTimeToMidnight(DateTime.Today.AddDays(-1)).ToString());

                }
            }
        }


        /// <summary>
        /// 客店开始时间
        /// </summary>
        public DateTime? StoreStartTime
        {
            get { return _storeStartTime; }
            set
            {
                SetProperty(ref _storeStartTime, value);
                // Setting a date only adjusts the range and clears the quick-range checks; the
                // search waits for SearchOrdersCommand.
                if (value.HasValue)
                {
                    IsSevenDayChecked = false;
                    IsYesterdayChecked = false;
                    //如果 当前 endTime 不为空 并且 当前 开始时间大于 结束时间 将结束时间 等于开始时间
                    if (StoreEndTime.HasValue && StoreEndTime.Value < value)
                    {
                        // Example: with the end on day 5, picking a start on day 8 moves the end
                        // to day 8. The end setter then finds the start not after the end and
                        // stops there, so the two setters do not loop.
                        StoreEndTime = value;
                    }
                    else if (!StoreEndTime.HasValue)
                    {
                        // An empty end takes the start value, so after any single pick both dates
                        // are set and OnSearchOrders can run.
                        StoreEndTime = value;
                    }
                }
            }
        }

        /// <summary>
        /// 客店结束时间
        /// </summary>
        public DateTime? StoreEndTime
        {
            get { return _storeEndTime; }
            set
            {
                SetProperty(ref _storeEndTime, value);
                if (value.HasValue)
                {
                    IsSevenDayChecked = false;
                    IsYesterdayChecked = false;
                    //如果 当前 startTime 不为空 并且 当前 开始时间大于 结束时间 将开始时间 等于结束时间
                    if (StoreStartTime.HasValue && StoreStartTime.Value > value)
                    {
                        // Mirror of the start setter: a start later than the new end is pulled
                        // back to it.
                        StoreStartTime = value;
                    }
                    else if (!StoreStartTime.HasValue)
                    {
                        StoreStartTime = value;
                    }
                }
            }
        }

        /// <summary>
        /// 客店搜索条件
        /// </summary>
        public string StoreSearchCondition
        {
            get { return _storeSearchCondition; }
            set
            {
                SetProperty(ref _storeSearchCondition, value);
            }
        }

        public ObservableCollection<StoreOrder> StoreOrders
        {
            get { return _storeOrders; }
            set
            {
                SetProperty(ref _storeOrders, value);
            }
        }


        /// <summary>
        /// 选中的客店单据
        /// </summary>
        public StoreOrder SelectedStoreOrder
        {
            get { return _selectedStoreOrder; }
            set
            {
                SetProperty(ref _selectedStoreOrder, value);
            }
        }

        #endregion


        #region ICommand

        public DelegateCommand SearchOrdersCommand { get; set; }

        public DelegateCommand SearchDetailCommand { get; set; }

        #endregion


        public OrderCenterViewModel()
        {
            // InitProperties must run first, because LoadedStoreNoPayOrders reads SelectedState
            // and the parameter dictionary that InitProperties creates.
            InitProperties();

            LoadedStoreNoPayOrders();

            SearchOrdersCommand = new DelegateCommand(OnSearchOrders);
            SearchDetailCommand = new DelegateCommand(OnSearchDetail);
        }



        private void InitProperties()
        {

            _isStoreOrderLast = false;
            _storeOrders = new ObservableCollection<StoreOrder>();
            _storeOrderParameters = new Dictionary<string, string>();

            // Assigns the fields, not the properties, so none of the date setter logic runs.
            _storeEndTime = _storeStartTime = null;

            // The order of entries matters: index 2 is the unpaid entry, used as the default here
            // and as the reload target in OnSearchDetail.
            AllStates = new ObservableCollection<PayState>
            {
                new PayState{ Des="全部",State=(int)OrderState.NotExist },
                new PayState{ Des="已付款",State=(int)OrderState.SoldOut },
                new PayState{ Des="未付款",State=(int)OrderState.NotOut },
                new PayState{ Des="已取消",State=(int)OrderState.Cancelled }
            };
            _selectedState = AllStates[2];
            _storeOrderState = _selectedState.State;

        }

        private void LoadedStoreNoPayOrders()
        {
            _isStoreOrderLast = false;
            _storeOrderParameters.Clear();
            // Reads the default state through the property getter, which returns null before
            // InitProperties runs.
            _storeOrderParameters.Add("order_state", SelectedState.State.ToString());

            SearchStoreOrders();
        }

        /// <summary>
        /// 取值 
        /// </summary>
        private void OnSearchOrders()
        {
            // Does nothing unless both dates are set; the date setters fill in the missing one on
            // the first pick.
            if (StoreStartTime != null && StoreEndTime != null)
            {
                // Converts the start with DateTimeToZero and the end with DateTimeToMidnight, as
                // the quick ranges do.
                SearchOrders(DateTimeConverer.DateTimeToZero(StoreStartTime.Value).ToString(), DateTimeConverer.DateTimeToMidnight(StoreEndTime.Value).ToString());
            }
        }


        private void SearchOrders(string beginTime, string overTime)
        {
            // The dictionary is rebuilt from scratch so that no key from an earlier search
            // survives; _storeOrderState supplies the current state filter.
            _storeOrderParameters.Clear();
            _storeOrderParameters.Add("order_state", _storeOrderState.ToString());
            _storeOrderParameters.Add("begin_time", beginTime);
            _storeOrderParameters.Add("over_time", overTime);
            // The keyword is null until the user types one or a filter clears it to empty.
            _storeOrderParameters.Add("keyword", StoreSearchCondition);

            _isStoreOrderLast = false;

            SearchStoreOrders();
        }

        private void OnSearchDetail()
        {
            if (SelectedStoreOrder != null)
            {
                // An order whose ClientOrderType matches none of these cases opens no dialog;
                // orders without Extra data never get a type assigned in SearchStoreOrders.
                switch (SelectedStoreOrder.ClientOrderType)
                {
                    //展示开台用的 散客消费菜单
                    case ClientOrderType.Tourist:
                        var touristOrderDetailWindow = new TouristOrderDetailWindow(SelectedStoreOrder);
                        var touristDialogResult = touristOrderDetailWindow.ShowDialog();
                        // ShowDialog returns a nullable bool, and only a true result counts.
                        if (touristDialogResult != null && touristDialogResult.Value)
                        {
                            //如果是 客人预付 重新加载未付款单据
                            if (SelectedStoreOrder.OrderSource == (int)UseFilterType.ConsumptionPaid)
                            {
                                // Assigning through the property reruns the unpaid search and
                                // clears all date and keyword filters.
                                SelectedState = AllStates[2];
                            }
                        }
                        break;

                    case ClientOrderType.VipConsume:
                        new VipOrderDetailWindow(SelectedStoreOrder).ShowDialog();
                        break;

                    case ClientOrderType.VipOpen:
                    case ClientOrderType.VipRecharge:
                    case ClientOrderType.TimeCardOpen:
                        new CardORDetailWindow(SelectedStoreOrder).ShowDialog();
                        break;
                }
            }
        }

        /// <summary>
        /// A startIndex of 0 starts a new search; any other value appends the page that begins at
        /// that index to the current list.
        /// </summary>
        public void SearchStoreOrders(int startIndex = 0)
        {
            //如果不是 客店 最后一页 可加载
            if (!_isStoreOrderLast)
            {
                // Once the last page has been seen, calls do nothing and the loading indicator is
                // left untouched until a filter resets _isStoreOrderLast.
                LoadingVisibility = Visibility.Visible;
                if (startIndex == 0)
                {
                    StoreOrders.Clear();
                    // Bumping the version marks any request still in flight as stale.
                    _storeSearchVersion++;
                }
                // Captured before the task starts, so both the task and the UI callback compare
                // against the version this request belongs to.
                var requestVersion = _storeSearchVersion;
                Task.Factory.StartNew(() =>
                {
                    var tempStoreOrders = new List<StoreOrder>();

                    // Begin and Over bound the page: with a startIndex of 40 and a PageAmount of
                    // 20, the request asks for 40 to 60.
                    var parameterDic = new Dictionary<string, string>
                        {
                            { "storeCode", StoreInfoSetting.StoreCode },
                            { "opt", JsonSerializerHelper.SerializerToJson(new SPagingParams
                            {
                                Begin = startIndex,
                                Over = startIndex + GlobalSetting.PageAmount,
                                Opt = _storeOrderParameters
                            })}
                        };
                    var response = StandApi.SinglePost<SPagingResult>("order.queryStoreOrderList", parameterDic);
                    // A missing response or a non-zero ErrCode adds nothing and leaves
                    // _isStoreOrderLast unchanged, so a later call can retry the same page.
                    if (response.Data != null && response.Data.ErrCode == 0)
                    {
                        var storeOrders =
                            JsonSerializerHelper.DeserializeFromJson<List<SListStoreOrder>>(response.Data.Data);
                        if (storeOrders != null && storeOrders.Any())
                        {
                            for (var i = 0; i < storeOrders.Count; i++)
                            {
                                var storeOrder = storeOrders[i];
                                // CreateTime arrives as a Unix timestamp and is cast to int before
                                // it is converted to the display string.
                                var storeOrderModel = new StoreOrder
                                {
                                    OrderNumber = storeOrder.OrderNo,
                                    CreateTime =
                                        DateTimeConverer.DateTimeToLongString(
                                            DateTimeConverer.UnixTimeStampToDateTime((int)storeOrder.CreateTime)),
                                    Name = storeOrder.BuyerName,
                                    OrderSource = storeOrder.OrderType,
                                    PayFlag = storeOrder.PayFlag,
                                    Cashier = storeOrder.OperatorName,
                                    OrderState = storeOrder.State,
                                    Extra = storeOrder.Extra
                                };
                                // Phone, project text, state text, pay type and the source mapping
                                // below are all read only when Extra has entries; otherwise those
                                // fields stay unset.
                                if (storeOrder.Extra != null && storeOrder.Extra.Any())
                                {
                                    if (storeOrder.Extra.ContainsKey("BuyerPhone"))
                                    {
                                        // A blank phone is shown as "-".
                                        storeOrderModel.Phone =
                                            string.IsNullOrWhiteSpace(storeOrder.Extra["BuyerPhone"])
                                                ? "-"
                                                : storeOrder.Extra["BuyerPhone"];
                                    }
                                    if (storeOrder.Extra.ContainsKey("TradeDetails"))
                                    {
                                        storeOrderModel.Projects =
                                            CharacterReplaceHelper.ReplaceServerSplit(
                                                storeOrder.Extra["TradeDetails"]);
                                    }
                                    if (storeOrder.Extra.ContainsKey("StateText"))
                                    {
                                        storeOrderModel.OrderStateDes = storeOrder.Extra["StateText"];
                                    }

                                    if (storeOrder.Extra.ContainsKey("PayFlagText"))
                                    {
                                        storeOrderModel.PayType = storeOrder.Extra["PayFlagText"];
                                    }


                                    // Sets the label and the ClientOrderType that OnSearchDetail
                                    // switches on; a source that is not listed keeps both unset.
                                    switch (storeOrderModel.OrderSource)
                                    {
                                        //如果是 会员/次卡消费 需要判断订单类型
                                        case (int)UseFilterType.MemberPlusWorkNumberPayment:
                                            // For the combined member and timed card source, the
                                            // pay flag decides the label, while all three labelled
                                            // cases map to VipConsume.
                                            switch (storeOrderModel.PayFlag)
                                            {
                                                case (int)PayFlagType.MemberDeduction:
                                                case (int)PayFlagType.CashPaymentMemberDeduction:
                                                    storeOrderModel.OrderSourceDes = @"会员";
                                                    storeOrderModel.ClientOrderType =
                                                        ClientOrderType.VipConsume;
                                                    break;
                                                case (int)PayFlagType.WorkerQuotaUsed:
                                                    storeOrderModel.OrderSourceDes = @"次卡";
                                                    storeOrderModel.ClientOrderType =
                                                        ClientOrderType.VipConsume;
                                                    break;
                                                case (int)PayFlagType.TimesCardMemberMixed:
                                                case (int)PayFlagType.TimesCardMixed:
                                                    storeOrderModel.OrderSourceDes = @"会员/次卡";
                                                    storeOrderModel.ClientOrderType =
                                                        ClientOrderType.VipConsume;
                                                    break;
                                                default:
                                                    {
                                                        // Flags that are not listed are tested bit by bit:
                                                        // only a flag with neither the WorkerQuotaUsed bits
                                                        // nor the MemberDeduction bits set becomes a tourist
                                                        // order, and any other is left without a label or
                                                        // type.
                                                        if ((storeOrderModel.PayFlag & (int)PayFlagType.WorkerQuotaUsed) != (int)PayFlagType.WorkerQuotaUsed
                                                            && (storeOrderModel.PayFlag & (int)PayFlagType.MemberDeduction) != (int)PayFlagType.MemberDeduction)
                                                        {
                                                            storeOrderModel.OrderSourceDes = @"散客";
                                                            storeOrderModel.ClientOrderType = ClientOrderType.Tourist;
                                                        }
                                                    }
                                                    break;
                                            }

                                            break;
                                        //会员充值
                                        case (int)UseFilterType.MemberRecharge:
                                            storeOrderModel.OrderSourceDes = "会员充值";
                                            storeOrderModel.ClientOrderType = ClientOrderType.VipRecharge;
                                            break;
                                        //会员开卡
                                        case (int)UseFilterType.OpenCard:
                                            storeOrderModel.OrderSourceDes = "会员开卡";
                                            storeOrderModel.ClientOrderType = ClientOrderType.VipOpen;
                                            break;
                                        //次卡开卡
                                        case (int)UseFilterType.WorkNumber:
                                            storeOrderModel.OrderSourceDes = "次卡开卡";
                                            storeOrderModel.ClientOrderType = ClientOrderType.TimeCardOpen;
                                            break;
                                        //散客消费
                                        case (int)UseFilterType.ConsumptionPaid:
                                            storeOrderModel.OrderSourceDes = "散客";
                                            storeOrderModel.ClientOrderType = ClientOrderType.Tourist;
                                            break;
                                    }
                                }


                                tempStoreOrders.Add(storeOrderModel);
                            }

                        }
                        else
                        {
                            // An empty page marks the end only for the current search, so a stale
                            // request cannot stop paging in a newer one.
                            if (requestVersion == _storeSearchVersion)
                                _isStoreOrderLast = true;
                        }
                    }

                    // An ObservableCollection bound to WPF controls must be changed on the UI
                    // thread, so the page is handed over through the dispatcher.
                    Application.Current.Dispatcher.BeginInvoke((Action)(() =>
                    {
                        // A result from an older search is dropped; the newer search's callback
                        // hides the loading indicator.
                        if (requestVersion != _storeSearchVersion)
                            return;
                        StoreOrders.AddRange(tempStoreOrders);
                        LoadingVisibility = Visibility.Collapsed;
                        // The empty-list warning reflects the whole list after the append, not
                        // just this page.
                        NoOrderWarnVisibility = StoreOrders.Any() ? Visibility.Collapsed : Visibility.Visible;
                    }));

                });
            }
        }




    }
}
