/*
 * Modal window for picking the customers to send to. The constructor builds a
 * SelectSendCustomerViewModel from the customers already selected and the sex value. A mouse-up
 * handler on the customer grid tells that view model when a row was clicked.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using CallaLio.Client.Controls.Windows;
using CallaLio.Client.Models.Activity.VipPromotion;
using CallaLio.Client.ViewModels.Activity.VipPromotion;

namespace CallaLio.Client.Views.Activity.VipPromotion
{
    /// <summary>
    /// SelectSendCustomerWindow.xaml 的交互逻辑
    /// </summary>
    public partial class SelectSendCustomerWindow : ModalWindow
    {
        public SelectSendCustomerWindow(ObservableCollection<SendCustomer> selectedCustomers, int selectedSex)
        {
            InitializeComponent();
            this.DataContext = new SelectSendCustomerViewModel(selectedCustomers, selectedSex);
        }

        #region 事件

        private void dgCustomer_OnPreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Point pt = e.GetPosition(dgCustomer);

            IInputElement element = dgCustomer.InputHitTest(pt);

            // Walks up the visual tree from the element under the pointer. Only a hit inside a
            // DataGridRow calls OnClickCustomer, so clicks on headers, scroll bars or empty space
            // do nothing. The loop stops at the first row it finds.
            for (DependencyObject obj = element as DependencyObject; obj != null; obj = VisualTreeHelper.GetParent(obj))
            {
                if (obj is DataGridRow)
                {
                    SelectSendCustomerViewModel viewModel = this.DataContext as SelectSendCustomerViewModel;

                    if (viewModel != null)
                    {
                        viewModel.OnClickCustomer();
                    }

                    break;
                }
            }
        }

        #endregion
    }
}
