/*
 * Backs the dialog that enters an existing member's time card, or edits one, and sends it to the
 * service. The constructor seeds the form from an optional TimeCardMember. Setting the phone
 * number clears the personal fields and refills them from a lookup by phone. Choosing a card type
 * in a child window replaces the project list, with every count reset to zero. Submitting
 * validates the fields in a fixed order, builds a card record and a list of items with a count
 * above zero, posts both as JSON to "card.cardAdd", and sets DialogResult to true only when the
 * returned error code is zero.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using CallaLio.Client.Commons.Settings;
using CallaLio.Client.Commons.Utils;
using CallaLio.Client.ViewModels.Common;
using CallaLio.Client.Bases;
using CallaLio.Client.Commons.Utils.Date;
using CallaLio.Client.Commons.Utils.Serializer;
using CallaLio.Client.Controls.Windows;
using CallaLio.Client.Models.Common;
using CallaLio.Client.Models.StoreManager;
using CallaLio.Client.Models.VipManager;
using CallaLio.Client.Views.Common;
using CallaLio.Service;
using CallaLio.Service.AutoGen.Obravan;
using Microsoft.Practices.Prism.Commands;

namespace CallaLio.Client.ViewModels.VipManager
{
    /// <summary>
    /// 老会员录入（次卡）界面ViewModel
    /// </summary>
    public class TimeCardMemberDetailViewModel : BindableBase 
    {
        #region Private Filed

        /// <summary>
        /// Member found by the phone lookup in OnPhoneChanged; ClearBaseProperties resets it to
        /// null before each new lookup.
        /// </summary>
        private VipMember _vipMember;

        /// <summary>
        /// Card being edited, or null for a new entry; on submit its Id, CusId and OpenType are
        /// sent, with 0, 0 and 2 used when it is null.
        /// </summary>
        private TimeCardMember _cardMember;
        
        private string _phone;

        private string _name;

        private DateTime? _birthday;

        private bool? _dialogResult = null;

        private Visibility _phoneWarnVisibility;

        private Visibility _nameWarnVisibility;

        private bool _isManChecked;

        private bool _isWomanChecked;

        private Visibility _sexWarnVisibility;

        private int _remainAmount;

        private Visibility _effectiveDaysWarnVisibility;

        private string _timeCardTypeName;

        private Visibility _vipWarnVisibility;

        private bool _isForeverChecked;

        private TimeCardType _selectedTimeCardType;

        /// <summary>
        /// Card type id sent as CardTypeId; 0 means no type has been chosen, which CheckParameters
        /// rejects unless EditType is OpenEdit.
        /// </summary>
        private int _selectedTypeId;

        private ObservableCollection<TimeCardTypeProject> _presentProjects;

        #endregion

        #region Public Properties

        /// <summary>
        /// 当前界面的编辑类型
        /// </summary>
        public MemberEditType EditType { get; set; }

        /// <summary>
        /// Plain auto-property without change notification, so it is only meaningful when set in
        /// the constructor, before the view binds to it.
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// 界面的弹出方式
        /// </summary>
        public bool? DialogResult
        {
            get
            {
                return _dialogResult;
            }
            set
            {
                // Notifies only on a real change; OnSubmit sets this to true as its single success
                // outcome.
                if (_dialogResult != value)
                {
                    SetProperty(ref this._dialogResult, value);
                }
            }
        }
        
        /// <summary>
        /// 手机号
        /// </summary>
        public string Phone
        {
            get { return _phone; }
            set
            {
                // There is no equality check here, so assigning the same number again still clears
                // the personal fields and runs the lookup again.
                SetProperty(ref this._phone, value);
                // Runs after the new value is stored, because OnPhoneChanged reads Phone to decide
                // whether to search.
                OnPhoneChanged();
            }
        }
        /// <summary>
        /// 手机号警示的Visibility
        /// </summary>   
        public Visibility PhoneWarnVisibility
        {
            get { return _phoneWarnVisibility; }
            set
            {
                if (_phoneWarnVisibility != value)
                {
                    SetProperty(ref this._phoneWarnVisibility, value);
                }
            }
        }
        /// <summary>
        /// 姓名
        /// </summary>
        public string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    SetProperty(ref this._name, value);
                }
            }
        }
        /// <summary>
        /// 姓名警示
        /// </summary>
        public Visibility NameWarnVisibility
        {
            get { return _nameWarnVisibility; }
            set
            {
                if (_nameWarnVisibility != value)
                {
                    SetProperty(ref this._nameWarnVisibility, value);
                }
            }
        }
        /// <summary>
        /// 卡号
        /// </summary>
        public string CardNumber { get; set; }
        /// <summary>
        /// 生日
        /// </summary>
        public DateTime? Birthday
        {
            get { return _birthday; }
            set
            {
                if (_birthday != value)
                {
                    SetProperty(ref this._birthday, value);
                }
            }
        }
        /// <summary>
        /// 有效天数警示
        /// </summary>
        public Visibility EffectiveDaysWarnVisibility
        {
            get { return _effectiveDaysWarnVisibility; }
            set
            {
                if (_effectiveDaysWarnVisibility != value)
                {
                    SetProperty(ref this._effectiveDaysWarnVisibility, value);
                }
            }
        }

        /// <summary>
        /// 性别为男
        /// </summary>
        public bool IsManChecked
        {
            get { return _isManChecked; }
            set
            {
                if (_isManChecked != value)
                {
                    SetProperty(ref this._isManChecked, value);
                }
            }
        }

        /// <summary>
        /// 性别为女
        /// </summary>
        public bool IsWomanChecked
        {
            get { return _isWomanChecked; }
            set
            {
                if (_isWomanChecked != value)
                {
                    SetProperty(ref this._isWomanChecked, value);
                }
            }
        }
        /// <summary>
        /// 性别警示
        /// </summary>
        public Visibility SexWarnVisibility
        {
            get { return _sexWarnVisibility; }
            set
            {
                if (_sexWarnVisibility != value)
                {
                    SetProperty(ref this._sexWarnVisibility, value);
                }
            }

        }
        /// <summary>
        /// 当前界面的编辑是永久
        /// </summary>
        public bool IsForeverChecked
        {
            get { return _isForeverChecked; }
            set
            {
                if (_isForeverChecked != value)
                {
                    SetProperty(ref this._isForeverChecked, value);
                }
            }
        }
        /// <summary>
        /// 次卡的永久编辑项的界面的Visibility
        /// </summary>
        public Visibility ForeverVisibility { get; set; }
        /// <summary>
        /// 次卡的有效天数
        /// </summary>
        public int EffectiveDays { get; set; }
        /// <summary>
        /// 会员卡类型
        /// </summary>
        public string TimeCardTypeName
        {
            get { return _timeCardTypeName; }
            set
            {
                if (_timeCardTypeName != value)
                {
                    SetProperty(ref this._timeCardTypeName, value);
                }
            }
        }
        /// <summary>
        /// 当前界面的会员卡类型警示
        /// </summary>
        public Visibility VipWarnVisibility
        {
            get { return _vipWarnVisibility; }
            set
            {
                if (_vipWarnVisibility != value)
                {
                    SetProperty(ref this._vipWarnVisibility, value);
                }
            }
        }
        /// <summary>
        /// 当前界面次卡包含的项目
        /// </summary>
        public ObservableCollection<TimeCardTypeProject> PresentProjects
        {
            get { return _presentProjects; }
            set
            {
                if (_presentProjects != value)
                {
                    SetProperty(ref this._presentProjects, value);
                }
            }
        }

        #endregion

        #region Public Commands
        /// <summary>
        /// 选择次卡类型命令
        /// </summary>
        public DelegateCommand SelectTimeCardTypeCmd { get; set; }
         
        /// <summary>
        /// 提交命令
        /// </summary>
        public DelegateCommand SubmitCommand { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Properties are initialised before the commands are created.
        /// </summary>
        public TimeCardMemberDetailViewModel(MemberEditType editType, TimeCardMember selectedMember)
        {
            InitProperties(editType, selectedMember);

            SelectTimeCardTypeCmd = new DelegateCommand(OnSelectTimeCardType);
            SubmitCommand = new DelegateCommand(OnSubmit);
        }


        #endregion

        #region Private Methods

        /// <summary>
        /// The order matters. Phone must be assigned before Name, Birthday and sex, because the
        /// Phone setter clears those fields through ClearBaseProperties. Assigning them afterwards
        /// makes the selected member's values win over any phone lookup result.
        /// </summary>
        private void InitProperties(MemberEditType editType, TimeCardMember selectedMember)
        {
            _cardMember = selectedMember;

            // Any edit type other than the enum's zero value gets the edit title; the zero value
            // is treated as new entry everywhere in this class.
            Title = editType != default(MemberEditType) ? "编辑次卡" : "老会员录入（次卡）";

            _isForeverChecked = false;
            EditType = editType;

            // Written to backing fields, so no change notification is raised while the object is
            // still being built.
            _phoneWarnVisibility = Visibility.Collapsed;
            _nameWarnVisibility = Visibility.Collapsed;
            _effectiveDaysWarnVisibility = Visibility.Collapsed;
            _vipWarnVisibility = Visibility.Collapsed;
            _sexWarnVisibility = Visibility.Collapsed;
            ForeverVisibility = Visibility.Visible;

            _presentProjects = new ObservableCollection<TimeCardTypeProject>();
            // Default sex for a new entry. When a member is given, the Phone assignment below
            // resets it to false, and Sex then decides it again.
            IsManChecked = true;

            if (selectedMember != null)
            {
                // Triggers OnPhoneChanged, which may call DomainDataHelper.SearchCardBaseInfo even
                // while editing.
                Phone = selectedMember.Phone;
                Name = selectedMember.Name;
                // A stored "-" means no card number, so the form shows an empty box instead.
                CardNumber = selectedMember.CardNumber == "-" ? string.Empty : selectedMember.CardNumber;
                Birthday = selectedMember.Birthday;
                // Sex 1 is male and 2 is female. Any other value leaves both unchecked, and
                // CheckParameters then fails on sex.
                IsManChecked = selectedMember.Sex == 1;
                IsWomanChecked = selectedMember.Sex == 2;

                TimeCardTypeName = selectedMember.VTypeName;
                // Taken from DeepClone.DeepCopy rather than referencing the member's own
                // collection. The backing field is set, so no notification is raised.
                _presentProjects = DeepClone.DeepCopy(selectedMember.PresentProjects);
                _isForeverChecked = selectedMember.IsForever;
                EffectiveDays = selectedMember.EffectiveDays;
                _selectedTypeId = selectedMember.VTypeId;

                // When editing a card that is not permanent, the permanent option is hidden. It
                // stays visible for new entries and for cards that are already permanent.
                if (EditType != default(MemberEditType) && !_isForeverChecked)
                {
                    ForeverVisibility = Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Called on every Phone assignment. It always clears first, so an invalid or unknown
        /// number leaves the personal fields empty.
        /// </summary>
        private void OnPhoneChanged()
        {
            ClearBaseProperties();
            // Searches only for a number that is not blank and that PhoneCheckHelper accepts, so
            // partial input does not trigger a lookup.
            if (!string.IsNullOrWhiteSpace(Phone)
                && PhoneCheckHelper.IsPhone(Phone))
            {
                // A null result leaves the fields cleared, so the user has to type the name and
                // other details by hand.
                _vipMember = DomainDataHelper.SearchCardBaseInfo(Phone);
                if (_vipMember != null)
                {
                    Name = _vipMember.Name;
                    Birthday = _vipMember.Birthday;
                    IsManChecked = _vipMember.Sex == 1;
                    IsWomanChecked = _vipMember.Sex == 2;
                }
            }
        }

        /// <summary>
        /// Resets both sex boxes to false, unlike the constructor's default of male. The user or
        /// the lookup must pick one again before submit will pass.
        /// </summary>
        private void ClearBaseProperties()
        {
            PhoneWarnVisibility = Visibility.Collapsed;
            Name = string.Empty;
            NameWarnVisibility = Visibility.Collapsed;
            Birthday = null;
            IsManChecked = false;
            IsWomanChecked = false;
            SexWarnVisibility = Visibility.Collapsed;
            _vipMember = null;
        }

        /// <summary>
        /// Cancelling the window, or confirming without a selection, leaves the current type and
        /// projects unchanged.
        /// </summary>
        private void OnSelectTimeCardType()
        {
            // The current type id is passed in, presumably so the window can show the current
            // choice.
            TimeCardTypeWindow timeCardTypeWindow = new TimeCardTypeWindow(_selectedTypeId);
            if (timeCardTypeWindow.ShowDialog() == true)
            {
                TimeCardTypeViewModel model = timeCardTypeWindow.DataContext as TimeCardTypeViewModel;
                if (model != null && model.SelectedTimeCard != null)
                {
                    _selectedTimeCardType = model.SelectedTimeCard;
                    _selectedTypeId = _selectedTimeCardType.Id;
                    // Replaces any earlier projects, including those copied from the edited
                    // member, with the chosen type's items from DomainDataHelper.
                    PresentProjects = DomainDataHelper.SearchTimeCardItems(_selectedTimeCardType.Id);
                    // Zeroes every count so the user enters the new amounts. CardItemId 0 marks
                    // items that have no earlier card item id, and that value is sent as Id on
                    // submit.
                    foreach (var project in PresentProjects)
                    {
                        project.CardItemId = 0;
                        project.Amount = 0;
                    }

                    TimeCardTypeName = _selectedTimeCardType == null ? string.Empty : _selectedTimeCardType.Name;
                }
            }
        }

        /// <summary>
        /// 会员页面-老会员录入-次卡确定按钮
        /// </summary>
        private void OnSubmit()
        {
            // Nothing is built or sent when validation fails; the warning that CheckParameters
            // made visible tells the user what to fix.
            if (CheckParameters())
            {
                #region 次卡档案
                // The card archive. For example, project counts of 3 and 5 give a Balance of 8.
                // ExpiresTime is 0 for a permanent card, or EffectiveDays otherwise, such as 30.
                // Sex is 1 or 2, because validation has ensured that one box is checked.
                SCardEntityModel card = new SCardEntityModel
                {
                    Id=_cardMember==null?0:_cardMember.Id,//编辑次卡，此处ID为次卡卡档ID 添加次卡，ID为0
                    StoreCode = StoreInfoSetting.StoreCode,//商户编码
                    Cusid = _cardMember==null?0:_cardMember.CusId, //客户ID
                    CardName = TimeCardTypeName,            //次卡名称
                    Phone = Phone,     //客户手机号
                    RealName = Name,   //会员姓名
                    CardNo = CardNumber, //卡号
                    Birthday = Birthday == null ? string.Empty : DateTimeConverer.DateTimeToString(Birthday.Value),//会员生日                  
                    Sex = IsManChecked ? 1 : 2,  //性别
                    CardTypeId = _selectedTypeId,   //卡种id
                    Balance = PresentProjects.Sum(p => p.Amount), // 会员剩余数量
                    ExpiresTime = IsForeverChecked ? 0 : EffectiveDays,  // 次卡到期时间  单位：天   
                    CusType = 2,                 //客户类型 
                    Staff = new List<SStaffModel>(),                   //开卡或消费 员工列表 
                    Difference = _cardMember == null ? 2 : _cardMember.OpenType,
                    OpUid = StoreInfoSetting.LoginEmpId,
                    OpName = StoreInfoSetting.LoginEmpName
                };

                #endregion

                #region 项目记录
                // Project records, sent as the "act" parameter next to the card.
                SActivityPlanView itemRecord = new SActivityPlanView
                {
                    ListSActivityItemView = new List<SActivityItemView>(),
                };

                // Projects with a count of 0 are left out. A type with two projects where only one
                // has a count of 4 sends a single item with Quota 4.
                foreach (TimeCardTypeProject tcProject in PresentProjects.Where(p => p.Amount > 0))
                {
                    itemRecord.ListSActivityItemView.Add(new SActivityItemView()
                    {
                        Id = tcProject.CardItemId,  //卡项ID（针对编辑沿用之前老卡项id）
                        ItemId = tcProject.TypeId,   //卡项ID
                        UnitPrice = DbDecimalConverter.ToDbData(tcProject.Price), //单价
                        FinalPrice = DbDecimalConverter.ToDbData(tcProject.TimeCardPrice), //折后价
                        Quota = tcProject.Amount,   //次数
                        ItemTitle = tcProject.Name,  //卡项名称
                        ItemKind = tcProject.Type  //卡项类型
                    });
                }
                #endregion

                // Every value is sent as a string. Both objects are serialised to JSON, and
                // payFlag "0" marks card opening, per its comment.
                IDictionary<string, string> paramsKv = new Dictionary<string, string>
                {
                    {"storeCode", StoreInfoSetting.StoreCode},
                    {"payFlag", "0"}, // 是否直接消费 0开卡 1消费 
                    {"card", JsonSerializerHelper.SerializerToJson(card)},  //次卡档案
                    {"act", JsonSerializerHelper.SerializerToJson(itemRecord)}    //项目记录  
                };

                // Synchronous call, so the dialog waits for the service's reply.
                var result = StandApi.SinglePost<Result>("card.cardAdd", paramsKv);
                // A non-zero ErrCode shows the service message and returns without setting
                // DialogResult, so the form stays open for correction.
                if (result.Data.ErrCode != 0)
                {
                    new MessageTipWindow(result.Data.ErrMsg).ShowDialog();
                    return;
                }
                // Reached only when ErrCode is 0.
                DialogResult = true;
            }
        }

        /// <summary>
        /// Checks run in a fixed order, and the first failure shows its warning and returns false,
        /// so at most one new warning appears per attempt.
        /// </summary>
        private bool CheckParameters()
        {
            // Clears earlier warnings so that only the current failure is shown. SexWarnVisibility
            // is not in this list.
            PhoneWarnVisibility = Visibility.Collapsed;
            NameWarnVisibility = Visibility.Collapsed;
            EffectiveDaysWarnVisibility = Visibility.Collapsed;
            VipWarnVisibility = Visibility.Collapsed;

            // Checked on every submit, not only when the phone was typed, so a stored number that
            // the helper rejects blocks the submit.
            if (!PhoneCheckHelper.IsPhone(Phone))
            {
                PhoneWarnVisibility = Visibility.Visible;
                return false;
            }
            if (string.IsNullOrWhiteSpace(Name))
            {
                NameWarnVisibility = Visibility.Visible;
                return false;
            }
            // ClearBaseProperties can leave both boxes unchecked, which this check catches.
            if (!IsManChecked && !IsWomanChecked)
            {
                SexWarnVisibility = Visibility.Visible;
                return false;
            }
            // Effective days are required only for a new entry that is not permanent; for example,
            // 0 or -5 days fails here, while 30 passes.
            if (EditType == default(MemberEditType) && !IsForeverChecked && EffectiveDays <= 0)
            {
                EffectiveDaysWarnVisibility = Visibility.Visible;
                return false;
            }
            // Every edit type except OpenEdit needs a chosen card type, that is, _selectedTypeId
            // must not be 0.
            if (EditType != MemberEditType.OpenEdit && _selectedTypeId == 0)
            {
                VipWarnVisibility = Visibility.Visible;
                return false;
            }
            return true;
        }

        #endregion
    }
}
