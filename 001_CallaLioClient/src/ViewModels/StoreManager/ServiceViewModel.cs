/*
 * Drives the service list screen. It loads all services in the background and keeps the full list
 * separate from the currently shown, filtered list. Rows can be searched, checked singly or all at
 * once, and deleted after confirmation. Adding and editing open a modal detail window, and any
 * confirmed change or deletion reloads the list from the domain data. Every refill of the shown
 * list renumbers its rows from 1.
 */
using CallaLio.Client.Bases;
using CallaLio.Client.Commons.Settings;
using CallaLio.Client.Commons.Utils.Serializer;
using CallaLio.Client.Controls.Windows;
using CallaLio.Client.Models.StoreManager;
using CallaLio.Client.ViewModels.Common;
using CallaLio.Client.Views.StoreManager;
using CallaLio.Service;
using CallaLio.Service.AutoGen.Obravan;
using Microsoft.Practices.Prism.Commands;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Threading;
using System.Text.RegularExpressions;

namespace CallaLio.Client.ViewModels.StoreManager
{
    public class ServiceViewModel : BindableBase
    {
        #region Variates

        /// <summary>
        /// 页面加载标志
        /// </summary>
        private Visibility _loadingVisibility;
        /// <summary>
        /// 页面加载标志
        /// </summary>
        public Visibility LoadingVisibility
        {
            get { return _loadingVisibility; }
            set { SetProperty(ref _loadingVisibility, value); }
        }

        /// <summary>
        /// 原始服务
        /// </summary>
        private ObservableCollection<Models.StoreManager.Service> _originalServices;
        /// <summary>
        /// 服务
        /// </summary>
        private ObservableCollection<Models.StoreManager.Service> _services;
        /// <summary>
        /// 服务
        /// </summary>
        public ObservableCollection<Models.StoreManager.Service> Services
        {
            get { return _services; }
            set { SetProperty(ref _services, value); }
        }

        /// <summary>
        /// 选中的服务
        /// </summary>
        private Models.StoreManager.Service _selectedService;
        /// <summary>
        /// 选中的服务
        /// </summary>
        public Models.StoreManager.Service SelectedService
        {
            get { return _selectedService; }
            set { SetProperty(ref _selectedService, value); }
        }

        /// <summary>
        /// 搜索条件
        /// </summary>
        private string _searchCondition;
        /// <summary>
        /// 搜索条件
        /// </summary>
        public string SearchCondition
        {
            get { return _searchCondition; }
            set { SetProperty(ref _searchCondition, value); }
        }


        /// <summary>
        /// 是否全选中
        /// </summary>
        private bool _isSelectAllChecked;
        /// <summary>
        /// 是否全选中
        /// </summary>
        public bool IsSelectAllChecked
        {
            get { return _isSelectAllChecked; }
            // Setting this checks or unchecks every row currently shown, not the rows hidden by a
            // search.
            set
            {
                SetProperty(ref _isSelectAllChecked, value);

                if (value)
                {
                    // Services is never null here because the constructor creates it before
                    // anything can set this flag.
                    foreach (var order in Services)
                    {
                        order.IsChecked = true;
                    }
                }
                else
                {
                    foreach (var order in Services)
                    {
                        order.IsChecked = false;
                    }
                }
            }
        }

        /// <summary>
        /// 无服务警示显示标志
        /// </summary>
        private Visibility _noServiceWarnVisibility;
        /// <summary>
        /// 无服务警示显示标志
        /// </summary>
        public Visibility NoServiceWarnVisibility
        {
            get { return _noServiceWarnVisibility; }
            set { SetProperty(ref _noServiceWarnVisibility, value); }
        }
        #endregion

        #region Commands

        /// <summary>
        /// 全选命令
        /// </summary>
        public DelegateCommand SelectAllCommand { get; set; }

        /// <summary>
        /// 单条选中命令
        /// </summary>
        public DelegateCommand<Models.StoreManager.Service> SelectSingleCommand { get; set; }

        /// <summary>
        /// 单条删除命令
        /// </summary>
        public DelegateCommand<Models.StoreManager.Service> DeleteSingleCommand { get; set; }

        /// <summary>
        /// 删除命令
        /// </summary>
        public DelegateCommand DeleteCommand { get; set; }

        /// <summary>
        /// 搜索命令
        /// </summary>
        public DelegateCommand SearchCommand { get; set; }

        /// <summary>
        /// 编辑命令
        /// </summary>
        public DelegateCommand EditCommand { get; set; }

        /// <summary>
        /// 新增命令
        /// </summary>
        public DelegateCommand AddCommand { get; set; }

        #endregion

        /// <summary>
        /// The fields are created before LoadServices starts, so bindings and the select-all setter
        /// see empty collections rather than null until the load completes.
        /// </summary>
        public ServiceViewModel()
        {
            _originalServices = new ObservableCollection<Models.StoreManager.Service>();
            _services = new ObservableCollection<Models.StoreManager.Service>();
            LoadServices();
            InitCommands();
        }

        #region Methods

        /// <summary>
        /// 加载服务
        /// </summary>
        private void LoadServices()
        {
            LoadingVisibility = Visibility.Visible;
            // The fetch runs on a worker thread. The UI thread only receives the finished list
            // through the dispatcher.
            Task.Factory.StartNew(() =>
            {
                _originalServices = DomainDataHelper.GetServices();
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        SearchCondition = string.Empty;
                        // Clears the search box and unchecks all rows of the old list before it is
                        // replaced, so a reload always starts unfiltered and unselected.
                        IsSelectAllChecked = false;
                        // A new collection copies the full list, so later filtering never removes
                        // items from _originalServices.
                        Services = new ObservableCollection<Models.StoreManager.Service>(_originalServices);
                        for (int i = 0; i < Services.Count; i++)
                        {
                            // OrderNumber is written on the shared Service objects and is 1-based,
                            // so the first shown row is numbered 1.
                            Services[i].OrderNumber = i + 1;
                        }
                        NoServiceWarnVisibility = Services.Any() ? Visibility.Collapsed : Visibility.Visible;
                        LoadingVisibility = Visibility.Collapsed;
                    }), null);
            });
        }

        /// <summary>
        /// 初始化命令
        /// </summary>
        private void InitCommands()
        {
            DeleteCommand = new DelegateCommand(OnDelete);
            SelectSingleCommand = new DelegateCommand<Models.StoreManager.Service>(OnSelectSingle);
            DeleteSingleCommand = new DelegateCommand<Models.StoreManager.Service>(OnDeleteSingle);
            SearchCommand = new DelegateCommand(OnSearch);
            AddCommand = new DelegateCommand(OnAdd);
            EditCommand = new DelegateCommand(OnEdit);
        }

        /// <summary>
        /// 删除
        /// </summary>
        private void OnDelete()
        {
            // Only checked rows in the current, possibly filtered, view are collected. Nothing
            // happens if none are checked.
            var ids = Services.Where(s => s.IsChecked).Select(s => s.Id).ToList();
            if (ids.Any())
            {
                Delete(ids);
            }
        }

        /// <summary>
        /// 删除单条
        /// </summary>
        /// <param name="service"></param>
        private void OnDeleteSingle(Models.StoreManager.Service service)
        {
            if (service != null)
            {
                Delete(new List<int>() { service.Id });
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="ids"></param>
        private void Delete(List<int> ids)
        {
            if (ids.Any())
            {
                // Deletion proceeds only when the confirmation window returns true. Cancelling or
                // closing it does nothing.
                var confirmWindow = new ConfirmTipWindow("删除将不可恢复，确认删除选中项目？", true);
                var result = confirmWindow.ShowDialog();
                if (result.HasValue
                    && result.Value)
                {
                    IDictionary<string, string> postDict = new Dictionary<string, string>()
                    {
                        {"storeCode", StoreInfoSetting.StoreCode},
                        {"itemId", ids.SerializerToJson()},
                    };
                    var temp = StandApi.SinglePost<Result>("shop.deleteItem", postDict);
                    if (temp.Data != null && temp.Data.ErrCode != 0)
                    {
                        new MessageTipWindow(temp.Data.ErrMsg).ShowDialog();
                    }
                    // The list is reloaded whether or not the server reported an error, which also
                    // resets the search and all check marks.
                    LoadServices();
                }
            }
        }

        /// <summary>
        /// 选中单条
        /// </summary>
        /// <param name="service"></param>
        private void OnSelectSingle(Models.StoreManager.Service service)
        {
            if (service != null)
            {
                // Toggles the row, then brings the select-all box into line: checked only when
                // every shown row is checked.
                service.IsChecked = !service.IsChecked;
                if (Services.All(s => s.IsChecked))
                {
                    if (!IsSelectAllChecked)
                    {
                        // The backing field is written directly, because going through the
                        // IsSelectAllChecked setter would also overwrite every row's check state.
                        _isSelectAllChecked = true;
                        OnPropertyChanged("IsSelectAllChecked");
                    }
                }
                else
                {
                    if (IsSelectAllChecked)
                    {
                        _isSelectAllChecked = false;
                        OnPropertyChanged("IsSelectAllChecked");
                    }
                }
            }
        }

        /// <summary>
        /// 搜索
        /// </summary>
        private void OnSearch()
        {
            if (!string.IsNullOrWhiteSpace(SearchCondition))
            {
                // A term of only ASCII letters and digits is matched against FirstLetters;
                // anything else is matched against Name. Both matches are case-insensitive
                // substring checks on the trimmed term. For example, "ab" matches a service whose
                // FirstLetters contains "AB".
                if (Regex.IsMatch(SearchCondition.Trim(), "^[0-9A-Za-z]+$"))
                {
                    Services = new ObservableCollection<Models.StoreManager.Service>(_originalServices.Where(g => g.FirstLetters.ToUpper().Contains(SearchCondition.Trim().ToUpper())));
                }
                else
                {
                    Services = new ObservableCollection<Models.StoreManager.Service>(_originalServices.Where(g => g.Name.ToUpper().Contains(SearchCondition.Trim().ToUpper())));
                }
            }
            else
            {
                Services = new ObservableCollection<Models.StoreManager.Service>(_originalServices);

            }
            // Rows are renumbered after each filter, so a row's OrderNumber reflects its position
            // in the current result, not in the full list.
            for (int i = 0; i < Services.Count; i++)
            {
                Services[i].OrderNumber = i + 1;
            }
            NoServiceWarnVisibility = Services.Any() ? Visibility.Collapsed : Visibility.Visible;
        }

        /// <summary>
        /// 新增
        /// </summary>
        private void OnAdd()
        {
            // null is passed for a new service. Only a true dialog result triggers a reload.
            var detailWindow = new ServiceDetailWindow(null);
            var result = detailWindow.ShowDialog();
            if (result.HasValue && result.Value)
            {
                LoadServices();
            }
        }

        /// <summary>
        /// 编辑
        /// </summary>
        private void OnEdit()
        {
            if (SelectedService != null)
            {
                var detailWindow = new ServiceDetailWindow(SelectedService);
                var result = detailWindow.ShowDialog();
                if (result.HasValue && result.Value)
                {
                    // Reselection after editing is done by Id rather than by object reference.
                    var selectedId = SelectedService.Id;
                    LoadServices();
                    SelectedService = Services.FirstOrDefault(s => s.Id == selectedId);
                }
            }
        }

        #endregion
    }
}
