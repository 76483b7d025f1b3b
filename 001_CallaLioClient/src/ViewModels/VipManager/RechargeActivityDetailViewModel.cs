/*
 * Backs the dialog that creates or edits a recharge marketing activity. The constructor takes the
 * activity to edit, or null for a new one, and InitProperties fills the form from it, choosing
 * title, state text and ActivityState from its State code. The StartTime and EndTime setters clamp
 * the chosen dates and keep start no later than end. The package commands keep between one and
 * three packages named 套餐1 to 套餐n, and OnAddProject edits a copy of a package's gift projects in a
 * child window. OnSubmit validates through CheckParameters, builds an SActivityView, posts it as
 * JSON to customer.marketingUpdate and sets DialogResult to true on ErrCode 0; OnForceEnd sets
 * State to 3 and then submits.
 */
using CallaLio.Client.Commons.Utils.Date;
using CallaLio.Client.Controls.Windows;
using CallaLio.Client.Models.Common;
using CallaLio.Client.Models.StoreManager;
using CallaLio.Client.Models.VipManager;
using CallaLio.Client.Views.VipManager;
using CallaLio.Client.ViewModels.Common;
using CallaLio.Service;
using CallaLio.Service.AutoGen.Obravan;
using Microsoft.Practices.Prism.Commands;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Com.Line.Api.Sdk;
using CallaLio.Client.Commons.Utils.Serializer;
using CallaLio.Client.Commons.Settings;

namespace CallaLio.Client.ViewModels.VipManager
{
    /// <summary>
    /// 充值营销活动编辑界面VM
    /// </summary>
    public class RechargeActivityDetailViewModel : Bases.BindableBase
    {
        #region Private Field

        /// <summary>
        /// Set only when editing an activity that is not forever; otherwise they stay at
        /// default(DateTime), so the edit-mode clamps in StartTime and EndTime never raise a value.
        /// </summary>
        private DateTime _originalStartTime; // 原始开始日期
        private DateTime _originalEndTime;// 原始结束日期
        /// <summary>
        /// Stays null until OnSubmit receives ErrCode 0 from the server and sets it to true.
        /// </summary>
        private bool? _dialogResult;
        private string _title;//标题
        private string _state; // 活动状态
        private string _name;// 活动名称
        /// <summary>
        /// Filled from DomainDataHelper with cash-value card types; each item's IsChecked marks it
        /// as a fit type, and OnSubmit joins the checked Ids into CardArr.
        /// </summary>
        private ObservableCollection<VipType> _vipTypes; //　会员类型
        private VipType _selectedVipType;
        private DateTime _startTime;// 活动开始时间
        private DateTime _endTime;// 活动结束时间
        /// <summary>
        /// Sent as ExpiresDays 1 when checked and 0 otherwise; for an edited forever activity the
        /// stored dates are not loaded, so the pickers start at now.
        /// </summary>
        private bool _isForeverChecked;
        /// <summary>
        /// OnAddPackage grows this to at most three packages, and OnDeletePackage never lets it
        /// drop below one.
        /// </summary>
        private ObservableCollection<ActivityPackage> _packages;

        /// <summary>
        /// All three warnings start collapsed, and CheckParameters resets them before showing at
        /// most one.
        /// </summary>
        private Visibility _nameWarnVisibility;
        private Visibility _vipTypeWarnVisibility;
        private Visibility _discountWarnVisibility;

        #endregion

        #region Property

        public bool? DialogResult
        {
            get { return _dialogResult; }
            set { SetProperty(ref this._dialogResult, value); }
        }

        public string Title
        {
            get { return _title; }
            set { SetProperty(ref this._title, value);}
        }

        public string State
        {
            get { return _state; }
            set { SetProperty(ref this._state, value); }
        }

        public string Name
        {
            get { return _name; }
            set { SetProperty(ref this._name, value); }
        }

        public ObservableCollection<VipType> VipTypes
        {
            get { return _vipTypes; }
            set { SetProperty(ref this._vipTypes, value); }
        }

        public VipType SelectedVipType
        {
            get { return _selectedVipType; }
            set { SetProperty(ref this._selectedVipType, value); }
        }

        public DateTime StartTime
        {
            get { return _startTime; }
            // For a new activity, a start before now is raised to now; when editing, a start
            // before the original start is raised to that. For example, adding at 10:00 with 09:00
            // chosen stores 10:00. If the result lies after EndTime, EndTime is pushed forward to
            // it, keeping the pair ordered.
            set
            {
                if(EditedActivity == null) // 添加活动
                {
                    if(value < DateTime.Now)
                    {
                        value = DateTime.Now;
                    }
                }
                else // 编辑
                {
                    if(value < this._originalStartTime)
                    {
                        value = this._originalStartTime;
                    }
                }
                
                // This runs before _startTime is stored, so the EndTime setter still compares
                // against the old start.
                if(value > EndTime)
                {
                    EndTime = value;
                }
                SetProperty(ref this._startTime, value); 
            }
        }

        public DateTime EndTime
        {
            get { return _endTime; }
            // Mirrors StartTime: for a new activity, an end before now becomes now; when editing,
            // an end before the original start time is raised to it. If the end falls before
            // StartTime, StartTime is pulled back to the same value.
            set
            {
                if(EditedActivity == null) // 添加活动
                {
                    if(value < DateTime.Now)
                    {
                        value = DateTime.Now;
                    }
                }
                else // 编辑
                {
                    if(value < this._originalStartTime)
                    {
                        value = this._originalStartTime;
                    }
                }
                
                if(value < StartTime)
                {
                    StartTime = value;
                }
                SetProperty(ref this._endTime, value); 
            }
        }
        public bool IsForeverChecked
        {
            get { return _isForeverChecked; }
            set
            {
                SetProperty(ref this._isForeverChecked, value);
            }
        }

        public ObservableCollection<ActivityPackage> Packages
        {
            get { return _packages; }
            set { SetProperty(ref this._packages, value); }
        }
        
        public ActivityPackage SelectedPackage { get; set; }

        /// <summary>
        /// Add, NoStart, Working or Ended, derived in InitProperties from whether there is an
        /// edited activity and from its State code.
        /// </summary>
        public EActivityState ActivityState { get; set; }

        /// <summary>
        /// Null means a new activity; StartTime, EndTime, InitProperties and OnSubmit all branch on
        /// this.
        /// </summary>
        public RechargeActivity EditedActivity { get; set; }

        #region Warn

        public Visibility NameWarnVisibility
        {
            get { return _nameWarnVisibility; }
            set
            {
                SetProperty(ref this._nameWarnVisibility, value);
            }
        }
        public Visibility VipTypeWarnVisibility
        {
            get { return _vipTypeWarnVisibility; }
            set
            {
                SetProperty(ref this._vipTypeWarnVisibility, value);
            }
        }
        public Visibility DiscountWarnVisibility
        {
            get { return _discountWarnVisibility; }
            set 
            {
                SetProperty(ref this._discountWarnVisibility, value);
            }
        }

        #endregion

        /// <summary>
        /// Plain auto-property without change notification. It is set to Collapsed only for an
        /// ended activity during construction, and otherwise keeps the enum default, Visible.
        /// </summary>
        public Visibility FooterVisibility { get; set; }

        #endregion

        #region Command

        public DelegateCommand AddPackageCommand { get; set; }
        public DelegateCommand<ActivityPackage> DeletePackageCommand { get; set; }
        public DelegateCommand<ActivityPackage> AddProjectCommand { get; set; }
        public DelegateCommand SubmitCommand { get; set; }
        public DelegateCommand ForceEndCommand { get; set; }
        public DelegateCommand CheckVipTypeCommand { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// EditedActivity must be assigned before InitProperties, which branches on it.
        /// </summary>
        public RechargeActivityDetailViewModel(RechargeActivity editedActivity)
        {
            this.EditedActivity = editedActivity;
            InitCommands();
            InitProperties();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Mostly writes backing fields directly, so no change notifications fire while the form is
        /// built; only Title and State go through their setters.
        /// </summary>
        void InitProperties()
        {
            _nameWarnVisibility = Visibility.Collapsed;
            _discountWarnVisibility = Visibility.Collapsed;
            _vipTypeWarnVisibility = Visibility.Collapsed;
            _packages = new ObservableCollection<ActivityPackage>();
            _vipTypes = DomainDataHelper.GetVipTypes(ECardKind.CashValueCard);
            _startTime = DateTime.Now;
            _endTime = DateTime.Now;

            if (this.EditedActivity == null) // 新增
            {
                this.Title = "添加充值营销活动";
                this.ActivityState = EActivityState.Add;
                // A new activity starts with one editable package, and OnDeletePackage keeps at
                // least one.
                _packages.Add(new ActivityPackage() { Name = "套餐1",IsEdited = true});
            }
            else // 编辑
            {
                // 基础信息
                _name = this.EditedActivity.Name;
                _isForeverChecked = this.EditedActivity.IsForever;
                // For a forever activity the pickers stay at now and the original dates keep their
                // default.
                if (!_isForeverChecked)
                {
                    _startTime = this.EditedActivity.StartTime;
                    _originalStartTime = this.EditedActivity.StartTime;
                    _endTime = this.EditedActivity.EndTime;
                    _originalEndTime = this.EditedActivity.EndTime;
                }
                
                // Ticks each cash-value type whose Id matches one of the activity's fit types; fit
                // types not in the loaded list are skipped.
                foreach (var vip in this.EditedActivity.FitVipTypes)
                {
                    var vipType = _vipTypes.FirstOrDefault(v => v.Id == vip.Id);
                    if (vipType != null)
                    {
                        vipType.IsChecked = true;
                    }
                }

                // This uses the edited activity's own collection; the list reloads from the server
                // when the dialog closes, so a cancelled tier edit does not stay.
                _packages = this.EditedActivity.Packages;

                // Codes 1 and 2 open as editable settings, and code 3 opens read-only. Any other
                // code leaves Title, State and ActivityState unset.
                if (this.EditedActivity.State == 1)
                {
                    this.Title = "设置充值营销活动";
                    this.State = "未开始";
                    this.ActivityState = EActivityState.NoStart;
                }
                else if (this.EditedActivity.State == 2)
                {
                    this.Title = "设置充值营销活动";
                    this.State = "进行中";
                    this.ActivityState = EActivityState.Working;
                }
                else if (this.EditedActivity.State == 3)
                {
                    this.Title = "查看充值营销活动";
                    this.State = "已结束";
                    this.ActivityState = EActivityState.Ended;
                    this.FooterVisibility = Visibility.Collapsed; // 活动结束时不可以强制结束，也不可以编辑
                    foreach (var package in _packages) // 此时内部的项是不可编辑状态的
                    {
                        package.IsEdited = false;
                    }
                }
            }
        }

        void InitCommands()
        {
            this.AddPackageCommand = new DelegateCommand(OnAddPackage);
            this.DeletePackageCommand = new DelegateCommand<ActivityPackage>(OnDeletePackage);
            this.AddProjectCommand = new DelegateCommand<ActivityPackage>(OnAddProject);
            this.SubmitCommand = new DelegateCommand(OnSubmit);
            this.ForceEndCommand = new DelegateCommand(OnForceEnd);
        }


        /// <summary>
        /// Only the last package is validated before a new one is appended. Its MiniPrice must be
        /// above zero, and it must give money or at least one project; otherwise its warning shows
        /// and nothing is added. The cap is three: with Count 3 a tip window shows, and with Count
        /// 2 the new package is named 套餐3.
        /// </summary>
        void OnAddPackage()
        {
            var package = this.Packages.LastOrDefault();
            if (package != null)
            {
                package.MiniPriceWarnVisibility = Visibility.Collapsed;
                package.PresentWarnVisibility = Visibility.Collapsed;
                
                if (package.MiniPrice <= 0)
                {
                    package.MiniPriceWarnVisibility = Visibility.Visible;
                    return;
                }

                if (package.PresentMoney <= 0 && !package.PresentProjects.Any())
                {
                    package.PresentWarnVisibility = Visibility.Visible;
                    return;
                }
            }
            if (Packages.Count > 2)
            {
                var messageTipWindow = new MessageTipWindow("最多只能添加3个套餐");
                messageTipWindow.ShowDialog();
            }
            else
            {
                Packages.Add(new ActivityPackage() { IsEdited = true, Name = string.Format("套餐{0}", Packages.Count + 1)});
            }
        }

        /// <summary>
        /// Refuses to remove the last remaining package, then renames the rest in order. For
        /// example, deleting the first of three renames the other two to 套餐1 and 套餐2.
        /// </summary>
        void OnDeletePackage(ActivityPackage package)
        {
            if (package != null && Packages.Count > 1)
            {
                Packages.Remove(package);
                for (int i = 0; i < Packages.Count; i++)
                {
                    Packages[i].Name = string.Format("套餐{0}", i + 1);
                }
            }
        }

        /// <summary>
        /// The child window receives a field-by-field copy of the gift projects, so edits made
        /// there leave the package untouched unless the window returns true. In that case the
        /// package gets a new collection built from the child view model's Projects. If the
        /// window's DataContext is not an AddActivityItemViewModel, the window is never shown.
        /// </summary>
        void OnAddProject(ActivityPackage package)
        {
            if (package != null)
            {
                ObservableCollection<TimeCardTypeProject> projects = new ObservableCollection<TimeCardTypeProject>();
                if (package.PresentProjects != null)
                {
                    foreach (var p in package.PresentProjects)
                    {
                        projects.Add(new TimeCardTypeProject()
                            {
                                CardItemId = p.CardItemId,
                                CardId = p.CardId,
                                Type = p.Type,
                                TypeId = p.TypeId,
                                Name = p.Name,
                                Price = p.Price,
                                TimeCardPrice = p.TimeCardPrice,
                                Amount = p.Amount,
                                SumMoney = p.SumMoney,
                                IsDeleted = p.IsDeleted
                            });
                    }
                }
                var window = new AddActivityItemWindow(projects);
                var vm = window.DataContext as AddActivityItemViewModel;
                if (vm != null)
                {
                    var result = window.ShowDialog();
                    if (result.HasValue && result.Value)
                    {
                        package.PresentProjects = new ObservableCollection<TimeCardTypeProject>(vm.Projects);
                    }
                }
            }
        }

        /// <summary>
        /// When CheckParameters fails, only the warnings it set are shown and nothing is sent.
        /// </summary>
        void OnSubmit()
        {
            if(CheckParameters())
            {
                // Id 0 tells the server this is a new activity. Enabled carries the edited
                // activity's State, so after OnForceEnd it sends 3.
                var model = new SActivityView()
                    {
                        StoreCode = StoreInfoSetting.StoreCode,
                        Id = EditedActivity == null ? 0 : EditedActivity.Id, // 编辑情况下是编辑对象Id,新增时为0
                        Subject = this.Name, // 活动名称
                        ExpiresDays = IsForeverChecked ? 1 : 0, // 是否永久折扣
                        BeginTime = DateTimeConverer.DateTimeToZero(this.StartTime), // 开始时间，起始于0;活动开始时间
                        EndTime = DateTimeConverer.DateTimeToMidnight(this.EndTime), // 结束时间；终止截至于23;活动结束时间
                        ActType = 2, // 活动类型，1-折扣促销；2-充值促销
                        Enabled = EditedActivity == null ? 1 : EditedActivity.State, // 活动状态(默认为未开启，跟开启一致)
                        ListSActivityPlanView = new List<SActivityPlanView>() // 促销方案
                    };
                // 选中的会员卡类型
                string cardArr = string.Empty;
                // |1|2|3|
                foreach (var t in VipTypes.Where(t => t.IsChecked))
                {
                    // Builds a pipe-delimited list with a pipe on each side: Ids 1 and 3 give
                    // |1|3|, and with nothing checked the result is a single |.
                    cardArr = string.Format("{0}|{1}", cardArr, t.Id);
                }
                cardArr = string.Format("{0}|", cardArr);
                model.CardArr = cardArr;

                foreach (var p in Packages)
                {
                    // PresentItem is the total gift count across the package's projects; for
                    // example, projects with Amount 2 and 3 give 5.
                    var planView = new SActivityPlanView()
                        {
                            RequireAmount = p.MiniPrice.ToDbData(), // 开卡金额
                            PresentAmount = p.PresentMoney.ToDbData(), // 赠送金额
                            Id = p.Id, // 套餐Id
                            ListSActivityItemView = new List<SActivityItemView>(),
                            PlanName = p.Name, // 套餐名
                            PresentItem = p.PresentProjects.Sum(proj => proj.Amount)
                        };
                    model.ListSActivityPlanView.Add(planView);

                    // Adds one item per gift project, with Quota taken from its Amount and ItemId
                    // from its TypeId.
                    foreach (var proj in p.PresentProjects)
                    {
                        planView.ListSActivityItemView.Add(new SActivityItemView()
                            {
                                UnitPrice = proj.Price.ToDbData(), // 项目原价（double）
                                FinalPrice = proj.TimeCardPrice.ToDbData(), // 项目当前售价（double）
                                Quota = proj.Amount, // 赠送的次数
                                ItemKind = proj.Type, // 项目类型（1卡项;2时效卡项;3优惠券;4服务）
                                ItemTitle = proj.Name, // 项目名称
                                ItemId = proj.TypeId // 相应项目的Id
                            });
                    }
                }

                // The whole model, packages and items included, travels as one JSON string under
                // the key model.
                var param = new Dictionary<string, string>()
                    {
                        {"model",JsonSerializerHelper.SerializerToJson(model)}
                    };

                var response = StandApi.SinglePost<Result>("customer.marketingUpdate", param);
                // With a null Data nothing is shown and DialogResult stays as it was; a non-zero
                // ErrCode shows ErrMsg and also leaves DialogResult unchanged.
                if (response.Data != null)
                {
                    if (response.Data.ErrCode == 0)
                    {
                        DialogResult = true;
                    }
                    else
                    {
                        var messageTipWindow = new MessageTipWindow(response.Data.ErrMsg);
                        messageTipWindow.ShowDialog();
                    }
                }
            }
        }

        /// <summary>
        /// This sets State to 3 on the shared activity before submitting. If the save fails, the
        /// in-memory activity still reads as ended until the dialog closes and the list reloads.
        /// </summary>
        void OnForceEnd()
        {
            if (EditedActivity != null)
            {
                // Set before OnSubmit so that Enabled in the submitted model is 3.
                EditedActivity.State = 3;
                OnSubmit();
            }
        }

        /// <summary>
        /// Checks in order and stops at the first failure: a name that is empty or only whitespace,
        /// then no ticked VIP type (skipped when the list is empty), then no packages, then any
        /// package that gives neither money nor projects. Only one warning shows per call, and it
        /// returns true only when no check failed.
        /// </summary>
        bool CheckParameters()
        {
            this.NameWarnVisibility = Visibility.Collapsed;
            this.VipTypeWarnVisibility = Visibility.Collapsed;
            this.DiscountWarnVisibility = Visibility.Collapsed;
            bool isChanged = false;
            if (string.IsNullOrWhiteSpace(this.Name))
            {
                this.NameWarnVisibility = Visibility.Visible;
                isChanged = true;
            }
            else if (VipTypes.Any() && !VipTypes.Any(v => v.IsChecked))
            {
                this.VipTypeWarnVisibility = Visibility.Visible;
                isChanged = true;
            }
            else if (!Packages.Any())
            {
                this.DiscountWarnVisibility = Visibility.Visible;
                isChanged = true;
            }
            else
            {
                if (Packages.Any())
                {
                    foreach (var package in Packages)
                    {
                        if (package.PresentMoney <= 0 && !package.PresentProjects.Any())
                        {
                            this.DiscountWarnVisibility = Visibility.Visible;
                            isChanged = true;
                            break;
                        }
                    }
                }
            }
            return isChanged == false;
        }

        #endregion
    }
}
