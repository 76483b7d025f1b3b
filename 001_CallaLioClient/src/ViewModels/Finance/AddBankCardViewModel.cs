/*
 * Collects a card number, holder name and SMS code to bind a bank card to the store, and drives
 * the countdown on the code-request button. The constructor wires the two commands and calls
 * InitProperties, which shows the last four digits of the boss phone and attaches the one-second
 * timer. OnSendVCode starts the timer and disables the button while requesting a code; the Elapsed
 * handler counts down and StopTimer restores the button. OnSubmit runs CheckParameters, which has
 * the server verify the code before the card is posted, and sets DialogResult to true only when
 * the add call reports ErrCode 0.
 */
using CallaLio.Client.Bases;
using CallaLio.Client.Commons.Settings;
using CallaLio.Client.Controls.Windows;
using CallaLio.Service;
using CallaLio.Service.AutoGen.Obravan;
using Microsoft.Practices.Prism.Commands;
using System.Collections.Generic;
using System.Timers;
using System.Windows;
namespace CallaLio.Client.ViewModels.Finance
{
    public class AddBankCardViewModel : BindableBase
    {
        #region Constructors

        public AddBankCardViewModel()
        {
            SendVCodeCommand = new DelegateCommand(OnSendVCode);
            SubmitCommand = new DelegateCommand(OnSubmit);
            InitProperties();
        }

        #endregion

        #region Methods

        private void InitProperties()
        {
            _vCodeBtnEnabled = true;
            _nameWarnVisibility = Visibility.Collapsed;
            _cardNumberWarnVisibility = Visibility.Collapsed;
            _vCodeWarnVisibility = Visibility.Collapsed;
            _vCodeBtnContent = "获取短信验证码";
            _timerCount = 120;
            _timer = new Timer(1000);
            _timer.Elapsed += _timer_Elapsed;

            if (!string.IsNullOrWhiteSpace(StoreInfoSetting.BossPhone) && StoreInfoSetting.BossPhone.Length > 4)
            {
                // Only the last four characters are kept for display; a blank phone, or one of
                // four or fewer characters, leaves Phone null.
                Phone = StoreInfoSetting.BossPhone.Substring(StoreInfoSetting.BossPhone.Length - 4, 4);
            }
        }

        /// <summary>
        /// Runs once per second while the timer is on. Starting from 120, the first tick shows 119s
        /// and the last value shown is 1s; the tick that brings the count to 0 calls StopTimer, so
        /// the button stays locked for 120 seconds.
        /// </summary>
        private void _timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            _timerCount--;
            if (_timerCount == 0)
            {
                StopTimer();
            }
            else
            {
                VCodeBtnContent = string.Format("{0}s后重新获取", _timerCount);
            }

        }

        /// <summary>
        /// The button is disabled and the countdown started before the request, so repeated clicks
        /// cannot send another request until StopTimer re-enables it; the request's result is not
        /// read.
        /// </summary>
        private void OnSendVCode()
        {
            _timer.Start();
            VCodeBtnEnabled = false;
            var parameter = new Dictionary<string, string> {
                {"sense","6"},          //提现验证码
                {"account",StoreInfoSetting.BossPhone},
                {"checkType","phone"} 
            };
            var response = StandApi.SinglePost<Result>("account.requestCheck", parameter);
        }

        private void OnSubmit()
        {
            if (CheckParameters())
            {
                var parameters = new Dictionary<string, string>
                {
                    {"storeCode",StoreInfoSetting.StoreCode },
                    {"bankCardNo",CardNumber },
                    {"bankCardName",Name }
                };
                var response = StandApi.SinglePost<Result>("merchant.bankCardAdd", parameters);
                // Any nonzero ErrCode leaves the dialog open and shows the server's message
                // instead.
                if (response.Data.ErrCode == 0)
                {
                    DialogResult = true;
                }
                else
                {
                    new MessageTipWindow(response.Data.ErrMsg).ShowDialog();
                }
            }
        }

        /// <summary>
        /// Clears every warning first, then checks card number, name and code in that order and
        /// returns at the first failure, so at most one warning is visible. Locally the code is
        /// only checked for being blank; the server call decides whether it matches.
        /// </summary>
        private bool CheckParameters()
        {
            VCodeError = string.Empty;
            NameWarnVisibility = Visibility.Collapsed;
            CardNumberWarnVisibility = Visibility.Collapsed;
            VCodeWarnVisibility = Visibility.Collapsed;

            if (string.IsNullOrWhiteSpace(CardNumber))
            {
                CardNumberWarnVisibility = Visibility.Visible;
                return false;
            }

            if (string.IsNullOrWhiteSpace(Name))
            {
                NameWarnVisibility = Visibility.Visible;
                return false;
            }

            if (string.IsNullOrWhiteSpace(VCode))
            {
                VCodeWarnVisibility = Visibility.Visible;
                VCodeError = "请输入验证码";
                return false;
            }

            //验证短信验证码
            var parameter = new Dictionary<string, string> {
                {"sense","6"},          //提现验证码
                {"account",StoreInfoSetting.BossPhone},
                {"checkType","phone"} ,
                {"code",VCode }
            };
            var response = StandApi.SinglePost<Result>("account.verifyCheck", parameter);
            if (response.Data.ErrCode != 0)
            {
                // A rejected code also resets the countdown and re-enables the button, so a new
                // code can be requested at once.
                StopTimer();
                VCodeError = response.Data.ErrMsg;
                VCodeWarnVisibility = Visibility.Visible;
                return false;
            }

            return true;
        }

        private void StopTimer()
        {
            _timer.Stop();
            VCodeBtnContent = "获取短信验证码";
            // Resetting to 120 here means the next OnSendVCode starts a full countdown again.
            _timerCount = 120;
            VCodeBtnEnabled = true;
        }

        #endregion

        #region Fields

        private Timer _timer;
        private int _timerCount = 120;
        //验证码超时时间

        private bool? _dialogResult;

        private Visibility _cardNumberWarnVisibility;

        private Visibility _nameWarnVisibility;

        private Visibility _vCodeWarnVisibility;

        private bool _vCodeBtnEnabled;

        private string _vCode;

        private string _vCodeBtnContent;

        private string _vCodeError;
        #endregion

        #region Properties

        public bool? DialogResult
        {
            get { return _dialogResult; }
            set { SetProperty(ref _dialogResult, value); }
        }

        public string CardNumber { get; set; }

        public Visibility CardNumberWarnVisibility
        {
            get { return _cardNumberWarnVisibility; }
            set { SetProperty(ref _cardNumberWarnVisibility, value); }
        }

        public string Name { get; set; }

        public Visibility NameWarnVisibility
        {
            get { return _nameWarnVisibility; }
            set { SetProperty(ref _nameWarnVisibility, value); }
        }

        public string VCode
        {
            get { return _vCode; }
            set { SetProperty(ref _vCode, value); }
        }

        public Visibility VCodeWarnVisibility
        {
            get { return _vCodeWarnVisibility; }
            set { SetProperty(ref _vCodeWarnVisibility, value); }
        }

        public string VCodeBtnContent
        {
            get { return _vCodeBtnContent; }
            set { SetProperty(ref _vCodeBtnContent, value); }
        }

        public bool VCodeBtnEnabled
        {
            get { return _vCodeBtnEnabled; }
            set { SetProperty(ref _vCodeBtnEnabled, value); }
        }

        public string VCodeError
        {
            get { return _vCodeError; }
            set { SetProperty(ref _vCodeError, value); }
        }

        public string Phone { get; set; }
        #endregion

        #region Commands

        public DelegateCommand SendVCodeCommand { get; set; }

        public DelegateCommand SubmitCommand { get; set; }

        #endregion

    }
}
