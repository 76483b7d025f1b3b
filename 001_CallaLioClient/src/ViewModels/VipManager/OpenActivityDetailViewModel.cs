/*
 * Backs a dialog that creates a card-opening marketing activity, or edits the one passed in, with
 * null meaning create. The constructor fills the bound fields from that activity. The user picks
 * member types from the gold card types, a date range or the forever flag, a present amount and
 * present items. Ticking a type asks the server right away whether it is already used over that
 * range. Submit validates, builds one SActivityView holding a single plan with all items, and
 * posts it to customer.marketingUpdate; force end sets the edited activity's state to 3 and
 * submits the same way.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Com.Line.Api.Sdk;
using CallaLio.Client.Bases;
using CallaLio.Client.Commons.Utils.Date;
using CallaLio.Client.Commons.Utils.Serializer;
using CallaLio.Client.Controls.Windows;
using CallaLio.Client.Models.Common;
using CallaLio.Client.Models.StoreManager;
using CallaLio.Client.Models.VipManager;
using CallaLio.Client.ViewModels.Common;
using CallaLio.Client.Views.VipManager;
using CallaLio.Service;
using CallaLio.Service.AutoGen.Obravan;
using Microsoft.Practices.Prism.Commands;
using System.Collections.ObjectModel;
using System.Linq;
using CallaLio.Client.Commons.Settings;

namespace CallaLio.Client.ViewModels.VipManager
{
    public class OpenActivityDetailViewModel : BindableBase
    {
        #region Fields

        /// <summary>
        /// In edit mode the date setters raise any earlier value to this. It is filled only for a
        /// non-forever edited activity; otherwise it stays at DateTime.MinValue and raises nothing.
        /// </summary>
        private DateTime _originalStartTime;
        private DateTime _originalEndTime;
        private bool? _dialogResult;
        private string _title;
        private string _state;
        private string _name;
        private ObservableCollection<VipType> _vipTypes;
        private VipType _selectedVipType;
        private DateTime _startTime;
        private DateTime _endTime;
        private bool _isForeverChecked;
        private decimal _presentMoney;
        private ObservableCollection<TimeCardTypeProject> _presentProjects;
        private Visibility _nameWarnVisibility;
        private Visibility _vipTypeWarnVisibility;
        private Visibility _discountWarnVisibility;

        #endregion

        #region Constructors

        /// <summary>
        /// EditedActivity must be assigned before InitProperties, which branches on it to choose
        /// add or edit mode.
        /// </summary>
        public OpenActivityDetailViewModel(OpenActivity editedActivity)
        {
            EditedActivity = editedActivity;

            InitCommands();
            InitProperties();
        }

        #endregion

        #region Properties

        public bool? DialogResult
        {
            get { return _dialogResult; }
            set { this.SetProperty(ref _dialogResult, value); }
        }

        public string Title
        {
            get { return _title; }
            set { this.SetProperty(ref _title, value); }
        }

        public string State
        {
            get { return _state; }
            set { this.SetProperty(ref _state, value); }
        }

        public string Name
        {
            get { return _name; }
            set { this.SetProperty(ref _name, value); }
        }

        public ObservableCollection<VipType> VipTypes
        {
            get { return _vipTypes; }
            set { this.SetProperty(ref _vipTypes, value); }
        }

        public VipType SelectedVipType
        {
            get { return _selectedVipType; }
            set { this.SetProperty(ref _selectedVipType, value); }
        }

        public DateTime StartTime
        {
            get { return _startTime; }
            // When adding, a value earlier than now becomes now; when editing, a value earlier
            // than the original start becomes that start. A start past EndTime first pushes
            // EndTime forward. For example, setting the start to the 10th while the end is the 5th
            // makes the end the 10th. EndTime's setter then compares against the old StartTime,
            // which is earlier, so it does not call back into StartTime.
            set
            {
                if (EditedActivity == null)
                {
                    if (value < DateTime.Now)
                    {
                        value = DateTime.Now;
                    }
                }
                else
                {
                    if (value < _originalStartTime)
                    {
                        value = _originalStartTime;
                    }
                }
                if (value > EndTime)
                {
                    EndTime = value;
                }

                this.SetProperty(ref _startTime, value);
            }
        }

        public DateTime EndTime
        {
            get { return _endTime; }
            // Uses the same lower bound as StartTime, so when editing, the end cannot be set
            // before the original start. An end earlier than StartTime pulls StartTime back to it
            // before the end is stored.
            set
            {
                if (EditedActivity == null)
                {
                    if (value < DateTime.Now)
                    {
                        value = DateTime.Now;
                    }
                }
                else
                {
                    if (value < _originalStartTime)
                    {
                        value = _originalStartTime;
                    }
                }
                if (value < StartTime)
                {
                    StartTime = value;
                }

                this.SetProperty(ref _endTime, value);
            }
        }

        public bool IsForeverChecked
        {
            get { return _isForeverChecked; }
            set { this.SetProperty(ref _isForeverChecked, value); }
        }

        public decimal PresentMoney
        {
            get { return _presentMoney; }
            set { this.SetProperty(ref _presentMoney, value); }
        }

        public ObservableCollection<TimeCardTypeProject> PresentProjects
        {
            get { return _presentProjects; }
            set { this.SetProperty(ref _presentProjects, value); }
        }

        public EActivityState ActivityState { get; set; }

        public OpenActivity EditedActivity { get; set; }

        public Visibility NameWarnVisibility
        {
            get { return _nameWarnVisibility; }
            set { this.SetProperty(ref _nameWarnVisibility, value); }
        }

        public Visibility VipTypeWarnVisibility
        {
            get { return _vipTypeWarnVisibility; }
            set { this.SetProperty(ref _vipTypeWarnVisibility, value); }
        }

        public Visibility DiscountWarnVisibility
        {
            get { return _discountWarnVisibility; }
            set { this.SetProperty(ref _discountWarnVisibility, value); }
        }

        /// <summary>
        /// Set only in InitProperties, and only collapsed for an ended activity.
        /// </summary>
        public Visibility FooterVisibility { get; set; }

        #endregion

        #region Commands

        public DelegateCommand AddProjectCommand { get; set; }
        public DelegateCommand SubmitCommand { get; set; }
        public DelegateCommand ForceEndCommand { get; set; }
        public DelegateCommand<VipType> CheckVipTypeCommand { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Writes the backing fields directly, so the date setters' clamping and cross-adjusting do
        /// not run on loaded values. An edited activity whose start is already in the past
        /// therefore keeps that start.
        /// </summary>
        private void InitProperties()
        {
            _startTime = DateTime.Now;
            _endTime = DateTime.Now;

            _nameWarnVisibility = Visibility.Collapsed;
            _discountWarnVisibility = Visibility.Collapsed;
            _vipTypeWarnVisibility = Visibility.Collapsed;

            _presentProjects = new ObservableCollection<TimeCardTypeProject>();

            // Only gold card types are offered. Their IsChecked flags are what submit and
            // validation read.
            _vipTypes = DomainDataHelper.GetVipTypes(ECardKind.Gold);

            if (EditedActivity == null)
            {
                Title = "添加开卡营销活动";
                ActivityState = EActivityState.Add;
            }
            else
            {
                _name = EditedActivity.Name;
                _isForeverChecked = EditedActivity.IsForever;
                _presentMoney = EditedActivity.PresentMoney;

                if (!_isForeverChecked)
                {
                    _startTime = EditedActivity.StartTime;
                    _originalStartTime = EditedActivity.StartTime;
                    _endTime = EditedActivity.EndTime;
                    _originalEndTime = EditedActivity.EndTime;
                }

                // Ticks the gold types whose Id matches a fit type. A fit type missing from the
                // gold list is not ticked, so it is not sent back on submit.
                foreach (var vip in EditedActivity.FitVipTypes)
                {
                    var v = _vipTypes.FirstOrDefault(t => t.Id == vip.Id);
                    if (v != null)
                    {
                        v.IsChecked = true;
                    }
                }

                // The edited activity's own collection is used here until OnAddProject replaces it
                // with a new one.
                _presentProjects = EditedActivity.PresentProjects;

                // States 1, 2 and 3 map to NoStart, Working and Ended. Any other value leaves
                // Title and State unset and ActivityState at its default.
                if (EditedActivity.State == 1)
                {
                    Title = "设置开卡营销活动";
                    State = "未开始";
                    ActivityState = EActivityState.NoStart;
                }
                else if (EditedActivity.State == 2)
                {
                    Title = "设置开卡营销活动";
                    State = "进行中";
                    ActivityState = EActivityState.Working;
                }
                else if (EditedActivity.State == 3)
                {
                    Title = "查看开卡营销活动";
                    State = "已结束";
                    ActivityState = EActivityState.Ended;
                    FooterVisibility = Visibility.Collapsed;
                }
            }
        }

        private void InitCommands()
        {
            AddProjectCommand = new DelegateCommand(OnAddProject);
            SubmitCommand = new DelegateCommand(OnSubmit);
            ForceEndCommand = new DelegateCommand(OnForceEnd);
            CheckVipTypeCommand = new DelegateCommand<VipType>(OnCheckVipType);
        }

        /// <summary>
        /// Gives the item window field-by-field copies of the present items, so a cancelled edit
        /// leaves PresentProjects unchanged. Only a true dialog result replaces the collection with
        /// the window's projects. If the window's DataContext is not an AddActivityItemViewModel,
        /// no dialog is shown.
        /// </summary>
        private void OnAddProject()
        {
            var projects = new ObservableCollection<TimeCardTypeProject>();

            foreach (var item in PresentProjects)
            {
                projects.Add(new TimeCardTypeProject()
                {
                    CardItemId = item.CardItemId,
                    CardId = item.CardId,
                    Type = item.Type,
                    TypeId = item.TypeId,
                    Name = item.Name,
                    Price = item.Price,
                    TimeCardPrice = item.TimeCardPrice,
                    Amount = item.Amount,
                    SumMoney = item.SumMoney,
                    IsDeleted = item.IsDeleted
                });
            }

            var distributedDiscountWindow = new AddActivityItemWindow(projects);
            var distributedDiscountViewModel = distributedDiscountWindow.DataContext as AddActivityItemViewModel;

            if (distributedDiscountViewModel != null)
            {
                var res = distributedDiscountWindow.ShowDialog();
                if (res != null && res.Value)
                {
                    PresentProjects = new ObservableCollection<TimeCardTypeProject>(distributedDiscountViewModel.Projects);
                }
            }
        }

        private void OnSubmit()
        {
            if (CheckParameters())
            {
                // Id 0 marks a new activity. Enabled carries the edited activity's state, or 1
                // when new, which is how OnForceEnd's state 3 is sent. Start and end are sent
                // day-bounded even for a forever activity, and ExpiresDays carries the forever
                // flag as 1 or 0.
                var model = new SActivityView()
                {
                    StoreCode = StoreInfoSetting.StoreCode,
                    Id = EditedActivity == null ? 0 : EditedActivity.Id,
                    Subject = Name,
                    ExpiresDays = IsForeverChecked ? 1 : 0,
                    BeginTime = DateTimeConverer.DateTimeToZero(StartTime),
                    EndTime = DateTimeConverer.DateTimeToMidnight(EndTime),
                    ActType = 1,
                    Enabled = EditedActivity == null ? 1 : EditedActivity.State,
                    ListSActivityPlanView = new List<SActivityPlanView>()
                };

                // Builds the ticked type ids with a pipe before each and one at the end. For
                // example, ids 3 and 5 give "|3", then "|3|5", then "|3|5|"; with none ticked the
                // result is a single pipe.
                var arr = string.Empty;
                foreach (var type in VipTypes.Where(t => t.IsChecked))
                {
                    arr = string.Format("{0}|{1}", arr, type.Id);
                }
                arr = string.Format("{0}|", arr);
                model.CardArr = arr;

                // All present items go into one plan. The amount and item prices pass through
                // DbDecimalConverter.ToDbData before sending.
                var plan = new SActivityPlanView()
                {
                    PresentAmount = DbDecimalConverter.ToDbData(PresentMoney),
                    ListSActivityItemView = new List<SActivityItemView>()
                };

                // When editing, the plan carries the first existing package's Id; a new activity's
                // plan keeps its default Id.
                if (EditedActivity != null && EditedActivity.ActivityPackages.Any())
                {
                    plan.Id = EditedActivity.ActivityPackages.First().Id;
                }

                model.ListSActivityPlanView.Add(plan);

                foreach (var item in PresentProjects)
                {
                    plan.ListSActivityItemView.Add(new SActivityItemView()
                    {
                        Id = item.CardItemId,
                        UnitPrice = DbDecimalConverter.ToDbData(item.Price),
                        FinalPrice = DbDecimalConverter.ToDbData(item.TimeCardPrice),
                        Quota = item.Amount,
                        ItemKind = item.Type,
                        ItemId = item.TypeId,
                        ItemTitle = item.Name
                    });
                }

                var args = new Dictionary<string, string>()
                {
                    {"model", JsonSerializerHelper.SerializerToJson(model)}
                };
                var response = StandApi.SinglePost<Result>("customer.marketingUpdate", args);
                if (response.Data != null && response.Data.ErrCode == 0)
                {
                    // Data "1" is handled as a clash: ErrMsg holds comma-separated type ids, which
                    // are matched against VipTypes to collect names. For example, "A,B," is
                    // trimmed to "A,B" for the message. The dialog stays open, and if no id
                    // matches, no message appears.
                    if (response.Data.Data == "1")
                    {
                        if (!string.IsNullOrWhiteSpace(response.Data.ErrMsg))
                        {
                            var arrData = response.Data.ErrMsg.Split(',');
                            var vipTypeNames = string.Empty;

                            foreach (var id in arrData)
                            {
                                var v = VipTypes.FirstOrDefault(t => t.Id.ToString() == id);
                                if (v != null)
                                {
                                    vipTypeNames = string.Format("{0}{1},", vipTypeNames, v.Name);
                                }
                            }

                            if (!string.IsNullOrWhiteSpace(vipTypeNames))
                            {
                                var mes = new MessageTipWindow(string.Format("{0}当下时间段内已参加其它开卡营销活动", vipTypeNames.Substring(0, vipTypeNames.Length - 1)));
                                mes.ShowDialog();
                            }
                        }
                    }
                    else
                    {
                        // Any other Data closes the dialog with a true result.
                        DialogResult = true;
                    }
                }
                else
                {
                    // This branch is also reached when response.Data is null, and in that case
                    // a general failure message is shown.
                    var mes = new MessageTipWindow(response.Data != null ? response.Data.ErrMsg : "保存失败");
                    mes.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Does nothing while creating a new activity.
        /// </summary>
        private void OnForceEnd()
        {
            if (EditedActivity != null)
            {
                // State 3 is written onto the shared list item before the submit. If the submit
                // fails, the item still shows as ended until the dialog closes and the list reloads.
                EditedActivity.State = 3;
                OnSubmit();
            }
        }

        /// <summary>
        /// Hides all three warnings first, so only the first failing check shows. The checks run in
        /// order: a blank name, then no type ticked, then neither a present amount nor any present
        /// item. An empty VipTypes list passes the type check.
        /// </summary>
        private bool CheckParameters()
        {
            NameWarnVisibility = Visibility.Collapsed;
            VipTypeWarnVisibility = Visibility.Collapsed;
            DiscountWarnVisibility = Visibility.Collapsed;

            if (string.IsNullOrWhiteSpace(Name))
            {
                NameWarnVisibility = Visibility.Visible;
                return false;
            }
            if (VipTypes.Any() && !VipTypes.Any(v => v.IsChecked))
            {
                VipTypeWarnVisibility = Visibility.Visible;
                return false;
            }
            if (PresentMoney == decimal.Zero && !PresentProjects.Any())
            {
                DiscountWarnVisibility = Visibility.Visible;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Acts only when the type has just become ticked; unticking sends nothing. The activity Id
        /// is sent, 0 when new. A forever activity sends the range 0 to int.MaxValue; otherwise the
        /// day-bounded start and end are sent. ErrCode 1 shows a message and unticks the type
        /// again.
        /// </summary>
        private void OnCheckVipType(VipType type)
        {
            if (type != null && type.IsChecked)
            {
                var startTime = StartTime;
                var args = new Dictionary<string, string>()
                {
                    {"storeCode", StoreInfoSetting.StoreCode},
                    {"typeId", type.Id.ToString()},
                    {"actId", EditedActivity == null ? "0" : EditedActivity.Id.ToString()},
                    {"beginTime", IsForeverChecked ? "0": DateTimeConverer.DateTimeToZero(startTime).ToString()},
                    {"endTime", IsForeverChecked ? int.MaxValue.ToString() : DateTimeConverer.DateTimeToMidnight(EndTime).ToString()}
                };

                var response = StandApi.SinglePost<Result>("customer.marketingCardTypeIsUse", args);
                if (response.Data != null && response.Data.ErrCode == 1)
                {
                    var mes = new MessageTipWindow("该会员类型已参加开卡营销活动");
                    mes.ShowDialog();

                    type.IsChecked = false;
                }
            }
        }

        #endregion
    }
}
