/*
 * Drives the tourists promotion screen. On construction it loads the store's staff with their
 * prospect counts and selects the first one, and that selection loads that staff member's
 * prospects. Prospect loads run on a worker thread and post their results back through the
 * dispatcher. A shared version counter, raised by both a staff selection and a search, lets only
 * the newest reply replace PotentialCuses. The select-all flag and the per-row IsChecked flags are
 * kept in step in both directions; checked rows feed a mass-message dialog, and a row's detail
 * command opens its own dialog.
 */
using CallaLio.Client.Bases;
using CallaLio.Client.Commons.Settings;
using CallaLio.Client.Commons.Utils.Date;
using CallaLio.Client.Controls.Windows;
using CallaLio.Client.Models.Activity.EmpBonus;
using CallaLio.Client.Models.Activity.TouristsPromotion;
using CallaLio.Client.Views.Activity.MsgPromotion;
using CallaLio.Client.Views.Activity.TouristsPromotion;
using CallaLio.Service;
using CallaLio.Service.AutoGen;
using Microsoft.Practices.Prism.Commands;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace CallaLio.Client.ViewModels.Activity.TouristsPromotion
{
    public class TouristsPromotionViewModel:BindableBase
    {
        #region   属性
        private Visibility _loadingVisibility;
        private string _searchCondition;
        private ObservableCollection<BonusEmp> _allEmps;
        private ObservableCollection<PotentialCus> _potentialCuses;
        private BonusEmp _selectedEmp;
        private Visibility _noPotentialCusWarnVisibility;
        /// <summary>
        /// OnSelectSingle writes this field directly, so the header checkbox can change without the
        /// setter's loop over every row.
        /// </summary>
        private bool _isSelectAllChecked;
        /// <summary>
        /// Raised on every fresh prospect load or search so that a reply of an earlier one is
        /// dropped.
        /// </summary>
        private int _potentialCusSearchVersion;

        public Visibility LoadingVisibility
        {
            get { return _loadingVisibility; }
            set { SetProperty(ref _loadingVisibility, value); }
        }

        public string SearchCondition
        {
            get { return _searchCondition; }
            set { SetProperty(ref _searchCondition,value); }
        }

        public ObservableCollection<BonusEmp> AllEmps
        {
            get { return _allEmps; }
            set { SetProperty(ref _allEmps, value); }
        }

        public ObservableCollection<PotentialCus> PotentialCuses
        {
            get { return _potentialCuses; }
            set { SetProperty(ref _potentialCuses, value); }
        }

        public BonusEmp SelectedEmp
        {
            get { return _selectedEmp; }
            set {
                SetProperty(ref _selectedEmp,value);
                // A null selection only stores the value; the prospect list, flags and loading
                // indicator stay as they were.
                if (value != null)
                {
                    // Clearing select-all here unchecks every row of the list that is about to be
                    // replaced.
                    IsSelectAllChecked = false;                    
                    LoadingVisibility = Visibility.Visible;
                    // Overlapping loads are not cancelled; only the newest one sets
                    // PotentialCuses.
                    var version = ++_potentialCusSearchVersion;
                    // SearchPotentialCuses reads SearchCondition when it runs, so a keyword
                    // already typed also filters the list loaded for a newly selected staff
                    // member.
                    Task.Factory.StartNew(() =>
                    {
                        // 查询单个员工下的潜在顾客
                        var cuses = SearchPotentialCuses(value);   
                        Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            // Example: selecting staff A takes version 1, then selecting B takes
                            // version 2. When A's reply arrives later it sees 1 != 2 and returns,
                            // leaving B's list and the loading indicator untouched.
                            if (version != _potentialCusSearchVersion)
                            {
                                return;
                            }
                            PotentialCuses = cuses;
                            // Runs after the assignment because it inspects the newly set
                            // PotentialCuses.
                            SetWarnVisibility();
                            LoadingVisibility = Visibility.Collapsed;
                        }));
                    });
                }
            }
        }

        public Visibility NoPotentialCusWarnVisibility
        {
            get { return _noPotentialCusWarnVisibility; }
            set { SetProperty(ref _noPotentialCusWarnVisibility, value); }
        }

        public bool IsSelectAllChecked
        {
            get {  return _isSelectAllChecked;      }
            set {
                SetProperty(ref _isSelectAllChecked, value);
                // Only the rows of the current PotentialCuses are touched; rows of a later load
                // keep the IsChecked value they were built with.
                if (value)
                {
                    foreach (var item  in PotentialCuses)
                        item.IsChecked = true;                   
                }
                else
                {
                    foreach (var item in PotentialCuses)
                        item.IsChecked = false;
                }
            }
        }
        #endregion

        #region   命令
        public DelegateCommand MassMsgCommand { get; set; }
        public DelegateCommand SearchCommand { get; set; }
        public DelegateCommand<PotentialCus> SelectSingleCommand { get; set; }
        public DelegateCommand<PotentialCus> SearchDetailsCommand { get; set; }
        #endregion

        public TouristsPromotionViewModel()
        {
            // The warning starts hidden and is only re-evaluated after a prospect load completes.
            NoPotentialCusWarnVisibility = Visibility.Collapsed;
            // Set through the field before LoadDatas, so the select-all setter and OnMassMsg have
            // a list to work on before the first reply.
            _potentialCuses = new ObservableCollection<PotentialCus>
            {              
            };
            MassMsgCommand = new DelegateCommand(OnMassMsg);
            SearchCommand = new DelegateCommand(OnSearch);
            SelectSingleCommand = new DelegateCommand<PotentialCus>(OnSelectSingle);
            SearchDetailsCommand = new DelegateCommand<PotentialCus>(OnSearchDetails);
            LoadDatas(); 
        }

        #region   数据加载
        /// <summary>
        /// 加载数据
        /// </summary>
        private void LoadDatas()
        {
            LoadingVisibility = Visibility.Visible;
            Task.Factory.StartNew(() =>
            {
                // 加载全部员工              
                var emps = SearchAllEmps();               
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {                    
                    AllEmps = emps;
                    // Assigning SelectedEmp starts the first prospect load through its setter;
                    // with an empty staff list FirstOrDefault yields null and no prospect load
                    // starts.
                    SelectedEmp = emps.FirstOrDefault();                   
                    LoadingVisibility = Visibility.Collapsed;
                }));
            });
        }

        /// <summary>
        /// 查询店员
        /// </summary>
        private ObservableCollection<BonusEmp> SearchAllEmps()
        {
            // Runs on the worker thread; it returns an empty collection when Data is null.
            var emps = new ObservableCollection<BonusEmp>();           
            var param = new Dictionary<string, string>()
            {
                {"storeCode", StoreInfoSetting.StoreCode },
                { "cusFrom", "4" }          // 潜在顾客
            };
            var response = StandApi.SinglePost<List<SCusCountPair>>("mod-eb-user.getCusCountItems", param);
            if (response.Data!=null)
            {
                foreach (var item in response.Data)
                {
                    emps.Add(new BonusEmp()
                    {
                        EmpName=item.Name,
                        CusAmount=item.Count,
                        EmpId=item.EmpId,
                        QueryCode=item.QueryCode
                    });
                }
            }
            return emps;
        }
        /// <summary>
        /// 查询潜在顾客
        /// </summary>
        /// <param name="emp"></param>
        private ObservableCollection<PotentialCus> SearchPotentialCuses(BonusEmp emp)
        {
            // An empty collection is returned when emp is null, for example a search before any
            // staff is selected, or when Data is null.
            var potentialCuses = new ObservableCollection<PotentialCus>();
            if (emp != null)
            {
                // A staff member is identified by both QueryCode and EmpId, and the current
                // SearchCondition is sent unchanged as keyWord.
                var param = new Dictionary<string, string>()
                {
                    {"storeCode", StoreInfoSetting.StoreCode },
                    { "queryCode", emp.QueryCode },
		            { "empId",emp.EmpId.ToString()},
		            { "keyWord", SearchCondition }
                };
                var response = StandApi.SinglePost<List<SVisitModel>>("mod-eb-visit.getMarketing", param);
                if (response.Data != null)
                {
                    // SortNumber is a 1-based position in reply order; the third returned record
                    // gets 3.
                    var count = 0;
                    foreach (var item in response.Data)
                    {
                        potentialCuses.Add(new PotentialCus()
                        {
                            SortNumber = ++count,
                            Name =item.CusName,
                            Phone = item.Phone,                           
                            RpsEmpName = item.EmpName,
                            VisitAmount = item.AlreadyCount,
                            RpsEmpId =item.EmpId,
                            CusId = item.CusId                                 
                        });
                    }
                }
            }
            return potentialCuses;
        }
        #endregion

        #region   事件
        /// <summary>
        /// 点击群发
        /// </summary>
        private void OnMassMsg()
        {
            // With nothing checked, a tip dialog is shown and no message window opens.
            var cuses = PotentialCuses.Where(c => c.IsChecked).ToList();
            if(!cuses.Any())
            {
                new MessageTipWindow("请选择群发顾客").ShowDialog();               
                return;
            }                       
            // Only the phone numbers of checked rows are passed, in list order.
            var msgTitleWindow = new MassMsgWindow(cuses.Select(c=>c.Phone).ToList(), 42);
            msgTitleWindow.ShowDialog();
        }

        /// <summary>
        /// 选择单个顾客
        /// </summary>
        /// <param name="cus"></param>
        private void OnSelectSingle(PotentialCus cus)
        {
            if (cus != null)
            {
                // After toggling the row, the header state is recomputed. Example: with three rows
                // and two checked, checking the third makes All true and the header turns on;
                // unchecking any one turns it off again.
                cus.IsChecked = !cus.IsChecked;
                if (PotentialCuses.All(s => s.IsChecked))
                {
                    if (!IsSelectAllChecked)
                    {
                        // The backing field and a manual notification are used instead of the
                        // setter, because the setter would overwrite every row's IsChecked.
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
        /// 查看详情
        /// </summary>
        /// <param name="potentialCus"></param>
        private void OnSearchDetails(PotentialCus potentialCus)
        {
            if (potentialCus != null)
            {
                // The dialog is modal, so this command does not return until the detail window
                // closes.
                var potCusDetailDialog = new PotCusDetailWindow(potentialCus);
                potCusDetailDialog.ShowDialog();               
            }
        }

        /// <summary>
        /// 查询
        /// </summary>
        private void OnSearch()
        {
            // SelectedEmp is read on the worker thread when the task runs.
            LoadingVisibility = Visibility.Visible;
            IsSelectAllChecked = false;
            // Raising the version here also discards a staff-selection load that is still pending.
            var version = ++_potentialCusSearchVersion;
            Task.Factory.StartNew(() =>
            {
                var cuses = SearchPotentialCuses(SelectedEmp);
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    if (version != _potentialCusSearchVersion)
                    {
                        return;
                    }
                    PotentialCuses = cuses;
                    LoadingVisibility = Visibility.Collapsed;
                    SetWarnVisibility();
                }));
            });
        }
        #endregion

        private void SetWarnVisibility()
        {
            // The warning is shown only when the loaded list is empty.
            NoPotentialCusWarnVisibility = PotentialCuses.Any() ? Visibility.Collapsed : Visibility.Visible;
        }
    }
}
