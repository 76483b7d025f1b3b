/*
 * Runs a store's prize-draw page with two views that swap through visibility properties: a report
 * view that lists campaigns and draw records, and an edit view that creates or changes one
 * campaign with eight prize slots. Searches, slot loading and saving build a parameter dictionary,
 * call StandApi.SinglePost on a background task, and apply the reply on the UI thread through
 * Application.Current.Dispatcher. Campaign and record searches each take a version number, so a
 * reply that arrives after a newer search has started is dropped. Each campaign search rebuilds
 * the filter list StatePrizes and selects its first entry, which starts a record search. Opening
 * the editor loads the slots through InitPrizes. A successful save, or a failed load, returns
 * through OnCallback, which shows the report again and reloads it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using CallaLio.Client.Bases;
using CallaLio.Client.Commons.Utils.Date;
using CallaLio.Client.Commons.Utils.Serializer;
using CallaLio.Client.Controls.Windows;
using CallaLio.Client.Models.Activity.Coupon;
using CallaLio.Client.Models.Activity.PrizeDraw;
using CallaLio.Client.ViewModels.Common;
using CallaLio.Service;
using CallaLio.Service.AutoGen.Obravan;
using SPagingParams = CallaLio.Service.AutoGen.Prod.SPagingParams;
using SPagingResult = CallaLio.Service.AutoGen.Prod.SPagingResult;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Commands;
using CallaLio.Client.Commons.Settings;
using Prize = CallaLio.Client.Models.Activity.PrizeDraw.Prize;
using Microsoft;
using Com.Line.Api.Sdk;
using System.Threading.Tasks;
using EPrizeType = CallaLio.Client.Models.Activity.PrizeDraw.EPrizeType;

namespace CallaLio.Client.ViewModels.Activity.PrizeDraw
{
    /// <summary>
    /// Properties are stored through BindableBase.SetProperty, which raises change notifications.
    /// TabSelectedIndex, SelectedStatePrize, StartTime and EndTime also trigger searches or keep
    /// the dates consistent when set.
    /// </summary>
    public class PrizeViewModel : BindableBase
    {
        #region 字段
        /// <summary>
        /// Loading indicator shared by every background operation. Each operation shows it when it
        /// starts and its reply hides it. A reply dropped by the version check leaves it unchanged.
        /// </summary>
        private Visibility _loadingVisibility;

        /// <summary>
        /// Report view and edit view. LoadDatas starts on the report, LoadPrizeProperties switches
        /// to the editor, and OnCallback switches back.
        /// </summary>
        private Visibility _reportPageVisibility;
        private Visibility _editPageVisibility;
        #region 报表列表
        /// <summary>
        /// Tab 0 holds the campaign list and tab 1 holds the draw records. The setter reruns the
        /// matching search.
        /// </summary>
        private int _tabSelectedIndex;
        /// <summary>
        /// Replaced as a whole by each campaign search reply. OnAddPrize reads it to refuse a new
        /// campaign while one is running.
        /// </summary>
        private ObservableCollection<PrizeActivity> _prizeActivities;
        private Visibility _noPrizeWarnVisibility;
        private ObservableCollection<PrizeRecord> _prizeRecords;
        /// <summary>
        /// Holds the same campaigns as PrizeActivities, with an extra leading entry named "全部". It
        /// feeds the record filter, and SearchPrizes clears and refills it.
        /// </summary>
        private ObservableCollection<PrizeActivity> _statePrizes;
        private PrizeActivity _selectedStatePrize;
        private string _searchCondition;
        private Visibility _noPrizeRecordWarnVisibility;
        private bool _isLastRecord;
        /// <summary>
        /// Raised on every fresh campaign search so that a reply of an earlier search is dropped.
        /// </summary>
        private int _prizeSearchVersion;
        /// <summary>
        /// Raised on every fresh record search so that a reply of an earlier search is dropped.
        /// </summary>
        private int _prizeRecordSearchVersion;

        #endregion

        #region 编辑页面
        /// <summary>
        /// Grid passed in with the add command. Once set it is never cleared, so later loads of the
        /// editor also scroll it back to the first slot.
        /// </summary>
        private DataGrid _prizeItemDataGrid;
        /// <summary>
        /// Null while a new campaign is being added. InitPrizes and OnSavePrize use it to choose
        /// between ID 0 and the stored campaign's Id and SpecChan.
        /// </summary>
        private PrizeActivity _editPrizeActivity;

        private string _title;
        private string _prizeTitle;
        private Visibility _prizeTitleWarnVisibility;
        private DateTime _startTime;
        private DateTime _endTime;
        private string _validityPeriodDes;
        private int _amount;
        private Visibility _amountWarnVisibility;
        /// <summary>
        /// Slots that are saved. ShowPrizes holds the same Prize objects plus a display-only draw
        /// cell at index 4, so edits to a cell change the saved slot.
        /// </summary>
        private ObservableCollection<Prize> _setPrizes;
        private Prize _selectedSetPrize;

        private ObservableCollection<Prize> _showPrizes;
        private string _errMsg;
        private Visibility _errMsgWarnVisibility;
        #endregion
        #endregion

        #region 事件

        #region 状态

        /// <summary>
        /// 等待框显示状态
        /// </summary>
        public Visibility LoadingVisibility
        {
            get
            {
                return _loadingVisibility;
            }
            set
            {
                SetProperty(ref _loadingVisibility, value);
            }
        }



        #region 报表列表

        /// <summary>
        /// 报表列表显示状态
        /// </summary>
        public Visibility ReportPageVisibility
        {
            get
            {
                return _reportPageVisibility;
            }
            set
            {
                SetProperty(ref _reportPageVisibility, value);
            }
        }

        /// <summary>
        /// 编辑页面显示状态
        /// </summary>
        public Visibility EditPageVisibility
        {
            get
            {
                return _editPageVisibility;
            }
            set
            {
                SetProperty(ref _editPageVisibility, value);
            }
        }

        /// <summary>
        /// 选项卡选择
        /// </summary>
        public int TabSelectedIndex
        {
            get { return _tabSelectedIndex; }
            set
            {
                // The result of SetProperty is ignored, so the search runs on every set, even when
                // the index does not change.
                SetProperty(ref _tabSelectedIndex, value);
                // Index 0 reloads campaigns and index 1 reloads records. Any other index only
                // stores the value.
                if (value == 0)
                {
                    SearchPrizes();
                }
                else if (value == 1)
                {
                    SearchPrizeRecords();
                }
            }
        }

        #endregion
        #endregion

        #region 绑定

        #region 报表列表

        /// <summary>
        /// 抽奖活动列表
        /// </summary>
        public ObservableCollection<PrizeActivity> PrizeActivities
        {
            get
            {
                return _prizeActivities;
            }
            set
            {
                SetProperty(ref _prizeActivities, value);
            }
        }

        /// <summary>
        /// 无抽奖活动提示是否显示
        /// </summary>
        public Visibility NoPrizeWarnVisibility
        {
            get
            {
                return _noPrizeWarnVisibility;
            }
            set
            {
                SetProperty(ref _noPrizeWarnVisibility, value);
            }
        }

        /// <summary>
        /// 抽奖纪录列表
        /// </summary>
        public ObservableCollection<PrizeRecord> PrizeRecords
        {
            get
            {
                return _prizeRecords;
            }
            set
            {
                SetProperty(ref _prizeRecords, value);
            }
        }

        /// <summary>
        /// 无中奖纪录提示是否显示
        /// </summary>
        public Visibility NoPrizeRecordWarnVisibility
        {
            get
            {
                return _noPrizeRecordWarnVisibility;
            }
            set
            {
                SetProperty(ref _noPrizeRecordWarnVisibility, value);
            }
        }

        /// <summary>
        /// 抽奖状态
        /// </summary>
        public ObservableCollection<PrizeActivity> StatePrizes
        {
            get
            {
                return _statePrizes;
            }
            set
            {
                SetProperty(ref _statePrizes, value);
            }
        }

        /// <summary>
        /// 选择的抽奖状态
        /// </summary>
        public PrizeActivity SelectedStatePrize
        {
            get
            {
                return _selectedStatePrize;
            }
            set
            {
                // When the SearchPrizes reply selects the first StatePrizes entry, this setter
                // starts the matching record search.
                SetProperty(ref _selectedStatePrize, value);
                // A null selection starts no search. SearchPrizeRecords sends "0" as the campaign
                // id when the selection is null.
                if (value != null)
                {
                    SearchPrizeRecords();
                }
            }
        }

        /// <summary>
        /// 查询条件
        /// </summary>
        public string SearchCondition
        {
            get
            {
                return _searchCondition;
            }
            set
            {
                SetProperty(ref _searchCondition, value);
            }
        }
        #endregion

        #region 编辑页面

        /// <summary>
        /// 抽奖活动名称
        /// </summary>
        public string Title
        {
            get
            {
                return _title;
            }
            set
            {
                SetProperty(ref _title, value);
            }
        }

        /// <summary>
        /// 奖品活动名称
        /// </summary>
        public string PrizeTitle
        {
            get
            {
                return _prizeTitle;
            }
            set
            {
                SetProperty(ref _prizeTitle, value);
            }
        }

        /// <summary>
        /// 奖品活动警告提示显示状态
        /// </summary>
        public Visibility PrizeTitleWarnVisibility
        {
            get
            {
                return _prizeTitleWarnVisibility;
            }
            set
            {
                SetProperty(ref _prizeTitleWarnVisibility, value);
            }
        }

        /// <summary>
        /// 活动开始时间
        /// </summary>
        public DateTime StartTime
        {
            get
            {
                return _startTime;
            }
            set
            {
                // The two date setters keep StartTime no later than EndTime. For example, with
                // EndTime on the 10th, setting StartTime to the 12th moves EndTime to the 12th.
                // The EndTime setter then finds 12 not below 12 and stops, so the setters do not
                // recurse.
                SetProperty(ref _startTime, value);
                if (value > EndTime)
                {
                    EndTime = value;
                }
                // Runs after any adjustment, so the description always shows the final pair of
                // dates.
                UpdateValidityPeriod();
            }
        }

        /// <summary>
        /// 活动结束日期
        /// </summary>
        public DateTime EndTime
        {
            get
            {
                return _endTime;
            }
            set
            {
                // Mirror of StartTime. For example, with StartTime on the 12th, setting EndTime to
                // the 10th moves StartTime back to the 10th.
                SetProperty(ref _endTime, value);
                if (value < StartTime)
                {
                    StartTime = value;
                }
                UpdateValidityPeriod();
            }
        }

        /// <summary>
        /// 抽奖有效时段描述
        /// </summary>
        public string ValidityPeriodDes
        {
            get
            {
                return _validityPeriodDes;
            }
            set
            {
                SetProperty(ref _validityPeriodDes, value);
            }
        }

        /// <summary>
        /// 每人限定次数
        /// </summary>
        public int Amount
        {
            get
            {
                return _amount;
            }
            set
            {
                SetProperty(ref _amount, value);
            }
        }

        /// <summary>
        /// 每人限定次数警告提示显示状态
        /// </summary>
        public Visibility AmountWarnVisibility
        {
            get
            {
                return _amountWarnVisibility;
            }
            set
            {
                SetProperty(ref _amountWarnVisibility, value);
            }
        }

        /// <summary>
        /// 实际设置的物品集合
        /// </summary>
        public ObservableCollection<Prize> SetPrizes
        {
            get
            {
                return _setPrizes;
            }
            set
            {
                SetProperty(ref _setPrizes, value);
            }
        }

        /// <summary>
        /// 选择的奖品
        /// </summary>
        public Prize SelectedSetPrize
        {
            get
            {
                return _selectedSetPrize;
            }
            set
            {
                SetProperty(ref _selectedSetPrize, value);
            }
        }

        /// <summary>
        /// 显示的物品表格
        /// </summary>
        public ObservableCollection<Prize> ShowPrizes
        {
            get
            {
                return _showPrizes;
            }
            set
            {
                SetProperty(ref _showPrizes, value);
            }
        }

        /// <summary>
        /// 错误提示
        /// </summary>
        public string ErrMsg
        {
            get
            {
                return _errMsg;
            }
            set
            {
                SetProperty(ref _errMsg, value);
            }
        }

        /// <summary>
        /// 错误提示警告提示显示状态
        /// </summary>
        public Visibility ErrMsgWarnVisibility
        {
            get
            {
                return _errMsgWarnVisibility;
            }
            set
            {
                SetProperty(ref _errMsgWarnVisibility, value);
            }
        }
        #endregion

        #endregion
        #endregion

        #region 命令
        /// <summary>
        /// 新增抽奖
        /// </summary>
        public DelegateCommand<DataGrid> AddPrizeCommand { get; set; }

        /// <summary>
        /// 编辑
        /// </summary>
        public DelegateCommand<PrizeActivity> EditPrizeCommand { get; set; }

        /// <summary>
        /// 删除
        /// </summary>
        public DelegateCommand<PrizeActivity> DeletePrizeCommand { get; set; }

        /// <summary>
        /// 查询
        /// </summary>
        public DelegateCommand SearchRecordsCommand { get; set; }

        /// <summary>
        /// 返回列表
        /// </summary>
        public DelegateCommand CallbackCommand { get; set; }

        /// <summary>
        /// 清除奖品选择
        /// </summary>
        public DelegateCommand<Prize> ClearPrizeCommand { get; set; }

        /// <summary>
        /// 保存抽奖
        /// </summary>
        public DelegateCommand SavePrizeCommand { get; set; }

        #endregion

        #region 构造函数

        /// <summary>
        /// Commands must exist before the view binds to them. LoadDatas then starts the first
        /// campaign search at once, and that search needs Application.Current to dispatch its
        /// reply.
        /// </summary>
        public PrizeViewModel()
        {
            InitCommands();
            LoadDatas();
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// 初始化事件回调
        /// </summary>
        private void InitCommands()
        {
            AddPrizeCommand = new DelegateCommand<DataGrid>(OnAddPrize);
            EditPrizeCommand = new DelegateCommand<PrizeActivity>(OnEditPrize);
            DeletePrizeCommand = new DelegateCommand<PrizeActivity>(OnDeletePrize);
            CallbackCommand = new DelegateCommand(OnCallback);
            SavePrizeCommand = new DelegateCommand(OnSavePrize);
            SearchRecordsCommand = new DelegateCommand(OnSearchRecords);
            ClearPrizeCommand = new DelegateCommand<Prize>(OnClearPrize);
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        private void LoadDatas()
        {
            ReportPageVisibility = Visibility.Visible;
            EditPageVisibility = Visibility.Collapsed;
            // Backing fields are assigned directly, without notifications. SearchPrizes calls
            // StatePrizes.Clear straight away, which would fail on a null collection.
            _setPrizes = new ObservableCollection<Prize>();
            _showPrizes = new ObservableCollection<Prize>();
            _statePrizes = new ObservableCollection<PrizeActivity>();
            SearchPrizes();
        }

        #region 报表列表
        /// <summary>
        /// 查询抽奖活动
        /// </summary>
        private void SearchPrizes()
        {
            LoadingVisibility = Visibility.Visible;
            // Cleared on the UI thread before the request, so the filter list is empty while the
            // search runs.
            StatePrizes.Clear();
            // Captured before the task starts. The reply compares it with the field to tell
            // whether a newer search began in the meantime.
            var version = ++_prizeSearchVersion;

            Task.Factory.StartNew(() =>
            {
                ObservableCollection<PrizeActivity> prizes = new ObservableCollection<PrizeActivity>();


                // Begin 0 and Over int.MaxValue request every campaign of the store in one page.
                Dictionary<string, string> param = new Dictionary<string, string>
                {
                    {"storeCode",StoreInfoSetting.StoreCode},
                    {"params",JsonSerializerHelper.SerializerToJson(new SPagingParams
                    {
                         Begin=0,
                         Over=int.MaxValue
                    })}
                };
                var rsp = StandApi.SinglePost<SPagingResult>("lottery.pagingStoreLottery", param);
                // On a null reply or a non-zero ErrCode the list stays empty, so the reply still
                // runs and shows the no-campaign warning.
                if (rsp.Data != null && rsp.Data.ErrCode == 0)
                {
                    List<SLottery> result = JsonSerializerHelper.DeserializeFromJson<List<SLottery>>(rsp.Data.Data);
                    if (result != null && result.Any())
                    {
                        for (int i = 0; i < result.Count; i++)
                        {
                            // SortNumber is the 1-based position in the reply. State 1 means
                            // running and editable, and any other state is shown as ended.
                            prizes.Add(new PrizeActivity
                            {
                                Id = result[i].ID,
                                SortNumber = i + 1,
                                Name = result[i].Subject,
                                StartTimeDes = DateTimeConverer.DateTimeToString(result[i].BeginTime.UnixTimeStampToDateTime()),
                                EndTimeDes = DateTimeConverer.DateTimeToString(result[i].OverTime.UnixTimeStampToDateTime()),
                                StateDes = result[i].State == 1 ? "进行中" : "已结束",
                                IsCanEdit = result[i].State == 1,
                                State = result[i].State
                            });
                        }
                    }
                }
                //提交UI线程
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    // A newer SearchPrizes call has incremented the counter, so this reply is
                    // stale and changes nothing.
                    if (version != _prizeSearchVersion)
                    {
                        return;
                    }
                    PrizeActivities = prizes;
                    // The filter list reuses the same PrizeActivity objects as the campaign list,
                    // then gets the "全部" entry at index 0.
                    StatePrizes.AddRange(prizes);
                    StatePrizes.Insert(0, new PrizeActivity
                    {
                        Name = "全部"
                    });
                    // Selects the "全部" entry, which through the SelectedStatePrize setter starts a
                    // record search.
                    SelectedStatePrize = StatePrizes.FirstOrDefault();
                    LoadingVisibility = Visibility.Collapsed;
                    // The warning depends only on this reply's list, so it shows after a failed
                    // request too.
                    NoPrizeWarnVisibility = PrizeActivities.Any() ? Visibility.Collapsed : Visibility.Visible;
                }));
            });
        }

        /// <summary>
        /// 搜索抽奖纪录
        /// </summary>
        private void SearchPrizeRecords()
        {
            LoadingVisibility = Visibility.Visible;
            // Same stale-reply guard as SearchPrizes, with its own counter, so campaign and record
            // searches do not cancel each other.
            var version = ++_prizeRecordSearchVersion;
            Task.Factory.StartNew(() =>
            {
                ObservableCollection<PrizeRecord> prizeRecords = new ObservableCollection<PrizeRecord>();


                Dictionary<string, string> param = new Dictionary<string, string>
                {
                    {"storeCode",StoreInfoSetting.StoreCode},
                    { "lotteryId",SelectedStatePrize==null?"0":SelectedStatePrize.Id.ToString()},
                    {"params",JsonSerializerHelper.SerializerToJson(new SPagingParams
                    {
                         Begin=0,
                         Over=int.MaxValue,
                         Opt=new Dictionary<string, string>{{"keyword",SearchCondition}}
                    })}
                };
                var rsp = StandApi.SinglePost<SPagingResult>("lottery.pagingStoreLotteryGrants", param);
                if(rsp.Data!=null && rsp.Data.ErrCode == 0)
                {
                    List<SLotteryGrants> result = JsonSerializerHelper.DeserializeFromJson<List<SLotteryGrants>>(rsp.Data.Data);
                    if (result!=null && result.Any())
                    {
                        for(int i=0;i<result.Count;i++)
                        {
                           prizeRecords.Add(new PrizeRecord
                           {
                                SortNumber=i+1,
                                CreateTimeDes= DateTimeConverer.DateTimeToString(result[i].PickTime.UnixTimeStampToDateTime()),
                                ActivityName=result[i].LotteryName,
                                OwnerName = string.IsNullOrWhiteSpace(result[i].UserName) ? "-" : result[i].UserName,
                                OwnerPhone = string.IsNullOrWhiteSpace(result[i].UserPhone) ? "-" : result[i].UserPhone,
                                Prize=result[i].PrizeName
                           });
                        }
                    }
                }
                //提交UI线程
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    // Drops this reply if a newer record search started after it.
                    if (version != _prizeRecordSearchVersion)
                    {
                        return;
                    }
                    PrizeRecords = prizeRecords;
                    LoadingVisibility = Visibility.Collapsed;
                    NoPrizeRecordWarnVisibility = PrizeRecords.Any() ? Visibility.Collapsed : Visibility.Visible;
                }));
            });
        }

        /// <summary>
        /// 新增抽奖
        /// </summary>
        /// <param name="dataGrid"></param>
        private void OnAddPrize(DataGrid dataGrid)
        {
            // Uses the list from the last campaign search. If any entry has State 1, adding is
            // refused and the editor is not opened.
            if(PrizeActivities.Any(p=>p.State==1))
            {
                //已有活动时不可新增
                new ConfirmTipWindow("抽奖活动尚未结束，不可新增抽奖活动", false, 360, 150).ShowDialog();
                return ;

            }
            // Stored for InitPrizes, which scrolls this grid to the first slot after the slots
            // load.
            _prizeItemDataGrid = dataGrid;
            LoadPrizeProperties(null);
        }

        /// <summary>
        /// 编辑抽奖
        /// </summary>
        /// <param name="prize"></param>
        private void OnEditPrize(PrizeActivity prize)
        {
            // A null argument does nothing. Only State 1 campaigns open the editor, and others get
            // a message.
            if (prize != null)
            {
                if (prize.State == 1)
                {
                    LoadPrizeProperties(prize);
                }
                else
                {
                    new MessageTipWindow("抽奖活动已结束，不可编辑").ShowDialog();
                    return;
                }
            }
        }

        /// <summary>
        /// 根据是否编辑查询抽奖
        /// </summary>
        /// <param name="prize"></param>
        private void LoadPrizeProperties(PrizeActivity prize)
        {
            // Must be set before InitPrizes, whose background task reads its Id and whose reply
            // writes SpecChan into it.
            _editPrizeActivity = prize;
            ReportPageVisibility = Visibility.Collapsed;
            EditPageVisibility = Visibility.Visible;
            // Clears warnings left over from an earlier save attempt.
            PrizeTitleWarnVisibility = Visibility.Collapsed;
            ErrMsgWarnVisibility = Visibility.Collapsed;
            // The per-person limit starts at 1. An edit load then reads the stored limit back.
            Amount = 1;
            AmountWarnVisibility = Visibility.Collapsed;
            if (prize == null)
            {
                //添加页面
                Title = "新增抽奖";
                PrizeTitle = string.Empty;
                // StartTime is set before EndTime, both to today. This order leaves both dates on
                // today whatever the previous pair was.
                StartTime = DateTime.Today;
                EndTime = DateTime.Today;
            }
            else
            {
                //编辑页面
                Title = "编辑抽奖";
            }
            // Passes true when adding. The slot list is rebuilt in both cases.
            InitPrizes(prize == null);
        }

        /// <summary>
        /// 初始化奖品
        /// </summary>
        /// <param name="isNew"></param>
        private void InitPrizes(bool isNew)
        {
            // Stays visible until the reply has built the slots, or until the failure branch hides
            // it.
            LoadingVisibility = Visibility.Visible;
            Task.Factory.StartNew(() =>
            {
                Response<SLottery>  result = null;
                // Only an edit fetches the stored campaign. Cash coupons are fetched for both,
                // since every slot gets the coupon list.
                if(!isNew)
                {
                    Dictionary<string, string> paramLot = new Dictionary<string, string>
                    {
                        {"storeCode",StoreInfoSetting.StoreCode},
                        {"lotteryId", _editPrizeActivity.Id.ToString()}
                    };
                    result = StandApi.SinglePost<SLottery>("lottery.getStoreLottery", paramLot);

                }

                var  cashCoupons = DomainDataHelper.GetCashCoupons(1);
                //提交UI线程
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    if(!isNew)
                    {
                        if (result != null && result.Data != null)
                        {
                            ObservableCollection<Prize> prizes = new ObservableCollection<Prize>();
                            // SpecChan is copied back so OnSavePrize sends the stored value
                            // instead of the default 1.
                            _editPrizeActivity.SpecChan = result.Data.SpecChan;
                            PrizeTitle = result.Data.Subject;
                            // These setters run the start/end adjustment rules, and the second
                            // assignment fixes EndTime after any adjustment.
                            StartTime = result.Data.BeginTime.UnixTimeStampToDateTime();
                            EndTime = result.Data.OverTime.UnixTimeStampToDateTime();
                            Amount = result.Data.MaxTimes;
                            if (result.Data.Prizes != null)
                            {
                                foreach (var item in result.Data.Prizes)
                                {
                                    Prize prize = new Prize
                                    {
                                        CashCoupons = cashCoupons,
                                        SortNumber = item.SortNumber,
                                        Id = item.ID
                                    };
                                    // Stored type 2 maps to no type (null). OnSavePrize maps a
                                    // null type back to 2, so the value round-trips.
                                    if (item.PrizeType == 2)
                                    {
                                        prize.SelectedPrizeType = null;
                                    }
                                    else
                                    {
                                        // Other types are matched by the enum's integer value. A
                                        // value with no match also leaves the type null.
                                        prize.SelectedPrizeType = prize.PrizeTypes.FirstOrDefault(pri => (int)pri.Type == item.PrizeType);
                                    }
                                    if (prize.SelectedPrizeType != null)
                                    {
                                        if (prize.SelectedPrizeType.Type == EPrizeType.CashCoupon)
                                        {
                                            // Matched by Id against the freshly fetched coupons. A
                                            // coupon no longer in that list leaves SelectedCoupon
                                            // null, and CheckParameters then rejects the save.
                                            prize.SelectedCoupon = cashCoupons.FirstOrDefault(c => c.Id == item.PrizeRid);
                                        }
                                    }
                                 
                                    prize.PrizeName = item.PrizeName;
                                    prize.PrizeAmount = item.PrizeQuota;
                                    // The stored probability is a fraction, shown as a percentage
                                    // rounded to two places. For example, 0.125 becomes 12.5.
                                    prize.Percent = (decimal)Math.Round(item.RandProb * 100, 2);
                                    prizes.Add(prize);
                                }
                            }
                            // Slots are shown in stored SortNumber order, not reply order.
                            prizes = new ObservableCollection<Prize>(prizes.OrderBy(i => i.SortNumber));
                            SetPrizes = prizes;
                            var prizeAmount = prizes.Count();
                            // Pads the list up to eight slots. For example, 5 stored slots get new
                            // slots 6, 7 and 8. With eight or more stored slots, none are added
                            // and all are kept.
                            for (int i = prizeAmount; i < 8; i++)
                            {
                                var prizeAdd = new Prize { SortNumber = i + 1, CashCoupons = cashCoupons };
                                // New padding slots preselect the second entry of their own
                                // PrizeTypes list.
                                prizeAdd.SelectedPrizeType = prizeAdd.PrizeTypes[1];
                                SetPrizes.Add(prizeAdd);
                            }
                        }
                        else
                        {
                            // Nothing was loaded, so the campaign is not opened: the page would
                            // still hold the previous campaign's title, dates and slots.
                            LoadingVisibility = Visibility.Collapsed;
                            new MessageTipWindow("加载失败").ShowDialog();
                            OnCallback();
                            return;
                        }
                    }
                    else
                    {
                        // A new campaign gets eight empty slots numbered 1 to 8, with the prize
                        // type left at the Prize default.
                        SetPrizes = new ObservableCollection<Prize>();
                        for (int i = 0; i < 8; i++)
                        {
                            SetPrizes.Add(new Prize { SortNumber = i + 1,  CashCoupons=cashCoupons });
                        }
                    }
                    ShowPrizes = new ObservableCollection<Prize>();
                    ShowPrizes.AddRange(SetPrizes);
                    // The branches above fill SetPrizes with at least eight slots, so the draw
                    // cell is added.
                    if (ShowPrizes.Count > 4)
                    {
                        // With eight slots, cells 0 to 3 show slots 1 to 4, cell 4 is this draw
                        // cell, and cells 5 to 8 show slots 5 to 8. It has no SortNumber and is
                        // never saved.
                        ShowPrizes.Insert(4, new Prize { FontSize = 20, Background = "#F0AD4E", PrizeName = "抽奖", Foreground = "#FFFFFF" });
                    }
                    if(_prizeItemDataGrid!=null)
                    {
                        // SetPrizes[0] exists, because both branches that reach this point leave
                        // at least eight slots.
                        _prizeItemDataGrid.ScrollIntoView(SetPrizes[0]);
                    }
                    LoadingVisibility = Visibility.Collapsed;
                }));
            });
        }

        /// <summary>
        /// 更新有效期描述
        /// </summary>
        private void UpdateValidityPeriod()
        {
            // Builds the text as the formatted start date, the separator 至, and the formatted end
            // date. Both date setters call it.
            ValidityPeriodDes = $"{DateTimeConverer.DateTimeToString(StartTime)}至{DateTimeConverer.DateTimeToString(EndTime)}";
        }

        /// <summary>
        /// 删除抽奖
        /// </summary>
        /// <param name="prize"></param>
        private void OnDeletePrize(PrizeActivity prize)
        {
            if (prize != null)
            {
                // Only an explicit true result from the dialog confirms. Null or false cancels
                // without a request.
                bool? result = new ConfirmTipWindow("是否删除该抽奖活动？", false, 360, 150).ShowDialog();
                if (result != null && result.Value)
                {
                    Dictionary<string, string> param = new Dictionary<string, string>
                    {
                       {"storeCode",StoreInfoSetting.StoreCode},
                       {"lotteryId",prize.Id.ToString() },
                    };

                    // The request runs synchronously on the calling thread and does not show the
                    // loading indicator.
                    var rsp = StandApi.SinglePost<Result>("lottery.deleteStoreLottery", param);
                    if (rsp.Data != null && rsp.Data.ErrCode == 0)
                    {
                        new MessageTipWindow("删除成功").ShowDialog();
                        // A successful delete reloads the campaign list, which in turn reloads the
                        // records.
                        SearchPrizes();
                    }
                    else
                    {
                        // Shows the server's ErrMsg when there is a reply, or a generic failure
                        // text when the reply is null.
                        new MessageTipWindow(rsp.Data == null ? "删除失败" : rsp.Data.ErrMsg).ShowDialog();
                    }
                }
            }
        }

        #endregion


        /// <summary>
        /// 返回列表
        /// </summary>
        private void OnCallback()
        {
            ReportPageVisibility = Visibility.Visible;
            EditPageVisibility = Visibility.Collapsed;
            // Reloads the list so it shows the result of a save. The reload also resets the record
            // filter to its first entry.
            SearchPrizes();
        }

        /// <summary>
        /// 清除奖品选择
        /// </summary>
        /// <param name="prize"></param>
        private void OnClearPrize(Prize prize)
        {
            if (prize != null)
            {
                // A cleared slot is saved with PrizeType 2 and no coupon.
                prize.SelectedPrizeType = null;
            }
        }

        /// <summary>
        /// 保存抽奖
        /// </summary>
        private void OnSavePrize()
        {
            // Validation runs on the UI thread and sets its own warnings. No request starts unless
            // it passes.
            if (CheckParameters())
            {
                LoadingVisibility = Visibility.Visible;
                Task.Factory.StartNew(() =>
                {
                    #region 整理提交数据

                    // ID 0 marks a new campaign. The dates go through DateTimeToZero and
                    // DateTimeToMidnight before sending.
                    var prizeData = new SLottery
                    {
                        ID = _editPrizeActivity == null ? 0 : _editPrizeActivity.Id,
                        Subject = PrizeTitle,
                        BeginTime = StartTime.DateTimeToZero(),
                        OverTime = EndTime.DateTimeToMidnight(),
                        MaxTimes = Amount,
                        Prizes = new List<SLotteryPrize>(),
                        SpecChan = (_editPrizeActivity == null ? 1 : _editPrizeActivity.SpecChan),

                    };
                    // Iterates SetPrizes rather than ShowPrizes, so the draw cell at index 4 is
                    // never sent.
                    foreach (var item in SetPrizes)
                    {
                        var singlePrize = new SLotteryPrize
                        {
                            ID = item.Id,
                            LotteryId = _editPrizeActivity == null ? 0 : _editPrizeActivity.Id,
                            PrizeType = (item.SelectedPrizeType == null ? 2 : (int)item.SelectedPrizeType.Type),
                            PrizeName = item.PrizeName,
                            PrizeQuota = item.PrizeAmount,
                            RandProb = (double)Math.Round((item.Percent / 100), 4),
                            SortNumber = item.SortNumber,
                            State = 1
                        };
                        // PrizeRid is set only for cash-coupon slots that have a coupon selected.
                        if (item.SelectedPrizeType != null)
                        {
                            if (item.SelectedPrizeType.Type == EPrizeType.CashCoupon)
                            {
                                if (item.SelectedCoupon != null)
                                {
                                    singlePrize.PrizeRid = item.SelectedCoupon.Id;
                                }
                            }
                        }

                        prizeData.Prizes.Add(singlePrize);
                    };

                    Dictionary<string, string> param = new Dictionary<string, string> {
                        { "storeCode",StoreInfoSetting.StoreCode},
                        { "lottery",JsonSerializerHelper.SerializerToJson(prizeData)}
                    };
                    #endregion

                    var result = StandApi.SinglePost<Result>("lottery.saveStoreLottery", param);
                    //UI线程
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        LoadingVisibility = Visibility.Collapsed;
                        // A successful save returns to the report through OnCallback. Otherwise
                        // the editor stays open with the server's message or a generic one.
                        if (result.Data != null && result.Data.ErrCode == 0)
                        {
                            new MessageTipWindow("保存成功").ShowDialog();
                            OnCallback();
                        }
                        else
                        {
                            new MessageTipWindow(result.Data == null ? "保存失败" : result.Data.ErrMsg).ShowDialog();
                        }
                    }));
                });
            }
        }

        /// <summary>
        /// 检查参数
        /// </summary>
        /// <returns></returns>
        private bool CheckParameters()
        {
            // Warnings are cleared first. The checks then run in order, and the first failure
            // shows its own warning and stops.
            PrizeTitleWarnVisibility = Visibility.Collapsed;
            AmountWarnVisibility = Visibility.Collapsed;
            ErrMsgWarnVisibility = Visibility.Collapsed;
            if (string.IsNullOrWhiteSpace(PrizeTitle))
            {
                PrizeTitleWarnVisibility = Visibility.Visible;
                return false;
            }
            // Only exactly 0 is rejected here.
            if (Amount == 0)
            {
                AmountWarnVisibility = Visibility.Visible;
                return false;
            }
            // Every slot needs a quantity above zero, including padding slots that were never
            // filled in.
            if (SetPrizes.Any(p => p.PrizeAmount <= 0))
            {
                ErrMsg = "奖品数量必须大于0";
                ErrMsgWarnVisibility = Visibility.Visible;
                return false;
            }
            // Percentages are decimals and must total exactly 100. For example, eight slots of
            // 12.5 pass, while 12.5 × 7 + 12 = 99.5 fails.
            if (SetPrizes.Sum(p => p.Percent) != 100)
            {
                ErrMsg = "中奖概率之和必须等于100%";
                ErrMsgWarnVisibility = Visibility.Visible;
                return false;
            }
            // A slot typed as a cash coupon must name a coupon, because save copies its Id into
            // PrizeRid.
            if (SetPrizes.Any(p => p.SelectedPrizeType!=null && p.SelectedPrizeType.Type == EPrizeType.CashCoupon && p.SelectedCoupon == null))
            {
                ErrMsg = "现金券奖项必须选择现金券类型";
                ErrMsgWarnVisibility = Visibility.Visible;
                return false;
            }
            return true;
        }

        /// <summary>
        /// 查询
        /// </summary>
        private void OnSearchRecords()
        {
            // Reruns the record search with the current SearchCondition and filter, without
            // touching the campaign list.
            SearchPrizeRecords();
           
        }
        #endregion
    }
}
