/*
 * Modal window for entering a payment password in four boxes. The constructor hands the amount,
 * time-card count, password and enabled flag to a PayPasswordViewModel.
 */
using System.Windows.Controls;
using CallaLio.Client.Controls.Windows;
using CallaLio.Client.ViewModels.Cashier;

namespace CallaLio.Client.Views.Cashier
{
    /// <summary>
    /// PayPasswordWindow.xaml 的交互逻辑
    /// </summary>
    public partial class PayPasswordWindow : ModalWindow
    {
        public PayPasswordWindow(decimal costMoney, int timeCardAmount, string password, bool isPwdEnabled)
        {
            InitializeComponent();
            this.DataContext = new PayPasswordViewModel(costMoney, timeCardAmount, password, isPwdEnabled);
            // Focus starts in the first box so typing can begin at once.
            txtPwd1.Focus();
        }

        #region 事件

        /// <summary>
        /// Any non-blank text moves focus to the next box, chaining boxes 1 to 4. Clearing a box
        /// leaves the focus where it is.
        /// </summary>
        private void txtPwd1_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(txtPwd1.Text))
            {
                txtPwd2.Focus();
            }
        }

        private void txtPwd2_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(txtPwd2.Text))
            {
                txtPwd3.Focus();
            }
        }

        private void txtPwd3_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(txtPwd3.Text))
            {
                txtPwd4.Focus();
            }
        }

        private void txtPwd4_OnTextChanged(object sender, TextChangedEventArgs e)
        {
        }

        #endregion
    }
}
