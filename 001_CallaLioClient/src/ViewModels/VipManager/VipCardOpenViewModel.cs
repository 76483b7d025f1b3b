/*
 * Drives a form that opens a member card or a time card for a customer, from lookup through
 * payment. Typing a phone number starts a paged customer search on a worker thread, and the
 * results fill a popup; picking a customer loads their saved details and any stored-value balance.
 * Card types from two sources are merged into one master list, which the search box filters.
 * Choosing a type loads its presents and recomputes staff commissions. Submit validates the form,
 * serialises the card and activity data, and takes the free, card-balance or settlement path.
 * Background replies return through the WPF dispatcher, and version counters drop replies that a
 * newer request has made stale.
 */
using Com.Line.Api.Sdk;
using CallaLio.Client.Bases;
using CallaLio.Client.Commons.Settings;
using CallaLio.Client.Commons.Utils;
using CallaLio.Client.Commons.Utils.Date;
using CallaLio.Client.Commons.Utils.Serializer;
using CallaLio.Client.Controls.Windows;
using CallaLio.Client.Models.Common;
using CallaLio.Client.Models.StoreManager;
using CallaLio.Client.Models.VipManager;
using CallaLio.Client.ViewModels.Common;
using CallaLio.Client.Views.Common;
using CallaLio.Service;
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

namespace CallaLio.Client.ViewModels.VipManager
{
    /// <summary>
    /// Holds both the editable form state and the in-flight background work, so every property here
    /// is read and written on the UI thread except inside the worker lambdas.
    /// </summary>
    public class VipCardOpenViewModel : BindableBase
    {
        /// <summary>
        /// Shown while any background load runs. OnVMemberScrollChanged also reads it to block
        /// paging, so a category or member-detail load pauses member paging too.
        /// </summary>
        private Visibility _loadingVisibility;
        /// <summary>
        /// After each search reply it is set to whether VipMembers holds any item, so an empty
        /// result closes the popup.
        /// </summary>
        private bool _isVmPopOpened;
        private ObservableCollection<VipMember> _vipMembers;
        private VipMember _selectedMember;
        /// <summary>
        /// Customer record loaded for the chosen phone. While it is null, submit sends Cusid 0 and
        /// the card-balance payment path is not available; its IsStoreCard and Balance decide that
        /// path.
        /// </summary>
        private VipMember _vipMember;
        /// <summary>
        /// Set once a page comes back empty. It stops scroll paging until a phone edit or a cleared
        /// form resets it.
        /// </summary>
        private bool _isVMemberLast;
        /// <summary>
        /// Raised on every fresh member search so that a reply of an earlier search is dropped.
        /// </summary>
        private int _vMemberSearchVersion;
        /// <summary>
        /// Decides which post commission rate applies, and is sent as CusType on submit, cast to
        /// int.
        /// </summary>
        private SelectedOpenType _selectedOpenType;
        private string _phone;
        private Visibility _phoneWarnVisibility;
        private string _name;
        private Visibility _nameWarnVisibility;
        private string _cardNumber;
        private DateTime? _birthday;
        private bool _isManChecked;
        private bool _isWomanChecked;
        private Visibility _sexWarnVisibility;
        private string _selectedTypeName;
        private string _vipTypeTip;
        private Visibility _vipTypeTipVisibility;
        private decimal _presentMoney;
        private ObservableCollection<TimeCardTypeProject> _presentProjects;
        private ObservableCollection<CommissionEmp> _employees;
        private string _remarks;
        private string _searchCondition;
        /// <summary>
        /// Unfiltered list of all card types. OnSearch always filters from this list and never from
        /// VipCategories, so clearing the search restores every type.
        /// </summary>
        private ObservableCollection<VipCategory> _originalVipCategories;
        private ObservableCollection<VipCategory> _vipCategories;
        private VipCategory _selectedVipCategory;
        /// <summary>
        /// Raised on every card type change so that a reply for an earlier type is dropped.
        /// </summary>
        private int _vipTypeSearchVersion;
        private bool _isVipTypeChecked;
        private Visibility _vipProjectsVisibility;
        private Visibility _timeCardProjectsVisibility;
        /// <summary>
        /// Visible only when the loaded customer has a store card and the chosen type is not a
        /// member card type (either none is chosen or a time card type is).
        /// </summary>
        private Visibility _vipPayVisibility;
        private bool _isVipPayChecked;

        public Visibility LoadingVisibility
        {
            get { return _loadingVisibility; }
            set { SetProperty(ref _loadingVisibility, value); }
        }

        public bool IsVmPopOpened
        {
            get { return _isVmPopOpened; }
            set { SetProperty(ref _isVmPopOpened, value); }
        }

        public ObservableCollection<VipMember> VipMembers
        {
            get { return _vipMembers; }
            set { SetProperty(ref _vipMembers, value); }
        }

        public VipMember SelectedMember
        {
            get { return _selectedMember; }
            set { SetProperty(ref _selectedMember, value); }
        }

        /// <summary>
        /// Every set runs OnPhoneChanged, even when the value is unchanged, so assigning Phone
        /// always clears the form and restarts the search. OnSelectVMember writes the backing field
        /// instead to avoid this.
        /// </summary>
        public string Phone
        {
            get { return _phone; }
            set
            {
                SetProperty(ref _phone, value);
                OnPhoneChanged(value);
            }
        }

        public Visibility PhoneWarnVisibility
        {
            get { return _phoneWarnVisibility; }
            set { SetProperty(ref _phoneWarnVisibility, value); }
        }

        public string Name
        {
            get { return _name; }
            set { SetProperty(ref _name, value); }
        }

        public Visibility NameWarnVisibility
        {
            get { return _nameWarnVisibility; }
            set { SetProperty(ref _nameWarnVisibility, value); }
        }

        public string CardNumber
        {
            get { return _cardNumber; }
            set { SetProperty(ref _cardNumber, value); }
        }

        public DateTime? Birthday
        {
            get { return _birthday; }
            set { SetProperty(ref _birthday, value); }
        }

        public bool IsManChecked
        {
            get { return _isManChecked; }
            set { SetProperty(ref _isManChecked, value); }
        }

        public bool IsWomanChecked
        {
            get { return _isWomanChecked; }
            set { SetProperty(ref _isWomanChecked, value); }
        }

        public Visibility SexWarnVisibility
        {
            get { return _sexWarnVisibility; }
            set { SetProperty(ref _sexWarnVisibility, value); }
        }

        public string SelectedTypeName
        {
            get { return _selectedTypeName; }
            set { SetProperty(ref _selectedTypeName, value); }
        }

        public string VipTypeTip
        {
            get { return _vipTypeTip; }
            set { SetProperty(ref _vipTypeTip, value); }
        }

        public Visibility VipTypeTipVisibility
        {
            get { return _vipTypeTipVisibility; }
            set { SetProperty(ref _vipTypeTipVisibility, value); }
        }

        public decimal PresentMoney
        {
            get { return _presentMoney; }
            set { SetProperty(ref _presentMoney, value); }
        }

        public ObservableCollection<TimeCardTypeProject> PresentProjects
        {
            get { return _presentProjects; }
            set { SetProperty(ref _presentProjects, value); }
        }

        public ObservableCollection<CommissionEmp> Employees
        {
            get { return _employees; }
            set { SetProperty(ref _employees, value); }
        }

        public string Remarks
        {
            get { return _remarks; }
            set { SetProperty(ref _remarks, value); }
        }

        public string SearchCondition
        {
            get { return _searchCondition; }
            set { SetProperty(ref _searchCondition, value); }
        }

        /// <summary>
        /// Setting it to null, as ClearProperties does, skips the type load and leaves the project
        /// panels as they were.
        /// </summary>
        public VipCategory SelectedVipCategory
        {
            get { return _selectedVipCategory; }
            set 
            { 
                SetProperty(ref _selectedVipCategory, value); 
                if (value != null)
                {
                    OnSelectedVipTypeChanged(value);
                }
            }
        }

        public ObservableCollection<VipCategory> VipCategories
        {
            get { return _vipCategories; }
            set { SetProperty(ref _vipCategories, value); }
        }

        public bool IsVipTypeChecked
        {
            get { return _isVipTypeChecked; }
            set { SetProperty(ref _isVipTypeChecked, value); }
        }

        public Visibility VipProjectsVisibility
        {
            get { return _vipProjectsVisibility; }
            set { SetProperty(ref _vipProjectsVisibility, value); }
        }

        public Visibility TimeCardProjectsVisibility
        {
            get { return _timeCardProjectsVisibility; }
            set { SetProperty(ref _timeCardProjectsVisibility, value); }
        }

        public Visibility VipPayVisibility
        {
            get { return _vipPayVisibility; }
            set { SetProperty(ref _vipPayVisibility, value); }
        }

        public bool IsVipPayChecked
        {
            get { return _isVipPayChecked; }
            set { SetProperty(ref _isVipPayChecked, value); }
        }

        /// <summary>
        /// These commands have no CanExecute, so their handlers check their own preconditions.
        /// </summary>
        public DelegateCommand AddEmpCommand { get; set; }
        public DelegateCommand SearchCommand { get; set; }
        public DelegateCommand SubmitCommand { get; set; }

        public DelegateCommand SelectVMemberCommand { get; set; }

        public DelegateCommand VMemberScrollChangedCommand { get; set; }

        /// <summary>
        /// InitProperties runs first and already starts the background category load before the
        /// commands exist.
        /// </summary>
        public VipCardOpenViewModel()
        {
            InitProperties();
            AddEmpCommand = new DelegateCommand(OnAddEmp);
            SearchCommand = new DelegateCommand(OnSearch);
            SubmitCommand = new DelegateCommand(OnSubmit);
            SelectVMemberCommand = new DelegateCommand(OnSelectVMember);
            VMemberScrollChangedCommand = new DelegateCommand(OnVMemberScrollChanged);
        }

        /// <summary>
        /// Writes backing fields directly, so no change notifications fire during construction and
        /// OnPhoneChanged is not triggered.
        /// </summary>
        private void InitProperties()
        {
            _selectedOpenType = SelectedOpenType.None;
            _phoneWarnVisibility = Visibility.Collapsed;
            _nameWarnVisibility = Visibility.Collapsed;
            _sexWarnVisibility = Visibility.Collapsed;
            _vipPayVisibility = Visibility.Collapsed;
            // The woman option is preselected only here. ClearBaseProperties later unchecks both
            // options, so after any phone edit the user must choose again.
            _isWomanChecked = true;
            // Placeholder shown on the type selector until a type is chosen. ClearProperties
            // restores the same text.
            _selectedTypeName = "选择会员类型";
            _vipTypeTipVisibility = Visibility.Collapsed;
            _vipProjectsVisibility = Visibility.Collapsed;
            _timeCardProjectsVisibility = Visibility.Collapsed;
            _presentProjects = new ObservableCollection<TimeCardTypeProject>();
            _vipMembers = new ObservableCollection<VipMember>();
            _employees = new ObservableCollection<CommissionEmp>();
            this._vipCategories = new ObservableCollection<VipCategory>();
            LoadVipCategories();
        }

        /// <summary>
        /// Each phone edit starts over: paging resets, customer fields and card-balance state
        /// clear, and a fresh empty list replaces the old results before the first page is
        /// requested.
        /// </summary>
        private void OnPhoneChanged(string phoneKey)
        {
            _isVMemberLast = false;
            ClearBaseProperties();
            VipMembers = new ObservableCollection<VipMember>();
            if (string.IsNullOrWhiteSpace(phoneKey))
            {
                IsVmPopOpened = false;
            }
            else
            {
                SearchVMembers(0);
            }
        }

        /// <summary>
        /// Requests the next page only when a phone is entered, no empty page has been seen and no
        /// load is showing.
        /// </summary>
        private void OnVMemberScrollChanged()
        {
            if (string.IsNullOrWhiteSpace(Phone) || _isVMemberLast || LoadingVisibility == Visibility.Visible)
            {
                return;
            }
            // The next page starts where the loaded items end. For example, with 20 items loaded
            // and a page size of 20, the request asks for Begin 20 and Over 40.
            SearchVMembers(VipMembers.Count);
        }

        /// <summary>
        /// Fetches one page of customers that match Phone. The version bumps only for a first page,
        /// so later pages share their search's version and are dropped along with it once a newer
        /// search begins.
        /// </summary>
        private void SearchVMembers(int startIndex)
        {
            LoadingVisibility = Visibility.Visible;
            if (startIndex == 0)
            {
                _vMemberSearchVersion++;
            }
            var version = _vMemberSearchVersion;
            Task.Factory.StartNew(() =>
            {
                // Begin and Over bound the page as a half-open range derived from startIndex and
                // GlobalSetting.PageAmount.
                Dictionary<string, string> map = new Dictionary<string, string>(){
                    {"keyword",Phone},
                    {"params",JsonSerializerHelper.SerializerToJson(new SPagingParams{Begin=startIndex,Over=startIndex+GlobalSetting.PageAmount})},
                    {"storeCode",StoreInfoSetting.StoreCode}
                };
                // Runs on a worker thread, so Phone is read when the task runs, not when the
                // search was started; fast typing can start several overlapping searches, and
                // only the newest one's results are applied.
                Response<SPagingResult> response = StandApi.SinglePost<SPagingResult>("customer.searchCustomer", map);
                // The reply is applied through BeginInvoke because VipMembers and the visibility
                // properties are bound to the UI.
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    if (version != _vMemberSearchVersion)
                    {
                        return;
                    }
                    // A first page replaces any items already in the list, while later pages
                    // append.
                    if (startIndex == 0)
                    {
                        VipMembers.Clear();
                    }
                    ObservableCollection<VipMember> vipMembers = new ObservableCollection<VipMember>();
                    // A null or failed response adds nothing and leaves _isVMemberLast unchanged,
                    // so a later scroll can retry the same page.
                    if (response != null && response.Data != null && response.Data.ErrCode == 0)
                    {
                        var items = JsonSerializerHelper.DeserializeFromJson<List<SCustomModel>>(response.Data.Data);
                        foreach (var item in items)
                        {
                            vipMembers.Add(new VipMember
                            {
                                Name = item.Name,
                                Phone = item.Phone
                            });
                        }
                        // An empty page marks the end of the results. A non-empty page is appended
                        // in one AddRange call.
                        if (!vipMembers.Any())
                        {
                            _isVMemberLast = true;
                        }
                        else
                        {
                            VipMembers.AddRange(vipMembers);
                        }
                    }
                    IsVmPopOpened = VipMembers.Any();
                    LoadingVisibility = Visibility.Collapsed;
                }), null);
            });
        }

        /// <summary>
        /// Fills a new master list on a worker thread and exposes it only through the dispatcher. A
        /// failed type query shows whatever the helpers returned.
        /// </summary>
        private void LoadVipCategories()
        {
            _originalVipCategories = new ObservableCollection<VipCategory>();
            LoadingVisibility = Visibility.Visible;
            Task.Factory.StartNew(() =>
                {
                    ObservableCollection<VipType> vipTypes = DomainDataHelper.GetVipTypes(ECardKind.Audit);
                    ObservableCollection<TimeCardType> timeCardTypes = DomainDataHelper.GetTimeCardTypes();
                    foreach (var type in vipTypes)
                    {
                        // Member card types get Category 0, which OnSelectedVipTypeChanged and
                        // OnSubmit test for.
                        _originalVipCategories.Add(new VipCategory
                        {
                            TypeName = type.Name,
                            Category = 0,
                            TypeId = type.Id,
                            Price = type.Price,
                            DiscountDes = type.DiscountDes,
                            FirstLetters = type.FirstLetters
                        });
                    }
                    foreach (var type in timeCardTypes)
                    {
                        // Time card types get Category 1, and their effective description fills
                        // the same DiscountDes slot used as the type tip.
                        _originalVipCategories.Add(new VipCategory
                        {
                            TypeName = type.Name,
                            Category = 1,
                            TypeId = type.Id,
                            Price = type.Price,
                            DiscountDes = type.EffectiveDes,
                            FirstLetters = type.FirstLetters
                        });
                    }
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        // A copy is bound so that the filtering in OnSearch never changes the
                        // master list.
                        VipCategories = new ObservableCollection<VipCategory>(_originalVipCategories);
                        LoadingVisibility = Visibility.Collapsed;
                    }), null);
                });
        }

        /// <summary>
        /// Switches the form to the chosen type's panels, then loads that type's presents and the
        /// post commission rates in the background, and recomputes commissions for employees
        /// already chosen.
        /// </summary>
        private void OnSelectedVipTypeChanged(VipCategory value)
        {
            if (value.Category == 0) //会员卡类型
            {
                _selectedOpenType = SelectedOpenType.Vip;
                VipProjectsVisibility = Visibility.Visible;
                TimeCardProjectsVisibility = Visibility.Collapsed;
                VipPayVisibility = Visibility.Collapsed;
            }
            else if (value.Category == 1) //计时卡类型
            {
                _selectedOpenType = SelectedOpenType.TimeCard;
                VipProjectsVisibility = Visibility.Collapsed;
                TimeCardProjectsVisibility = Visibility.Visible;
                // Card-balance payment is offered only for time card types and only for a
                // store-card customer. The member card branch always hides it.
                if (this._vipMember != null && this._vipMember.IsStoreCard)
                {
                    VipPayVisibility = Visibility.Visible;
                }
            }
            SelectedTypeName = value.TypeName;
            IsVipTypeChecked = true;
            VipTypeTip = value.DiscountDes;
            VipTypeTipVisibility = System.Windows.Visibility.Visible;
            LoadingVisibility = System.Windows.Visibility.Visible;
            // Old presents and present money clear at once, so the previous type's presents never
            // show while the new ones load.
            PresentProjects.Clear();
            PresentMoney = decimal.Zero;
            // Each type change raises the version, so only the reply for the most recent type is
            // applied.
            var version = ++_vipTypeSearchVersion;
            Task.Factory.StartNew(() =>
            {
                ActivityPackage package = null;
                ObservableCollection<TimeCardTypeProject> items = new ObservableCollection<TimeCardTypeProject>();
                // A category other than 0 or 1 loads nothing here but still fetches the commission
                // rates.
                if (value.Category == 0) //会员卡类型
                {
                    package = DomainDataHelper.SearchVipTypeActivity(value.TypeId);
                }
                else if (value.Category == 1) //计时卡类型
                {
                    items = DomainDataHelper.SearchTimeCardItems(value.TypeId);
                }
                // Commission rates are fetched again on every type change rather than cached.
                ObservableCollection<PostCommission> postCmses = DomainDataHelper.GetPostCommissions();
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    if (version != _vipTypeSearchVersion)
                    {
                        return;
                    }
                    // A member card type with no activity package keeps zero present money and an
                    // empty present list.
                    if (value.Category == 0 && package != null)
                    {
                        PresentMoney = package.PresentMoney;
                        PresentProjects = package.PresentProjects;
                    }
                    else if (value.Category == 1)
                    {
                        PresentProjects = items;
                    }
                    UpdateEmpCms(postCmses);
                    LoadingVisibility = System.Windows.Visibility.Collapsed;
                }), null);
            });
        }

        /// <summary>
        /// Recomputes commission for each employee already chosen, from their post's rate for the
        /// current open type and the chosen type's price. Employees whose post has no rate drop to
        /// zero.
        /// </summary>
        private void UpdateEmpCms(ObservableCollection<PostCommission> postCmses)
        {
            foreach (var emp in Employees)
            {
                PostCommission postCms = postCmses.FirstOrDefault(p => p.PostId == emp.PositionId);
                if (postCms != null)
                {
                    if (_selectedOpenType == SelectedOpenType.Vip)
                    {
                        emp.CommissionPercent = postCms.VipOpenCms;
                    }
                    else if (_selectedOpenType == SelectedOpenType.TimeCard)
                    {
                        emp.CommissionPercent = postCms.TimeCardOpenCms;
                    }
                    // Rounds to two decimals. For example, a price of 1000 and a rate of 5 gives
                    // 50.00. It relies on SelectedVipCategory being set, which holds when it is
                    // called from a type change.
                    emp.Commission = Math.Round(SelectedVipCategory.Price * emp.CommissionPercent / 100, 2);
                }
                else
                {
                    emp.CommissionPercent = decimal.Zero;
                    emp.Commission = decimal.Zero;
                }
            }
        }

        /// <summary>
        /// Resets only the customer fields and card-balance state. The phone, chosen type, presents
        /// and employees remain.
        /// </summary>
        private void ClearBaseProperties()
        {
            PhoneWarnVisibility = Visibility.Collapsed;
            Name = String.Empty;
            NameWarnVisibility = Visibility.Collapsed;
            CardNumber = String.Empty;
            Birthday = null;
            IsManChecked = false;
            IsWomanChecked = false;
            SexWarnVisibility = Visibility.Collapsed;
            _vipMember = null;
            VipPayVisibility = Visibility.Collapsed;
            IsVipPayChecked = false;
        }

        /// <summary>
        /// Fills the phone from the picked customer and, for a valid number, loads their saved
        /// details and store-card info in the background.
        /// </summary>
        private void OnSelectVMember()
        {
            ClearBaseProperties();
            IsVmPopOpened = false;
            if (SelectedMember != null)
            {
                // The backing field is set and the change raised by hand, because the Phone setter
                // would run OnPhoneChanged and clear the form and restart the search.
                _phone = SelectedMember.Phone;
                OnPropertyChanged("Phone");
                if (PhoneCheckHelper.IsPhone(Phone))
                {
                    LoadingVisibility = Visibility.Visible;
                    // The phone is captured so the reply can be matched against the current Phone.
                    var phone = Phone;
                    Task.Factory.StartNew(() =>
                    {
                        // ClearBaseProperties has already nulled _vipMember, so until the
                        // dispatcher callback runs, a submit sees no member and sends Cusid 0.
                        var vipMember = DomainDataHelper.SearchCardBaseInfo(phone);
                        var storeCardMember = DomainDataHelper.SearchVipInfo(phone);
                        Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            // A phone edited meanwhile has cleared the form for another number, so
                            // this reply is then dropped.
                            if (phone == Phone && vipMember != null)
                            {
                                _vipMember = vipMember;
                                Name = _vipMember.Name;
                                Birthday = _vipMember.Birthday;
                                // Sex 1 checks man and 2 checks woman. Any other value leaves both
                                // unchecked, so CheckParameters shows the sex warning until the
                                // user picks one.
                                IsManChecked = _vipMember.Sex == 1;
                                IsWomanChecked = _vipMember.Sex == 2;
                                if (storeCardMember != null && storeCardMember.IsStoreCard)
                                {
                                    // Balance and the store-card flag are copied onto the customer
                                    // record, where OnSubmit checks them for card-balance payment.
                                    _vipMember.Balance = storeCardMember.Balance;
                                    _vipMember.IsStoreCard = true;
                                    // The card-pay option is shown only if no type is chosen yet
                                    // or a time card type is chosen, which matches the rule in
                                    // OnSelectedVipTypeChanged.
                                    if (SelectedVipCategory == null || SelectedVipCategory.Category == 1)
                                    {
                                        VipPayVisibility = Visibility.Visible;
                                    }
                                }
                            }
                            LoadingVisibility = System.Windows.Visibility.Collapsed;
                        }), null);

                    });
                }
            }
        }

        /// <summary>
        /// Runs synchronously on the UI thread. It builds the candidate list with commissions for
        /// every employee and lets the dialog return the chosen ones.
        /// </summary>
        private void OnAddEmp()
        {
            ObservableCollection<Employee> employees = DomainDataHelper.GetEmployees(true);
            if (!employees.Any())
            {
                new MessageTipWindow("未添加任何员工").ShowDialog();
                return;
            }
            // Commission depends on the type price, so a type must be chosen before employees are
            // added.
            if (SelectedVipCategory == null)
            {
                new MessageTipWindow("请选择会员类型").ShowDialog();
                return;
            }
            List<CommissionEmp> allEmps = new List<CommissionEmp>();
            ObservableCollection<PostCommission> postCmses = DomainDataHelper.GetPostCommissions();
            foreach (var emp in employees)
            {
                CommissionEmp commisionEmp = new CommissionEmp
                {
                    Name = emp.Name,
                    Id = emp.Id,
                    PositionName = emp.Post,
                    PositionId = emp.PostId,
                    FirstLetters = emp.FirstLetters
                };
                // Uses the same rate rule as UpdateEmpCms. An employee whose post has no rate
                // keeps the CommissionEmp default values.
                PostCommission postCms = postCmses.FirstOrDefault(p => p.PostId == emp.PostId);
                if (postCms != null)
                {
                    if (_selectedOpenType == SelectedOpenType.Vip)
                    {
                        commisionEmp.CommissionPercent = postCms.VipOpenCms;
                    }
                    else if (_selectedOpenType == SelectedOpenType.TimeCard)
                    {
                        commisionEmp.CommissionPercent = postCms.TimeCardOpenCms;
                    }
                    commisionEmp.Commission = Math.Round(SelectedVipCategory.Price * commisionEmp.CommissionPercent / 100, 2);
                }
                allEmps.Add(commisionEmp);
            }
            // The current selection goes in together with the full candidate list, so the dialog
            // can show who is already chosen.
            AddEmployeeWindow addEmpWindow = new AddEmployeeWindow(Employees.ToList(), allEmps, false);
            bool? result = addEmpWindow.ShowDialog();
            if (result.HasValue && result.Value)
            {
                AddEmployeeViewModel viewModel = addEmpWindow.DataContext as AddEmployeeViewModel;
                if (viewModel != null)
                {
                    // Employees is replaced only when the dialog is confirmed and returns its view
                    // model. Otherwise the earlier selection stays.
                    Employees = new ObservableCollection<CommissionEmp>(viewModel.CallbackSelectedEmps);
                }
            }
        }

        /// <summary>
        /// Rebuilds VipCategories from the master list on each search. For example, "VIP" matches
        /// any type whose initials contain "VIP", in any case.
        /// </summary>
        private void OnSearch()
        {
            if (!String.IsNullOrWhiteSpace(SearchCondition))
            {
                // Input of only letters and digits is matched against the initials; anything else,
                // such as Chinese text, is matched against the type name. Both compare in
                // upper case.
                if (Regex.IsMatch(SearchCondition.Trim(), "^[0-9A-Za-z]+$"))
                {
                    VipCategories = new ObservableCollection<VipCategory>(_originalVipCategories.
                    Where(g => g.FirstLetters.ToUpper().Contains(SearchCondition.Trim().ToUpper())));
                }
                else
                {
                    VipCategories = new ObservableCollection<VipCategory>(_originalVipCategories.
                    Where(g => g.TypeName.ToUpper().Contains(SearchCondition.Trim().ToUpper())));
                }
            }
            else
            {
                // An empty or blank search shows every type again.
                VipCategories = new ObservableCollection<VipCategory>(_originalVipCategories);
            }
        }

        /// <summary>
        /// Builds the card and activity payloads only after validation, then sends them through one
        /// of three paths chosen by price and payment choice.
        /// </summary>
        private void OnSubmit()
        {
            if (CheckParameters())
            {
                bool isVipMixPay = false;
                // Card-balance payment needs all four conditions: the box is ticked, the option is
                // visible, a customer is loaded, and that customer has a store card.
                if (IsVipPayChecked && VipPayVisibility == System.Windows.Visibility.Visible &&
                    _vipMember != null && _vipMember.IsStoreCard)
                {
                    // The balance must cover the full price. For example, a balance of 300 against
                    // a price of 500 shows the insufficient-balance message and submits nothing.
                    if (_vipMember.Balance < SelectedVipCategory.Price)
                    {
                        new MessageTipWindow("会员卡余额不足").ShowDialog();
                        return;
                    }
                    isVipMixPay = true;
                }
                // Sex is sent as 1 when man is checked and 2 otherwise, and a missing birthday is
                // sent as an empty string.
                SCardEntityModel vipEntity = new SCardEntityModel
                {
                    StoreCode=StoreInfoSetting.StoreCode,
                    Cusid = _vipMember == null ? 0 : this._vipMember.CusId,
                    Phone = this.Phone,
                    RealName = this.Name,
                    Birthday = this.Birthday != null ? DateTimeConverer.DateTimeToString(this.Birthday.Value) : string.Empty,
                    Sex = IsManChecked ? 1 : 2,
                    CardNo = CardNumber,
                    Remarks = this.Remarks,
                    CardName = this.SelectedVipCategory.TypeName,
                    SalePrice = DbDecimalConverter.ToDbData(this.SelectedVipCategory.Price),
                    CardTypeId = SelectedVipCategory.TypeId,
                    CusType = (int)_selectedOpenType,
                    Staff = new List<SStaffModel>(),
                    Difference = 1,
                    OpUid = StoreInfoSetting.LoginEmpId,
                    OpName = StoreInfoSetting.LoginEmpName
                };
                // Each chosen employee becomes a staff entry carrying the commission computed
                // earlier, converted with DbDecimalConverter.
                foreach(var emp in Employees)
                {
                    vipEntity.Staff.Add(new SStaffModel
                    {
                        StName=emp.Name,
                        StaffId=emp.Id,
                        StMoney=DbDecimalConverter.ToDbData(emp.Commission)
                    });
                }
                // The presents shown on the form are sent as the activity plan, together with the
                // present money.
                SActivityPlanView pActivity = new SActivityPlanView
                {
                    ListSActivityItemView = new List<SActivityItemView>(),
                    PresentAmount = DbDecimalConverter.ToDbData(this.PresentMoney)
                };
                foreach (var present in PresentProjects)
                {
                    pActivity.ListSActivityItemView.Add(new SActivityItemView
                    {
                        ItemId = present.TypeId,
                        UnitPrice = DbDecimalConverter.ToDbData(present.Price),
                        FinalPrice = DbDecimalConverter.ToDbData(present.TimeCardPrice),
                        Quota = present.Amount,
                        ItemTitle = present.Name,
                        ItemKind = present.Type
                    });
                }
                // payFlag is "8" when paying fully from the card balance and "224" for every other
                // path, including free cards.
                Dictionary<string, string> map = new Dictionary<string, string>()
                {
                    {"storeCode",StoreInfoSetting.StoreCode},
                    {"payFlag",isVipMixPay ? "8" : "224"},
                    {"card",JsonSerializerHelper.SerializerToJson<SCardEntityModel>(vipEntity)},
                    {"act",JsonSerializerHelper.SerializerToJson<SActivityPlanView>(pActivity)}
                };
                // A zero price always takes the free path, even when card-balance payment was
                // chosen, in which case payFlag is still "8".
                if (SelectedVipCategory.Price == decimal.Zero) //免费卡
                {
                    FreeOrder(map);
                }
                else if (isVipMixPay) //纯会员卡支付
                {
                    VipPay(map);
                }
                else //非纯会员卡支付
                {
                    MixPay(map);
                }
            }
        }

        /// <summary>
        /// Asks for confirmation before posting, and clears the whole form only when the server
        /// returns error code 0.
        /// </summary>
        private void FreeOrder(Dictionary<string, string> map)
        {
            bool? result = new ConfirmTipWindow(string.Format("确定0元开通：{0}", SelectedVipCategory.TypeName), false, 360, 150).ShowDialog();
            if (result.HasValue && result.Value)
            {
                Response<Result> response = StandApi.SinglePost<Result>("card.cardAdd", map);
                if (response.Data != null)
                {
                    if (response.Data.ErrCode == 0)
                    {
                        new MessageTipWindow("结算成功").ShowDialog();
                        ClearProperties();
                    }
                    else
                    {
                        new MessageTipWindow(response.Data.ErrMsg).ShowDialog();
                    }
                }
            }
        }

        /// <summary>
        /// Confirms the deduction of the full type price from the card balance, then posts, and
        /// clears the form on success.
        /// </summary>
        private void VipPay(Dictionary<string, string> map)
        {
            bool? result = new ConfirmTipWindow(string.Format("确定扣除会员卡余额{0}元进行结算？", SelectedVipCategory.Price), true, 360, 150).ShowDialog();
            if (result.HasValue && result.Value)
            {
                Response<Result> response = StandApi.SinglePost<Result>("card.cardAdd", map);
                if (response.Data != null)
                {
                    if (response.Data.ErrCode == 0)
                    {
                        new MessageTipWindow("结算成功").ShowDialog();
                        ClearProperties();
                    }
                    else
                    {
                        new MessageTipWindow(response.Data.ErrMsg).ShowDialog();
                    }
                }
            }
        }

        /// <summary>
        /// Posts the card first, then passes the returned data and the price to the settlement
        /// window. The form clears only when that window returns true.
        /// </summary>
        private void MixPay(Dictionary<string, string> map)
        {
            Response<Result> response = StandApi.SinglePost<Result>("card.cardAdd", map);
            if (response.Data != null)
            {
                if (response.Data.ErrCode == 0)
                {
                    bool? result = new SettlementWindow(response.Data.Data, SelectedVipCategory.Price).ShowDialog();
                    if (result.HasValue && result.Value)
                    {
                        ClearProperties();
                    }
                }
                else
                {
                    new MessageTipWindow(response.Data.ErrMsg).ShowDialog();
                }
            }
        }

        /// <summary>
        /// Hides all warnings first, then stops at the first failing check in the order phone,
        /// name, sex, type, so at most one warning shows at a time.
        /// </summary>
        private bool CheckParameters()
        {
            PhoneWarnVisibility = System.Windows.Visibility.Collapsed;
            NameWarnVisibility = System.Windows.Visibility.Collapsed;
            SexWarnVisibility = System.Windows.Visibility.Collapsed;
            VipTypeTipVisibility = System.Windows.Visibility.Collapsed;
            if (!PhoneCheckHelper.IsPhone(Phone))
            {
                PhoneWarnVisibility = System.Windows.Visibility.Visible;
                return false;
            }
            if (string.IsNullOrWhiteSpace(Name))
            {
                NameWarnVisibility = System.Windows.Visibility.Visible;
                return false;
            }
            if (!IsManChecked && !IsWomanChecked)
            {
                SexWarnVisibility = System.Windows.Visibility.Visible;
                return false;
            }
            if (SelectedVipCategory == null)
            {
                VipTypeTip = "请选择会员类型";
                VipTypeTipVisibility = System.Windows.Visibility.Visible;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Setting Phone to empty already runs OnPhoneChanged, which clears the customer fields and
        /// closes the popup. Setting SelectedVipCategory to null starts no type load.
        /// </summary>
        private void ClearProperties()
        {
            _isVMemberLast = false;
            Phone = String.Empty;
            ClearBaseProperties();
            SelectedVipCategory = null;
            SelectedTypeName = "选择会员类型";
            IsVipTypeChecked = false;
            VipTypeTip = String.Empty;
            VipTypeTipVisibility = System.Windows.Visibility.Collapsed;
            PresentMoney = decimal.Zero;
            PresentProjects.Clear();
            Employees.Clear();
            Remarks = String.Empty;
            SearchCondition = String.Empty;
        }
    }
}
