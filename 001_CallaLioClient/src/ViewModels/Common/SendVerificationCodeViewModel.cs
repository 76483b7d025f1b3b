/*
 * Drives a dialog that sends an SMS verification code to the store's boss phone number and checks
 * the code the user types. The send command starts a one-second DispatcherTimer that counts down
 * and keeps the send button disabled until the count runs out. The submit command posts the code
 * and either closes the dialog through DialogResult or shows an error. When the countdown ends or
 * a submit fails, StopTimer restores the button text, state and count so a new send can begin.
 * Both requests carry the same sense, account and checkType parameters, and submit adds the code.
 */
using CallaLio.Client.Bases;
using CallaLio.Client.Commons.Settings;
using Microsoft.Practices.Prism.Commands;
using CallaLio.Service;
using CallaLio.Service.AutoGen;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Threading;

namespace CallaLio.Client.ViewModels.Common {
    public class SendVerificationCodeViewModel : BindableBase {
        /// <summary>
        /// 取消时用到的
        /// </summary>
        private bool? _dialogResult;
        /// <summary>
        /// Bound by the view; setting it to true is how a successful submit ends the dialog.
        /// </summary>
        public bool? DialogResult {
            get { return _dialogResult; }
            set { SetProperty(ref _dialogResult, value); }
        }

        public string PhoneNumber { get; set; }

        private string _verificationCode;
        public string VerificationCode {
            get { return _verificationCode; }
            set { SetProperty(ref _verificationCode, value); }
        }

        private string _errorMsg;
        public string ErrorMsg {
            get { return _errorMsg; }
            set { SetProperty(ref _errorMsg, value); }
        }

        private Visibility _errorMsgVisibility;
        public Visibility ErrorMsgVisibility {
            get { return _errorMsgVisibility; }
            set { SetProperty(ref _errorMsgVisibility, value); }
        }

        private string _verificationBtnContent;
        /// <summary>
        /// 按钮的内容
        /// </summary>
        public string VerificationBtnContent {
            get { return _verificationBtnContent; }
            set { SetProperty(ref _verificationBtnContent, value); }
        }

        private bool _isVerificationBtnEnabled;
        /// <summary>
        /// 点击按钮后，该按钮的状态
        /// </summary>
        public bool IsVerificationBtnEnabled {
            get { return _isVerificationBtnEnabled; }
            set { SetProperty(ref _isVerificationBtnEnabled, value); }
        }

        public DelegateCommand SendVerificationCodeCommand { get; set; }

        public DelegateCommand SubmitCommand { get; set; }

        private ECheckSense _codeType;

        private CallbackDelegate _callback;

        public event CallbackDelegate CallBackEvent;

        public delegate CallaLio.Client.Models.Common.BaseResult CallbackDelegate(string code);

        private DispatcherTimer _timer;

        /// <summary>
        /// Static, so the count is shared by every instance; each constructor and each StopTimer
        /// call set it back to 60.
        /// </summary>
        private static int _countdownSeconds;

        /// <summary>
        /// codeType is cast to int and sent as the sense parameter of both requests.
        /// </summary>
        public SendVerificationCodeViewModel(ECheckSense codeType) {
            _codeType = codeType;
            _countdownSeconds = 60;
            _isVerificationBtnEnabled = true;
            _verificationBtnContent = "获取短信验证码";
            _timer = new DispatcherTimer {
                Interval = TimeSpan.FromSeconds(1)
            };
            _timer.Tick += _timer_Tick;
            _errorMsgVisibility = Visibility.Collapsed;
            
            string phoneNumber = StoreInfoSetting.BossPhone;
            // Only an 11-character number is masked, keeping the first three and last four
            // characters: 13812345678 becomes 138****5678. Any other length, or a blank value, is
            // shown as stored.
            if (!string.IsNullOrWhiteSpace(phoneNumber) && phoneNumber.Length == 11) {
                phoneNumber = string.Format("{0}****{1}", phoneNumber.Substring(0, 3), phoneNumber.Substring(7, 4));
            }
            PhoneNumber = phoneNumber;
            SendVerificationCodeCommand = new DelegateCommand(OnSendVerificationCode);
            SubmitCommand = new DelegateCommand(OnSubmit);
        }

        /// <summary>
        /// Starting from 60, the first tick shows 59S后重新获取 and the tick that reaches 0 calls
        /// StopTimer, so the button stays disabled for about 60 seconds.
        /// </summary>
        private void _timer_Tick(object sender, EventArgs e) {
            _countdownSeconds--;
            if (_countdownSeconds > 0) {
                VerificationBtnContent = string.Format("{0}S后重新获取", _countdownSeconds);
            }
            else {
                StopTimer();
            }
        }

        /// <summary>
        /// Also called after a failed submit, so the user can request a fresh code at once instead
        /// of waiting out the countdown.
        /// </summary>
        private void StopTimer() {
            _countdownSeconds = 60;
            _timer.Stop();
            IsVerificationBtnEnabled = true;
            VerificationBtnContent = "获取短信验证码";
        }

        /// <summary>
        /// The response is not examined, so the countdown runs and the button stays disabled
        /// whether or not the send succeeded.
        /// </summary>
        private void OnSendVerificationCode() {
            _timer.Start();
            IsVerificationBtnEnabled = false;
            var parameter = new Dictionary<string, string> {
                    { "sense", ((int)_codeType).ToString() },
                    { "account", StoreInfoSetting.BossPhone },
                    { "checkType", "phone" }
                };
            StandApi.SinglePost<Service.AutoGen.Result>("account.requestCheck", parameter);
        }

        private void OnSubmit() {
            // The previous error is hidden first so an old message is not left showing beside a
            // new attempt.
            ErrorMsgVisibility = Visibility.Collapsed;
            if (string.IsNullOrWhiteSpace(VerificationCode)) {
                ErrorMsg = "请输入验证码";
                ErrorMsgVisibility = Visibility.Visible;
            }
            else {
                var parameter = new Dictionary<string, string> {
                    { "sense", ((int)_codeType).ToString() },
                    { "account", StoreInfoSetting.BossPhone },
                    { "checkType", "phone" },
                    { "code", VerificationCode }
                };
                var result = StandApi.SinglePost<Service.AutoGen.Result>("account.verifyCheck", parameter);
                // A missing result or result.Data is treated as a failed verification.
                if (result != null && result.Data != null && result.Data.ErrCode == 0) {
                    // Only an ErrCode of 0 counts as success.
                    DialogResult = true;
                }
                else {
                    StopTimer();
                    ErrorMsg = (result != null && result.Data != null) ? result.Data.ErrMsg : "验证失败，请重试";
                    ErrorMsgVisibility = Visibility.Visible;
                }
            }
        }
    }
}
