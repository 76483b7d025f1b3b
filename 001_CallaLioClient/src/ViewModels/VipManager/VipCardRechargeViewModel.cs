/*
 * Drives a view for topping up a member card. Typing in the phone box starts a paged member search
 * on a background thread, and its replies fill a drop-down on the dispatcher. Picking a member
 * copies the member's details and narrows the recharge activities by card type and by the entered
 * amount. Setting the amount also recomputes each listed employee's commission from post rates,
 * and checking a package makes it the only checked package and loads its gift money and projects.
 * Submit checks the phone, member and amount, posts the recharge, and clears the form once the
 * settlement dialog confirms.
 */
using Com.Line.Api.Sdk;
using CallaLio.Client.Bases;
using CallaLio.Client.Commons;
using CallaLio.Client.Commons.Settings;
using CallaLio.Client.Commons.Utils;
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
using Microsoft.Practices.Prism.Commands;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace CallaLio.Client.ViewModels.VipManager
{
    /// <summary>
    /// 会员卡储值
    /// </summary>
    public class VipCardRechargeViewModel:BindableBase
    {
        #region 字段、属性、命令
        /// <summary>
        /// 加载状态
        /// </summary>
        private Visibility _loadingVisibility;
        /// <summary>
        /// Also acts as a busy flag: OnVMemberScrollChanged refuses to fetch another page while it
        /// is Visible, so both the activity load and any member search hold back scroll paging.
        /// </summary>
        public Visibility LoadingVisibility
        {
            get { return _loadingVisibility; }
            set { SetProperty(ref _loadingVisibility, value); }
        }
        /// <summary>
        /// 会员下拉菜单是否处于打开状态
        /// </summary>
        private bool _isVmPopOpened;
        /// <summary>
        /// Only SearchVMembers opens it, and only when at least one store card is listed; selecting
        /// a member, clearing the phone or resetting the form closes it.
        /// </summary>
        public bool IsVmPopOpened
        {
            get { return _isVmPopOpened; }
            set { SetProperty(ref _isVmPopOpened, value); }
        }
        /// <summary>
        /// 下拉菜单可见会员
        /// </summary>
        private ObservableCollection<VipMember> _vipMembers;
        /// <summary>
        /// Holds only members whose card IsStoreCard, while _allMembers keeps every returned row.
        /// </summary>
        public ObservableCollection<VipMember> VipMembers
        {
            get { return _vipMembers; }
            set { SetProperty(ref _vipMembers, value); }
        }
        /// <summary>
        /// 选择的要搜索的会员姓名
        /// </summary>
        public DelegateCommand SelectVMemberCommand { get; set; }
        /// <summary>
        /// 选中的会员
        /// </summary>
        private VipMember _selectedMember;
        /// <summary>
        /// Bound to the drop-down selection; FilterActivities and CheckParameters read it, and
        /// ClearBaseProperties nulls it on every phone edit, so a member must be picked again after
        /// any change to the text.
        /// </summary>
        public VipMember SelectedMember
        {
            get { return _selectedMember; }
            set { SetProperty(ref _selectedMember, value); }
        }
        /// <summary>
        /// 是否已加载到最后的标志位、已搜索到的所有会员
        /// </summary>
        private bool _isVMemberLast;
        /// <summary>
        /// Counts every returned row, including cards hidden from the drop-down, so its Count is
        /// the offset of the next page: if the first page returned 20 rows of which 5 are store
        /// cards, the next fetch starts at 20, not 5.
        /// </summary>
        private List<VipMember> _allMembers;
        /// <summary>
        /// Raised on every fresh member search so that a reply of an earlier search is dropped.
        /// </summary>
        private int _vMemberSearchVersion;
        /// <summary>
        /// 用户输入的手机号、是否显示警告信息、是否显示手机提示信息
        /// </summary>
        private string _phone;
        private string _phoneTip;
        private Visibility _phoneWarnVisibility;
        /// <summary>
        /// Every set through this property, even with the same value, runs OnPhoneChanged, which
        /// wipes the member details and restarts the search; OnSelectVMember writes _phone directly
        /// and raises the notification itself to avoid that reset.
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
        public string PhoneTip
        {
            get { return _phoneTip; }
            set { SetProperty(ref _phoneTip, value); }
        }
        public Visibility PhoneWarnVisibility
        {
            get { return _phoneWarnVisibility; }
            set { SetProperty(ref _phoneWarnVisibility, value); }
        }
        /// <summary>
        /// 用户输入的姓名
        /// </summary>
        private string _name;
        public string Name
        {
            get { return _name; }
            set { SetProperty(ref _name, value); }
        }
        /// <summary>
        /// 用户的余额
        /// </summary>
        private decimal? _balance;
        public decimal? Balance
        {
            get { return _balance; }
            set { SetProperty(ref _balance, value); }
        }
        /// <summary>
        /// 用户的卡种
        /// </summary>
        private string _vipTypeName;
        public string VipTypeName
        {
            get { return _vipTypeName; }
            set { SetProperty(ref _vipTypeName, value); }
        }
        /// <summary>
        /// 用户输入的储值金额
        /// </summary>
        private decimal _rechargeMoney;
        /// <summary>
        /// Assumes Employees and the activity lists are non-null, which InitProperties and
        /// LoadActivities ensure before any binding can set it.
        /// </summary>
        public decimal RechargeMoney
        {
            get { return _rechargeMoney; }
            set
            {
                SetProperty(ref _rechargeMoney, value);
                // Refiltering also unchecks every package and clears the gift money and projects,
                // so any change of amount drops the chosen package.
                FilterActivities(value);
                //自动计算业绩
				ObservableCollection<PostCommission> postCommissions = DomainDataHelper.GetPostCommissions();
                // Recomputes commission for employees already in the list; the post rate is a
                // percentage, so recharging 500 at rate 3 gives 500 * 3 / 100 = 15.00.
                foreach (CommissionEmp emp in Employees)
                {
					PostCommission pc = postCommissions.FirstOrDefault(p=>p.PostId==emp.PositionId);
                    if (pc != null)
                    {
                        emp.CommissionPercent = pc.VipRechargeCms;
                        // Math.Round with two digits uses banker's rounding by default, so a raw
                        // 4.995 becomes 5.00 but 4.985 becomes 4.98.
                        emp.Commission = Math.Round(RechargeMoney * emp.CommissionPercent / 100, 2);
                    }
                    else
                    {
                        // An employee whose post has no commission entry earns nothing from this
                        // recharge.
                        emp.CommissionPercent = 0;
                        emp.Commission = 0;
                    }
                }
            }
        }
        /// <summary>
        /// 储值金额为空时，是否显示警告信息
        /// </summary>
        private Visibility _rechargeMoneyWarnVisibility;
        public Visibility RechargeMoneyWarnVisibility
        {
            get { return _rechargeMoneyWarnVisibility; }
            set { SetProperty(ref _rechargeMoneyWarnVisibility, value); }
        }
        /// <summary>
        /// 赠送的金额
        /// </summary>
        private decimal _presentMoney;
        public decimal PresentMoney
        {
            get { return _presentMoney; }
            set { SetProperty(ref _presentMoney, value); }
        }
        /// <summary>
        /// 送出去的项目
        /// </summary>
        private ObservableCollection<TimeCardTypeProject> _presentProjects;
        public ObservableCollection<TimeCardTypeProject> PresentProjects
        {
            get { return _presentProjects; }
            set { SetProperty(ref _presentProjects, value); }
        }
        /// <summary>
        /// 业绩员工
        /// </summary>
        private ObservableCollection<CommissionEmp> _employees;
        public ObservableCollection<CommissionEmp> Employees
        {
            get { return _employees; }
            set { SetProperty(ref _employees, value); }
        }
        /// <summary>
        /// 备注
        /// </summary>
        private string _remarks;
        public string Remarks
        {
            get { return _remarks; }
            set { SetProperty(ref _remarks, value); }
        }
        /// <summary>
        /// 当前店所有储值活动详情、经过会员卡种、金额筛选的储值活动、加载完成时的原始数据
        /// </summary>
        private ObservableCollection<RechargeActivityDetail> _activityDetails;
        /// <summary>
        /// The unfiltered list every filter starts from; filters only read it, and the visible list
        /// is always a replacement, never this same collection.
        /// </summary>
        private ObservableCollection<RechargeActivityDetail> _originalActivityDetails;
        public ObservableCollection<RechargeActivityDetail> ActivityDetails
        {
            get { return _activityDetails; }
            set { SetProperty(ref _activityDetails, value); }
        }
        /// <summary>
        /// 下拉菜单向下滚动到最后
        /// </summary>
        public DelegateCommand VMemberScrollChangedCommand { get; set; }
        /// <summary>
        /// 添加员工
        /// </summary>
        public DelegateCommand AddEmpCommand { get; set; }
        /// <summary>
        /// 储值活动套餐选中
        /// </summary>
        public DelegateCommand<ActivityPackage> CheckPackageCommand { get; set; }
        /// <summary>
        /// 确定储值
        /// </summary>
        public DelegateCommand SubmitCommand { get; set; }
        #endregion

        /// <summary>
        /// InitProperties runs first and already starts the background activity load before the
        /// commands exist.
        /// </summary>
        public VipCardRechargeViewModel()
        {
            InitProperties();
            SelectVMemberCommand = new DelegateCommand(OnSelectVMember);
            VMemberScrollChangedCommand = new DelegateCommand(OnVMemberScrollChanged);
            AddEmpCommand = new DelegateCommand(OnAddEmp);
            CheckPackageCommand = new DelegateCommand<ActivityPackage>(OnCheckPackage);
            SubmitCommand = new DelegateCommand(OnSubmit);
        }

        /// <summary>
        /// Writes backing fields directly, so no change notifications fire before binding; the
        /// collections must exist because the RechargeMoney setter walks Employees and
        /// FilterActivities clears PresentProjects.
        /// </summary>
        private void InitProperties()
        {
            _phoneWarnVisibility = Visibility.Collapsed;
            _rechargeMoneyWarnVisibility = Visibility.Collapsed;
            _presentProjects = new ObservableCollection<TimeCardTypeProject>();
            _employees = new ObservableCollection<CommissionEmp>();
            _allMembers = new List<VipMember>();
            LoadActivities();
        }

        /// <summary>
        /// 从数据库中加载储值活动
        /// </summary>
        private void LoadActivities()
        {
            // Keeps scroll paging blocked until the activities arrive.
            LoadingVisibility = Visibility.Visible;
            // Empty lists let FilterActivities run before the load finishes, walking nothing
            // instead of hitting null.
            _originalActivityDetails = new ObservableCollection<RechargeActivityDetail>();
            _activityDetails = new ObservableCollection<RechargeActivityDetail>();
            // Loads on a background thread into a local list; the original and visible lists are
            // only assigned afterwards on the UI thread, since bound collections must be changed
            // on the dispatcher thread.
            Task.Factory.StartNew(() =>
                {
                    var activities = DomainDataHelper.GetRechargeActivities();
                    var loaded = new ObservableCollection<RechargeActivityDetail>();
                    // Only activities whose State is 2 are kept; FitVipTypes is copied into a new
                    // list with ToList.
                    foreach (RechargeActivity activity in activities.Where(a=>a.State==2))
                    {
                        loaded.Add(new RechargeActivityDetail
                        {
                            Name = activity.Name,
                            FitVipTypes = activity.FitVipTypes.ToList(),
                            IsForever = activity.IsForever,
                            StartTime = activity.StartTime,
                            EndTime = activity.EndTime,
                            Packages = activity.Packages
                        });
                    }
                    // BeginInvoke queues the assignment without waiting, so the background task
                    // ends right after posting it.
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            _originalActivityDetails = loaded;
                            ActivityDetails = new ObservableCollection<RechargeActivityDetail>(_originalActivityDetails);
                            LoadingVisibility = Visibility.Collapsed;
                        }));
                });
        }

        /// <summary>
        /// 选择一个会员
        /// </summary>
        private void OnSelectVMember()
        {
            // Closes the drop-down whether or not a member was actually selected.
            IsVmPopOpened = false;
            if (SelectedMember != null)
            {
                Name = SelectedMember.Name;
                VipTypeName = SelectedMember.VTypeName;
                Balance = SelectedMember.Balance;
                // Writing the backing field skips OnPhoneChanged, which would otherwise clear
                // SelectedMember and start a new search for the chosen phone.
                _phone = SelectedMember.Phone;
                OnPropertyChanged("Phone");
            }
            else
            {
                // A null selection, e.g. the drop-down closing with nothing picked, shows the
                // not-a-member warning.
                PhoneTip = "当前手机不是会员";
                PhoneWarnVisibility = Visibility.Visible;
            }
            // Refilters so the activities match the chosen member's card type and the current
            // amount.
            FilterActivities(RechargeMoney);
        }

        /// <summary>
        /// 手机号输入变化
        /// </summary>
        private void OnPhoneChanged(string phoneKey)
        {
            // Every keystroke drops the previous member, so the details shown always belong to the
            // current text.
            ClearBaseProperties();
            // A fresh collection leaves the drop-down empty at once, even before the search reply
            // arrives.
            VipMembers = new ObservableCollection<VipMember>();
            if (string.IsNullOrWhiteSpace(phoneKey))
            {
                IsVmPopOpened = false;
            }
            else
            {
                // Starting at 0 bumps the search version, which makes any reply still pending from
                // earlier text get ignored.
                SearchVMembers(0);
            }
        }

        /// <summary>
        /// 下拉菜单滚动变化
        /// </summary>
        private void OnVMemberScrollChanged()
        {
            // No paging when there is no search key, when an empty page has already been seen, or
            // while a load is running.
            if (string.IsNullOrWhiteSpace(Phone)||_isVMemberLast || LoadingVisibility == Visibility.Visible)
            { 
                return;
            }
            // Continues from the number of rows already received, store cards or not.
            SearchVMembers(_allMembers.Count);
        }

        /// <summary>
        /// 搜索会员分页加载
        /// </summary>
        private void SearchVMembers(int startIndex)
        {
            // Marks the search busy, which also blocks further scroll paging until the reply is
            // handled.
            LoadingVisibility = Visibility.Visible;
            if (startIndex == 0)
            {
                // Only a fresh search increments the version; later pages reuse it, so they are
                // dropped too once a newer search starts.
                _vMemberSearchVersion++;
            }
            // Captured before the task starts, so the reply is compared with the version current
            // when this request began.
            var version = _vMemberSearchVersion;
            Task.Factory.StartNew(() =>
            {
                // The typed text is sent as the name key, with phone and card number left empty;
                // Phone is read when the task runs.
                var dic = new Dictionary<string, string>
                          {
                              {"name",Phone},
                              {"phone",string.Empty},
                              {"cardNo",string.Empty},
                              {
                                  "opt",
                                  JsonSerializerHelper.SerializerToJson(new SPagingParams
                                  {
                                      Begin = startIndex,
                                      Over = startIndex + GlobalSetting.PageAmount
                                  })
                              },
                              {"storeCode",StoreInfoSetting.StoreCode}
                          };
                // The result may be null; the handler below tests it before use.
                var result = StandApi.SinglePost<SPagingResult>("card.findMemberCardList",dic);
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    // A reply from an older search is ignored and changes nothing, including
                    // LoadingVisibility.
                    if (version != _vMemberSearchVersion)
                    {
                        return;
                    }
                    // A fresh search clears the old lists only when its own reply arrives, so
                    // earlier matches stay visible until then.
                    if (startIndex == 0)
                    {
                        _allMembers.Clear();
                        VipMembers.Clear();
                    }
                    // On a failed or null reply nothing is added; the drop-down closes if it is
                    // empty and the busy state still ends.
                    if (result != null && result.Data != null && result.Data.ErrCode == 0)
                    {
                        var members = JsonSerializerHelper.DeserializeFromJson<List<SCardEntityModel>>(result.Data.Data);
                        foreach (var member in members)
                        {
                            //转换、加载已有可以操作会员
                            var vm = new VipMember
                            {
                                Id = member.Id,
                                Phone = member.Phone,
                                Name = member.RealName,
                                VTypeName = member.CardName,
                                Balance = DbDecimalConverter.ToDecimalData(member.Balance),
                                VTypeId = member.CardTypeId,
                                IsStoreCard = DomainDataHelper.IsStoreCard(member.CardFlag)
                            };
                            _allMembers.Add(vm);
                            // Cards that are not store cards are counted for paging but never
                            // offered for selection.
                            if (vm.IsStoreCard)
                            {
                                VipMembers.Add(vm);
                            }
                        }
                        //判断是否加载完成
                        if (!members.Any())
                        {
                            _isVMemberLast = true;
                        }
                    }
                    // The drop-down opens only when there is something to pick.
                    IsVmPopOpened = VipMembers.Any();
                    LoadingVisibility = Visibility.Collapsed;
                }));
            });
        }

        /// <summary>
        /// 根据会员卡种和储值金额来筛选储值活动
        /// </summary>
        private void FilterActivities(decimal value)
        {
            //清空赠送项目
            PresentProjects.Clear();
            // Resets the gifts because the package they came from may be filtered out.
            PresentMoney = 0;
            //清空已经选中活动
            foreach (RechargeActivityDetail item in ActivityDetails)
            {
                // Unchecks packages in the currently shown copies; the pristine list has no
                // checked state to clear.
                foreach (ActivityPackage package in item.Packages)
                {
                    package.IsChecked = false;
                }
            }
            //开始筛选活动--先按照会员卡种筛
            var activities = new ObservableCollection<RechargeActivityDetail>();
            // Without a member, activities are filtered by amount alone, across all card types.
            if (SelectedMember == null)
            {
                // An amount of zero or less shows every loaded activity unfiltered.
                if (value <= 0) //金额不满足条件，则保持最原始状态
                {
                    activities = _originalActivityDetails;
                }
                else //按金额筛选
                {
                    activities = FilterActivitiesByMoney(_originalActivityDetails,value);
                }
            }
            else
            {
                // An activity stays only if one of its fitting card types has the member's card
                // type id.
                foreach (RechargeActivityDetail item in _originalActivityDetails)
                {
                    if (item.FitVipTypes.Any(v=>v.Id==SelectedMember.VTypeId))
                    {
                        activities.Add(item);
                    }
                }
            
                //再按金额筛选
                if (value > 0)
                {
                    // With a member and no amount, the card-type filter alone applies.
                    activities = FilterActivitiesByMoney(activities, value);
                }
            }
            // The deep copy matters because the amount filter reuses the original package objects;
            // without it, checking a package on screen would change _originalActivityDetails.
            ActivityDetails = DeepClone.DeepCopy(activities);
        }

        /// <summary>
        /// 根据金额再筛选
        /// </summary>
        private ObservableCollection<RechargeActivityDetail> FilterActivitiesByMoney(ObservableCollection<RechargeActivityDetail> activities, decimal value)
        {
            // A package qualifies when its MiniPrice is at most the amount: with 1000 entered,
            // packages of 500, 1000 and 2000 keep only the first two.
            var temp = new ObservableCollection<RechargeActivityDetail>();
            foreach (RechargeActivityDetail activity in activities)
            {
                var tp = new ObservableCollection<ActivityPackage>();
                foreach (ActivityPackage package in activity.Packages)
                {
                    if (package.MiniPrice <= value)
                    {
                        tp.Add(package);
                    }
                }
                // An activity with no qualifying package is dropped entirely.
                if (tp.Any())
                {
                    // The new detail shares FitVipTypes and the package objects with its source,
                    // which is why the caller deep-copies the result.
                    temp.Add(new RechargeActivityDetail
                    {
                        Name = activity.Name,
                        FitVipTypes = activity.FitVipTypes,
                        StartTime = activity.StartTime,
                        EndTime = activity.EndTime,
                        IsForever = activity.IsForever,
                        Packages = tp
                    });
                }
            }
            return temp;
        }

        /// <summary>
        /// 清除基本信息
        /// </summary>
        private void ClearBaseProperties()
        {
            // Resets the end-of-list flag so the new search can page again.
            _isVMemberLast = false;
            //顾客基本信息
            PhoneTip = string.Empty;
            PhoneWarnVisibility = Visibility.Collapsed;
            Name = string.Empty;
            Balance = null;
            VipTypeName = string.Empty;
            // Clearing the selection does not refilter, so the activities shown stay filtered by
            // the previous member until something else calls FilterActivities.
            SelectedMember = null;
        }

        /// <summary>
        /// 添加套餐员工
        /// </summary>
        private void OnAddEmp()
        {
            var emps = DomainDataHelper.GetEmployees(true);
            if (!emps.Any())
            {
                // With no employees at all, a message is shown and the dialog never opens.
                new MessageTipWindow("未添加任何员工").ShowDialog();
                return;
            }
            var dataSourceEmps = new List<CommissionEmp>();
            ObservableCollection<PostCommission> postCommissions = DomainDataHelper.GetPostCommissions();
            foreach (Employee emp in emps)
            {
                var ce = new CommissionEmp
                {
                    Name = emp.Name,
                    Id = emp.Id,
                    PositionName = emp.Post,
                    PositionId = emp.PostId,
                    FirstLetters = emp.FirstLetters
                };
                // Candidates get their commission computed before the dialog opens; those whose
                // post has no rate keep the CommissionEmp defaults.
                PostCommission pm = postCommissions.FirstOrDefault(p => p.PostId == emp.PostId);
                if (pm != null)
                {
                    ce.CommissionPercent = pm.VipRechargeCms;
                    ce.Commission = Math.Round(RechargeMoney * ce.CommissionPercent / 100, 2);
                }
                dataSourceEmps.Add(ce);
            }
            var win = new AddEmployeeWindow(Employees.ToList(), dataSourceEmps, false);
            bool? result = win.ShowDialog();

            // Only a true dialog result replaces Employees; cancelling keeps the previous list.
            if (result.HasValue && result.Value)
            {
                var vm = win.DataContext as AddEmployeeViewModel;
                if (vm != null)
                {
                    // The list is replaced with a new collection built from the dialog's selected
                    // employees.
                    Employees = new ObservableCollection<CommissionEmp>(vm.CallbackSelectedEmps);
                }
            }
        }

        /// <summary>
        /// 选择套餐
        /// </summary>
        /// <param name="package"></param>
        private void OnCheckPackage(ActivityPackage package)
        {
            // The package's IsChecked is taken as the state to apply, whether it was just checked
            // or unchecked.
            if (package != null)
            {
                // Resets the gifts first, so unchecking the only checked package leaves no gifts.
                PresentMoney = 0;
                PresentProjects.Clear();
                // Single choice across all activities: every package with a different Id is
                // unchecked, so packages sharing the checked package's Id stay checked.
                if (package.IsChecked) //只能是选中状态--才能做单选互斥
                {
                    foreach (RechargeActivityDetail activity in ActivityDetails)
                    {
                        foreach (ActivityPackage item in activity.Packages)
                        {
                            if (item.Id != package.Id)
                            {
                                item.IsChecked = false;
                            }
                        }
                    }
                }
                //赠送的金额和项目
                foreach (RechargeActivityDetail activity in ActivityDetails)
                {
                    foreach (ActivityPackage pkg in activity.Packages)
                    {
                        // The first checked package found supplies the gifts, and the method
                        // returns there.
                        if (pkg.IsChecked)
                        {
                            PresentMoney = pkg.PresentMoney;
                            // Deep-copied so changes to the gift list never reach the package's
                            // own projects.
                            PresentProjects = DeepClone.DeepCopy(pkg.PresentProjects);
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 记录储值
        /// </summary>
        private void OnSubmit()
        {
            // Nothing is sent unless the phone, member and amount checks pass; a failed check only
            // shows a warning.
            if (CheckParameters())//储值业务执行
            {
                var listStaffs = new List<SStaffModel>();
                // Each employee's commission, as computed when the amount or the employee list
                // last changed, goes to the service as a staff entry.
                foreach (CommissionEmp emp in Employees)
                {
                    listStaffs.Add(new SStaffModel
                    {
                        StName = emp.Name,
                        StaffId = emp.Id,
                        StMoney = DbDecimalConverter.ToDbData(emp.Commission)
                    });
                }
                var activitys = new List<SActivityItemView>();
                // Each gift project becomes an activity item carrying its unit price, card price,
                // quantity, title and kind.
                foreach (TimeCardTypeProject project in PresentProjects)
                {
                    activitys.Add(new SActivityItemView
                    {
                        ItemId = project.TypeId,
                        UnitPrice = DbDecimalConverter.ToDbData(project.Price),
                        FinalPrice = DbDecimalConverter.ToDbData(project.TimeCardPrice),
                        Quota = project.Amount,
                        ItemTitle = project.Name,
                        ItemKind = project.Type
                    });
                }
                // The recharge amount and gift money both pass through DbDecimalConverter.ToDbData
                // before being sent as text.
                var dic = new Dictionary<string, string>
                {
                    {"storeCode",StoreInfoSetting.StoreCode},
                    {"payFlag","224"},
                    {"phone",Phone},
                    {"recharge",DbDecimalConverter.ToDbData(RechargeMoney).ToString()},
                    {"giveMoney",DbDecimalConverter.ToDbData(PresentMoney).ToString()},
                    {"staff",JsonSerializerHelper.SerializerToJson(listStaffs)},
                    {"remark",Remarks},
                    {"opUid",StoreInfoSetting.LoginEmpId.ToString()},
                    {"opName",StoreInfoSetting.LoginEmpName},
                    {"act",JsonSerializerHelper.SerializerToJson(activitys)}
                };
                var result = StandApi.SinglePost<Result>("card.cardRecharge",dic);
                if (result.Data != null)
                {
                    // On success, the form is cleared only if the settlement dialog returns true;
                    // any other close leaves every entry in place.
                    if (result.Data.ErrCode == 0)
                    {
                        bool? isPrint = new SettlementWindow(result.Data.Data,RechargeMoney).ShowDialog();
                        if (isPrint.HasValue && isPrint.Value)
                        {
                            ClearProperties();
                        }
                    }
                    else
                    {
                        // A service error is shown to the user, and every field is kept for
                        // another try.
                        new MessageTipWindow(result.Data.ErrMsg).ShowDialog();
                    }
                }
            }
        }

        /// <summary>
        /// 验证必要参数
        /// </summary>
        private bool CheckParameters()
        {
            //提示处理
            PhoneWarnVisibility = Visibility.Collapsed;
            // Both warnings are hidden first, so only the first failing rule is shown: phone
            // format, then member, then amount.
            RechargeMoneyWarnVisibility = Visibility.Collapsed;
            //必要参数处理
            if (!PhoneCheckHelper.IsPhone(Phone))
            {
                PhoneTip = "请输入手机";
                PhoneWarnVisibility = Visibility.Visible;
                return false;
            }

            // A valid phone number alone is not enough; a member must have been picked from the
            // drop-down.
            if (SelectedMember == null)
            {
                PhoneTip = "该手机号不是会员";
                PhoneWarnVisibility = Visibility.Visible;
                return false;
            }
            // The amount must be positive; zero or a negative value shows the amount warning.
            if (RechargeMoney <= 0)
            {
                RechargeMoneyWarnVisibility = Visibility.Visible;
                return false;
            }
            return true;
        }

        /// <summary>
        /// 清除其他属性
        /// </summary>
        private void ClearProperties()
        {
            //清除所有可用会员信息
            _isVMemberLast = false;
            // Emptying the member cache makes the next search page again from offset 0.
            _allMembers.Clear();
            //清除基本其他信息
            Phone = string.Empty;
            Name = string.Empty;
            Balance = null;
            VipTypeName = string.Empty;
            // Setting the amount to 0 refilters the activities and recomputes commissions for the
            // employees still listed, before Employees is cleared below.
            RechargeMoney = 0;
            PresentMoney = 0;
            PresentProjects.Clear();
            Employees.Clear();
            Remarks = string.Empty;
            SelectedMember = null;
            //所有储值活动都设为非选中
            ActivityDetails = new ObservableCollection<RechargeActivityDetail>(_originalActivityDetails);
            //下拉菜单收缩
            IsVmPopOpened = false;
            // Empties the drop-down left over from the earlier search.
            VipMembers.Clear();
        }
    }
}
