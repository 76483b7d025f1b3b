/*
 * Code-behind for the order center control, which asks its OrderCenterViewModel for further store
 * orders once the grid is scrolled to the bottom.
 */
using System.Windows;
using System.Windows.Controls;
using CallaLio.Client.ViewModels.Order;

namespace CallaLio.Client.Views.Order
{
    /// <summary>
    /// OrderCenterControl.xaml 的交互逻辑
    /// </summary>
    public partial class OrderCenterControl:UserControl
    {
        public OrderCenterControl()
        {
            InitializeComponent();
        }

        private void dgStoreOrder_OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Nothing is loaded when every row already fits in view or the grid is empty.
            if (Equals(e.ViewportHeight, e.ExtentHeight) || Equals(e.ExtentHeight, 0d))
                return;
            // True at the very end: an offset of 300 plus a viewport of 200 against an extent of
            // 500 gives 500 >= 500, so a load starts.
            if (e.VerticalOffset + e.ViewportHeight >= e.ExtentHeight)
            {
                var ad = DataContext as OrderCenterViewModel;
                // Nothing more is asked for while a page is still loading.
                if (ad?.LoadingVisibility == Visibility.Visible)
                    return;
                ad?.SearchStoreOrders(ad.StoreOrders.Count);
            }
        }
    }
}
