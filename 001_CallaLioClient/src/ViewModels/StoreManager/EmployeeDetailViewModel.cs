/*
 * Backs the add/edit employee dialog. The constructor takes an existing Employee, or null for a
 * new one, and InitProperties fills the bindable fields either with defaults or from that
 * employee. SubmitCommand runs OnSubmit, which validates the form with CheckParameters, packs the
 * fields into an SEmployee, and posts it as JSON with the store code to "merchant.saveEmployee".
 * On ErrCode 0 it sets DialogResult to true; a server error is shown in a MessageTipWindow and the
 * dialog keeps its state. AllPosts is built from the store's post commission list, so SelectedPost
 * can be matched to an employee by post id.
 */
using Com.Line.Api.Sdk;
using Settings = CallaLio.Client.Commons.Settings;
using CallaLio.Client.Commons.Utils;
using CallaLio.Client.Commons.Utils.Serializer;
using CallaLio.Client.Controls.Windows;
using CallaLio.Client.Models.StoreManager;
using CallaLio.Client.ViewModels.Common;
using CallaLio.Service;
using CallaLio.Service.AutoGen.Obravan;
using Microsoft.Practices.Prism.Commands;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using CallaLio.Client.Bases;

namespace CallaLio.Client.ViewModels.StoreManager
{
    public class EmployeeDetailViewModel : BindableBase
    {
        /// <summary>
        /// Null means add mode. Otherwise it seeds the form, and its Id is sent as the SEmployee
        /// ID, while add mode sends ID 0.
        /// </summary>
        private Employee _editedEmployee;

        /// <summary>
        /// Stays null until a save returns ErrCode 0, and is then set to true.
        /// </summary>
        private bool? _dialogResult;

        public bool? DialogResult
        {
            get { return _dialogResult; }
            set { SetProperty(ref _dialogResult, value); }
        }


        private string _title;

        public string Title
        {
            get { return _title; }
            set { SetProperty(ref _title, value); }
        }

        private string _phoneNumber;
        /// <summary>
        /// 手机号码
        /// </summary>
        public string PhoneNumber
        {
            get { return _phoneNumber; }
            set { SetProperty(ref _phoneNumber, value); }
        }

        private string _name;
        /// <summary>
        /// 姓名
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { SetProperty(ref _name, value); }
        }
        /// <summary>
        /// 所有的职位
        /// </summary>
        public ObservableCollection<Post> AllPosts { get; set; }

        /// <summary>
        /// 选中的职位
        /// </summary>
        public Post SelectedPost { get; set; }

        private bool _isManChecked;
        /// <summary>
        /// 男
        /// </summary>
        public bool IsManChecked
        {
            get { return _isManChecked; }
            set { SetProperty(ref _isManChecked, value); }
        }

        private bool _isWomanChecked;
        /// <summary>
        /// 女
        /// </summary>
        public bool IsWomanChecked
        {
            get { return _isWomanChecked; }
            set { SetProperty(ref _isWomanChecked, value); }
        }

        private bool _isOnJobChecked;
        /// <summary>
        /// 在职
        /// </summary>
        public bool IsOnJobChecked
        {
            get { return _isOnJobChecked; }
            set { SetProperty(ref _isOnJobChecked, value); }
        }

        private bool _isLeaveJobChecked;
        /// <summary>
        /// 离职
        /// </summary>
        public bool IsLeaveJobChecked
        {
            get { return _isLeaveJobChecked; }
            set { SetProperty(ref _isLeaveJobChecked, value); }
        }

        private bool _isCashierChecked;
        /// <summary>
        /// 可开银
        /// </summary>
        public bool IsCashierChecked
        {
            get { return _isCashierChecked; }
            set { SetProperty(ref _isCashierChecked, value); }
        }

        private bool _unCashierChecked;
        /// <summary>
        /// 不可开银
        /// </summary>
        public bool UnCashierChecked
        {
            get { return _unCashierChecked; }
            set { SetProperty(ref _unCashierChecked, value); }
        }

        private string _jobNumber;
        /// <summary>
        /// 工号
        /// </summary>
        public string JobNumber
        {
            get { return _jobNumber; }
            set { SetProperty(ref _jobNumber, value); }
        }

        private string _idNumber;
        /// <summary>
        /// 身份证
        /// </summary>
        public string IdNumber
        {
            get { return _idNumber; }
            set { SetProperty(ref _idNumber, value); }
        }

        /// <summary>
        /// Base salary. It is passed through DbDecimalConverter.ToDbData before it is sent as
        /// LowWage.
        /// </summary>
        private decimal _salary;
        /// <summary>
        /// 底薪
        /// </summary>
        public decimal Salay
        {
            get { return _salary; }
            set { SetProperty(ref _salary, value); }
        }

        private Visibility _phoneNumberWarnVisibility;
        /// <summary>
        /// 手机号码警告
        /// </summary>
        public Visibility PhoneNumberWarnVisibility
        {
            get { return _phoneNumberWarnVisibility; }
            set { SetProperty(ref _phoneNumberWarnVisibility, value); }
        }

        private Visibility _nameWarnVisibility;
        /// <summary>
        /// 姓名警告
        /// </summary>
        public Visibility NameWarnVisibility
        {
            get { return _nameWarnVisibility; }
            set { SetProperty(ref _nameWarnVisibility, value); }
        }

        private Visibility _postWarnVisibility;
        /// <summary>
        /// 职位警告
        /// </summary>
        public Visibility PostWarnVisibility
        {
            get { return _postWarnVisibility; }
            set { SetProperty(ref _postWarnVisibility, value); }
        }

        /// <summary>
        /// 提交命令
        /// </summary>
        public DelegateCommand SubmitCommand { get; set; }

        public EmployeeDetailViewModel(Employee editedEmployee)
        {
            // The employee must be stored before InitProperties runs, because InitProperties reads
            // it to choose between add and edit defaults.
            _editedEmployee = editedEmployee;
            InitProperties();
            SubmitCommand = new DelegateCommand(OnSubmit);
        }

        private void InitProperties()
        {
            // Backing fields are written directly rather than through the properties, so no
            // PropertyChanged events fire while the object is being built.
            _title = "新增员工";
            _phoneNumberWarnVisibility = Visibility.Hidden;
            _nameWarnVisibility = Visibility.Hidden;
            _postWarnVisibility = Visibility.Hidden;
            // Each pair (man/woman, on job/left job, cashier/not cashier) is two separate bools. A
            // new employee starts with woman, on job and not cashier checked.
            _isWomanChecked = true;
            _isOnJobChecked = true;
            _unCashierChecked = true;
            // Posts come from DomainDataHelper.GetPostCommissions. PostId becomes Post.Id, which
            // is the key SelectedPost is matched on here and sent as JobRole on submit.
            AllPosts = new ObservableCollection<Post>
                (DomainDataHelper.GetPostCommissions().Select(p => new Post
                {
                    Id = p.PostId,
                    Name = p.Name
                }));
            if (_editedEmployee != null)
            {
                _title = "编辑员工";
                _phoneNumber = _editedEmployee.Phone;
                _name = _editedEmployee.Name;
                // If no post has the employee's PostId, SelectedPost stays null and
                // CheckParameters blocks submit until a post is chosen.
                SelectedPost = AllPosts.FirstOrDefault(p => p.Id == _editedEmployee.PostId);
                // Codes map to the check pairs: Sex 1/2, CashierSetting 1/0, JobState 1/3. Any
                // other code leaves both boxes of its pair unchecked; for example, JobState 2
                // clears both on job and left job.
                _isManChecked = _editedEmployee.Sex == 1;
                _isWomanChecked = _editedEmployee.Sex == 2;
                _isCashierChecked = _editedEmployee.CashierSetting == 1;
                _unCashierChecked = _editedEmployee.CashierSetting == 0;
                _isOnJobChecked = _editedEmployee.JobState == 1;
                _isLeaveJobChecked = _editedEmployee.JobState == 3;
                _jobNumber = _editedEmployee.JobNumber;
                _idNumber = _editedEmployee.CardID;
                _salary = _editedEmployee.Salary;
            }
        }

        private void OnSubmit()
        {
            if (CheckParameters())
            {
                // The reverse mapping has fallbacks. Sex is 1 only if man is checked, else 2;
                // WorkState is 1 if on job, else 3; Cashier is 1 if cashier, else 0. RealName
                // carries the person's name, while Name carries the selected post's name.
                var employee = new SEmployee
                {
                    ID = _editedEmployee == null ? 0 : _editedEmployee.Id,
                    WorkId = JobNumber,
                    Phone = PhoneNumber,
                    RealName = Name,
                    IdCard = IdNumber,
                    JobRole = SelectedPost.Id,
                    Sex = IsManChecked ? 1 : 2,
                    LowWage = DbDecimalConverter.ToDbData(Salay),
                    WorkState = IsOnJobChecked ? 1 : 3,
                    Cashier = IsCashierChecked ? 1 : 0,
                    Name = SelectedPost.Name
                };
                // The request is form-style: the store code from settings plus the employee
                // serialized to JSON under "emp".
                var param = new Dictionary<string, string>
            {
                { "storeCode", Settings.StoreInfoSetting.StoreCode},
                {"emp" , JsonSerializerHelper.SerializerToJson(employee)}
            };
                // The call runs on the thread that invoked the command and returns the parsed
                // response directly.
                var resp = StandApi.SinglePost<Result>("merchant.saveEmployee", param);
                // A null response or null Data leaves DialogResult unchanged and shows nothing.
                if (resp != null && resp.Data != null)
                {
                    if (resp.Data.ErrCode == 0)
                    {
                        DialogResult = true;
                    }
                    else
                    {
                        MessageTipWindow w = new MessageTipWindow(resp.Data.ErrMsg);
                        w.ShowDialog();
                    }
                }
            }
        }

        /// <summary>
        /// 效验数据
        /// </summary>
        private bool CheckParameters()
        {
            // All warnings are cleared first, then the checks run in order (phone, name, post) and
            // stop at the first failure. For example, a bad phone with an empty name shows only
            // the phone warning.
            PhoneNumberWarnVisibility = Visibility.Hidden;
            NameWarnVisibility = Visibility.Hidden;
            PostWarnVisibility = Visibility.Hidden;
            if (!PhoneCheckHelper.IsPhone(PhoneNumber))
            {
                PhoneNumberWarnVisibility = Visibility.Visible;
                return false;
            }
            // A name made only of spaces counts as missing.
            if (string.IsNullOrWhiteSpace(Name))
            {
                NameWarnVisibility = Visibility.Visible;
                return false;
            }
            if (SelectedPost == null)
            {
                PostWarnVisibility = Visibility.Visible;
                return false;
            }
            return true;
        }

    }
}
