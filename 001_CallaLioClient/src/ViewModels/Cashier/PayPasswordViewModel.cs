/*
 * Backs a payment confirmation dialog. The constructor uses the amounts and the password flag to
 * decide which panels are shown. The confirm command then either closes the dialog at once or
 * first checks the password typed into four separate boxes. Closing is signalled only by setting
 * DialogResult to true; an incomplete or wrong entry leaves it unset and shows the warning
 * instead.
 */
using System.Windows;
using Microsoft.Practices.Prism.Commands;
using CallaLio.Client.Bases;

namespace CallaLio.Client.ViewModels.Cashier
{
    public class PayPasswordViewModel : BindableBase
    {
        #region 数据绑定属性

        /// <summary>
        /// Stays null until confirmation succeeds; only true is ever assigned here.
        /// </summary>
        private bool? _dialogResult;
        public bool? DialogResult
        {
            get { return this._dialogResult; }
            set { SetProperty<bool?>(ref _dialogResult, value); }
        }

        /// <summary>
        /// Expected full password, compared against the four box values joined in order.
        /// </summary>
        private string _password;
        private bool _isPwdEnabled;
        
        public decimal CostMoney { get; set; }

        public int CostTimeCardAmount { get; set; }

        private string _password1;
        public string Password1
        {
            get { return _password1; }
            set { SetProperty(ref _password1, value); }
        }

        private string _password2;
        public string Password2
        {
            get { return _password2; }
            set { SetProperty(ref _password2, value); }
        }

        private string _password3;
        public string Password3
        {
            get { return _password3; }
            set { SetProperty(ref _password3, value); }
        }

        private string _password4;
        public string Password4
        {
            get { return _password4; }
            set { SetProperty(ref _password4, value); }
        }

        private Visibility _passwordWarnVisibility;
        public Visibility PasswordWarnVisibility
        {
            get { return _passwordWarnVisibility; }
            set { SetProperty(ref _passwordWarnVisibility, value); }
        }

        /// <summary>
        /// These four visibilities are plain auto-properties with no change notification; they are
        /// assigned only in the constructor.
        /// </summary>
        public Visibility PasswordVisibility { get; set; }
        
        public Visibility PayMoneyVisibility { get; set; }

        public Visibility PayAmountVisibility { get; set; }

        public Visibility PayVisibility { get; set; }
        #endregion


        #region Ctors

        public PayPasswordViewModel(decimal costMoney, int timeCardAmount, string password, bool isPwdEnabled)
        {
            _isPwdEnabled = isPwdEnabled;

            // A zero or negative amount hides the matching row, e.g. costMoney 0 with
            // timeCardAmount 3 shows only the card-count row.
            PayMoneyVisibility = costMoney > 0 ? Visibility.Visible : Visibility.Collapsed;
            PayAmountVisibility = timeCardAmount > 0 ? Visibility.Visible : Visibility.Collapsed;

            // Password mode and plain pay mode are exclusive: exactly one of the two panels is
            // visible.
            if (isPwdEnabled)
            {
                PasswordVisibility = Visibility.Visible;
                PayVisibility = Visibility.Collapsed;
            }
            else
            {
                PasswordVisibility = Visibility.Collapsed;
                PayVisibility = Visibility.Visible;
            }


            _password = password;
            CostMoney = costMoney;
            CostTimeCardAmount = timeCardAmount;
            _passwordWarnVisibility = Visibility.Collapsed;

            ConfirmCommand = new DelegateCommand(OnConfirm);
        }

        #endregion

        #region Commands

        public DelegateCommand ConfirmCommand { get; set; }

        private void OnConfirm()
        {
            if (_isPwdEnabled)
            {
                // Hides any earlier warning first so a new attempt starts clean; each failing
                // check below turns it on again and returns without closing.
                PasswordWarnVisibility = Visibility.Collapsed;
                if (string.IsNullOrWhiteSpace(Password1) || string.IsNullOrWhiteSpace(Password2) || string.IsNullOrWhiteSpace(Password3) || string.IsNullOrWhiteSpace(Password4))
                {
                    PasswordWarnVisibility = Visibility.Visible;
                    return;
                }

                // Boxes are joined left to right with no separator, e.g. "1","2","3","4" gives
                // "1234"; a box holding several characters still passes as long as the joined text
                // matches.
                if (string.Format("{0}{1}{2}{3}", Password1, Password2, Password3, Password4) != _password)
                {
                    PasswordWarnVisibility = Visibility.Visible;
                    return;
                }
            }
            DialogResult = true;
        }
        #endregion

    }
}
