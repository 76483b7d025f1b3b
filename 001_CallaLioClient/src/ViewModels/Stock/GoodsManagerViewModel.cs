/*
 * A view model for a three-tab consumables screen. Tab 0 pairs store services with the goods they
 * use, tab 1 lists goods requests and lets staff approve or refuse them, and tab 2 shows
 * per-employee consumption evaluations. Changing SelectedTabIndex reloads that tab. Each loader
 * does its remote work on a Task.Factory thread, then applies the results to bound properties
 * through Application.Current.Dispatcher.BeginInvoke. LoadingVisibility is shared by all tabs, and
 * the request and evaluation searches stamp each run with a version counter so only the latest
 * reply reaches the list. Delete, approve and the detail dialogs call the service directly in the
 * command handler and reload on success.
 */
using CallaLio.Client.Bases;
using CallaLio.Client.Commons.Settings;
using CallaLio.Client.Commons.Utils.Date;
using CallaLio.Client.Commons.Utils.Serializer;
using CallaLio.Client.Controls.Windows;
using CallaLio.Client.Models.Stock;
using CallaLio.Client.Models.StoreManager;
using CallaLio.Client.ViewModels.Common;
using CallaLio.Client.Views.Stock;
using CallaLio.Service;
using CallaLio.Service.AutoGen.Obravan;
using CallaLio.Service.AutoGen.Prod;
using Microsoft.Practices.Prism.Commands;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;

namespace CallaLio.Client.ViewModels.Stock
{
    using Service = CallaLio.Client.Models.StoreManager.Service;
    using Result = CallaLio.Service.AutoGen.Obravan.Result;

    /// <summary>
    /// 领用维护 viewmodel
    /// </summary>
    public class GoodsManagerViewModel : BindableBase
    {
        /// <summary>
        /// 获取或设置 加载框显示状态
        /// </summary>
        private Visibility _loadingVisibility;
        /// <summary>
        /// 获取或设置 加载框显示状态
        /// </summary>
        public Visibility LoadingVisibility
        {
            get
            {
                return _loadingVisibility;
            }
            set
            {
                // Shared by every tab's loaders: each one sets it to Visible when it starts and to
                // Collapsed when it applies its results. The value on screen therefore reflects
                // whichever load last did either.
                SetProperty(ref _loadingVisibility, value);
            }
        }


        /// <summary>
        /// 获取或设置 当前选择的选项卡
        /// </summary>
        private int _selectedTabIndex;
        /// <summary>
        /// 获取或设置 当前选择的选项卡
        /// </summary>
        public int SelectedTabIndex
        {
            get
            {
                return _selectedTabIndex;
            }
            set
            {
                // The branches below run whether or not SetProperty reports a change, so choosing
                // the same tab again still reloads it. Index 0 reloads service settings, 1 resets
                // filters and reloads requests, 2 reloads evaluations, and any other index is only
                // stored.
                SetProperty(ref _selectedTabIndex, value);
                if (value == 0)
                {
                    LoadSettingDatas();
                }
                else if (value == 1)
                {
                    LoadRecDatas();
                }
                else if (value == 2)
                {
                    LoadEstDatas();
                }
            }
        }

        #region 服务设置

        /// <summary>
        /// 获取所有可选的服务
        /// </summary>
        private ObservableCollection<Service> _allServices;

        /// <summary>
        /// 获取或设置 当前搜索条件
        /// </summary>
        private string _serviceSetCondition;
        /// <summary>
        /// 获取或设置 当前搜索条件
        /// </summary>
        public string ServiceSetCondition
        {
            get
            {
                return _serviceSetCondition;
            }
            set
            {
                // Setting the text filters nothing by itself. Filtering happens only when
                // SearchSetServicesCommand runs OnSerachSetServices, and LoadSettingDatas clears
                // this back to empty on every reload.
                SetProperty(ref _serviceSetCondition, value);
            }
        }

        /// <summary>
        /// 获取或设置 未设置耗材的服务
        /// </summary>
        private ObservableCollection<Service> _setServices;
        /// <summary>
        /// 获取或设置 未设置耗材的服务
        /// </summary>
        public ObservableCollection<Service> SetServices
        {
            get
            {
                return _setServices;
            }
            set
            {
                // RemoveSettedServices replaces this collection wholesale rather than editing it
                // in place, so after each load or search the bound list is a fresh collection with
                // OrderNumber counted from 1.
                SetProperty(ref _setServices, value);
            }
        }

        /// <summary>
        /// 获取或设置 当前选择的服务
        /// </summary>
        private Service _selectedSetService;
        /// <summary>
        /// 获取或设置 当前选择的服务
        /// </summary>
        public Service SelectedSetService
        {
            get
            {
                return _selectedSetService;
            }
            set
            {
                // Read by AddSetService. Changing it starts no load or search.
                SetProperty(ref _selectedSetService, value);
            }
        }

        /// <summary>
        /// 获取或设置 已设置耗材的服务
        /// </summary>
        private ObservableCollection<ServiceSetting> _settedServices;
        /// <summary>
        /// 获取或设置 已设置耗材的服务
        /// </summary>
        public ObservableCollection<ServiceSetting> SettedServices
        {
            get
            {
                return _settedServices;
            }
            set
            {
                // Assigned only in the dispatcher callback of LoadSettingDatas.
                // RemoveSettedServices and RefreshStates both read it, so it must be set before
                // either of them runs.
                SetProperty(ref _settedServices, value);
            }
        }

        /// <summary>
        /// 获取或设置 未设置服务提示框显示状态
        /// </summary>
        private Visibility _noSetSerWarnVisibility;
        /// <summary>
        /// 获取或设置 未设置服务提示框显示状态
        /// </summary>
        public Visibility NoSetSerWarnVisibility
        {
            get
            {
                return _noSetSerWarnVisibility;
            }
            set
            {
                // Set by RefreshStates: Visible when SetServices is empty, Collapsed otherwise.
                SetProperty(ref _noSetSerWarnVisibility, value);
            }
        }

        /// <summary>
        /// 获取或设置 已设置服务提示框显示状态
        /// </summary>
        private Visibility _noSettedSerWarnVisibility;
        /// <summary>
        /// 获取或设置 已设置服务提示框显示状态
        /// </summary>
        public Visibility NoSettedSerWarnVisibility
        {
            get
            {
                return _noSettedSerWarnVisibility;
            }
            set
            {
                // Set by RefreshStates: Visible when SettedServices is empty, Collapsed otherwise.
                SetProperty(ref _noSettedSerWarnVisibility, value);
            }
        }

        /// <summary>
        /// 搜索服务
        /// </summary>
        public DelegateCommand SearchSetServicesCommand { get; set; }
        #endregion

        #region 领用申请
        /// <summary>
        /// 获取或设置 申请状态
        /// </summary>
        private ObservableCollection<Category> _recStates;
        /// <summary>
        /// 获取或设置 申请状态
        /// </summary>
        public ObservableCollection<Category> RecStates
        {
            get
            {
                return _recStates;
            }
            set
            {
                // Rebuilt by LoadRecDatas each time tab 1 opens, with Ids 1, 50 and 100. These are
                // the same codes that SearchGoodsRecs maps back from CheckStatus.
                SetProperty(ref _recStates, value);
            }
        }

        /// <summary>
        /// 获取或设置 当前选择的申请状态
        /// </summary>
        private Category _selectedState;
        /// <summary>
        /// 获取或设置 当前选择的申请状态
        /// </summary>
        public Category SelectedState
        {
            get
            {
                return _selectedState;
            }
            set
            {
                SetProperty(ref _selectedState, value);
                // A null selection is stored without searching. LoadRecDatas writes the backing
                // field directly, so its reset to the first state does not start a search of its
                // own.
                if (value != null)
                {
                    OnSearchGoodsRecs();
                }
            }
        }

        /// <summary>
        /// 获取或设置 开始时间
        /// </summary>
        private DateTime? _startTime;
        /// <summary>
        /// 获取或设置 开始时间
        /// </summary>
        public DateTime? StartTime
        {
            get
            {
                return _startTime;
            }
            set
            {
                SetProperty(ref _startTime, value);
                // If the new start is later than the end, or no end is set, the end is pulled up
                // to the start so the range never inverts. That nested EndTime set sees equal
                // values, so it does not bounce back, but it starts one search and this setter
                // then starts another. The version counter in OnSearchGoodsRecs keeps only the
                // second reply. A cleared (null) value still searches, sending "0" for the start
                // date.
                if (value.HasValue && (!EndTime.HasValue || value.Value > EndTime.Value))
                {
                    EndTime = value;
                }
                OnSearchGoodsRecs();
            }
        }

        /// <summary>
        /// 获取或设置 结束时间
        /// </summary>
        private DateTime? _endTime;
        /// <summary>
        /// 获取或设置 结束时间
        /// </summary>
        public DateTime? EndTime
        {
            get
            {
                return _endTime;
            }
            set
            {
                SetProperty(ref _endTime, value);
                // Mirror of StartTime. An end earlier than the start, or set while no start
                // exists, pulls the start back to it. The nested StartTime set sees equal values,
                // searches once, and then this setter searches again. Clearing the end still
                // searches.
                if (value.HasValue && (!StartTime.HasValue || value.Value < StartTime.Value))
                {
                    StartTime = value;
                }
                OnSearchGoodsRecs();
            }
        }

        /// <summary>
        /// 获取或设置 领用人集合
        /// </summary>
        private ObservableCollection<Employee> _recEmps;
        /// <summary>
        /// 获取或设置 领用人集合
        /// </summary>
        public ObservableCollection<Employee> RecEmps
        {
            get
            {
                return _recEmps;
            }
            set
            {
                // The first entry is the placeholder with Id 0 that LoadRecDatas inserts. When it
                // is selected, SearchGoodsRecs sends operatorId "0".
                SetProperty(ref _recEmps, value);
            }
        }

        /// <summary>
        /// 获取或设置 当前选择的领用人
        /// </summary>
        private Employee _selectedRecEmp;
        /// <summary>
        /// 获取或设置 当前选择的领用人
        /// </summary>
        public Employee SelectedRecEmp
        {
            get
            {
                return _selectedRecEmp;
            }
            set
            {
                SetProperty(ref _selectedRecEmp, value);
                // Assigning this in LoadRecDatas is what starts the first search after tab 1
                // opens. A null value is stored without searching.
                if (value != null)
                {
                    OnSearchGoodsRecs();
                }
            }
        }

        /// <summary>
        /// 获取或设置 领用申请集合
        /// </summary>
        private ObservableCollection<GoodsRec> _goodsRecs;
        /// <summary>
        /// 获取或设置 领用申请集合
        /// </summary>
        public ObservableCollection<GoodsRec> GoodsRecs
        {
            get
            {
                return _goodsRecs;
            }
            set
            {
                // Replaced only by the newest OnSearchGoodsRecs reply and never edited in place.
                // Approving or refusing reloads it from the server.
                SetProperty(ref _goodsRecs, value);
            }
        }

        /// <summary>
        /// Raised on every fresh request search so that a reply of an earlier search is dropped.
        /// </summary>
        private int _recSearchVersion;

        /// <summary>
        /// 获取或设置 领用申请提示框显示状态
        /// </summary>
        private Visibility _noRecGoodsWarnVisibility;
        /// <summary>
        /// 获取或设置 领用申请提示框显示状态
        /// </summary>
        public Visibility NoRecGoodsWarnVisibility
        {
            get
            {
                return _noRecGoodsWarnVisibility;
            }
            set
            {
                SetProperty(ref _noRecGoodsWarnVisibility, value);
            }
        }

        /// <summary>
        /// 拒绝申请
        /// </summary>
        public DelegateCommand<GoodsRec> RefuseApplyCommand { get; set; }
        /// <summary>
        /// 同意申请
        /// </summary>
        public DelegateCommand<GoodsRec> AgreeApplyCommand { get; set; }
        #endregion

        #region 耗材评估
        /// <summary>
        /// 获取或设置 评估员工集合
        /// </summary>
        private ObservableCollection<EstEmp> _estEmps;
        /// <summary>
        /// 获取或设置 评估员工集合
        /// </summary>
        public ObservableCollection<EstEmp> EstEmps
        {
            get
            {
                return _estEmps;
            }
            set
            {
                // Filled by LoadEstDatas from SearchEstEmps. An empty result makes
                // NoEstEmpWarnVisibility show.
                SetProperty(ref _estEmps, value);
            }
        }

        /// <summary>
        /// 获取或设置 当前选择的评估员工
        /// </summary>
        private EstEmp _selectedEstEmp;
        /// <summary>
        /// 获取或设置 当前选择的评估员工
        /// </summary>
        public EstEmp SelectedEstEmp
        {
            get
            {
                return _selectedEstEmp;
            }
            set
            {
                SetProperty(ref _selectedEstEmp, value);
                // Each non-null selection runs SearchGoodsEsts, which reads this property again on
                // its worker thread to build operatorId. Null is stored without a search, so
                // GoodsEsts keeps its previous contents.
                if (value != null)
                {
                    SearchGoodsEsts();
                }
            }
        }

        /// <summary>
        /// 获取或设置 耗材评估集合
        /// </summary>
        private ObservableCollection<GoodsEst> _goodsEsts;
        /// <summary>
        /// 获取或设置 耗材评估集合
        /// </summary>
        public ObservableCollection<GoodsEst> GoodsEsts
        {
            get
            {
                return _goodsEsts;
            }
            set
            {
                SetProperty(ref _goodsEsts, value);
            }
        }

        /// <summary>
        /// Raised on every fresh evaluation search so that a reply of an earlier search is dropped.
        /// </summary>
        private int _estSearchVersion;

        /// <summary>
        /// 获取或设置 耗材评估提示框显示状态
        /// </summary>
        private Visibility _noEstGoodsWarnVisibility;
        /// <summary>
        /// 获取或设置 耗材评估提示框显示状态
        /// </summary>
        public Visibility NoEstGoodsWarnVisibility
        {
            get
            {
                return _noEstGoodsWarnVisibility;
            }
            set
            {
                SetProperty(ref _noEstGoodsWarnVisibility, value);
            }
        }

        /// <summary>
        /// 获取或设置 评估员工提示框显示状态
        /// </summary>
        private Visibility _noEstEmpWarnVisibility;
        /// <summary>
        /// 获取或设置 评估员工提示框显示状态
        /// </summary>
        public Visibility NoEstEmpWarnVisibility
        {
            get
            {
                return _noEstEmpWarnVisibility;
            }
            set
            {
                SetProperty(ref _noEstEmpWarnVisibility, value);
            }
        }

        /// <summary>
        /// 删除已设置的服务耗材
        /// </summary>
        public DelegateCommand<ServiceSetting> DeleteServiceCommand { get; set; }
        /// <summary>
        /// 编辑已设置的服务耗材
        /// </summary>
        public DelegateCommand<ServiceSetting> EditServiceCommand { get; set; }
        #endregion

        /// <summary>
        /// 实例化
        /// </summary>
        public GoodsManagerViewModel()
        {
            // _selectedTabIndex starts at 0, which matches the settings tab loaded here. The
            // background fetch this starts uses none of the commands, so they can be created
            // afterwards.
            LoadSettingDatas();
            InitCommands();
        }

        /// <summary>
        /// 初始化命令
        /// </summary>
        private void InitCommands()
        {
            // Delete and edit receive the ServiceSetting row as the command parameter, and refuse
            // and agree receive the GoodsRec row. Each of those four handlers does nothing when
            // the parameter is null.
            DeleteServiceCommand = new DelegateCommand<ServiceSetting>(OnDeleteService);
            EditServiceCommand = new DelegateCommand<ServiceSetting>(OnEditService);
            SearchSetServicesCommand = new DelegateCommand(OnSerachSetServices);
            RefuseApplyCommand = new DelegateCommand<GoodsRec>(OnRefuseApply);
            AgreeApplyCommand = new DelegateCommand<GoodsRec>(OnAgreeApply);
        }

        /// <summary>
        /// 加载设置列表
        /// </summary>
        private void LoadSettingDatas()
        {
            // The indicator is collapsed only inside the dispatcher callback below, after both
            // lists and the warnings are in place.
            LoadingVisibility = Visibility.Visible;
            // Cleared so that the reloaded SetServices, which holds every unconfigured service, is
            // not paired with a stale search text in the box.
            ServiceSetCondition = string.Empty;
            Task.Factory.StartNew(() =>
            {
                // _allServices must be filled before SearchSettedServices runs, because that
                // method compares each configured service against it to decide IsUsing.
                _allServices = DomainDataHelper.GetServices();
                var settedSers = SearchSettedServices();

                // Bound collections are only assigned on the UI dispatcher. The worker thread just
                // builds the data.
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                   {
                       SettedServices = settedSers;
                       // SetServices is first a copy of every service. RemoveSettedServices then
                       // swaps it for only those absent from SettedServices, numbered from 1,
                       // which is why SettedServices is assigned on the line before.
                       SetServices = new ObservableCollection<Service>(_allServices);
                       RemoveSettedServices(SetServices.ToList());
                       // Runs last so both warnings reflect the final lists.
                       RefreshStates();
                       LoadingVisibility = Visibility.Collapsed;
                   }));
            });
        }

        /// <summary>
        /// 搜索已设置的服务及耗材
        /// </summary>
        /// <returns>已设置的服务及耗材</returns>
        private ObservableCollection<ServiceSetting> SearchSettedServices()
        {
            ObservableCollection<ServiceSetting> settedServices = new ObservableCollection<ServiceSetting>();
            // The paging window from 0 to int.MaxValue asks for every row in a single page, with
            // serviceId sent as "0".
            Dictionary<string, string> dic = new Dictionary<string, string>
            {
                {"storeCode", StoreInfoSetting.StoreCode},
                {"serviceId", "0"},
                {"params", JsonSerializerHelper.SerializerToJson(new SPagingParams { Begin = 0, Over = int.MaxValue }) }
            };
            var response = StandApi.SinglePost<SPagingResult>("mod-store-warehouse.queryMaterialUsageList", dic);
            // A null response, null Data or non-zero ErrCode skips all mapping and returns the
            // empty collection created above.
            if (response != null && response.Data != null && response.Data.ErrCode == 0)
            {
                var models = JsonSerializerHelper.DeserializeFromJson<List<SServerDoseVo>>(response.Data.Data);
                // A null deserialization result is treated as an empty list.
                foreach (var item in models ?? new List<SServerDoseVo>())
                {
                    ServiceSetting ss = new ServiceSetting
                        {
                            ServiceId = item.ServerId,
                            ServiceName = item.ServerName,
                        };
                    // A service with no ServerDoseInfo is still listed, just with no goods.
                    if (item.ServerDoseInfo != null)
                    {
                        foreach (var e in item.ServerDoseInfo)
                        {
                            // Bulk becomes Specifications, Number becomes Dosage and ServerDoseId
                            // becomes DosageId, so later edits and deletes can address this dose
                            // entry.
                            SGoods sg = new SGoods
                            {
                                Id = e.GoodsId,
                                Name = e.GoodsName,
                                Specifications = e.Bulk,
                                Dosage = e.Number,
                                DosageId = e.ServerDoseId,
                                CategoryName = e.GoodsTypeName
                            };
                            ss.SettedGoodses.Add(sg);
                        }
                    }
                    settedServices.Add(ss);
                }
                foreach (var ser in settedServices)
                {
                    // A configured service whose id is not among _allServices gets IsUsing =
                    // false. The others keep whatever IsUsing ServiceSetting starts with. This
                    // runs only on a successful reply.
                    if (_allServices.All(s => s.Id != ser.ServiceId))
                    {
                        ser.IsUsing = false;
                    }
                }
            }
            return settedServices;
        }

        /// <summary>
        /// 刷新状态
        /// </summary>
        private void RefreshStates()
        {
            // Both warnings depend only on whether the lists are empty, so this must run after
            // SetServices and SettedServices hold their final, non-null values.
            NoSetSerWarnVisibility = SetServices.Any() ? Visibility.Collapsed : Visibility.Visible;
            NoSettedSerWarnVisibility = SettedServices.Any() ? Visibility.Collapsed : Visibility.Visible;
        }

        /// <summary>
        /// 根据条件搜索可供设置的服务
        /// </summary>
        private void OnSerachSetServices()
        {
            List<Service> services = new List<Service>();
            if (!string.IsNullOrWhiteSpace(ServiceSetCondition))
            {
                // A trimmed condition made only of ASCII letters and digits is treated as an
                // initial-letters code and matched against FirstLetters. Anything else, such as
                // text with an inner space or non-Latin characters, is matched against Name. Both
                // sides are upper-cased, so "ab" finds FirstLetters "XABY".
                bool isMatchAllLetter = Regex.IsMatch(ServiceSetCondition.Trim(), @"^[0-9A-Za-z]+$");
                if (isMatchAllLetter)
                {
                    services = _allServices.Where(g => g.FirstLetters.ToUpper().Contains(ServiceSetCondition.Trim().ToUpper())).ToList();
                }
                else
                {
                    services = _allServices.Where(g => g.Name.ToUpper().Contains(ServiceSetCondition.Trim().ToUpper())).ToList();
                }
            }
            else
            {
                // An empty or whitespace-only condition lists every service again.
                services = _allServices.ToList();
            }
            // Services that already have settings are dropped and the rest renumbered, so a search
            // never offers a service that is already configured.
            RemoveSettedServices(services);
            RefreshStates();
        }

        /// <summary>
        /// 移除已设置的服务
        /// </summary>
        /// <param name="originalServices">初始服务集合</param>
        private void RemoveSettedServices(List<Service> originalServices)
        {
            var tempServices = new ObservableCollection<Service>();
            foreach (var ser in originalServices)
            {
                // Matches ServiceSetting.ServiceId against Service.Id. With no configured
                // services, every input passes.
                if (SettedServices.All(s => s.ServiceId != ser.Id))
                {
                    tempServices.Add(ser);
                }
            }
            // OrderNumber is written onto the same Service instances held in _allServices, so each
            // filtered search renumbers them. For example, three surviving services get 1, 2 and 3
            // in list order.
            for (int i = 0; i < tempServices.Count; i++)
            {
                tempServices[i].OrderNumber = i + 1;
            }
            SetServices = tempServices;
        }

        /// <summary>
        /// 添加服务设置
        /// </summary>
        public void AddSetService()
        {
            if (SelectedSetService != null)
            {
                // Only ServiceId is filled in. EstServiceDetailWindow receives this otherwise new
                // setting for the chosen service.
                ServiceSetting ss = new ServiceSetting
                    {
                        ServiceId = SelectedSetService.Id
                    };
                var viewWindow = new EstServiceDetailWindow(ss);
                // ShowDialog blocks until the window closes. Only a true result reloads the tab;
                // false or null leaves the lists as they are.
                bool? isSuccess = viewWindow.ShowDialog();
                if (isSuccess.HasValue && isSuccess.Value)
                {
                    LoadSettingDatas();
                }
            }
        }

        /// <summary>
        /// 编辑服务设置
        /// </summary>
        /// <param name="serviceSetting">服务设置</param>
        private void OnEditService(ServiceSetting serviceSetting)
        {
            if (serviceSetting != null)
            {
                // The existing row object is handed to the dialog. On a true result the whole
                // settings tab is reloaded from the server rather than the row being patched in
                // place.
                var viewWindow = new EstServiceDetailWindow(serviceSetting);
                bool? isSuccess = viewWindow.ShowDialog();
                if (isSuccess.HasValue && isSuccess.Value)
                {
                    LoadSettingDatas();
                }
            }
        }

        /// <summary>
        /// 删除服务设置
        /// </summary>
        /// <param name="serviceSetting">服务设置</param>
        private void OnDeleteService(ServiceSetting serviceSetting)
        {
            if (serviceSetting != null)
            {
                string message = string.Format("是否删除服务：{0}", serviceSetting.ServiceName);
                var confirm = new ConfirmTipWindow(message, true, 360, 150);
                // GetValueOrDefault(false) treats a dialog closed without a result the same as a
                // refusal.
                if (confirm.ShowDialog().GetValueOrDefault(false))
                {
                    // The service id selects what to delete, with itemInfoId sent as "0".
                    Dictionary<string, string> dic = new Dictionary<string, string>
                    {
                        {"storeCode", StoreInfoSetting.StoreCode},
                        {"serviceId", serviceSetting.ServiceId.ToString()},
                        {"itemInfoId", "0"}
                    };
                    // The call runs on the calling thread, with no loading indicator shown.
                    var response = StandApi.SinglePost<Result>("mod-store-warehouse.deletedMaterialUsage", dic);
                    if (response != null && response.Data != null)
                    {
                        // Only ErrCode 0 reloads the tab. A server error shows its ErrMsg, and a
                        // null response or null Data shows a generic failure tip.
                        if (response.Data.ErrCode == 0)
                        {
                            LoadSettingDatas();
                        }
                        else
                        {
                            var tip = new MessageTipWindow(response.Data.ErrMsg);
                            tip.ShowDialog();
                        }
                    }
                    else
                    {
                        var tip = new MessageTipWindow("删除失败");
                        tip.ShowDialog();
                    }
                }
            }
        }
        /// <summary>
        /// 加载领用列表
        /// </summary>
        private void LoadRecDatas()
        {
            LoadingVisibility = Visibility.Visible;
            // Both dates are cleared through their backing fields and announced with
            // OnPropertyChanged. This keeps the setters from running, since they would pull the
            // other date along and start searches.
            _startTime = null;
            _endTime = null;
            OnPropertyChanged("StartTime");
            OnPropertyChanged("EndTime");


            // A new collection is built each time, so any earlier SelectedState object is no
            // longer one of its items.
            RecStates = new ObservableCollection<Category>
            {
                new Category{ Name="申请中",Id=1},
                new Category{ Name="驳回",Id=50},
                new Category{ Name="同意",Id=100},
            };

            Task.Factory.StartNew(() =>
            {
                // GetEmployees(true) runs off the UI thread. A placeholder with Id 0 is put first,
                // so the default selection sends operatorId "0".
                var emps = DomainDataHelper.GetEmployees(true);
                emps.Insert(0, new Employee { Name = "全部员工", Id = 0 });

                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    // Collapsed here, but setting SelectedRecEmp below starts OnSearchGoodsRecs,
                    // which shows the indicator again until the request list arrives.
                    LoadingVisibility = Visibility.Collapsed;

                    // The first state (Id 1) is set through its field so that only the employee
                    // assignment below triggers a search. Going through both setters would search
                    // twice.
                    _selectedState = RecStates.FirstOrDefault();
                    OnPropertyChanged("SelectedState");

                    RecEmps = emps;
                    SelectedRecEmp = emps.FirstOrDefault();
                }));
            });
        }

        /// <summary>
        /// 查询领用申请
        /// </summary>
        /// <returns>领用申请</returns>
        private ObservableCollection<GoodsRec> SearchGoodsRecs()
        {
            ObservableCollection<GoodsRec> goodsRecs = new ObservableCollection<GoodsRec>();
            // Unset filters are sent as "0": no state, no start date, no end date or no employee.
            // The start goes through DateTimeToZero and the end through DateTimeToMidnight before
            // ToString, and the paging window asks for all rows at once.
            Dictionary<string, string> dic = new Dictionary<string, string>
            {
                {"storeCode", StoreInfoSetting.StoreCode},
                {"checkStatus", SelectedState==null?"0":SelectedState.Id.ToString()},
                {"startDate", StartTime.HasValue?DateTimeConverer.DateTimeToZero(StartTime.Value).ToString():"0"},
                {"endDate", EndTime.HasValue?DateTimeConverer.DateTimeToMidnight(EndTime.Value).ToString():"0"},
                {"operatorId", SelectedRecEmp==null?"0":SelectedRecEmp.Id.ToString()},
                {"params", JsonSerializerHelper.SerializerToJson(new SPagingParams { Begin = 0, Over = int.MaxValue }) }
            };
            var response = StandApi.SinglePost<SPagingResult>("mod-store-warehouse.queryRequisitionList", dic);
            // On any failure the method returns an empty collection, which OnSearchGoodsRecs turns
            // into the empty-list warning.
            if (response != null && response.Data != null && response.Data.ErrCode == 0)
            {
                var models = JsonSerializerHelper.DeserializeFromJson<List<SRequisitionVo>>(response.Data.Data);
                foreach (var item in models ?? new List<SRequisitionVo>())
                {
                    // CreatedOn is read as a Unix timestamp, converted and formatted as a long
                    // string. IsEnabled is true only for CheckStatus 1, the only status among
                    // those mapped below that is still pending.
                    GoodsRec gr = new GoodsRec
                    {
                        Id = item.Id,
                        CreateTime = DateTimeConverer.DateTimeToLongString(DateTimeConverer.UnixTimeStampToDateTime(item.CreatedOn)),
                        ApplyEmp = item.RealName,
                        ApplyEmpId = item.OperatorId,
                        IsEnabled = item.CheckStatus == 1
                    };

                    // Only codes 1, 100 and 50 get a label. Any other code leaves State
                    // unassigned.
                    if (item.CheckStatus == 1)
                    {
                        gr.State = "申请中";
                    }
                    else if (item.CheckStatus == 100)
                    {
                        gr.State = "同意";
                    }
                    else if (item.CheckStatus == 50)
                    {
                        gr.State = "拒绝";
                    }

                    // Each item is written as name×number, with (Bulk) added when Bulk is not
                    // blank. Items are separated by commas, with none after the last. For example,
                    // A with Bulk 500ml and Number 2, then B with no Bulk and Number 3, give
                    // "A(500ml)×2,B×3".
                    if (item.ItemApplicationVo != null && item.ItemApplicationVo.Any())
                    {
                        var count = item.ItemApplicationVo.Count;
                        for (var i = 0; i < count; i++)
                        {
                            var temp = item.ItemApplicationVo[i];
                            if (i < count - 1)
                            {
                                if (string.IsNullOrWhiteSpace(temp.Bulk))
                                {
                                    gr.GoodsName = string.Format("{0}{1}×{2},", gr.GoodsName, temp.GoodsName, temp.Number);
                                }
                                else
                                {
                                    gr.GoodsName = string.Format("{0}{1}({2})×{3},", gr.GoodsName, temp.GoodsName, temp.Bulk, temp.Number);
                                }
                            }
                            else
                            {
                                if (string.IsNullOrWhiteSpace(temp.Bulk))
                                {
                                    gr.GoodsName = string.Format("{0}{1}×{2}", gr.GoodsName, temp.GoodsName, temp.Number);
                                }
                                else
                                {
                                    gr.GoodsName = string.Format("{0}{1}({2})×{3}", gr.GoodsName, temp.GoodsName, temp.Bulk, temp.Number);
                                }
                            }
                        }

                        // Amount totals Number over all items: 2 + 3 = 5 in the example above.
                        gr.Amount = item.ItemApplicationVo.Sum(i => i.Number);


                    }
                    else
                    {
                        // A request with no items shows "-" and an amount of 0.
                        gr.GoodsName = "-";
                        gr.Amount = 0;
                    }

                    goodsRecs.Add(gr);
                }
            }
            return goodsRecs;
        }

        /// <summary>
        /// 查询领用申请
        /// </summary>
        private void OnSearchGoodsRecs()
        {
            // Called by the state, date and employee setters and after a successful approve or
            // refuse. The query itself runs in SearchGoodsRecs on a worker thread.
            LoadingVisibility = Visibility.Visible;
            // Each filter change starts a new search; only the newest one's reply is shown.
            var version = ++_recSearchVersion;
            Task.Factory.StartNew(() =>
            {
                var details = SearchGoodsRecs();
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        // A stale reply returns before touching LoadingVisibility, so the
                        // indicator stays visible until the newest search is applied.
                        if (version != _recSearchVersion)
                        {
                            return;
                        }
                        GoodsRecs = details;
                        // The warning is derived from the list just assigned, so an empty or
                        // failed query shows it.
                        NoRecGoodsWarnVisibility = GoodsRecs.Any() ? Visibility.Collapsed : Visibility.Visible;
                        LoadingVisibility = Visibility.Collapsed;
                    }));
            });
        }

        /// <summary>
        /// 拒绝申请
        /// </summary>
        /// <param name="goodsRec">申请</param>
        private void OnRefuseApply(GoodsRec goodsRec)
        {
            if (goodsRec != null)
            {
                // RefuseApplyWindow receives the row. Only a true dialog result reruns the search,
                // using the current filters.
                var window = new RefuseApplyWindow(goodsRec);
                bool? success = window.ShowDialog();
                if (success.HasValue && success.Value)
                {
                    OnSearchGoodsRecs();
                }
            }
        }

        /// <summary>
        /// 同意申请
        /// </summary>
        /// <param name="goodsRec">申请</param>
        private void OnAgreeApply(GoodsRec goodsRec)
        {
            if (goodsRec != null)
            {
                // Nothing is sent unless the user confirms. A dialog closed without a result
                // counts as no.
                var confirm = new ConfirmTipWindow("确定同意该员工领用申请吗", true, 360, 150);
                if (confirm.ShowDialog().GetValueOrDefault(false))
                {
                    // isAgree is sent as 100, the same code RecStates and SearchGoodsRecs use for
                    // the agreed state. operatorId is the applicant's id taken from the row, and
                    // the note is empty.
                    Dictionary<string, string> dic = new Dictionary<string, string>
                    {
                        {"storeCode", StoreInfoSetting.StoreCode},
                        {"operatorId", goodsRec.ApplyEmpId.ToString()},
                        {"materialReceiveId", goodsRec.Id.ToString()},
                        {"isAgree",100.ToString()},
                        {"note", string.Empty}
                    };
                    // The request runs synchronously on the calling thread, with no loading
                    // indicator shown.
                    var response = StandApi.SinglePost<Result>("mod-store-warehouse.materialReceive", dic);
                    if (response != null && response.Data != null)
                    {
                        // ShowDialog blocks, so the success tip is closed before the list is
                        // refreshed. An error shows the server's ErrMsg, and a null response shows
                        // a generic failure tip.
                        if (response.Data.ErrCode == 0)
                        {
                            var tip = new MessageTipWindow("审批成功");
                            tip.ShowDialog();
                            OnSearchGoodsRecs();
                        }
                        else
                        {
                            var tip = new MessageTipWindow(response.Data.ErrMsg);
                            tip.ShowDialog();
                        }
                    }
                    else
                    {
                        var tip = new MessageTipWindow("审批失败");
                        tip.ShowDialog();
                    }
                }
            }
        }

        #region 耗材评估
        /// <summary>
        /// 加载评估列表
        /// </summary>
        private void LoadEstDatas()
        {
            LoadingVisibility = Visibility.Visible;

            Task.Factory.StartNew(() =>
            {
                // SearchEstEmps runs on the worker thread and returns an empty collection on any
                // failure.
                ObservableCollection<EstEmp> emps = SearchEstEmps();

                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    EstEmps = emps;
                    NoEstEmpWarnVisibility = EstEmps.Any() ? Visibility.Collapsed : Visibility.Visible;
                    LoadingVisibility = Visibility.Collapsed;
                    // Selecting the first employee starts SearchGoodsEsts for them. With no
                    // employees the selection is null, no search runs, and GoodsEsts keeps what it
                    // held before.
                    SelectedEstEmp = EstEmps.FirstOrDefault();
                }));
            });
        }

        /// <summary>
        /// 查询员工评估列表
        /// </summary>
        /// <returns>员工评估列表</returns>
        private ObservableCollection<EstEmp> SearchEstEmps()
        {
            ObservableCollection<EstEmp> estEmps = new ObservableCollection<EstEmp>();

            // userName is sent empty.
            Dictionary<string, string> dic = new Dictionary<string, string>
            {
                {"storeCode", StoreInfoSetting.StoreCode},
                {"userName",string.Empty}
            };
            // Unlike the other queries, this reply uses the plain Result type, and its Data is
            // deserialized as a list of SUserCEvaluationVo. A null response, non-zero ErrCode or
            // null list all yield an empty collection.
            var response = StandApi.SinglePost<Result>("mod-store-warehouse.userCEvaluation", dic);
            if (response != null && response.Data != null)
            {
                if (response.Data.ErrCode == 0)
                {
                    var workers = JsonSerializerHelper.DeserializeFromJson<List<SUserCEvaluationVo>>(response.Data.Data);
                    if (workers != null)
                    {
                        foreach (var w in workers)
                        {
                            // CEvaluationValue becomes the employee's EstResult.
                            estEmps.Add(new EstEmp
                            {
                                Id = w.Id,
                                Name = w.UserName,
                                EstResult = w.CEvaluationValue
                            });
                        }
                    }
                }
            }
            return estEmps;
        }

        /// <summary>
        /// 搜索耗材评估详情
        /// </summary>
        private void SearchGoodsEsts()
        {
            LoadingVisibility = Visibility.Visible;
            // The version is taken before the worker starts. If the selection changes while a
            // request is in flight, this reply becomes stale and is dropped.
            var version = ++_estSearchVersion;
            Task.Factory.StartNew(() =>
            {
                // SelectedEstEmp is read inside the task, so the id sent is the selection at the
                // moment the task runs. If that differs from the one that started it, the version
                // check still discards this reply.
                Dictionary<string, string> dic = new Dictionary<string, string>
                {
                    {"storeCode", StoreInfoSetting.StoreCode},
                    {"operatorId",SelectedEstEmp==null?"0":SelectedEstEmp.Id.ToString()},
                    {"params", JsonSerializerHelper.SerializerToJson(new SPagingParams { Begin = 0, Over = int.MaxValue }) }
                };
                ObservableCollection<GoodsEst> details = new ObservableCollection<GoodsEst>();
                var response = StandApi.SinglePost<SPagingResult>("mod-store-warehouse.materialEvaluationList", dic);
                if (response != null && response.Data != null)
                {
                    if (response.Data.ErrCode == 0)
                    {
                        var models = JsonSerializerHelper.DeserializeFromJson<List<SGoodsAssessmentVo>>(response.Data.Data);
                        if (models != null)
                        {
                            foreach (var item in models)
                            {
                                // Bulk becomes Spec, Number becomes LastRec, StandardDosage passes
                                // through ToDecimalData, and EvaluationResult is copied as
                                // EstResult.
                                details.Add(new GoodsEst
                                {
                                    Spec = item.Bulk,
                                    GoodsName = item.GoodsName,
                                    LastRec = item.Number,
                                    StandardAmount = item.StandardDosage.ToDecimalData(),
                                    EstResult = item.EvaluationResult
                                });
                            }
                        }
                    }
                }

                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                   {
                       // Replies from an older selection return early and leave the indicator to
                       // the newest search.
                       if (version != _estSearchVersion)
                       {
                           return;
                       }
                       GoodsEsts = details;
                       // The warning is derived from the list just assigned, so a failed or empty
                       // query shows it.
                       NoEstGoodsWarnVisibility = GoodsEsts.Any() ? Visibility.Collapsed : Visibility.Visible;
                       LoadingVisibility = Visibility.Collapsed;
                   }));
            });
        }
        #endregion
    }
}
