/*
 * Drives a dialog that enters or edits a VIP member. The constructor copies the given member, if
 * any, into the bindable properties through InitProperties. Setting Phone clears the base fields
 * and, for a valid number, refills them from a member lookup. Picking a card type after loading
 * replaces the gift projects with the type's open-card activity. OnSubmit validates the form,
 * builds a card model and an activity package, and posts both to "card.cardAdd"; it sets
 * DialogResult to true when the reply's ErrCode is 0.
 */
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
using CallaLio.Service;
using CallaLio.Service.AutoGen.Obravan;
using Microsoft.Practices.Prism.Commands;
using System;
using System.Windows;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace CallaLio.Client.ViewModels.VipManager
{
    /// <summary>
    /// 会员详情视图模型
    /// </summary>
    public class VipMemberDetailViewModel : BindableBase
    {
        #region 私有变量

        /// <summary>
        /// 视图是否已经加载完成
        /// </summary>
        private bool _isLoaded;

        /// <summary>
        /// 选中的会员
        /// </summary>
        private VipMember _selectedMember;

        #endregion

        #region View绑定属性
        /// <summary>
        /// 修改/新开 计时卡
        /// </summary>
        public MemberEditType EditType { get; set; }

        /// <summary>
        /// 子窗口标题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Starts as null and is set only by OnSubmit, to true, once the server answers with
        /// ErrCode 0; failures leave it unchanged.
        /// </summary>
        public bool? DialogResult
        {
            get { return _dialogResult; }
            set { SetProperty(ref _dialogResult, value); }
        }
        private bool? _dialogResult = null;

        /// <summary>
        /// 手机号
        /// </summary>
        public string Phone
        {
            get { return _phone; }
            set
            {
                SetProperty(ref _phone, value);
                // Runs after every assignment, even when SetProperty sees no change, so each Phone
                // write wipes Name, Birthday and sex. InitProperties therefore sets Phone before
                // copying those fields.
                OnPhoneChanged();
            }
        }
        private string _phone;

        /// <summary>
        /// 手机号提示
        /// </summary>
        public Visibility PhoneWarnVisibility
        {
            get { return _phoneWarnVisibility; }
            set { SetProperty(ref _phoneWarnVisibility, value); }
        }
        private Visibility _phoneWarnVisibility;

        /// <summary>
        /// 姓名
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { SetProperty(ref _name, value); }
        }
        private string _name;

        /// <summary>
        /// 姓名提示
        /// </summary>
        public Visibility NameWarnVisibility
        {
            get { return _nameWarnVisibility; }
            set { SetProperty(ref _nameWarnVisibility, value); }
        }
        private Visibility _nameWarnVisibility;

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
            set { SetProperty(ref _birthday, value); }
        }
        private DateTime? _birthday;

        /// <summary>
        /// 余额
        /// </summary>
        public decimal Balance { get; set; }

        /// <summary>
        /// 男
        /// </summary>
        public bool IsManChecked
        {
            get { return _isManChecked; }
            set { SetProperty(ref _isManChecked, value); }
        }
        private bool _isManChecked;

        /// <summary>
        /// 女
        /// </summary>
        public bool IsWomanChecked
        {
            get { return _isWomanChecked; }
            set { SetProperty(ref _isWomanChecked, value); }
        }
        private bool _isWomanChecked;

        /// <summary>
        /// 性别提示
        /// </summary>
        public Visibility SexWarnVisibility
        {
            get { return _sexWarnVisibility; }
            set { SetProperty(ref _sexWarnVisibility, value); }
        }
        private Visibility _sexWarnVisibility;

        /// <summary>
        /// 会员卡类型
        /// </summary>
        public string VipTypeName
        {
            get { return _vipTypeName; }
            set { SetProperty(ref _vipTypeName, value); }
        }
        private string _vipTypeName;

        /// <summary>
        /// 选中的VIP卡类型
        /// </summary>
        public VipType SelectedVipType
        {
            get { return _selectedVipType; }
            set
            {
                SetProperty(ref _selectedVipType, value);
                // A null type changes nothing else, so a failed FirstOrDefault in InitProperties
                // leaves _selectedTypeId as it was.
                if (value != null)
                {
                    // During InitProperties _isLoaded is false, so the initial selection keeps the
                    // member's copied gift projects. Only later user choices fetch the type's
                    // activity, which already sees the new SelectedVipType.
                    if (_isLoaded)
                        GetOpenCardActivity();
                    VipTypeName = value.Name;
                    _selectedTypeId = value.Id;
                }
            }
        }
        private VipType _selectedVipType;
        /// <summary>
        /// Holds the chosen type even when VipTypes is never loaded (OpenEdit), since
        /// InitProperties seeds it from the member's VTypeId. CheckParameters and the submitted
        /// CardTypeId read it.
        /// </summary>
        private int _selectedTypeId;

        /// <summary>
        /// 会员卡类型提示
        /// </summary>
        public Visibility VipWarnVisibility
        {
            get { return _vipWarnVisibility; }
            set { SetProperty(ref _vipWarnVisibility, value); }
        }
        private Visibility _vipWarnVisibility;

        /// <summary>
        /// 涨送项目集合
        /// </summary>
        public ObservableCollection<TimeCardTypeProject> PresentProjects
        {
            get { return _presentProjects; }
            set { SetProperty(ref _presentProjects, value); }
        }
        private ObservableCollection<TimeCardTypeProject> _presentProjects;

        /// <summary>
        /// 会员卡类型
        /// </summary>
        public ObservableCollection<VipType> VipTypes { get; set; }

        /// <summary>
        /// 提交命令
        /// </summary>
        public DelegateCommand SubmitCommand { get; set; }

        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public VipMemberDetailViewModel(MemberEditType editType, VipMember selectedMember)
        {
            _selectedMember = selectedMember;
            InitProperties(editType, selectedMember);
            SubmitCommand = new DelegateCommand(OnSubmit);
        }

        #region 加载数据

        /// <summary>
        /// 初始化属性
        /// </summary>
        private void InitProperties(MemberEditType editType, VipMember selectedMember)
        {
            // Blocks the activity lookup in the SelectedVipType setter until initialisation
            // finishes at the end of this method.
            _isLoaded = false;
            Title = editType == MemberEditType.OpenCardNew ? "老会员录入（会员）" : "编辑会员";
            EditType = editType;

            // Writes the backing fields directly, so no change notifications are raised for these
            // defaults.
            _phoneWarnVisibility = Visibility.Collapsed;
            _nameWarnVisibility = Visibility.Collapsed;
            _vipWarnVisibility = Visibility.Collapsed;
            _sexWarnVisibility = Visibility.Collapsed;

            _presentProjects = new ObservableCollection<TimeCardTypeProject>();

            // Man is preselected only for a new entry. With a member, the Phone assignment clears
            // both sex flags and the next lines rebuild them from Sex. For example, Sex 0 leaves
            // both unchecked, so CheckParameters will ask for a choice.
            IsManChecked = true;
            if (selectedMember != null)
            {
                _selectedTypeId = selectedMember.VTypeId;

                Phone = selectedMember.Phone;
                Name = selectedMember.Name;
                // A stored "-" card number is shown as empty and is later submitted as an empty
                // string.
                CardNumber = selectedMember.CardNumber == "-" ? string.Empty : selectedMember.CardNumber;
                Birthday = selectedMember.Birthday;
                IsManChecked = selectedMember.Sex == 1;
                IsWomanChecked = selectedMember.Sex == 2;
                Balance = selectedMember.Balance;
                VipTypeName = selectedMember.VTypeName;

                // Copies the list so changes made in the dialog do not alter the selected member's
                // own PresentProjects.
                _presentProjects = DeepClone.DeepCopy(selectedMember.PresentProjects);
            }

            // OpenEdit loads no types and leaves SelectedVipType null. The submitted card name
            // then falls back to the member's VTypeName.
            if (editType != MemberEditType.OpenEdit)
            {
                VipTypes = DomainDataHelper.GetVipTypes(ECardKind.Vip);

                // For a new entry _selectedTypeId is 0, which most likely matches no type, so no
                // type is selected and the type warning will show on submit.
                SelectedVipType = VipTypes.FirstOrDefault(t => t.Id == _selectedTypeId);
            }

            _isLoaded = true;
        }

        /// <summary>
        /// 填充会员会员基础信息
        /// </summary>
        private void OnPhoneChanged()
        {
            // Clears on every change, including partial or invalid numbers, so data from an
            // earlier number never remains on screen.
            ClearBaseProperties();

            if (PhoneCheckHelper.IsPhone(Phone))
            {
                // The lookup result is kept in _vipMember; ClearBaseProperties resets it to null.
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
        /// 清空会员基础信息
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
        /// 开卡赠送活动查询(CSV14 查询会员卡类型绑定的开卡活动)
        /// </summary>
        private void GetOpenCardActivity()
        {
            // Empties the current collection first, so when the type has no activity plan the list
            // ends up empty.
            PresentProjects.Clear();
            var plan = DomainDataHelper.SearchVipTypeActivity(SelectedVipType.Id);
            if (plan != null)
            {
                foreach (var item in plan.PresentProjects)
                {
                    // Every gift item starts with a zero Amount and CardItemId. Items the user
                    // leaves at zero are dropped by the Amount filter in OnSubmit.
                    item.CardItemId = 0;
                    item.Amount = 0;
                }
                PresentProjects = plan.PresentProjects;
            }
        }

        /// <summary>
        /// 会员会员基础信息
        /// </summary>
        private VipMember _vipMember;

        #endregion

        #region 对外接口

        /// <summary>
        /// 提交
        /// </summary>
        private void OnSubmit()
        {
            if (CheckParameters())
            {
                // For a new member Id, Cusid and StockId are 0 and Difference is 2; otherwise they
                // come from the edited member. Sex can be derived from IsManChecked alone because
                // CheckParameters has ensured one of the two flags is set.
                var card = new SCardEntityModel
                {
                    Id = _selectedMember == null ? 0 : _selectedMember.Id,
                    Cusid = _selectedMember == null ? 0 : _selectedMember.CusId,
                    StockId = _selectedMember == null ? 0 : _selectedMember.PresentMoneyId,
                    CardName = SelectedVipType == null ? string.Empty : SelectedVipType.Name,
                    StoreCode = StoreInfoSetting.StoreCode,
                    Phone = Phone,
                    RealName = Name,
                    CardNo = CardNumber,
                    Birthday = Birthday == null ? string.Empty : Birthday.Value.DateTimeToString(),
                    Sex = IsManChecked ? 1 : 2,
                    CardTypeId = _selectedTypeId,
                    Balance = Balance.ToDbData(),
                    CusType = 1,
                    Staff = new List<SStaffModel>(),
                    Difference = _selectedMember == null ? 2 : _selectedMember.OpenType,
                    OpUid = StoreInfoSetting.LoginEmpId,
                    OpName = StoreInfoSetting.LoginEmpName
                };
                // Covers OpenEdit and any case where no type object is selected: the member's
                // existing type name is sent instead of an empty one.
                if (string.IsNullOrWhiteSpace(card.CardName) && _selectedMember != null)
                {
                    card.CardName = _selectedMember.VTypeName;
                }

                var actPackage = new SActivityPlanView()
                {
                    ListSActivityItemView = new List<SActivityItemView>()
                };
                // Only projects with a positive Amount are sent. For example, amounts 0, 2 and 0
                // yield one activity item with Quota 2.
                var presentProjects = PresentProjects.Where(p => p.Amount > 0);
                foreach (var project in presentProjects)
                {
                    actPackage.ListSActivityItemView.Add(new SActivityItemView()
                    {
                        Id = project.CardItemId,
                        ItemId = project.TypeId,
                        UnitPrice = project.Price.ToDbData(),
                        FinalPrice = project.TimeCardPrice.ToDbData(),
                        Quota = project.Amount,
                        ItemTitle = project.Name,
                        ItemKind = project.Type
                    });
                }

                // The card and the activity package travel as JSON strings inside the form fields,
                // with payFlag fixed at "0".
                var postData = new Dictionary<string, string>
                {
                    { "storeCode", StoreInfoSetting.StoreCode },
                    { "payFlag", "0" },
                    { "card", card.SerializerToJson() },
                    { "act", actPackage.SerializerToJson() }
                };

                var response = StandApi.SinglePost<Result>("card.cardAdd", postData);
                // A reply with null Data shows nothing and keeps the dialog state unchanged. A
                // non-zero ErrCode shows the server's message in a modal window.
                if (response.Data != null)
                {
                    if (response.Data.ErrCode != 0)
                    {
                        new MessageTipWindow(response.Data.ErrMsg).ShowDialog();
                    }
                    else
                    {
                        DialogResult = true;
                    }
                }
            }
        }

        /// <summary>
        /// 检查参数
        /// </summary>
        private bool CheckParameters()
        {
            // Hides every warning first, then stops at the first failing check in the order phone,
            // name, sex, card type. At most one warning is visible at a time.
            PhoneWarnVisibility = Visibility.Collapsed;
            NameWarnVisibility = Visibility.Collapsed;
            VipWarnVisibility = Visibility.Collapsed;
            SexWarnVisibility = Visibility.Collapsed;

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

            if (!IsManChecked && !IsWomanChecked)
            {
                SexWarnVisibility = Visibility.Visible;
                return false;
            }

            // A card type is required except in OpenEdit mode, where the member's existing type id
            // is reused.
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
