/*
 * Drives a login window that also hosts a second page, used either to register an account or to
 * reset a password, switching between the two by toggling visibility properties. Logging in posts
 * the trimmed credentials through StandApi. On success it copies the returned store and employee
 * data into StoreInfoSetting, writes the remembered-account list to an XML file, opens the main
 * window and closes this one. The _isReset flag, set when the second page is opened, decides which
 * endpoint the second page submits to and which sense value a code request sends. A one-second
 * DispatcherTimer runs the resend countdown on the verification button. OnLoaded must run first so
 * that closing, dragging and login success can reach the window.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using CallaLio.Client.Bases;
using CallaLio.Client.Commons.Settings;
using CallaLio.Client.Commons.Utils;
using CallaLio.Client.Commons.Utils.Serializer;
using CallaLio.Client.Models.Login;
using CallaLio.Service;
using CallaLio.Client.Views.MainWindow;
using Microsoft.Practices.Prism.Commands;

namespace CallaLio.Client.ViewModels.Login
{
    public class LoginViewModel : BindableBase
    {
        /// <summary>
        /// Set only by OnLoaded. While it is null, closing, dragging and the close after a
        /// successful login do nothing.
        /// </summary>
        private Window _loginWindow;
        private DispatcherTimer _timer;
        /// <summary>
        /// Static, so every instance shares one countdown value. StopTimer puts it back to 60 after
        /// each run.
        /// </summary>
        private static int _countdownSeconds;
        /// <summary>
        /// True when the second page resets a password and false when it registers. Set by the two
        /// navigate methods and read by OnReset and OnSendVerificationCode.
        /// </summary>
        private bool _isReset;

        #region 属性

        /// <summary>
        /// 登录页面显示属性
        /// </summary>
        private Visibility _loginPageVisibility;
        public Visibility LoginPageVisibility
        {
            get { return _loginPageVisibility; }
            set { SetProperty(ref _loginPageVisibility, value); }
        }

        /// <summary>
        /// 重置页面显示属性
        /// </summary>
        private Visibility _resetPageVisibility;
        public Visibility ResetPageVisibility
        {
            get { return _resetPageVisibility; }
            set { SetProperty(ref _resetPageVisibility, value); }
        }

        /// <summary>
        /// 登录账号
        /// </summary>
        private string _loginAccount;
        public string LoginAccount
        {
            get { return _loginAccount; }
            set
            {
                // Re-checks the login button first. OnSelectedUserChanged may then overwrite
                // LoginPassword and IsSavePassword, and the LoginPassword setter re-checks the
                // button, so the final state matches the filled-in password.
                SetProperty(ref _loginAccount, value);
                SetLoginBtnEnabled();
                OnSelectedUserChanged();
            }
        }

        /// <summary>
        /// 登录密码
        /// </summary>
        private string _loginPassword;
        public string LoginPassword
        {
            get { return _loginPassword; }
            set
            {
                SetProperty(ref _loginPassword, value);
                // Every password edit re-runs the phone and blank checks, so the button follows
                // what was typed.
                SetLoginBtnEnabled();
            }
        }

        /// <summary>
        /// 是否记住密码
        /// </summary>
        private bool _isSavePassword;
        public bool IsSavePassword
        {
            get { return _isSavePassword; }
            set { SetProperty(ref _isSavePassword, value); }
        }

        /// <summary>
        /// 登录错误信息
        /// </summary>
        private string _loginErrorMessage;
        public string LoginErrorMessage
        {
            get { return _loginErrorMessage; }
            set { SetProperty(ref _loginErrorMessage, value); }
        }

        /// <summary>
        /// 登录错误信息显示属性
        /// </summary>
        private Visibility _loginErrorMsgVisibility;
        public Visibility LoginErrorMsgVisibility
        {
            get { return _loginErrorMsgVisibility; }
            set { SetProperty(ref _loginErrorMsgVisibility, value); }
        }

        /// <summary>
        /// 登录按钮是否可用
        /// </summary>
        private bool _isLoginBtnEnabled;
        public bool IsLoginBtnEnabled
        {
            get { return _isLoginBtnEnabled; }
            set { SetProperty(ref _isLoginBtnEnabled, value); }
        }

        /// <summary>
        /// 所有账号集合
        /// </summary>
        private ObservableCollection<User> _allUsers;
        public ObservableCollection<User> AllUsers
        {
            get { return _allUsers; }
            set { SetProperty(ref _allUsers, value); }
        }

        /// <summary>
        /// 选中的账号
        /// </summary>
        private User _selectedUser;
        public User SelectedUser
        {
            get { return _selectedUser; }
            set { SetProperty(ref _selectedUser, value); }
        }

        /// <summary>
        /// 重置页面内容
        /// </summary>
        private string _resetContent;
        public string ResetContent
        {
            get { return _resetContent; }
            set
            {
                // Each of the four second-page inputs re-runs SetResetBtnEnabled, so the submit
                // button always reflects the current values.
                SetProperty(ref _resetContent, value);
                SetResetBtnEnabled();
            }
        }

        /// <summary>
        /// 重置账号
        /// </summary>
        private string _resetcount;
        public string ResetAccount
        {
            get { return _resetcount; }
            set
            {
                SetProperty(ref _resetcount, value);
                SetResetBtnEnabled();
            }
        }

        /// <summary>
        /// 重置密码
        /// </summary>
        private string _resetPassword;
        public string ResetPassword
        {
            get { return _resetPassword; }
            set
            {
                SetProperty(ref _resetPassword, value);
                SetResetBtnEnabled();
            }
        }

        /// <summary>
        /// 验证码
        /// </summary>
        private string _verificationCode;
        public string VerificationCode
        {
            get { return _verificationCode; }
            set
            {
                SetProperty(ref _verificationCode, value);
                SetResetBtnEnabled();
            }
        }

        /// <summary>
        /// 错误信息
        /// </summary>
        private string _resetErrorMessage;
        public string ResetErrorMessage
        {
            get { return _resetErrorMessage; }
            set { SetProperty(ref _resetErrorMessage, value); }
        }

        /// <summary>
        /// 错误信息显示属性
        /// </summary>
        private Visibility _resetErrorMsgVisibility;
        public Visibility ResetErrorMsgVisibility
        {
            get { return _resetErrorMsgVisibility; }
            set { SetProperty(ref _resetErrorMsgVisibility, value); }
        }

        /// <summary>
        /// 验证码按钮内容
        /// </summary>
        private string _verificationBtnContent;
        public string VerificationBtnContent
        {
            get { return _verificationBtnContent; }
            set { SetProperty(ref _verificationBtnContent, value); }
        }

        /// <summary>
        /// 重置/注册按钮是否可用
        /// </summary>
        private bool _isResetBtnEnabled;
        public bool IsResetBtnEnabled
        {
            get { return _isResetBtnEnabled; }
            set { SetProperty(ref _isResetBtnEnabled, value); }
        }

        /// <summary>
        /// 获取验证码按钮是否可用
        /// </summary>
        private bool _isVerificationBtnEnabled;
        public bool IsVerificationBtnEnabled
        {
            get { return _isVerificationBtnEnabled; }
            set { SetProperty(ref _isVerificationBtnEnabled, value); }
        }
        #endregion

        #region 命令
        /// <summary>
        /// 加载
        /// </summary>
        public DelegateCommand<Window> LoadedCommand { get; set; }

        /// <summary>
        /// 关闭
        /// </summary>
        public DelegateCommand CloseCommand { get; set; }

        /// <summary>
        /// 拖动
        /// </summary>
        public DelegateCommand DragMoveCommand { get; set; }

        /// <summary>
        /// 回车按键
        /// </summary>
        public DelegateCommand EnterKeyDownCommand { get; set; }

        /// <summary>
        /// 登录
        /// </summary>
        public DelegateCommand LoginCommand { get; set; }

        /// <summary>
        /// 移除已登录账户列表中账户
        /// </summary>
        public DelegateCommand<User> RemoveUserCommand { get; set; }

        /// <summary>
        /// 忘记密码
        /// </summary>
        public DelegateCommand ForgetPasswordNavigateCommand { get; set; }

        /// <summary>
        /// 注册
        /// </summary>
        public DelegateCommand RegisterNavigateCommand { get; set; }

        /// <summary>
        /// 重置
        /// </summary>
        public DelegateCommand ResetCommand { get; set; }

        /// <summary>
        /// 获取验证码
        /// </summary>
        public DelegateCommand SendVerificationCodeCommand { get; set; }

        /// <summary>
        /// 登录
        /// </summary>
        public DelegateCommand LoginNavigateCommand { get; set; }
        #endregion

        #region 构造函数
        /// <summary>
        /// Properties must be initialised before commands. LoadAllAccounts, at the end of
        /// InitProperties, uses property setters that read the fields set before it.
        /// </summary>
        public LoginViewModel()
        {
            InitProperties();
            InitCommands();
        }
        #endregion

        #region 初始化
        private void InitProperties()
        {
            // The countdown starts at 60, so after a request the button counts 59 down to 1 before
            // it re-enables.
            _countdownSeconds = 60;
            // A DispatcherTimer raises Tick on the dispatcher thread, so the handler can set bound
            // properties directly.
            _timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };
            _timer.Tick += _timer_Tick;

            // Backing fields are written directly, which skips the setters and their button
            // checks. AllUsers must exist before LoadAllAccounts sets LoginAccount, because that
            // setter searches it.
            _allUsers = new ObservableCollection<User>();
            _loginPageVisibility = Visibility.Visible;
            _resetPageVisibility = Visibility.Collapsed;
            _loginErrorMsgVisibility = Visibility.Collapsed;
            _resetErrorMsgVisibility = Visibility.Collapsed;
            _verificationBtnContent = "获取验证码";
            _isSavePassword = false;
            _isLoginBtnEnabled = false;
            _isResetBtnEnabled = false;
            // The verification button starts enabled, while both submit buttons stay disabled
            // until their inputs pass validation.
            _isVerificationBtnEnabled = true;
            LoadAllAccounts();
        }

        private void InitCommands()
        {
            // The view passes its Window as the command parameter, and OnLoaded keeps it for later
            // use.
            LoadedCommand = new DelegateCommand<Window>(OnLoaded);
            CloseCommand = new DelegateCommand(OnClose);
            DragMoveCommand = new DelegateCommand(OnDragMove);
            LoginCommand = new DelegateCommand(OnLogin);
            EnterKeyDownCommand = new DelegateCommand(OnEnterKeyDown);
            RemoveUserCommand = new DelegateCommand<User>(OnRemoveUser);
            ForgetPasswordNavigateCommand = new DelegateCommand(OnForgetPasswordNavigate);
            RegisterNavigateCommand = new DelegateCommand(OnRegisterNavigate);
            ResetCommand = new DelegateCommand(OnReset);
            SendVerificationCodeCommand = new DelegateCommand(OnSendVerificationCode);
            LoginNavigateCommand = new DelegateCommand(OnLoginNavigate);
        }
        #endregion

        #region 判断是否允许获取验证码
        private void _timer_Tick(object sender, EventArgs e)
        {
            // Traced: 60 becomes 59 on the first tick and shows "59S…". On the sixtieth tick the
            // value reaches 0, so StopTimer runs instead of showing a zero.
            _countdownSeconds--;
            if (_countdownSeconds > 0)
            {
                VerificationBtnContent = $"{_countdownSeconds}S后重新获取";
            }
            else
            {
                StopTimer();
            }
        }

        private void StopTimer()
        {
            // Restores the countdown, stops the timer and re-enables the button with its original
            // text. Stopping a DispatcherTimer that is not running has no effect, so callers
            // invoke this on every error or page change without checking.
            _countdownSeconds = 60;
            _timer.Stop();
            IsVerificationBtnEnabled = true;
            VerificationBtnContent = "获取验证码";
        }
        #endregion

        #region 公共方法
        /// <summary>
        /// 加载
        /// </summary>
        /// <param name="window">登陆窗口</param>
        private void OnLoaded(Window window)
        {
            _loginWindow = window;
        }

        /// <summary>
        /// 关闭
        /// </summary>
        private void OnClose()
        {
            if (_loginWindow != null)
            {
                _loginWindow.Close();
            }
        }

        /// <summary>
        /// 拖动
        /// </summary>
        private void OnDragMove()
        {
            if (_loginWindow != null)
            {
                // Window.DragMove throws InvalidOperationException unless the left mouse button is
                // down, hence the check.
                if (Mouse.LeftButton == MouseButtonState.Pressed)
                {
                    _loginWindow.DragMove();
                }
            }
        }
        /// <summary>
        /// 回车按键
        /// </summary>
        private void OnEnterKeyDown()
        {
            // Enter only acts on the visible page and only when that page's button is enabled, so
            // it applies the same validation as clicking.
            if (LoginPageVisibility == Visibility.Visible && IsLoginBtnEnabled)
            {
                OnLogin();
            }
            else if (ResetPageVisibility == Visibility.Visible && IsResetBtnEnabled)
            {
                OnReset();
            }
        }
        /// <summary>
        /// 登陆
        /// </summary>
        private Tuple<bool, string> EmpLogin()
        {
            // Both values are trimmed before sending, and loginType is always "phone". The result
            // is a tuple of success and the message to show.
            var param = new Dictionary<string, string>
                            {
                                {
                                    "account", LoginAccount.Trim()
                                },
                                {
                                    "pwd", LoginPassword.Trim()
                                },
                                {
                                    "loginType", "phone"
                                }
                            };
            // The post is synchronous, and the code reads only response.Data. A null Data is
            // reported with the fixed network-error text.
            var response = StandApi.SinglePost<CallaLio.Service.AutoGen.Obravan.SEmployeeLoginResult>("account.storeCompatibleLogin_V1", param);
            if (response.Data != null)
            {
                // ErrCode 0 means success. Any other code returns the server's ErrMsg, and
                // StoreInfoSetting is left unchanged.
                if (response.Data.ErrCode == 0)
                {
                    StoreInfoSetting.StoreCode = response.Data.StoreCode;
                    StoreInfoSetting.BossPhone = response.Data.OwnerPhone;
                    // Stores the untrimmed LoginAccount, while the request sent the trimmed value.
                    StoreInfoSetting.LoginPhone = LoginAccount;
                    StoreInfoSetting.IsCanDiscount = response.Data.SaleDisPerm;
                    // The comparison uses ToUpper, so "default" and "Default" both make the user
                    // an admin.
                    StoreInfoSetting.IsAdmin = response.Data.WorkId.ToUpper() == "DEFAULT";
                    StoreInfoSetting.StoreName = response.Data.StoreName;
                    // StoreState is 1 when the returned store name is not blank and 0 otherwise.
                    StoreInfoSetting.StoreState = string.IsNullOrWhiteSpace(response.Data.StoreName) ? 0 : 1;
                    StoreInfoSetting.LoginEmpId = response.Data.EmployeeId;
                    StoreInfoSetting.LoginEmpName = response.Data.RealName;
                    // Each Extra key is optional. A missing key leaves the earlier
                    // StoreInfoSetting value in place instead of clearing it.
                    if (response.Data.Extra != null)
                    {
                        if (response.Data.Extra.ContainsKey("WalletId"))
                        {
                            StoreInfoSetting.WalletId = response.Data.Extra["WalletId"];
                        }

                        if (response.Data.Extra.ContainsKey("detailAddress"))
                        {
                            StoreInfoSetting.StoreAddress = response.Data.Extra["detailAddress"];
                        }


                        if (response.Data.Extra.ContainsKey("cashType"))
                        {
                            // Only the exact string "1" gives true. Any other value, such as "0"
                            // or "2", gives false.
                            StoreInfoSetting.IsAreaCashier = response.Data.Extra["cashType"] == "1";
                        }

                        if (response.Data.Extra.ContainsKey("cleanType"))
                        {
                            StoreInfoSetting.IsAutoClean = response.Data.Extra["cleanType"] == "1";
                        }
                    }


                    return new Tuple<bool, string>(true, string.Empty);
                }

                return new Tuple<bool, string>(false, response.Data.ErrMsg);
            }
            return new Tuple<bool, string>(false, "网络异常");
        }
        /// <summary>
        /// 登录
        /// </summary>
        private void OnLogin()
        {
            // Hides any earlier error before the new attempt, so a stale message never stays next
            // to a new result.
            LoginErrorMsgVisibility = Visibility.Collapsed;

            var result = EmpLogin();
            if (result.Item1)
            {
                OnLoginSuccess();
            }
            else
            {
                // The message comes from EmpLogin: either the server's ErrMsg or the network-error
                // text.
                LoginErrorMessage = result.Item2;
                LoginErrorMsgVisibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// 移除已登录账户列表中账户
        /// </summary>
        /// <param name="user"></param>
        private void OnRemoveUser(User user)
        {
            // Removes the entry only from the in-memory list. The file is rewritten only by
            // SaveAllAccounts after the next successful login.
            if (user != null)
            {
                AllUsers.Remove(user);
                // Clearing LoginAccount also runs OnSelectedUserChanged, which clears the password
                // as well. The two lines after it make the cleared state explicit.
                if (user.Account == LoginAccount)
                {
                    LoginAccount = string.Empty;
                    LoginPassword = string.Empty;
                    IsSavePassword = false;
                }
            }
        }

        /// <summary>
        /// 忘记密码
        /// </summary>
        private void OnForgetPasswordNavigate()
        {
            // The password is cleared and the typed account is carried over to the reset page.
            // Setting ResetContent and the other inputs re-runs SetResetBtnEnabled, which leaves
            // the submit button disabled because the password is now empty.
            LoginPassword = string.Empty;
            LoginPageVisibility = Visibility.Collapsed;
            ResetPageVisibility = Visibility.Visible;
            ResetContent = "重置密码";
            _isReset = true;
            VerificationCode = string.Empty;
            ResetAccount = LoginAccount;
            ResetPassword = string.Empty;
            VerificationCode = string.Empty;
            ResetErrorMessage = string.Empty;
        }

        /// <summary>
        /// 注册
        /// </summary>
        private void OnRegisterNavigate()
        {
            // Same page as the password reset, but with _isReset false and a blank account, so
            // OnReset and code requests take the registration path.
            LoginPageVisibility = Visibility.Collapsed;
            ResetPageVisibility = Visibility.Visible;
            ResetContent = "注册";
            VerificationCode = string.Empty;
            _isReset = false;
            ResetAccount = string.Empty;
            ResetPassword = string.Empty;
            VerificationCode = string.Empty;
            ResetErrorMessage = string.Empty;
        }

        /// <summary>
        /// 重置/注册
        /// </summary>
        private void OnReset()
        {
            // An empty errorMsg at the end means success. Both branches fill it from either a null
            // response or a non-zero ErrCode.
            string errorMsg = string.Empty;

            ResetErrorMsgVisibility = Visibility.Collapsed;
            //注册
            if (!_isReset)
            {
                // Registration sends the same four fields as a reset, plus a JSON "data" field
                // that holds the trimmed phone.
                var param = new Dictionary<string, string>
                        {
                            {
                                "account", ResetAccount.Trim()
                            },
                            {
                                "pwd", ResetPassword.Trim()
                            },
                            {
                                "checkType", "phone"
                            },
                            {
                                "checkCode", VerificationCode.Trim()
                            }
                        };
                param["data"] = JsonSerializerHelper.SerializerToJson<CallaLio.Service.AutoGen.Obravan.SMerchantRegister>(new CallaLio.Service.AutoGen.Obravan.SMerchantRegister { Phone = ResetAccount.Trim() });
                var response = StandApi.SinglePost<CallaLio.Service.AutoGen.Obravan.Result>("merchant.register", param);
                if (response == null || response.Data == null)
                {
                    errorMsg = "网络异常";
                }
                else
                {
                    if (response.Data.ErrCode != 0)
                    {
                        errorMsg = response.Data.ErrMsg;

                    }
                }
            }
            else//修改密码
            {
                var param = new Dictionary<string, string>
                        {
                            {
                                "account", ResetAccount.Trim()
                            },
                            {
                                "pwd", ResetPassword.Trim()
                            },
                            {
                                "checkType", "phone"
                            },
                            {
                                "checkCode", VerificationCode.Trim()
                            }
                        };
                // Same parameters as registration but a different endpoint, and no "data" field.
                var response = StandApi.SinglePost<CallaLio.Service.AutoGen.Obravan.Result>("account.storeCompatibleResetPwd_V1", param);
                if (response == null || response.Data == null)
                {
                    errorMsg = "网络异常";
                }
                else
                {
                    if (response.Data.ErrCode != 0)
                    {
                        errorMsg = response.Data.ErrMsg;

                    }
                }
            }

            // On failure the countdown is stopped, so the user can request a fresh code right away
            // instead of waiting out the 60 seconds.
            if (!string.IsNullOrWhiteSpace(errorMsg))
            {
                ResetErrorMessage = errorMsg;
                ResetErrorMsgVisibility = Visibility.Visible;
                StopTimer();
            }
            else
            {
                // Copying the account runs the saved-user lookup. OnLoginNavigate then clears the
                // password and IsSavePassword again, so the user always re-enters the password.
                LoginAccount = ResetAccount;
                OnLoginNavigate();
            }
        }

        /// <summary>
        /// 获取验证码
        /// </summary>
        private void OnSendVerificationCode()
        {
            ResetErrorMsgVisibility = Visibility.Collapsed;
            ResetErrorMessage = string.Empty;

            // Validates the number before the countdown starts, so an invalid number never
            // disables the button.
            if (!PhoneCheckHelper.IsPhone(ResetAccount))
            {
                ResetErrorMessage = "请输入正确手机号";
                ResetErrorMsgVisibility = Visibility.Visible;
                return;
            }

            // The button is disabled and the timer started before the request. Any failure below
            // calls StopTimer to undo both.
            IsVerificationBtnEnabled = false;
            _timer.Start();
            // sense is 3 when resetting a password and 1 when registering.
            var param = new Dictionary<string, string>()
            {
                {
                    "sense", (_isReset ? 3 : 1).ToString()
                },
                {
                    "account",ResetAccount.Trim()
                },
                {
                    "checkType", "phone"
                }
            };
            var response = StandApi.SinglePost<CallaLio.Service.AutoGen.Obravan.Result>("account.requestCheck", param);
            string errorMsg = string.Empty;
            if (response == null || response.Data == null)
            {
                errorMsg = "网络异常";
            }
            else
            {
                if (response.Data.ErrCode != 0)
                {
                    errorMsg = response.Data.ErrMsg;
                }
            }
            // On success nothing visible changes apart from the running countdown.
            if (!string.IsNullOrWhiteSpace(errorMsg))
            {
                ResetErrorMessage = errorMsg;
                ResetErrorMsgVisibility = Visibility.Visible;
                StopTimer();
            }
        }

        /// <summary>
        /// 跳转到登录页面
        /// </summary>
        private void OnLoginNavigate()
        {
            // Returns to the login page with the password and remember flag cleared, and ends any
            // running countdown.
            LoginPageVisibility = Visibility.Visible;
            ResetPageVisibility = Visibility.Collapsed;
            LoginErrorMessage = string.Empty;
            LoginPassword = string.Empty;
            IsSavePassword = false;
            StopTimer();
        }

        /// <summary>
        /// 登录成功
        /// </summary>
        private void OnLoginSuccess()
        {
            // The account list is saved before the windows switch. The new window becomes
            // Application.Current.MainWindow and is shown before the login window closes.
            StopTimer();
            SaveAllAccounts();
            var mainWindow = new Views.MainWindow.MainWindow();
            Application.Current.MainWindow = mainWindow;
            mainWindow.Show();
            if (_loginWindow != null)
            {
                _loginWindow.Close();
            }
        }
        /// <summary>
        /// 设置登陆按钮是否可用
        /// </summary>
        private void SetLoginBtnEnabled()
        {
            // Both the typed account and the password are checked on every edit of either one. A
            // password of spaces counts as blank.
            IsLoginBtnEnabled = (PhoneCheckHelper.IsPhone(LoginAccount) && !string.IsNullOrWhiteSpace(LoginPassword));
        }

        /// <summary>
        /// 设置重置/注册按钮是否可用
        /// </summary>
        private void SetResetBtnEnabled()
        {
            // The password length is checked after trimming. For example, " 12345 " trims to five
            // characters, so the button stays disabled even if the other fields are valid.
            IsResetBtnEnabled = (PhoneCheckHelper.IsPhone(ResetAccount)
                                 && !string.IsNullOrWhiteSpace(ResetPassword)
                                 && !string.IsNullOrWhiteSpace(VerificationCode) && ResetPassword.Trim().Length >= 6);
        }

        /// <summary>
        /// 登录账号变后
        /// </summary>
        private void OnSelectedUserChanged()
        {
            // Only an 11-character account is looked up. Any other length, including each
            // keystroke while typing, clears the password and the remember flag. For example,
            // "1234567890" clears them, and adding the eleventh digit triggers the lookup.
            if (!string.IsNullOrWhiteSpace(LoginAccount) && LoginAccount.Length == 11)
            {
                // Matches the trimmed account exactly against the stored accounts. The first match
                // wins.
                var selectedUser = AllUsers.FirstOrDefault(a => a.Account == LoginAccount.Trim());
                if (selectedUser != null)
                {
                    // A saved entry fills in its password only when it was stored with remember
                    // on. Otherwise the typed password is kept.
                    IsSavePassword = selectedUser.IsSavePassword;
                    if (selectedUser.IsSavePassword)
                    {
                        LoginPassword = selectedUser.Password;
                    }
                }
                else
                {
                    // An 11-character account with no saved entry starts with an empty password.
                    LoginPassword = string.Empty;
                    IsSavePassword = false;
                }
            }
            else
            {
                LoginPassword = string.Empty;
                IsSavePassword = false;
            }
        }

        /// <summary>
        /// 加载所有账号
        /// </summary>
        private void LoadAllAccounts()
        {
            // A blank path or a missing file leaves AllUsers as the empty collection created in
            // InitProperties.
            var saveUserFullPath = GlobalSetting.SaveUserFullPath;
            if (!string.IsNullOrWhiteSpace(saveUserFullPath) && File.Exists(saveUserFullPath))
            {
                try
                {
                    var loginRecord =
                        XmlSerializerHelper.DeserializeFromFile<LoginRecord>(saveUserFullPath);
                    if (loginRecord != null)
                    {
                        // Replaces the collection, so bindings are updated through the AllUsers
                        // setter.
                        AllUsers = new ObservableCollection<User>(loginRecord.Users);
                        // The first entry flagged as selected prefills the form. Setting
                        // LoginAccount already runs the lookup, and the lines below repeat it for
                        // accounts that are not 11 characters long.
                        var selectedUser = AllUsers.FirstOrDefault(a => a.IsSelected);
                        if (selectedUser != null)
                        {
                            LoginAccount = selectedUser.Account;
                            IsSavePassword = selectedUser.IsSavePassword;
                            if (IsSavePassword)
                            {
                                LoginPassword = selectedUser.Password;
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }

            }
        }

        /// <summary>
        /// 保存所有账号
        /// </summary>
        private void SaveAllAccounts()
        {
            // Nothing is saved when the account is blank.
            if (!string.IsNullOrWhiteSpace(LoginAccount))
            {
                // Clears every flag, so after saving exactly one entry, the current account, is
                // marked selected and prefills the next launch.
                foreach (var user in AllUsers)
                {
                    user.IsSelected = false;
                }
                var currentUser = AllUsers.FirstOrDefault(a => a.Account == LoginAccount.Trim());
                if (currentUser == null)
                {
                    AllUsers.Add(new User
                    {
                        Account = LoginAccount,
                        IsSelected = true,
                        IsSavePassword = IsSavePassword,
                        Password = IsSavePassword ? LoginPassword : string.Empty
                    });
                }
                else
                {
                    currentUser.IsSelected = true;
                    currentUser.IsSavePassword = IsSavePassword;
                    currentUser.Password = IsSavePassword ? LoginPassword : string.Empty;
                }

                var saveUserFullPath = GlobalSetting.SaveUserFullPath;
                if (!string.IsNullOrWhiteSpace(saveUserFullPath))
                {
                    // Writes the whole list, so entries removed with OnRemoveUser drop out of the
                    // file here.
                    XmlSerializerHelper.SerializerToFile(saveUserFullPath, new LoginRecord { Users = AllUsers.ToList() });
                }
            }
        }
        #endregion
    }
}
