/*
 * Drives the alliance bonus screen, whose tabs show bonus schemes, shareholders picked by scheme,
 * and shareholder customers. Choosing a tab through SelectedIndex starts the matching load. Each
 * load shows the loading indicator on the calling thread and builds its collections on a
 * thread-pool task. It then hands them back through the WPF dispatcher, where the bound
 * collections, the empty-list warnings and the indicator are updated together. Selection changes
 * in the scheme and shareholder pickers start narrower reloads the same way. The add, edit and
 * delete commands open modal windows and reload the scheme list only when the dialog returns true.
 */
using CallaLio.Client.Bases;
using CallaLio.Client.Controls.Windows;
using CallaLio.Client.Models.Activity.AllianceBonus;
using CallaLio.Client.Models.Common;
using CallaLio.Client.Views.Activity.AllianceBonus;
using Microsoft.Practices.Prism.Commands;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace CallaLio.Client.ViewModels.Activity.AllianceBonus
{
    public class AllianceBonusViewModel : BindableBase
    {
        #region Public Properties

        private Visibility _loadingVisibility;
        public Visibility LoadingVisibility
        {
            get { return _loadingVisibility; }
            set
            {
                SetProperty(ref _loadingVisibility, value);
            }
        }

        private int _selectedIndex;
        public int SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                SetProperty(ref _selectedIndex, value);
                // The loads run after SetProperty whatever its outcome, so setting the same tab
                // index again reloads it. Indexes 2, 3 and any other value load nothing here.
                if (value == 0)
                {
                    SearchBonusSchemeDatas();
                }
                else if (value == 1)
                {
                    SearchShareholderDatas();
                }
                else if (value == 4)
                {
                    SearchSHolderCusDatas();
                }
            }
        }

        private ObservableCollection<BonusScheme> _bonusSchemes;
        public ObservableCollection<BonusScheme> BonusSchemes
        {
            get { return _bonusSchemes; }
            set
            {
                SetProperty(ref _bonusSchemes, value);
            }
        }

        private Visibility _noBonusSchemeWarnVisibility;
        public Visibility NoBonusSchemeWarnVisibility
        {
            get { return _noBonusSchemeWarnVisibility; }
            set
            {
                SetProperty(ref _noBonusSchemeWarnVisibility, value);
            }
        }

        private ObservableCollection<BonusScheme> _conBonusSchemes;

        public ObservableCollection<BonusScheme> ConBonusSchemes
        {
            get { return _conBonusSchemes; }
            set
            {
                SetProperty(ref _conBonusSchemes, value);
            }
        }

        private BonusScheme _conSelectedBonusScheme;
        public BonusScheme ConSelectedBonusScheme
        {
            get { return _conSelectedBonusScheme; }
            set
            {
                SetProperty(ref _conSelectedBonusScheme, value);
                // A null selection only clears it. A non-null one reloads the shareholder list in
                // the background and refreshes the empty warning once the result reaches the UI
                // thread.
                if (value != null)
                {
                    LoadingVisibility = Visibility.Visible;
                    Task.Factory.StartNew(() =>
                    {
                        var holders = SearchShareholders();
                        // Bound collections are replaced only on the dispatcher thread, since WPF
                        // bindings must see the change on the UI thread. The task only builds the
                        // new collection.
                        Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            Shareholders = holders;
                            NoHolderWarnVisibility = Shareholders.Any() ? Visibility.Collapsed : Visibility.Visible;
                            LoadingVisibility = Visibility.Collapsed;
                        }), null);
                    });
                }
            }
        }

        private ObservableCollection<Shareholder> _shareholders;
        public ObservableCollection<Shareholder> Shareholders
        {
            get { return _shareholders; }
            set
            {
                SetProperty(ref _shareholders, value);
            }
        }

        private Visibility _noHolderWarnVisibility;

        public Visibility NoHolderWarnVisibility
        {
            get { return _noHolderWarnVisibility; }
            set
            {
                SetProperty(ref _noHolderWarnVisibility, value);
            }
        }

        private ObservableCollection<Shareholder> _cusShareholders;
        public ObservableCollection<Shareholder> CusShareholders
        {
            get { return _cusShareholders; }
            set
            {
                SetProperty(ref _cusShareholders, value);
            }
        }

        private Shareholder _cusSelectedShareholder;
        public Shareholder CusSelectedShareholder
        {
            get { return _cusSelectedShareholder; }
            set
            {
                SetProperty(ref _cusSelectedShareholder, value);
                // Picking a shareholder reloads the customer list. The initial pick made in
                // SearchSHolderCusDatas bypasses this setter, so the list is not loaded twice.
                if (value != null)
                {
                    OnSearchSHolderCuses();
                }
            }
        }

        private string _cusCondition;
        public string CusCondition
        {
            get { return _cusCondition; }
            set
            {
                SetProperty(ref _cusCondition, value);
            }
        }

        private ObservableCollection<SHolderCus> _sHolderCuses;
        public ObservableCollection<SHolderCus> SHolderCuses
        {
            get { return _sHolderCuses; }
            set
            {
                SetProperty(ref _sHolderCuses, value);
            }
        }

        private Visibility _noSHolderCusWarnVisibility;

        public Visibility NoSHolderCusWarnVisibility
        {
            get { return _noSHolderCusWarnVisibility; }
            set
            {
                SetProperty(ref _noSHolderCusWarnVisibility, value);
            }
        }

        /// <summary>
        /// Assigned once by InitCommands in the constructor. The edit and delete commands take the
        /// row's BonusScheme as their parameter and do nothing for a null one.
        /// </summary>
        public DelegateCommand AddBonusSchemeCommand { get; set; }
        public DelegateCommand<BonusScheme> EditBonusSchemeCommand { get; set; }
        public DelegateCommand<BonusScheme> DeleteBonusSchemeCommand { get; set; }
        public DelegateCommand SearchSHolderCusesCommand { get; set; }
        #endregion

        #region Constructors

        public AllianceBonusViewModel()
        {
            // The first tab's data starts loading at construction. The task reaches
            // Application.Current.Dispatcher, so the view model must be built inside a running WPF
            // application.
            SearchBonusSchemeDatas();
            InitCommands();
        }
        #endregion

        #region Command Methods
        private void InitCommands()
        {
            AddBonusSchemeCommand = new DelegateCommand(OnAddBonusScheme);
            EditBonusSchemeCommand = new DelegateCommand<BonusScheme>(OnEditBonusScheme);
            DeleteBonusSchemeCommand = new DelegateCommand<BonusScheme>(OnDeleteBonusScheme);
            SearchSHolderCusesCommand = new DelegateCommand(OnSearchSHolderCuses);
        }  

        #endregion

        #region Private Methods

        #region 分红方案
        private void SearchBonusSchemeDatas()
        {

            // Set before the task starts so the indicator shows at once. The dispatched callback
            // collapses it after the results are bound.
            LoadingVisibility = Visibility.Visible;
            Task.Factory.StartNew(() =>
                {
                    var schemes = SearchBonusSchemes();
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        BonusSchemes = schemes;
                        // The warning is computed from the new collection, so an empty result
                        // shows it and any row hides it.
                        NoBonusSchemeWarnVisibility = BonusSchemes.Any() ? Visibility.Collapsed : Visibility.Visible;
                        LoadingVisibility = Visibility.Collapsed;
                    }), null);
                });
        }

        /// <summary>
        /// Builds a fresh collection on each call, so the background task owns it until the
        /// dispatcher hands it to the binding. The result holds one fixed scheme.
        /// </summary>
        private ObservableCollection<BonusScheme> SearchBonusSchemes()
        {
            ObservableCollection<BonusScheme> schemes = new ObservableCollection<BonusScheme>();
            schemes.Add(new BonusScheme()
            {
                SchemeName="20分红",
                InitFee=20000M,
                BonusPercent=20M
            });
            return schemes;
        }

        private void OnAddBonusScheme()
        {
            // A null scheme opens the window in add mode. The list reloads only when ShowDialog
            // returns true, not on false or null.
            var dialog = new BounsSchemeDetailWindow(null);
            var rsp = dialog.ShowDialog();
            if (rsp != null && rsp.Value)
            {
                SearchBonusSchemeDatas();
            }
        }

        private void OnEditBonusScheme(BonusScheme bonusScheme)
        {
            if (bonusScheme != null)
            {
                var dialog = new BounsSchemeDetailWindow(bonusScheme);
                var rsp = dialog.ShowDialog();
                if (rsp != null && rsp.Value)
                {
                    SearchBonusSchemeDatas();
                }
            }
        }


        private void OnDeleteBonusScheme(BonusScheme bonusScheme)
        {
            if (bonusScheme != null)
            {
                
                // The confirmation text embeds the scheme name. On confirmation the scheme list is
                // reloaded.
                var dialog = new ConfirmTipWindow(string.Format("是否删除分红方案：{0}", bonusScheme.SchemeName), true);
                var rsp = dialog.ShowDialog();
                if (rsp != null && rsp.Value)
                {
                    SearchBonusSchemeDatas();
                }
            }
        }
        #endregion

        #region 股东
        private void SearchShareholderDatas()
        {
            LoadingVisibility = Visibility.Visible;
            Task.Factory.StartNew(() =>
            {
                var schemes = SearchBonusSchemes();
                // An "all" entry with ID 0 goes first so the picker can offer every scheme. It
                // carries no fee or percent.
                schemes.Insert(0, new BonusScheme()
                {
                    SchemeName = "全部",
                    ID = 0
                });
                var holders = SearchShareholders();
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    ConBonusSchemes = schemes;                    
                    Shareholders = holders;
                    // The backing field is set and the change raised by hand so the setter's
                    // shareholder reload does not run a second time, since the holders were just
                    // loaded above.
                    _conSelectedBonusScheme = ConBonusSchemes.FirstOrDefault();
                    OnPropertyChanged("ConSelectedBonusScheme");                   
                    NoHolderWarnVisibility = Shareholders.Any() ? Visibility.Collapsed : Visibility.Visible;
                    LoadingVisibility = Visibility.Collapsed;
                }), null);
            });
        }

        

        /// <summary>
        /// Returns a new collection with one fixed shareholder on each call. It takes no scheme
        /// argument.
        /// </summary>
        private ObservableCollection<Shareholder> SearchShareholders()
        {
            ObservableCollection<Shareholder> holders = new ObservableCollection<Shareholder>();
            holders.Add(new Shareholder()
            {
                SortNumber=1,
                Name = "张三",
                Phone = "13800000001",
                CreateTime="2018-08-01 18:08:30",
                BonusPercent=20M,
                SchemeName="20分红",
                InitFee=20000M,
                StoreName="回忆总想哭"
            });
            return holders;
        }
        #endregion

        #region 股东消费
        private void SearchSHolderCusDatas()
        {
            LoadingVisibility = Visibility.Visible;
            // Entering the customer tab clears the search text before loading.
            CusCondition = string.Empty;
            Task.Factory.StartNew(() =>
            {
                // Both lists are built on the same task, so they arrive together in one dispatcher
                // callback.
                var holders = SearchCusShareholders();
                var cuses = SearchSHolderCuses();                
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    // The first entry, the "all" shareholder, becomes the selection through its
                    // backing field. This skips the setter's customer reload, since the customers
                    // are already loaded here. FirstOrDefault leaves the selection null on an
                    // empty list.
                    _cusSelectedShareholder = holders.FirstOrDefault();
                    OnPropertyChanged("CusSelectedShareholder");
                    CusShareholders = holders;                    
                    SHolderCuses = cuses;
                    NoSHolderCusWarnVisibility = SHolderCuses.Any() ? Visibility.Collapsed : Visibility.Visible;
                    LoadingVisibility = Visibility.Collapsed;
                }), null);
            });
        }

        private void OnSearchSHolderCuses()
        {
            // Used by both the search command and the shareholder picker. When calls overlap, each
            // replaces SHolderCuses, so the list shown comes from whichever load finishes last.
            LoadingVisibility = Visibility.Visible;
            Task.Factory.StartNew(() =>
            {
                var cuses = SearchSHolderCuses();
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    SHolderCuses = cuses;
                    NoSHolderCusWarnVisibility = SHolderCuses.Any() ? Visibility.Collapsed : Visibility.Visible;
                    LoadingVisibility = Visibility.Collapsed;
                }), null);
            });
        }

        private ObservableCollection<Shareholder> SearchCusShareholders()
        {
            // The "all" entry comes first so SearchSHolderCusDatas selects it through
            // FirstOrDefault.
            ObservableCollection<Shareholder> holders = new ObservableCollection<Shareholder>();
            holders.Add(new Shareholder()
                {
                   Name="全部",
                   CusCount=5
                });

            holders.Add(new Shareholder()
            {
                Name = "张三",
                CusCount = 5
            });
            return holders;
        }

        /// <summary>
        /// Returns a new collection with one fixed customer row on every call.
        /// </summary>
        private ObservableCollection<SHolderCus> SearchSHolderCuses()
        {
            ObservableCollection<SHolderCus> cuses = new ObservableCollection<SHolderCus>();
            cuses.Add(new SHolderCus()
            {
                SortNumber=1,
                Name="小花",
                HolderName="张三",
                Sex="女",
                Phone="13800000002",
                ConAmount=1000M,
                ConTimes=10
            });
            return cuses;
        }
        #endregion
        #endregion
    }
}
