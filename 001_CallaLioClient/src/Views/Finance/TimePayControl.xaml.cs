/*
 * Code-behind for a user control whose grid fetches more tallies from its TimePayViewModel each
 * time it is scrolled to the bottom.
 */
using System.Windows.Controls;
using CallaLio.Client.ViewModels.Finance;

namespace CallaLio.Client.Views.Finance
{
    /// <summary>
    /// TimePayControl.xaml 的交互逻辑
    /// </summary>
    public partial class TimePayControl : UserControl
    {
        public TimePayControl()
        {
            InitializeComponent();
        }

        private void dgTally_OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Nothing is loaded when every row already fits in view or the grid is empty.
            if (Equals(e.ViewportHeight, e.ExtentHeight) || Equals(e.ExtentHeight, 0d))
                return;
            if (e.VerticalOffset + e.ViewportHeight >= e.ExtentHeight)
            {
                var ad = DataContext as TimePayViewModel;
                // The view model is handed the number of tallies it already holds.
                ad?.SearchOrders(ad.WalletTallies.Count);
            }
        }
    }
}
