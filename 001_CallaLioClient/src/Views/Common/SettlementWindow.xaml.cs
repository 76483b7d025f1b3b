/*
 * Modal payment window whose DataContext is a SettlementViewModel built from the order id and
 * cost; on load it sizes the payment tabs.
 */
using System.Windows;
using System.Windows.Controls;
using CallaLio.Client.Controls.Windows;
using CallaLio.Client.ViewModels.Common;

namespace CallaLio.Client.Views.Common
{
    /// <summary>
    /// SettlementWindow.xaml 的交互逻辑
    /// </summary>
    public partial class SettlementWindow : ModalWindow
    {
        public SettlementWindow(string orderId, decimal orderCost)
        {
            InitializeComponent();
            DataContext = new SettlementViewModel(orderId,orderCost);
        }

        private void tabPayType_OnLoaded(object sender, RoutedEventArgs e)
        {
            foreach (TabItem item in tabPayType.Items)
            {
                // Each tab gets the control's width divided by one less than the tab count, e.g.
                // 600 wide with 4 tabs gives 200 each.
                item.Width = tabPayType.ActualWidth / (tabPayType.Items.Count - 1);
                
            }
        }
    }
}
