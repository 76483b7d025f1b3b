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

        /// <summary>
        /// A service or goods clicked in the walk-in list is added to the walk-in order.
        /// </summary>
        private void SGControl_OnItemClick(object sender, RoutedEventArgs e)
        {
            CashierViewModel viewModel = this.DataContext as CashierViewModel;

            if (viewModel != null)
            {
                viewModel.OnTouristAddProject();
            }
        }

        /// <summary>
        /// The member list scrolled to its end asks for the next page.
        /// </summary>
        private void VMembers_OnScrollChanged(object sender, RoutedEventArgs e)
        {
            CashierViewModel viewModel = this.DataContext as CashierViewModel;

            if (viewModel != null)
            {
                viewModel.VMemberScrollChangedCommand.Execute(null);
            }
        }

        #endregion
    }
}
