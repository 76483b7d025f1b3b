using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CallaLio.Client.ViewModels.Cashier;

namespace CallaLio.Client.Views.Cashier
{
    /// <summary>
    /// CashierControl.xaml 的交互逻辑
    /// </summary>
    public partial class CashierControl : UserControl
    {
        public CashierControl()
        {
            InitializeComponent();
        }

        #region 事件

        /// <summary>
        /// Clicking a member item adds a project through the view model. Nothing happens if the
        /// DataContext is not a CashierViewModel.
        /// </summary>
        private void OnVipItemClick(object sender, MouseButtonEventArgs e)
        {
            CashierViewModel viewModel = this.DataContext as CashierViewModel;

            if (viewModel != null)
            {
                viewModel.VipAddProject();
            }
        }

        #endregion
    }
}
