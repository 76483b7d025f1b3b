/*
 * Drives a store's employee bonus and customer visit screen, whose five tabs are bonus schemes,
 * assigning customers to employees, a bonus analysis chart, per-service visit reminder settings
 * and a visit analysis chart. Picking a tab through SelectedIndex, or ticking a range checkbox,
 * starts a load. The load shows the shared loading indicator, calls StandApi.SinglePost on a
 * Task.Factory worker, then hands the results to the UI thread with Dispatcher.BeginInvoke, where
 * the bound collections are replaced and the empty-list warnings are set. Three version counters
 * let only the latest assignment, bonus or visit search update the screen. Charts are Visifire
 * objects placed into two grids taken from the view in OnLoaded, and the last chart data is kept
 * so a resize can redraw them. A true result from the add, edit and distribute windows triggers a
 * reload.
 */
using CallaLio.Client.Commons.Settings;
using CallaLio.Client.Commons.Utils.Date;
using CallaLio.Client.Commons.Utils.Serializer;
using CallaLio.Client.Controls.Windows;
using CallaLio.Client.Models.Activity.EmpBonus;
using CallaLio.Client.Views.Activity.EmpBonus;
using Microsoft.Practices.Prism.Commands;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Visifire.Charts;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;
using System.Text.RegularExpressions;
using CallaLio.Client.ViewModels.Common;
using CallaLio.Service;
using CallaLio.Service.AutoGen;
using System.Windows.Input;
using CallaLio.Client.Models.StoreManager;
using CallaLio.Client.Views.Common;
using CallaLio.Client.Commons.Utils;
using Com.Line.Api.Sdk;

namespace CallaLio.Client.ViewModels.Activity.EmpBonus
{
    using Service = CallaLio.Client.Models.StoreManager.Service;

    /// <summary>
    /// Loads replace a bound collection with a new instance on the UI thread instead of refilling
    /// it, so bindings see the change through SetProperty. Only the visit-setting add and cancel
    /// actions change VisitSettings and Services in place.
    /// </summary>
    public class EmployeeBonusViewModel : Bases.BindableBase
    {
        #region 字段
        /// <summary>
        /// Shared by all five tabs: each background load sets it Visible before starting, and its
        /// UI-thread callback sets it Collapsed. A reply dropped by a version check does not
        /// collapse it and leaves that to the newer request.
        /// </summary>
        private Visibility _loadingVisibility;
        private int _selectedIndex;
        private ObservableCollection<BonusScheme> _bonusSchemes;
        private Visibility _noBonusSchemeWarnVisibility;
        private ObservableCollection<BonusEmp> _bonusEmps;
        private string _vAssignmentCondition;
        private BonusEmp _selectedBonusEmp;
        private ObservableCollection<VAssignment> _vAssignments;
        private Visibility _noVAssignmentWarnVisibility;
        private bool _isSelectAllVAgtChecked;
        private bool _isBnsAnsDayChecked;
        private bool _isBnsAnsWeekChecked;
        private bool _isBnsAnsMonthChecked;
        /// <summary>
        /// Null until OnLoaded supplies it from the view. Before then CreateBonusLine builds the
        /// chart but does not place it, and OnSizeChanged can show it later from
        /// _backupBonusSummaries.
        /// </summary>
        private Grid _bonusChartGrid;
        private ObservableCollection<EmpBonusSummary> _empBonusSummaries;
        private Visibility _noEbAnalysisWarnVisibility;
        /// <summary>
        /// Holds the last data drawn in the bonus chart and is replaced after each accepted
        /// analysis load. It starts as an empty list, which draws an empty chart.
        /// </summary>
        private List<BonusSummary> _backupBonusSummaries;
        private string _serviceSearchCondition;
        /// <summary>
        /// Full service list, fetched on the worker thread in LoadVisitSettingDatas.
        /// OnSearchService, SignDeletedService and OnCancelVisitSettting read it, so they expect
        /// the visit-setting tab to have loaded first. Services holds the filtered view of it.
        /// </summary>
        private ObservableCollection<Service> _allServices;
        private ObservableCollection<Service> _services;
        private Visibility _noServiceWarnVisibility;
        private Visibility _noVisitSettingWarnVisibility;
        private string _msgTemplate;
        private bool _isMsgTemplateOpened;
        private ObservableCollection<VisitSetting> _visitSettings;
        /// <summary>
        /// One snapshot per row object, taken when that row enters edit mode. OnCancelVisitSettting
        /// restores the row from its entry and then removes the entry.
        /// </summary>
        private Dictionary<VisitSetting, VisitSetting> _backupVisitSettings = new Dictionary<VisitSetting, VisitSetting>();
        private Grid _visitChartGrid;
        private bool _isVisitSevenChecked;
        private bool _isVisitThirtyChecked;
        private Visibility _noVisitWarnVisibility;
        private ObservableCollection<EmpVisitSummary> _empVisitSummaries;
        private List<VisitSummary> _backupVisitSummaries;
        /// <summary>
        /// Raised on every fresh customer-assignment search so that a reply of an earlier search is
        /// dropped.
        /// </summary>
        private int _vAssignmentSearchVersion;
        /// <summary>
        /// Raised on every fresh bonus-analysis or bonus-point search so that a reply of an earlier
        /// search is dropped.
        /// </summary>
        private int _bonusSearchVersion;
        /// <summary>
        /// Raised on every fresh visit-analysis or visit-point search so that a reply of an earlier
        /// search is dropped.
        /// </summary>
        private int _visitSearchVersion;
        #endregion

        #region 属性
        public Visibility LoadingVisibility { get { return _loadingVisibility; } set { SetProperty(ref _loadingVisibility, value); } }
        public int SelectedIndex
        {
            get { return _selectedIndex; }
            // The load runs after SetProperty whether or not the index changed. Tabs 2 and 4 start
            // their loads by assigning true to a range checkbox. Those setters act on the value,
            // not on a change, so returning to the tab reloads even when the box is already
            // ticked. Example: index 2 assigns IsBnsAnsDayChecked = true, which calls
            // LoadBonusAnalysisDatas with unit 4 and num -9. It does this even if week or month
            // was chosen before.
            set
            {
                SetProperty(ref _selectedIndex, value);
                if (SelectedIndex == 0) { LoadBonusSchemeDatas(); }
                if (SelectedIndex == 1) { LoadVAssignmentDatas(); }
                if (SelectedIndex == 2) { IsBnsAnsDayChecked = true; }
                if (SelectedIndex == 3) { LoadVisitSettingDatas(); }
                if (SelectedIndex == 4) { IsVisitSevenChecked = true; }
            }
        }
        public ObservableCollection<BonusScheme> BonusSchemes { get { return _bonusSchemes; } set { SetProperty(ref _bonusSchemes, value); } }
        public Visibility NoBonusSchemeWarnVisibility { get { return _noBonusSchemeWarnVisibility; } set { SetProperty(ref _noBonusSchemeWarnVisibility, value); } }
        public ObservableCollection<BonusEmp> BonusEmps { get { return _bonusEmps; } set { SetProperty(ref _bonusEmps, value); } }
        public BonusEmp SelectedBonusEmp
        {
            get { return _selectedBonusEmp; }
            // Any non-null selection reloads that employee's customers. Selecting null leaves the
            // current VAssignments on screen. LoadVAssignmentDatas selects the first employee,
            // which is how the assignment list first fills.
            set
            {
                SetProperty(ref _selectedBonusEmp, value);
                if (value != null)
                {
                    OnSearchVAssignments();
                }
            }
        }
        public string VAssignmentCondition { get { return _vAssignmentCondition; } set { SetProperty(ref _vAssignmentCondition, value); } }
        public ObservableCollection<VAssignment> VAssignments { get { return _vAssignments; } set { SetProperty(ref _vAssignments, value); } }
        public Visibility NoVAssignmentWarnVisibility { get { return _noVAssignmentWarnVisibility; } set { SetProperty(ref _noVAssignmentWarnVisibility, value); } }
        public bool IsSelectAllVAgtChecked
        {
            get { return _isSelectAllVAgtChecked; }
            // Writes IsChecked on every row of the current VAssignments, both when the box is
            // ticked and when it is unticked. OnSelectSingleVAgt writes the backing field instead,
            // so that syncing the header box does not overwrite the rows.
            set
            {
                SetProperty(ref _isSelectAllVAgtChecked, value);
                if (value)
                {
                    foreach (VAssignment va in VAssignments) { va.IsChecked = true; }
                }
                else
                {
                    foreach (VAssignment va in VAssignments) { va.IsChecked = false; }
                }
            }
        }
        public bool IsBnsAnsDayChecked
        {
            get { return _isBnsAnsDayChecked; }
            set
            {
                SetProperty(ref _isBnsAnsDayChecked, value);
                // All three range boxes send the same start: the previous day at midnight, turned
                // into an int timestamp by DateTimeConverer. They differ only in the unit and num
                // forwarded to the server. Only a true value loads; unticking does nothing.
                if (value)
                {
                    int startTime = DateTimeConverer.DateTimeToUnixTimestamp(DateTime.Today.AddDays(-1));
                    LoadBonusAnalysisDatas(startTime, 4, -9);
                }
            }
        }
        public bool IsBnsAnsWeekChecked
        {
            get { return _isBnsAnsWeekChecked; }
            set
            {
                SetProperty(ref _isBnsAnsWeekChecked, value);
                if (value)
                {
                    int startTime = DateTimeConverer.DateTimeToUnixTimestamp(DateTime.Today.AddDays(-1));
                    LoadBonusAnalysisDatas(startTime, 5, -7);
                }
            }
        }
        public bool IsBnsAnsMonthChecked
        {
            get { return _isBnsAnsMonthChecked; }
            set
            {
                SetProperty(ref _isBnsAnsMonthChecked, value);
                if (value)
                {
                    int startTime = DateTimeConverer.DateTimeToUnixTimestamp(DateTime.Today.AddDays(-1));
                    LoadBonusAnalysisDatas(startTime, 6, -5);
                }
            }
        }
        public ObservableCollection<EmpBonusSummary> EmpBonusSummaries { get { return _empBonusSummaries; } set { SetProperty(ref _empBonusSummaries, value); } }
        public Visibility NoEbAnalysisWarnVisibility { get { return _noEbAnalysisWarnVisibility; } set { SetProperty(ref _noEbAnalysisWarnVisibility, value); } }
        public string ServiceSearchCondition { get { return _serviceSearchCondition; } set { SetProperty(ref _serviceSearchCondition, value); } }
        public ObservableCollection<Service> Services { get { return _services; } set { SetProperty(ref _services, value); } }
        /// <summary>
        /// Plain auto-property with no change notification; OnAddVisitService reads it when a
        /// service is added.
        /// </summary>
        public Service SelectedService { get; set; }
        public Visibility NoVisitSettingWarnVisibility { get { return _noVisitSettingWarnVisibility; } set { SetProperty(ref _noVisitSettingWarnVisibility, value); } }
        public Visibility NoServiceWarnVisibility { get { return _noServiceWarnVisibility; } set { SetProperty(ref _noServiceWarnVisibility, value); } }
        public string MsgTemplate { get { return _msgTemplate; } set { SetProperty(ref _msgTemplate, value); } }
        public bool IsMsgTemplateOpened { get { return _isMsgTemplateOpened; } set { SetProperty(ref _isMsgTemplateOpened, value); } }
        public ObservableCollection<VisitSetting> VisitSettings { get { return _visitSettings; } set { SetProperty(ref _visitSettings, value); } }
        public bool IsVisitSevenChecked
        {
            get { return _isVisitSevenChecked; }
            set
            {
                SetProperty(ref _isVisitSevenChecked, value);
                if (value)
                {
                    // Passes type 2, and the thirty-day box passes 3. SearchEmpVisitSummaries
                    // derives the same number from these two flags for its detail rows, so the two
                    // places must stay in step.
                    LoadVisitDatas(2);
                }
            }
        }
        public bool IsVisitThirtyChecked
        {
            get { return _isVisitThirtyChecked; }
            set
            {
                SetProperty(ref _isVisitThirtyChecked, value);
                if (value)
                {
                    LoadVisitDatas(3);
                }
            }
        }
        public ObservableCollection<EmpVisitSummary> EmpVisitSummaries { get { return _empVisitSummaries; } set { SetProperty(ref _empVisitSummaries, value); } }
        public Visibility NoVisitWarnVisibility { get { return _noVisitWarnVisibility; } set { SetProperty(ref _noVisitWarnVisibility, value); } }
        #endregion

        #region 命令
        public DelegateCommand<UserControl> LoadedCommand { get; set; }
        public DelegateCommand SizeChangedCommand { get; set; }

        public DelegateCommand AddBonusSchemeCommand { get; set; }
        public DelegateCommand<BonusScheme> EditBonusSchemeCommand { get; set; }
        public DelegateCommand<BonusScheme> DeleteBonusSchemeCommand { get; set; }

        public DelegateCommand SearchVAssignmentsCommand { get; set; }
        public DelegateCommand<VAssignment> SelectSingleVAgtCommand { get; set; }
        public DelegateCommand ManualDisCusCommand { get; set; }

        public DelegateCommand<EmpBonusSummary> SearchBonusDetailsCommand { get; set; }

        public DelegateCommand SearchServiceCommand { get; set; }

        public DelegateCommand<VisitSetting> SaveVisitSetttingCommand { get; set; }
        public DelegateCommand<VisitSetting> CancelVisitSetttingCommand { get; set; }
        public DelegateCommand<VisitSetting> DeleteVisitSetttingCommand { get; set; }
        public DelegateCommand<VisitSetting> EditVisitSetttingCommand { get; set; }
        public DelegateCommand ShowVisitMsgTemplateCommand { get; set; }

        public DelegateCommand<EmpVisitSummary> SearchVisitDetailsCommand { get; set; }
        #endregion

        #region 构造器
        /// <summary>
        /// The two default range flags are set through their backing fields, so construction starts
        /// no analysis load; those loads wait for their tab to be selected. The collections are
        /// created up front so that bindings and the Any() checks on them do not meet null before
        /// the first reply.
        /// </summary>
        public EmployeeBonusViewModel()
        {
            _bonusSchemes = new ObservableCollection<BonusScheme>();
            _bonusEmps = new ObservableCollection<BonusEmp>();
            _vAssignments = new ObservableCollection<VAssignment>();
            _empBonusSummaries = new ObservableCollection<EmpBonusSummary>();
            _visitSettings = new ObservableCollection<VisitSetting>();
            _services = new ObservableCollection<Service>();
            _empVisitSummaries = new ObservableCollection<EmpVisitSummary>();

            _backupBonusSummaries = new List<BonusSummary>();
            _backupVisitSummaries = new List<VisitSummary>();

            _isVisitSevenChecked = true;
            _isBnsAnsDayChecked = true;

            LoadBonusSchemeDatas();
            InitCommands();
        }

        private void InitCommands()
        {
            LoadedCommand = new DelegateCommand<UserControl>(OnLoaded);
            SizeChangedCommand = new DelegateCommand(OnSizeChanged);

            AddBonusSchemeCommand = new DelegateCommand(OnAddBonusScheme);
            DeleteBonusSchemeCommand = new DelegateCommand<BonusScheme>(OnDeleteBonusScheme);
            EditBonusSchemeCommand = new DelegateCommand<BonusScheme>(OnEditBonusScheme);

            SearchVAssignmentsCommand = new DelegateCommand(OnSearchVAssignments);
            SelectSingleVAgtCommand = new DelegateCommand<VAssignment>(OnSelectSingleVAgt);
            ManualDisCusCommand = new DelegateCommand(OnManualDisCus);

            SearchBonusDetailsCommand = new DelegateCommand<EmpBonusSummary>(OnSearchBonusDetails);

            SearchServiceCommand = new DelegateCommand(OnSearchService);

            SaveVisitSetttingCommand = new DelegateCommand<VisitSetting>(OnSaveVisitSettting);
            CancelVisitSetttingCommand = new DelegateCommand<VisitSetting>(OnCancelVisitSettting);
            EditVisitSetttingCommand = new DelegateCommand<VisitSetting>(OnEditVisitSettting);
            DeleteVisitSetttingCommand = new DelegateCommand<VisitSetting>(OnDeleteVisitSettting);
            ShowVisitMsgTemplateCommand = new DelegateCommand(OnShowVisitMsgTemplate);

            SearchVisitDetailsCommand = new DelegateCommand<EmpVisitSummary>(OnSearchVisitDetails);
        }

        /// <summary>
        /// Takes the two chart grids from the view. Any other control type leaves them unchanged,
        /// and charts drawn before this call survive only as their cached data.
        /// </summary>
        public void OnLoaded(UserControl userControl)
        {
            if (userControl is EmployeeBonusControl)
            {
                _visitChartGrid = (userControl as EmployeeBonusControl).visitChartGrid;
                _bonusChartGrid = (userControl as EmployeeBonusControl).bonusChartGrid;
            }
        }
        /// <summary>
        /// Both caches are non-null from the constructor on, because the search methods return
        /// empty lists rather than null. So every size change rebuilds both charts as new Chart
        /// objects from cached data, with no server call.
        /// </summary>
        public void OnSizeChanged()
        {
            if (_backupBonusSummaries != null)
            {
                CreateBonusLine(_backupBonusSummaries);
            }
            if (_backupVisitSummaries != null)
            {
                CreateVisitColumn(_backupVisitSummaries);
            }
        }
        #endregion

        #region 分红方案
        /// <summary>
        /// 加载分红方案
        /// </summary>
        private void LoadBonusSchemeDatas()
        {
            SearchBonusSchemes();
        }
        /// <summary>
        /// 搜索分红方案
        /// </summary>
        private void SearchBonusSchemes()
        {
            // Reused by tab selection, add and edit. The worker only fetches; all property writes
            // happen in the BeginInvoke callback on the UI thread.
            LoadingVisibility = Visibility.Visible;
            Task.Factory.StartNew(() =>
            {
                ObservableCollection<BonusScheme> bonusSchemes = LoadBonusSchemes();
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    BonusSchemes = bonusSchemes;
                    // Shows the empty-list warning when the server returned no plans or a null
                    // Data.
                    NoBonusSchemeWarnVisibility = BonusSchemes.Any() ? Visibility.Collapsed : Visibility.Visible;
                    LoadingVisibility = Visibility.Collapsed;
                }));
            });
        }
        /// <summary>
        /// Runs on the worker thread. A null response.Data yields an empty collection, so callers
        /// show the warning instead of failing.
        /// </summary>
        private ObservableCollection<BonusScheme> LoadBonusSchemes()
        {
            ObservableCollection<BonusScheme> bonusSchemes = new ObservableCollection<BonusScheme>();
            Dictionary<string, string> reqDic = new Dictionary<string, string>()
            {
                { "storeCode" ,StoreInfoSetting.StoreCode}
            };
            Response<List<SEbPlan>> response = StandApi.SinglePost<List<SEbPlan>>("mod-eb-store.queryPlanList", reqDic);
            if (response.Data != null)
            {
                foreach (SEbPlan plan in response.Data)
                {
                    bonusSchemes.Add(new BonusScheme
                    {
                        Id = plan.Id,
                        SchemeName = plan.PlanName,
                        Percent = plan.PlanRate.ToDecimalData()
                    });
                }
            }
            return bonusSchemes;
        }

        private void OnAddBonusScheme()
        {
            // Passes null where OnEditBonusScheme passes the chosen scheme. The list reloads only
            // when the window returns true, so a cancelled dialog keeps the current list.
            BonusSchemeDetailWindow bonusSchemeDetailWindow = new BonusSchemeDetailWindow(null);
            bool? dialogResult = bonusSchemeDetailWindow.ShowDialog();
            if (dialogResult == true)
            {
                SearchBonusSchemes();
            }
        }
        private void OnDeleteBonusScheme(BonusScheme bonusScheme)
        {
            if (bonusScheme != null)
            {
                ConfirmTipWindow confirmTipWindow = new ConfirmTipWindow("当删除此方案，方案中的员工将不会按照原有的比例进行分红，确定要删除次方案？", true, 410, 210);
                bool? dialogResult = confirmTipWindow.ShowDialog();
                if (dialogResult == true)
                {
                    LoadingVisibility = Visibility.Visible;
                    Task.Factory.StartNew(() =>
                    {
                        Dictionary<string, string> reqDic = new Dictionary<string, string>()
                        {
                            { "storeCode",StoreInfoSetting.StoreCode },
                            { "id" ,bonusScheme.Id.ToString() }
                        };

                        // Delete and reload run one after the other on the same worker, so the
                        // reload sees the server state after the delete. The list is rebuilt from
                        // whatever the server then returns.
                        StandApi.SinglePost<CallaLio.Service.AutoGen.Obravan.Result>("mod-eb-store.deleteBonusPlan", reqDic);

                        ObservableCollection<BonusScheme> bonusSchemes = LoadBonusSchemes();
                        Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            BonusSchemes = bonusSchemes;
                            NoBonusSchemeWarnVisibility = BonusSchemes.Any() ? Visibility.Collapsed : Visibility.Visible;
                            LoadingVisibility = Visibility.Collapsed;
                        }));
                    });
                }
            }
        }
        private void OnEditBonusScheme(BonusScheme bonusScheme)
        {
            if (bonusScheme != null)
            {
                BonusSchemeDetailWindow bonusSchemeDetailWindow = new BonusSchemeDetailWindow(bonusScheme);
                bool? dialogResult = bonusSchemeDetailWindow.ShowDialog();
                if (dialogResult == true)
                {
                    SearchBonusSchemes();
                }
            }
        }
        #endregion

        #region 指定分红设置
        /// <summary>
        /// 加载指定分红设置
        /// </summary>
        private void LoadVAssignmentDatas()
        {
            // Fetches the employees on the worker. Then, on the UI thread, it clears the keyword
            // and selects the first employee. That selection triggers OnSearchVAssignments, which
            // sends a second request for the customers.
            LoadingVisibility = Visibility.Visible;
            // Goes through the setter, so every row still on screen is unticked before the new
            // list arrives.
            IsSelectAllVAgtChecked = false;
            Task.Factory.StartNew(() =>
            {
                ObservableCollection<BonusEmp> bonusEmps = LoadBonusEmps();
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    // Cleared before SelectedBonusEmp is set, because the search that selection
                    // starts reads VAssignmentCondition as its keyword. In the reverse order, the
                    // old filter would be applied to the new employee.
                    VAssignmentCondition = string.Empty;

                    BonusEmps = bonusEmps;
                    // FirstOrDefault gives null on an empty list. The SelectedBonusEmp setter then
                    // starts no search, and the previous customers stay listed.
                    SelectedBonusEmp = BonusEmps.FirstOrDefault();
                    LoadingVisibility = Visibility.Collapsed;
                }));
            });
        }
        /// <summary>
        /// 加载员工
        /// </summary>
        /// <returns></returns>
        private ObservableCollection<BonusEmp> LoadBonusEmps()
        {
            // Runs on the worker thread and maps each count pair to a BonusEmp. It keeps EmpId and
            // QueryCode, which SearchVAssignments later sends back; cusFrom is sent as "0". A null
            // Data gives an empty list.
            ObservableCollection<BonusEmp> bonusEmps = new ObservableCollection<BonusEmp>();
            Dictionary<string, string> reqDic = new Dictionary<string, string>()
            {
                { "storeCode" ,StoreInfoSetting.StoreCode},
                { "cusFrom","0"},
            };
            Response<List<SCusCountPair>> response = StandApi.SinglePost<List<SCusCountPair>>("mod-eb-user.getCusCountItems", reqDic);
            if (response.Data != null)
            {
                foreach (SCusCountPair pair in response.Data)
                {
                    bonusEmps.Add(new BonusEmp
                    {
                        EmpName = pair.Name,
                        CusAmount = pair.Count,
                        EmpId = pair.EmpId,
                        QueryCode = pair.QueryCode
                    });
                }
            }

            return bonusEmps;
        }
        /// <summary>
        /// 搜索指派员工
        /// </summary>
        private void OnSearchVAssignments()
        {
            LoadingVisibility = Visibility.Visible;
            IsSelectAllVAgtChecked = false;
            // Incremented on the UI thread before the task starts and compared in the UI-thread
            // callback, so the counter is only touched on one thread. Example: selecting employee
            // A takes version 1 and then B takes 2. If A's reply arrives last, 1 != 2 and it is
            // discarded.
            var version = ++_vAssignmentSearchVersion;
            Task.Factory.StartNew(() =>
            {
                // SelectedBonusEmp, and VAssignmentCondition inside the call, are read when the
                // worker runs, not when the search was requested.
                ObservableCollection<VAssignment> vAssignments = SearchVAssignments(SelectedBonusEmp);
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    if (version != _vAssignmentSearchVersion) { return; }
                    VAssignments = vAssignments;
                    NoVAssignmentWarnVisibility = VAssignments.Any() ? Visibility.Collapsed : Visibility.Visible;
                    LoadingVisibility = Visibility.Collapsed;
                }));
            });
        }
        /// <summary>
        /// A null employee yields an empty list without a request, and the caller turns that into
        /// the no-assignment warning.
        /// </summary>
        private ObservableCollection<VAssignment> SearchVAssignments(BonusEmp emp)
        {
            ObservableCollection<VAssignment> vAssignments = new ObservableCollection<VAssignment>();
            if (emp != null)
            {
                Dictionary<string, string> reqDic = new Dictionary<string, string>()
                {
                    { "storeCode" ,StoreInfoSetting.StoreCode},
                    { "queryCode",emp.QueryCode},
                    { "empId",emp.EmpId.ToString()},
                    { "keyword" ,VAssignmentCondition},
                };
                Response<List<SEbCus>> response = StandApi.SinglePost<List<SEbCus>>("mod-eb-user.queryEbCusList", reqDic);
                if (response.Data != null)
                {
                    // Uses an index loop so that SortNumber can be the 1-based position in the
                    // server's order.
                    for (int i = 0; i < response.Data.Count; i++)
                    {
                        SEbCus ebCus = response.Data[i];
                        // Sex 1 maps to 男, 2 maps to 女, and any other value maps to "-".
                        string sex = "-";
                        if (ebCus.Sex == 1) { sex = "男"; }
                        else if (ebCus.Sex == 2) { sex = "女"; }

                        // CusFrom 4 is labelled 自拓客 whatever its GrantUser. Other customers are
                        // 已分配 when GrantUser is above zero and 未分配 otherwise. Example: CusFrom 2
                        // with GrantUser 0 gives 未分配.
                        string cusSource = "-";
                        if (ebCus.CusFrom == 4) { cusSource = "自拓客"; }
                        else { cusSource = ebCus.GrantUser > 0 ? "已分配" : "未分配"; }

                        // IsTourist is true only when GrantLock equals 1. OnManualDisCus leaves
                        // such rows out of manual distribution even when they are ticked.
                        vAssignments.Add(new VAssignment
                        {
                            SortNumber = i + 1,
                            RpsEmpName = string.IsNullOrWhiteSpace(ebCus.EmpName) ? "-" : ebCus.EmpName,
                            CusName = ebCus.CusName,
                            CusId = ebCus.CusId,
                            CusSex = sex,
                            CusPhone = ebCus.Phone,
                            TotalCost = ebCus.ConsumeAmount.ToDecimalData(),
                            TotalCusAmount = ebCus.ConsumeTimes,
                            CusSource = cusSource,
                            IsTourist = ebCus.GrantLock == 1
                        });
                    }
                }
            }
            return vAssignments;
        }
        /// <summary>
        /// 选择单个客户
        /// </summary>
        /// <param name="vAssignment"></param>
        private void OnSelectSingleVAgt(VAssignment vAssignment)
        {
            // Toggles one row, then brings the header box in line: ticked when all rows are
            // ticked, unticked otherwise. It writes the backing field and raises the change
            // directly, because the IsSelectAllVAgtChecked setter would rewrite every row and undo
            // a partial selection.
            if (vAssignment != null)
            {
                vAssignment.IsChecked = !vAssignment.IsChecked;
                if (VAssignments.All(s => s.IsChecked))
                {
                    if (!IsSelectAllVAgtChecked)
                    {
                        _isSelectAllVAgtChecked = true;
                        OnPropertyChanged("IsSelectAllVAgtChecked");
                    }
                }
                else
                {
                    if (IsSelectAllVAgtChecked)
                    {
                        _isSelectAllVAgtChecked = false;
                        OnPropertyChanged("IsSelectAllVAgtChecked");
                    }
                }
            }
        }
        /// <summary>
        /// 手工分配
        /// </summary>
        private void OnManualDisCus()
        {
            // Distribution needs at least one employee with a non-zero EmpId. If the list is
            // empty, or every entry has EmpId 0, the add-scheme prompt is shown and nothing else
            // happens.
            List<BonusEmp> clientBonusEmps = BonusEmps.Where(e => e.EmpId != 0).ToList();
            if (!clientBonusEmps.Any())
            {
                new MessageTipWindow("请先添加分红方案").ShowDialog();
            }
            else
            {
                // Only ticked rows that are not IsTourist go to the window. Example: three ticked
                // rows, one of them with GrantLock 1, pass two rows. If every ticked row is
                // locked, the second prompt is shown instead.
                List<VAssignment> effectiveVAssignments = VAssignments.Where(v => v.IsChecked && !v.IsTourist).ToList();
                if (effectiveVAssignments.Any())
                {
                    ManualDistributeWindow manualDistributeWindow = new ManualDistributeWindow(effectiveVAssignments);
                    bool? dialogResult = manualDistributeWindow.ShowDialog();
                    if (dialogResult == true)
                    {
                        // Clearing the keyword first means the reload starts from the first
                        // employee with no filter.
                        VAssignmentCondition = string.Empty;
                        LoadVAssignmentDatas();
                    }
                }
                else
                {
                    new MessageTipWindow("未选择任何非“自拓客”客户").ShowDialog();
                }
            }
        }
        #endregion

        #region 分红分析
        /// <summary>
        /// 加载分红分析
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="unit"></param>
        private void LoadBonusAnalysisDatas(int startTime, int unit, int num)
        {
            // Fetches the chart series, and then the per-employee table for its first point, on
            // the same worker. The table therefore opens on the first point the server returns.
            LoadingVisibility = Visibility.Visible;
            // Shared with BonusDataPoint_MouseLeftButtonDown. A point click made while this load
            // is pending causes this whole reply, chart included, to be dropped.
            var version = ++_bonusSearchVersion;
            Task.Factory.StartNew(() =>
            {
                List<BonusSummary> sums = SearchBonusAnalysises(startTime, unit, num);
                // sums.FirstOrDefault() is null for an empty series, and SearchEmpBonusSummaries
                // then returns an empty table without sending a request.
                ObservableCollection<EmpBonusSummary> empSums = SearchEmpBonusSummaries(sums.FirstOrDefault());
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    if (version != _bonusSearchVersion) { return; }
                    EmpBonusSummaries = empSums;
                    NoEbAnalysisWarnVisibility = EmpBonusSummaries.Any() ? Visibility.Collapsed : Visibility.Visible;

                    LoadingVisibility = Visibility.Collapsed;
                    // This is kept so that OnSizeChanged can rebuild the chart without calling the
                    // server again.
                    _backupBonusSummaries = sums;
                    CreateBonusLine(sums);
                }));
            });
        }
        /// <summary>
        /// Runs on the worker thread. Each point's Unit and Value are kept as Unit and SearchKey,
        /// so a clicked point can later ask for its own employee breakdown. A null Data gives an
        /// empty list.
        /// </summary>
        private List<BonusSummary> SearchBonusAnalysises(int startTime, int unit, int num)
        {
            List<BonusSummary> bonusSummaries = new List<BonusSummary>();
            Dictionary<string, string> reqDic = new Dictionary<string, string>()
            {
                { "storeCode" ,StoreInfoSetting.StoreCode},
                { "unix" , startTime.ToString()},
                { "unit" , unit.ToString()},
                { "num" ,num.ToString()}
            };
            Response<List<SBonusSummary>> response = StandApi.SinglePost<List<SBonusSummary>>("mod-eb-store.bonusSummaryChart", reqDic);
            if (response.Data != null)
            {
                foreach (SBonusSummary sum in response.Data)
                {
                    bonusSummaries.Add(new BonusSummary
                    {
                        TotalPerformance = sum.TotalConsumeAmount.ToDecimalData(),
                        TotalBonus = sum.TotalBonusAmount.ToDecimalData(),
                        XAxis = sum.Text,
                        Unit = sum.Unit,
                        SearchKey = sum.Value
                    });
                }
            }
            return bonusSummaries;
        }
        /// <summary>
        /// Asks for the employees behind one chart point, identified by its Unit and SearchKey. It
        /// returns an empty table for a null point or a null response.
        /// </summary>
        private ObservableCollection<EmpBonusSummary> SearchEmpBonusSummaries(BonusSummary summary)
        {
            ObservableCollection<EmpBonusSummary> empBonusSummaries = new ObservableCollection<EmpBonusSummary>();
            if (summary != null)
            {
                // Begin 0 and Over int.MaxValue request every row in one page. The paging object
                // is sent as a JSON string inside the form fields.
                Dictionary<string, string> reqDic = new Dictionary<string, string>()
                {
                    { "storeCode" ,StoreInfoSetting.StoreCode},
                    { "unit" , summary.Unit.ToString()},
                    { "value", summary.SearchKey},
                    { "params",new CallaLio.Service.AutoGen.Prod.SPagingParams{Begin=0,Over=int.MaxValue}.SerializerToJson()}
                };
                Response<CallaLio.Service.AutoGen.Prod.SPagingResult> response = StandApi.SinglePost<CallaLio.Service.AutoGen.Prod.SPagingResult>("mod-eb-store.empBonusSummaryChart", reqDic);
                if (response.Data != null)
                {
                    // The page payload Data is itself JSON and is deserialized into the employee
                    // rows. A null result skips the loop below.
                    List<SEmpBonusChart> sums = response.Data.Data.DeserializeFromJson<List<SEmpBonusChart>>();

                    string beginTime = string.Empty;
                    string overTime = string.Empty;
                    // The period bounds come from Extra and are copied onto every row for the
                    // detail window. A missing key leaves an empty string.
                    if (response.Data.Extra != null)
                    {
                        if (response.Data.Extra.ContainsKey("beginTime"))
                        {
                            beginTime = response.Data.Extra["beginTime"];
                        }
                        if (response.Data.Extra.ContainsKey("overTime"))
                        {
                            overTime = response.Data.Extra["overTime"];
                        }
                    }
                    if (sums != null)
                    {
                        for (int i = 0; i < sums.Count; i++)
                        {
                            SEmpBonusChart sum = sums[i];
                            empBonusSummaries.Add(new EmpBonusSummary
                            {
                                SortNumber = i + 1,
                                EmpName = sum.EmpName,
                                EmpId = sum.EmpId,
                                TotalPerformance = sum.TotalConsumeAmount.ToDecimalData(),
                                TotalBonus = sum.TotalBonusAmount.ToDecimalData(),
                                BeginTime = beginTime,
                                EndTime = overTime
                            });
                        }
                    }
                }
            }
            return empBonusSummaries;
        }
        /// <summary>
        /// 分红员工明细
        /// </summary>
        /// <param name="summary"></param>
        private void OnSearchBonusDetails(EmpBonusSummary summary)
        {
            // Opens the modal detail window for one employee row; the row carries the BeginTime
            // and EndTime of the period it belongs to.
            if (summary != null)
            {
                EbDetailWindow ebDetailWindow = new EbDetailWindow(summary);
                ebDetailWindow.ShowDialog();
            }
        }

        /// <summary>
        /// Builds a new chart on every call, with a performance line and a bonus line sharing the x
        /// labels. Both points of a slot are tagged with the same BonusSummary, so a click on
        /// either one loads that period's employees.
        /// </summary>
        private void CreateBonusLine(List<BonusSummary> summaries)
        {
            Chart chart = new Chart { BorderThickness = new Thickness(0, 0, 0, 0) };
            // With no data the chart stays empty but is still placed below, so an empty search
            // clears the previous lines.
            if (summaries.Any())
            {
                chart.ToolBarEnabled = false;
                chart.ScrollingEnabled = false;
                chart.View3D = false;

                DataSeries perSeries = new DataSeries
                {
                    AxisYType = AxisTypes.Primary,
                    ShowInLegend = false,
                    RenderAs = RenderAs.Line,
                    Color = Application.Current.FindResource("Color1") as SolidColorBrush,
                    ShadowEnabled = false,
                };
                DataSeries bonSeries = new DataSeries
                {
                    AxisYType = AxisTypes.Primary,
                    ShowInLegend = false,
                    RenderAs = RenderAs.Line,
                    Color = Application.Current.FindResource("Color28") as SolidColorBrush,
                    ShadowEnabled = false,
                };
                foreach (BonusSummary sum in summaries)
                {
                    // The tooltip is the amount followed by 元, a line break, then the label; the
                    // bonus point uses the same pattern with its own label.
                    DataPoint perDataPoint = new DataPoint
                    {
                        AxisXLabel = sum.XAxis,
                        MarkerColor = Application.Current.FindResource("Color1") as SolidColorBrush,
                        MarkerBorderThickness = new Thickness(0, 0, 0, 0),
                        YValue = (double)sum.TotalPerformance,
                        Color = Application.Current.FindResource("Color1") as SolidColorBrush,
                        ToolTipText = string.Format("{0}元{1}总业绩", sum.TotalPerformance, Environment.NewLine),
                        ShadowEnabled = false,
                        Tag = sum
                    };
                    // Handlers are attached to the points of this new chart, so a rebuild leaves
                    // the old points with the discarded chart.
                    perDataPoint.MouseLeftButtonDown += BonusDataPoint_MouseLeftButtonDown;

                    DataPoint bonDataPoint = new DataPoint
                    {
                        AxisXLabel = sum.XAxis,
                        MarkerColor = Application.Current.FindResource("Color28") as SolidColorBrush,
                        MarkerBorderThickness = new Thickness(0, 0, 0, 0),
                        YValue = (double)sum.TotalBonus,
                        Color = Application.Current.FindResource("Color28") as SolidColorBrush,
                        ToolTipText = string.Format("{0}元{1}总分红", sum.TotalBonus, Environment.NewLine),
                        ShadowEnabled = false,
                        Tag = sum
                    };
                    bonDataPoint.MouseLeftButtonDown += BonusDataPoint_MouseLeftButtonDown;

                    perSeries.DataPoints.Add(perDataPoint);
                    bonSeries.DataPoints.Add(bonDataPoint);
                }
                chart.Series.Add(perSeries);
                chart.Series.Add(bonSeries);
            }

            // Clearing first keeps a single bonus chart in the grid. Before OnLoaded the grid is
            // null and the built chart is not shown.
            if (_bonusChartGrid != null)
            {
                _bonusChartGrid.Children.Clear();
                _bonusChartGrid.Children.Add(chart);
            }
        }
        /// <summary>
        /// Loads only the employee table for the clicked point; the chart and _backupBonusSummaries
        /// stay as they are. Points whose Tag is not a BonusSummary are ignored.
        /// </summary>
        private void BonusDataPoint_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (sender is DataPoint)
            {
                DataPoint dataPoint = sender as DataPoint;
                object tag = dataPoint.Tag;
                if (tag is BonusSummary)
                {
                    LoadingVisibility = Visibility.Visible;
                    // Taking a new version here drops a pending range load's reply, and a later
                    // range load drops this one, so the table follows the most recent request.
                    var version = ++_bonusSearchVersion;
                    Task.Factory.StartNew(() =>
                    {
                        ObservableCollection<EmpBonusSummary> empSums = SearchEmpBonusSummaries(tag as BonusSummary);
                        Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            if (version != _bonusSearchVersion) { return; }
                            EmpBonusSummaries = empSums;
                            NoEbAnalysisWarnVisibility = EmpBonusSummaries.Any() ? Visibility.Collapsed : Visibility.Visible;
                            LoadingVisibility = Visibility.Collapsed;
                        }));
                    });
                }
            }
        }
        #endregion

        #region 回访设置
        /// <summary>
        /// 加载回访设置
        /// </summary>
        private void LoadVisitSettingDatas()
        {
            // Fetches services, the message template and the current settings on one worker, in
            // that order. _allServices must be set before SearchVisitSettings runs, because
            // SignDeletedService compares against it.
            LoadingVisibility = Visibility.Visible;
            Task.Factory.StartNew(() =>
            {
                _allServices = DomainDataHelper.GetServices();

                string msgTemplate = SearchMsgTemplate();

                ObservableCollection<VisitSetting> settings = SearchVisitSettings();

                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    // Services first receives the full list and is then narrowed by
                    // RemoveSettedServices. That narrowing reads VisitSettings, so it comes after
                    // VisitSettings is assigned.
                    Services = _allServices;
                    MsgTemplate = msgTemplate;
                    VisitSettings = settings;

                    RemoveSettedServices(_allServices);

                    NoServiceWarnVisibility = Services.Any() ? Visibility.Collapsed : Visibility.Visible;
                    NoVisitSettingWarnVisibility = VisitSettings.Any() ? Visibility.Collapsed : Visibility.Visible;
                    LoadingVisibility = Visibility.Collapsed;
                }));
            });
        }
        /// <summary>
        /// Marks a setting as deleted when no service in _allServices has its ServiceId. Example: a
        /// setting for service 12, checked against services 10 and 11, gets IsServiceDeleted true.
        /// </summary>
        private void SignDeletedService(ObservableCollection<VisitSetting> settings)
        {
            foreach (VisitSetting setting in settings)
            {
                setting.IsServiceDeleted = _allServices.All(s => s.Id != setting.ServiceId);
            }
        }
        /// <summary>
        /// Keeps only the services that have no visit setting, then renumbers OrderNumber from 1 in
        /// list order. Example: services A, B and C with a setting for B leave A and C, numbered 1
        /// and 2.
        /// </summary>
        private void RemoveSettedServices(ObservableCollection<Service> originalServices)
        {
            ObservableCollection<Service> newServices = new ObservableCollection<Service>();
            foreach (Service ser in originalServices)
            {
                if (VisitSettings.FirstOrDefault(s => s.ServiceId == ser.Id) == null)
                {
                    newServices.Add(ser);
                }
            }

            Services = newServices;
            for (int i = 0; i < Services.Count; i++)
            {
                Services[i].OrderNumber = i + 1;
            }
        }
        /// <summary>
        /// Runs on a worker thread. Cycle and push mode are matched against the options each
        /// VisitSetting offers; a server value with no matching option leaves that selection null.
        /// </summary>
        private ObservableCollection<VisitSetting> SearchVisitSettings()
        {
            ObservableCollection<VisitSetting> settings = new ObservableCollection<VisitSetting>();
            Dictionary<string, string> reqDic = new Dictionary<string, string>()
            {
                { "storeCode" ,StoreInfoSetting.StoreCode}
            };
            Response<List<SVisitModel>> response = StandApi.SinglePost<List<SVisitModel>>("mod-eb-visit.getEbItemSet", reqDic);
            if (response.Data != null)
            {
                foreach (SVisitModel model in response.Data)
                {
                    VisitSetting setting = new VisitSetting
                    {
                        ServiceId = model.Id,
                        ServiceName = model.ItemName
                    };
                    setting.SelectedRemindCycle = setting.RemindCycles.FirstOrDefault(c => c.Cycle == model.NotifyCycle);
                    setting.SelectedPushMode = setting.PushModes.FirstOrDefault(m => m.Mode == model.NotifyFlag);
                    settings.Add(setting);
                }
            }

            SignDeletedService(settings);

            // OrderBy on the bool puts false first, so settings for deleted services go to the
            // bottom. The sort is stable, so the server order holds within each group.
            settings = new ObservableCollection<VisitSetting>(settings.OrderBy(s => s.IsServiceDeleted));
            return settings;
        }
        /// <summary>
        /// Asks for templates with dType 41. It returns the first template's content, or an empty
        /// string when none come back.
        /// </summary>
        private string SearchMsgTemplate()
        {
            Dictionary<string, string> reqDic = new Dictionary<string, string>()
            {
                { "dType" ,41.ToString() },
            };
            Response<List<CallaLio.Service.AutoGen.Obravan.SSmsTemplate>> response = StandApi.SinglePost<List<CallaLio.Service.AutoGen.Obravan.SSmsTemplate>>("sms.getTmpSmsTpl", reqDic);
            if (response.Data != null && response.Data.Any())
            {
                return response.Data[0].Template_Content;
            }
            return string.Empty;
        }
        /// <summary>
        /// Filters on the UI thread from the cached _allServices, with no server call. After
        /// trimming, input made only of letters and digits is matched against FirstLetters and
        /// anything else against Name, both as a case-insensitive substring.
        /// </summary>
        private void OnSearchService()
        {
            if (!string.IsNullOrWhiteSpace(ServiceSearchCondition))
            {
                // Example: " ab " trims to ab and matches a service whose FirstLetters contain AB.
                // Input such as "a b", or any Chinese character, goes to the Name match instead.
                if (Regex.IsMatch(ServiceSearchCondition.Trim(), "^[0-9A-Za-z]+$"))
                {
                    Services = new ObservableCollection<Service>(_allServices.Where(g => g.FirstLetters.ToUpper().Contains(ServiceSearchCondition.Trim().ToUpper())));
                }
                else
                {
                    Services = new ObservableCollection<Service>(_allServices.Where(g => g.Name.ToUpper().Contains(ServiceSearchCondition.Trim().ToUpper())));
                }
            }
            else
            {
                Services = new ObservableCollection<Service>(_allServices);
            }

            // Removes the matches that already have a visit setting and renumbers the rest from 1.
            RemoveSettedServices(Services);

            NoServiceWarnVisibility = Services.Any() ? Visibility.Collapsed : Visibility.Visible;
        }
        /// <summary>
        /// Sends the row's cycle, push mode and service, then reloads all settings on the same
        /// worker. SelectedRemindCycle and SelectedPushMode must both be chosen before saving,
        /// since their Cycle and Mode are read.
        /// </summary>
        private void OnSaveVisitSettting(VisitSetting visitSetting)
        {
            if (visitSetting != null)
            {
                LoadingVisibility = Visibility.Visible;
                Task.Factory.StartNew(() =>
                {
                    Dictionary<string, string> reqDic = new Dictionary<string, string>()
                    {
                        { "storeCode" ,StoreInfoSetting.StoreCode },
                        { "cycle" ,visitSetting.SelectedRemindCycle.Cycle.ToString() },
                        { "notifyFlag" ,visitSetting.SelectedPushMode.Mode.ToString() },
                        { "itemId" ,visitSetting.ServiceId.ToString() },
                        { "itemName" ,visitSetting.ServiceName},
                        { "itemKind" , 2.ToString() }
                    };

                    StandApi.SinglePost<CallaLio.Service.AutoGen.Report.Result>("mod-eb-visit.saveEbItemSet", reqDic);

                    ObservableCollection<VisitSetting> setting = SearchVisitSettings();
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        // The search box is cleared and Services is rebuilt from _allServices, so
                        // the service list matches the reloaded settings rather than the earlier
                        // filter.
                        ServiceSearchCondition = string.Empty;
                        VisitSettings = setting;
                        RemoveSettedServices(_allServices);
                        NoVisitSettingWarnVisibility = VisitSettings.Any() ? Visibility.Collapsed : Visibility.Visible;
                        LoadingVisibility = Visibility.Collapsed;
                    }));
                });
            }
        }

        /// <summary>
        /// A row that was added but never saved is removed, and its service is offered again in
        /// Services. An existing row leaves edit mode and gets back the push mode and cycle from
        /// the snapshot taken in OnEditVisitSettting.
        /// </summary>
        private void OnCancelVisitSettting(VisitSetting visitSetting)
        {
            if (visitSetting != null)
            {
                if (visitSetting.IsAdd)
                {
                    VisitSettings.Remove(visitSetting);

                    Service service = _allServices.FirstOrDefault(s => s.Id == visitSetting.ServiceId);
                    if (service != null)
                    {
                        Services.Add(service);
                    }
                }
                else
                {
                    // When there is no snapshot for this row, nothing is restored and the row
                    // stays as it is.
                    if (_backupVisitSettings.TryGetValue(visitSetting, out VisitSetting backupVisitSetting))
                    {
                        visitSetting.EditVisibility = Visibility.Collapsed;
                        visitSetting.ShowVisibility = Visibility.Visible;

                        visitSetting.SelectedPushMode = backupVisitSetting.SelectedPushMode;
                        visitSetting.SelectedRemindCycle = backupVisitSetting.SelectedRemindCycle;

                        _backupVisitSettings.Remove(visitSetting);
                    }
                }
                NoVisitSettingWarnVisibility = VisitSettings.Any() ? Visibility.Collapsed : Visibility.Visible;
            }
        }
        private void OnEditVisitSettting(VisitSetting visitSetting)
        {
            if (visitSetting != null)
            {
                // A row whose service is gone from _allServices cannot be edited; a message is
                // shown instead.
                if (visitSetting.IsServiceDeleted)
                {
                    new MessageTipWindow("回访设置对应的服务已经删除，不可编辑").ShowDialog();
                }
                else
                {
                    // Each row in edit keeps its own snapshot, so cancel restores that row's values.
                    _backupVisitSettings[visitSetting] = DeepClone.DeepCopy(visitSetting);

                    visitSetting.EditVisibility = Visibility.Visible;
                    visitSetting.ShowVisibility = Visibility.Collapsed;
                }
            }
        }
        private void OnDeleteVisitSettting(VisitSetting visitSetting)
        {
            if (visitSetting != null)
            {
                // The delete is sent only when the user confirms with a true result. It passes the
                // row's ServiceId as id, then reloads settings and services on the same worker,
                // like the save path.
                ConfirmTipWindow confirmTipWindow = new ConfirmTipWindow("删除后将不再提醒该项目的推送通知", true, 360, 150);
                bool? dialogResult = confirmTipWindow.ShowDialog();
                if (dialogResult == true)
                {
                    LoadingVisibility = Visibility.Visible;
                    Task.Factory.StartNew(() =>
                    {
                        Dictionary<string, string> reqDic = new Dictionary<string, string>()
                        {
                            { "storeCode" ,StoreInfoSetting.StoreCode },
                            { "id" ,visitSetting.ServiceId.ToString() }
                        };
                        Response<CallaLio.Service.AutoGen.Report.Result> response = StandApi.SinglePost<CallaLio.Service.AutoGen.Report.Result>("mod-eb-visit.deleteEbItemSet", reqDic);

                        ObservableCollection<VisitSetting> setting = SearchVisitSettings();
                        Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            ServiceSearchCondition = string.Empty;
                            VisitSettings = setting;
                            RemoveSettedServices(_allServices);
                            NoVisitSettingWarnVisibility = VisitSettings.Any() ? Visibility.Collapsed : Visibility.Visible;
                            LoadingVisibility = Visibility.Collapsed;
                        }));
                    });
                }
            }
        }
        /// <summary>
        /// Adds a draft row for SelectedService at the top of VisitSettings, already in edit mode
        /// and marked IsAdd, and takes the service out of Services. A null selection, or a service
        /// that already has a row, is ignored. Nothing reaches the server until the row is saved.
        /// </summary>
        public void OnAddVisitService()
        {
            if (SelectedService != null)
            {
                if (VisitSettings.FirstOrDefault(s => s.ServiceId == SelectedService.Id) == null)
                {
                    VisitSettings.Insert(0, new VisitSetting { IsAdd = true, ServiceName = SelectedService.Name, ServiceId = SelectedService.Id, EditVisibility = Visibility.Visible, ShowVisibility = Visibility.Collapsed });
                    NoVisitSettingWarnVisibility = Visibility.Collapsed;

                    Services.Remove(SelectedService);
                }
            }
        }
        private void OnShowVisitMsgTemplate()
        {
            IsMsgTemplateOpened = true;
        }
        #endregion

        #region 回访分析
        /// <summary>
        /// 加载回访量
        /// </summary>
        /// <param name="type"></param>
        private void LoadVisitDatas(int type)
        {
            // Fetches the columns for the range, then the employee table for the first column's
            // VisitTime, on one worker. With no columns the table is empty and no detail request
            // is made.
            LoadingVisibility = Visibility.Visible;
            // Shared with VisitDataPoint_MouseLeftButtonDown, so a column click made while this
            // load is pending causes this whole reply, chart included, to be dropped.
            var version = ++_visitSearchVersion;
            Task.Factory.StartNew(() =>
            {
                List<VisitSummary> chartRecords = SearchVisitRecords(type);

                ObservableCollection<EmpVisitSummary> empRecords = new ObservableCollection<EmpVisitSummary>();
                if (chartRecords.Any())
                {
                    empRecords = SearchEmpVisitSummaries(chartRecords[0].VisitTime);
                }

                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    if (version != _visitSearchVersion) { return; }
                    // Cached before drawing, so OnSizeChanged redraws the data that was actually
                    // accepted.
                    _backupVisitSummaries = chartRecords;
                    CreateVisitColumn(chartRecords);

                    EmpVisitSummaries = empRecords;
                    NoVisitWarnVisibility = EmpVisitSummaries.Any() ? Visibility.Collapsed : Visibility.Visible;

                    LoadingVisibility = Visibility.Collapsed;
                }));
            });
        }
        /// <summary>
        /// Runs on the worker thread. StayCount, AlreadyCount and NotCount become the should, done
        /// and not-done amounts of one slot. VisitTime is kept so that slot's employees can be
        /// requested.
        /// </summary>
        private List<VisitSummary> SearchVisitRecords(int type)
        {
            List<VisitSummary> returnDatas = new List<VisitSummary>();
            Dictionary<string, string> reqDic = new Dictionary<string, string>()
            {
                {  "storeCode" ,StoreInfoSetting.StoreCode },
                {  "dType" , type.ToString() }
            };
            Response<List<SVisitModel>> response = StandApi.SinglePost<List<SVisitModel>>("mod-eb-visit.getVisitStatistics", reqDic);
            if (response.Data != null)
            {
                foreach (SVisitModel model in response.Data)
                {
                    returnDatas.Add(new VisitSummary
                    {
                        ShouldAmount = model.StayCount,
                        NotAmount = model.NotCount,
                        FactAmount = model.AlreadyCount,
                        XAxis = model.DayTime,
                        VisitTime = model.VisitTime
                    });
                }
            }
            return returnDatas;
        }
        private ObservableCollection<EmpVisitSummary> SearchEmpVisitSummaries(int visitTime)
        {
            ObservableCollection<EmpVisitSummary> empRecords = new ObservableCollection<EmpVisitSummary>();

            // Reads the range from the checkboxes when the worker runs, giving 0 when neither is
            // ticked. The value is stored in each row's VType for the detail window and is not
            // sent in this request.
            int type = 0;
            if (IsVisitSevenChecked)
            {
                type = 2;
            }
            else if (IsVisitThirtyChecked)
            {
                type = 3;
            }

            Dictionary<string, string> reqDic = new Dictionary<string, string>()
            {
                {  "storeCode" ,StoreInfoSetting.StoreCode },
                {  "unix" ,visitTime.ToString()}
            };
            Response<List<SVisitModel>> response = StandApi.SinglePost<List<SVisitModel>>("mod-eb-visit.visitStatisticsDetailed", reqDic);
            if (response.Data != null)
            {
                for (int i = 0; i < response.Data.Count; i++)
                {
                    SVisitModel model = response.Data[i];
                    empRecords.Add(new EmpVisitSummary
                    {
                        SortNumber = (i + 1),
                        EmpName = model.EmpName,
                        EmpId = model.EmpId,
                        ShouldAmount = model.StayCount,
                        FactAmount = model.AlreadyCount,
                        NotAmount = model.NotCount,
                        VType = type,
                        VisitTime = model.VisitTime
                    });
                }
            }
            return empRecords;
        }
        /// <summary>
        /// 员工回访量
        /// </summary>
        /// <param name="summary"></param>
        private void OnSearchVisitDetails(EmpVisitSummary summary)
        {
            if (summary != null)
            {
                // Opens the modal per-employee visit window; the row carries VType and VisitTime
                // for the range and slot it came from.
                VisitDetailWindow visitDetailWindow = new VisitDetailWindow(summary);
                visitDetailWindow.ShowDialog();
            }
        }

        /// <summary>
        /// Draws three column series per slot: the should, done and not-done amounts. Each point is
        /// labelled with its count and tagged with the slot's VisitTime for clicks. Unlike the
        /// bonus chart, scrolling is on.
        /// </summary>
        private void CreateVisitColumn(List<VisitSummary> summaries)
        {
            Chart chart = new Chart { BorderThickness = new Thickness(0, 0, 0, 0) };
            chart.Series.Clear();
            chart.Titles.Clear();
            chart.AxesY.Clear();
            if (summaries.Any())
            {
                chart.ToolBarEnabled = false;
                chart.ScrollingEnabled = true;
                chart.View3D = false;

                DataSeries shouldSeries = new DataSeries
                {
                    AxisYType = AxisTypes.Primary,
                    ShowInLegend = false,
                    RenderAs = RenderAs.Column,
                    Color = Application.Current.FindResource("Color1") as SolidColorBrush,
                    ShadowEnabled = false
                };
                DataSeries factSeries = new DataSeries
                {
                    AxisYType = AxisTypes.Primary,
                    ShowInLegend = false,
                    RenderAs = RenderAs.Column,
                    Color = Application.Current.FindResource("Color11") as SolidColorBrush,
                    ShadowEnabled = false
                };
                DataSeries notSeries = new DataSeries
                {
                    AxisYType = AxisTypes.Primary,
                    ShowInLegend = false,
                    RenderAs = RenderAs.Column,
                    Color = Application.Current.FindResource("Color28") as SolidColorBrush,
                    ShadowEnabled = false
                };
                foreach (VisitSummary summary in summaries)
                {
                    DataPoint shouldPoint = new DataPoint
                    {
                        AxisXLabel = summary.XAxis,
                        YValue = (double)summary.ShouldAmount,
                        Color = Application.Current.FindResource("Color1") as SolidColorBrush,
                        LabelEnabled = true,
                        LabelText = summary.ShouldAmount.ToString(),
                        ToolTipText = string.Format("应回访数：{0}", summary.ShouldAmount),
                        ShadowEnabled = false,
                        Tag = summary.VisitTime
                    };
                    DataPoint factPoint = new DataPoint
                    {
                        AxisXLabel = summary.XAxis,
                        YValue = (double)summary.FactAmount,
                        Color = Application.Current.FindResource("Color11") as SolidColorBrush,
                        LabelEnabled = true,
                        LabelText = summary.FactAmount.ToString(),
                        ToolTipText = string.Format("已回访数：{0}", summary.FactAmount),
                        ShadowEnabled = false,
                        Tag = summary.VisitTime
                    };
                    DataPoint notPoint = new DataPoint
                    {
                        AxisXLabel = summary.XAxis,
                        YValue = (double)summary.NotAmount,
                        Color = Application.Current.FindResource("Color28") as SolidColorBrush,
                        LabelEnabled = true,
                        LabelText = summary.NotAmount.ToString(),
                        ToolTipText = string.Format("未回访数：{0}", summary.NotAmount),
                        ShadowEnabled = false,
                        Tag = summary.VisitTime
                    };

                    notPoint.MouseLeftButtonDown += VisitDataPoint_MouseLeftButtonDown;
                    factPoint.MouseLeftButtonDown += VisitDataPoint_MouseLeftButtonDown;
                    shouldPoint.MouseLeftButtonDown += VisitDataPoint_MouseLeftButtonDown;

                    shouldSeries.DataPoints.Add(shouldPoint);
                    factSeries.DataPoints.Add(factPoint);
                    notSeries.DataPoints.Add(notPoint);
                }
                chart.Series.Add(shouldSeries);
                chart.Series.Add(factSeries);
                chart.Series.Add(notSeries);
            }
            // Point width 3 is set only for the seven-day range, using the flag as it stands at
            // draw time.
            if (IsVisitSevenChecked) { chart.DataPointWidth = 3; }


            if (_visitChartGrid != null)
            {
                _visitChartGrid.Children.Clear();
                _visitChartGrid.Children.Add(chart);
            }
        }
        private void VisitDataPoint_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (sender is DataPoint)
            {
                DataPoint dataPoint = sender as DataPoint;
                // The tag is the VisitTime int stored by CreateVisitColumn, unboxed here. Only the
                // employee table reloads; the chart stays as it is.
                int visitTime = (int)dataPoint.Tag;

                LoadingVisibility = Visibility.Visible;
                // Taking a new version here drops a pending range load's reply, and a later range
                // load drops this one, so the table follows the most recent request.
                var version = ++_visitSearchVersion;
                Task.Factory.StartNew(() =>
                {
                    ObservableCollection<EmpVisitSummary> empRecords = SearchEmpVisitSummaries(visitTime);
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        if (version != _visitSearchVersion) { return; }
                        EmpVisitSummaries = empRecords;
                        NoVisitWarnVisibility = EmpVisitSummaries.Any() ? Visibility.Collapsed : Visibility.Visible;

                        LoadingVisibility = Visibility.Collapsed;
                    }));
                });
            }
        }
        #endregion
    }
}
