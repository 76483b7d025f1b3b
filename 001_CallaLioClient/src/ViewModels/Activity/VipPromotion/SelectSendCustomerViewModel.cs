/*
 * Lets the user pick card-type groups of customers for a send, keeping two lists: the groups still
 * offered and the groups chosen. A search posts the sex code, the SearchCondition text and the
 * store code to sms.findCardObject on a worker thread. It turns each returned row into a
 * SendCustomer, moves rows whose Id matches an earlier choice into the chosen list, and hands both
 * lists back to the UI thread. Clicking, removing and the select-all flag move items between the
 * lists, then renumber the offered list and refresh the two empty-list warnings. Setting any of
 * the three sex flags to true clears the others and starts a search.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using CallaLio.Client.Models.Activity.VipPromotion;
using Microsoft.Practices.Prism.Commands;
using CallaLio.Client.Bases;
using CallaLio.Client.Commons.Settings;
using CallaLio.Service;
using CallaLio.Service.AutoGen.Obravan;

namespace CallaLio.Client.ViewModels.Activity.VipPromotion
{
    public class SelectSendCustomerViewModel : BindableBase
    {
        #region 
        private Visibility _loadingVisibility;
        public Visibility LoadingVisibility
        {
            get { return _loadingVisibility; }
            set { SetProperty(ref _loadingVisibility, value); }
        }

        private Visibility _noSelectedCusWarnVisibility;
        public Visibility NoSelectedCusWarnVisibility
        {
            get { return _noSelectedCusWarnVisibility; }
            set { SetProperty(ref _noSelectedCusWarnVisibility, value); }
        }

        private Visibility _noCusWarnVisibility;
        public Visibility NoCusWarnVisibility
        {
            get { return _noCusWarnVisibility; }
            set { SetProperty(ref _noCusWarnVisibility, value); }
        }

        private bool? _dialogResult;
        public bool? DialogResult
        {
            get { return _dialogResult; }
            set { SetProperty(ref _dialogResult, value); }
        }

        /// <summary>
        /// Sex code 0 means no filter. Setting this true clears both other flags and searches with
        /// 0, while setting it false only stores the value. Clearing the other flags starts no
        /// extra search, because their setters search only on true.
        /// </summary>
        private bool _isSexChecked;
        public bool IsSexChecked
        {
            get { return _isSexChecked; }
            set
            {
                SetProperty(ref _isSexChecked, value);
                if (value)
                {
                    IsManChecked = false;
                    IsWomanChecked = false;
                    SearchCustomers(0);
                }
            }
        }

        /// <summary>
        /// Setting this true clears the woman flag and searches with 1. It leaves IsSexChecked as
        /// it is.
        /// </summary>
        private bool _isManChecked;
        public bool IsManChecked
        {
            get { return _isManChecked; }
            set
            {
                SetProperty(ref _isManChecked, value);
                if (value)
                {
                    IsWomanChecked = false;
                    SearchCustomers(1);
                }
            }
        }

        /// <summary>
        /// Works like IsManChecked, but uses sex code 2.
        /// </summary>
        private bool _isWomanChecked;
        public bool IsWomanChecked
        {
            get { return _isWomanChecked; }
            set
            {
                SetProperty(ref _isWomanChecked, value);
                if (value)
                {
                    IsManChecked = false;
                    SearchCustomers(2);
                }
            }
        }

        /// <summary>
        /// True moves every offered group into the chosen list. False moves every chosen group back
        /// to the end of the offered list and renumbers it. Code that only needs to show the
        /// derived state writes _isVTypeAllChecked and raises the change itself, because going
        /// through this setter would move the items.
        /// </summary>
        private bool _isVTypeAllChecked;
        public bool IsVTypeAllChecked
        {
            get { return _isVTypeAllChecked; }
            set
            {
                SetProperty(ref _isVTypeAllChecked, value);
                if (value)
                {
                    foreach (var customer in UnSelectedCustomers)
                    {
                        SelectedCustomers.Add(customer);
                    }
                    UnSelectedCustomers.Clear();
                }
                else
                {
                    foreach (var customer in SelectedCustomers)
                    {
                        UnSelectedCustomers.Add(customer);
                    }
                    SelectedCustomers.Clear();
                    SortCustomers();
                }
                SetWarnVisibility();
            }
        }

        /// <summary>
        /// Each search reply replaces this with a new collection, so the collection passed to the
        /// constructor stops tracking the choice once the first reply lands.
        /// </summary>
        private ObservableCollection<SendCustomer> _selectedCustomers;
        public ObservableCollection<SendCustomer> SelectedCustomers
        {
            get { return _selectedCustomers; }
            set { SetProperty(ref _selectedCustomers, value); }
        }

        private ObservableCollection<SendCustomer> _unSelectedCustomers;
        public ObservableCollection<SendCustomer> UnSelectedCustomers
        {
            get { return _unSelectedCustomers; }
            set { SetProperty(ref _unSelectedCustomers, value); }
        }

        private SendCustomer _selectedCustomer;
        public SendCustomer SelectedCustomer
        {
            get { return _selectedCustomer; }
            set { SetProperty(ref _selectedCustomer, value); }
        }

        private string _searchCondition;
        public string SearchCondition
        {
            get { return _searchCondition; }
            set { SetProperty(ref _searchCondition, value); }
        }

        public DelegateCommand SubmitCommand { get; set; }

        public DelegateCommand SearchCommand { get; set; }

        public DelegateCommand<SendCustomer> RemoveCustomerCommand { get; set; }
        #endregion

        /// <summary>
        /// The sex of the last search. Chosen groups that a new search does not return stay chosen
        /// only while it is unchanged, since their phones were picked for that sex.
        /// </summary>
        private int _searchedSex;

        /// <summary>
        /// Raised on every search so that a reply of an earlier search is dropped.
        /// </summary>
        private int _searchVersion;

        public SelectSendCustomerViewModel(ObservableCollection<SendCustomer> selectedCustomers, int selectedSex)
        {
            // A null choice becomes an empty list, so the later Any and foreach calls need no null
            // check.
            _selectedCustomers = selectedCustomers ?? new ObservableCollection<SendCustomer>();
            _unSelectedCustomers = new ObservableCollection<SendCustomer>();

            // The backing fields are set directly so that the flag setters do not each start a
            // search; only the explicit call below runs one.
            _isSexChecked = selectedSex == 0;
            _isManChecked = selectedSex == 1;
            _isWomanChecked = selectedSex == 2;
            // This equals the first search's sex, so that search keeps every earlier choice even
            // when the server no longer returns it.
            _searchedSex = selectedSex;
            SearchCustomers(selectedSex);//搜索卡类型信息
            SubmitCommand = new DelegateCommand(OnSubmit);
            SearchCommand = new DelegateCommand(OnSearch);
            RemoveCustomerCommand = new DelegateCommand<SendCustomer>(OnRemoveCustomer);
        }

        private void OnSubmit()
        {
            // Nothing in this class sets DialogResult to false; it only becomes true here.
            DialogResult = true;
        }

        private void OnSearch()
        {
            // If neither man nor woman is checked, this falls back to 0, the unfiltered code.
            var sex = 0;
            if (IsManChecked)
            {
                sex = 1;
            }
            else if (IsWomanChecked)
            {
                sex = 2;
            }
            SearchCustomers(sex);
        }

        /// <summary>
        /// 搜索客户
        /// </summary>
        /// <param name="sex"></param>
        private void SearchCustomers(int sex)
        {
            LoadingVisibility = Visibility.Visible;
            // The offered list is cleared at once so stale rows disappear while the reply is
            // pending.
            UnSelectedCustomers.Clear();
            // This is compared before _searchedSex is overwritten. For example, a last search with
            // 1 and a new one with 2 gives false.
            var isSameSex = sex == _searchedSex;
            _searchedSex = sex;
            // Example: search A takes version 1 and search B takes 2. When A's reply arrives,
            // _searchVersion is 2, so A's reply is dropped.
            var version = ++_searchVersion;
            Task.Factory.StartNew(() =>
            {
                var unSelectedCuses = new ObservableCollection<SendCustomer>();
                var tempSelectedCustomers = new ObservableCollection<SendCustomer>();

                var parm = new Dictionary<string, string>
                {
                    { "sex", sex.ToString() },
                    { "cardName", SearchCondition },
                    { "storeCode", StoreInfoSetting.StoreCode }
                };
                // Filtering is left to the server, and SearchCondition is sent as it stands,
                // including null.
                var result = StandApi.SinglePost<List<SCardObjectModel>>("sms.findCardObject", parm);

                // A null Data leaves the offered list empty, so only earlier choices can survive
                // this search.
                if (result.Data != null)
                {
                    for (int i = 0; i < result.Data.Count; i++)
                    {
                        var temp = result.Data[i];
                        // SortNumber is one-based in server order. Id, taken from MchType, is the
                        // key used to match earlier choices.
                        var customer = new SendCustomer
                        {
                            Id = temp.MchType,
                            SortNumber = i + 1,
                            VTypeName = temp.CardName,
                            MemberAmount = temp.Count,
                            Phones = temp.Phone
                        };
                        // Any CardType other than 1 or 2 leaves VCategory unset.
                        if (temp.CardType == 1)
                        {
                            customer.VCategory = "会员卡";
                        }
                        else if (temp.CardType == 2)
                        {
                            customer.VCategory = "次卡";
                        }
                        unSelectedCuses.Add(customer);
                    }
                }
              
                //筛选出之前已勾选的客户
                foreach (var cus in SelectedCustomers)
                {
                    // A match takes the fresh server row in place of the old object, so counts and
                    // phones come from this reply, and the row leaves the offered list.
                    var item = unSelectedCuses.FirstOrDefault(c => c.Id == cus.Id);
                    if (item != null)
                    {
                        tempSelectedCustomers.Add(item);
                        unSelectedCuses.Remove(item);
                    }
                    else if (isSameSex)
                    {
                        // An earlier choice that the server did not return is kept only when the
                        // sex is unchanged; after a sex change it is dropped.
                        tempSelectedCustomers.Add(cus);
                    }
                }

                // The bound collections and properties are replaced on the UI thread, not on the
                // worker.
                Application.Current.Dispatcher.BeginInvoke((Action)delegate
                {
                    if (version != _searchVersion)
                    {
                        return;
                    }
                    UnSelectedCustomers = unSelectedCuses;
                    SelectedCustomers = tempSelectedCustomers;
                    // The all flag is true only when something is chosen and nothing is left, so
                    // two empty lists give false.
                    if (SelectedCustomers.Any() && !UnSelectedCustomers.Any())
                    {
                        _isVTypeAllChecked = true;
                        OnPropertyChanged("IsVTypeAllChecked");
                    }
                    else
                    {
                        _isVTypeAllChecked = false;
                        OnPropertyChanged("IsVTypeAllChecked");
                    }
                    SetWarnVisibility();
                    // Renumbering closes the gaps left by matched rows. For example, offered rows
                    // 1, 2, 3 with row 2 chosen become 1, 2.
                    SortCustomers();

                    LoadingVisibility = Visibility.Collapsed;
                });
            });
        }

        /// <summary>
        /// A null argument does nothing. The group goes to the end of the offered list and
        /// numbering is redone. The all flag drops to false because the offered list is no longer
        /// empty.
        /// </summary>
        private void OnRemoveCustomer(SendCustomer customer)
        {
            if (customer != null)
            {
                _isVTypeAllChecked = false;
                OnPropertyChanged("IsVTypeAllChecked");
                UnSelectedCustomers.Add(customer);
                SelectedCustomers.Remove(customer);
                SortCustomers();
                SetWarnVisibility();
            }
        }

        /// <summary>
        /// Moves SelectedCustomer into the chosen list unless a chosen group with the same Id
        /// already exists, in which case nothing changes.
        /// </summary>
        public void OnClickCustomer()
        {
            if (SelectedCustomer != null)
            {
                var customer = SelectedCustomers.FirstOrDefault(e => e.Id == SelectedCustomer.Id);
                if (customer == null)
                {
                    SelectedCustomers.Add(SelectedCustomer);
                    UnSelectedCustomers.Remove(SelectedCustomer);
                    if (SelectedCustomers.Any() && !UnSelectedCustomers.Any())
                    {
                        _isVTypeAllChecked = true;
                        OnPropertyChanged("IsVTypeAllChecked");
                    }
                    else
                    {
                        _isVTypeAllChecked = false;
                        OnPropertyChanged("IsVTypeAllChecked");
                    }

                    SortCustomers();
                    SetWarnVisibility();
                }
            }
        }

        /// <summary>
        /// 设置Warn显隐
        /// </summary>
        private void SetWarnVisibility()
        {
            // Each warning shows exactly when its own list is empty.
            NoSelectedCusWarnVisibility = SelectedCustomers.Any() ? Visibility.Collapsed : Visibility.Visible;
            NoCusWarnVisibility = UnSelectedCustomers.Any() ? Visibility.Collapsed : Visibility.Visible;
        }

        /// <summary>
        /// 重排客户序号
        /// </summary>
        private void SortCustomers()
        {
            // Only the offered list is numbered; chosen groups keep whatever number they had.
            for (int i = 0; i < UnSelectedCustomers.Count; i++)
            {
                UnSelectedCustomers[i].SortNumber = i + 1;
            }
        }
    }
}
