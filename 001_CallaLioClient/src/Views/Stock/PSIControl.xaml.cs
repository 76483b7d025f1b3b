/*
 * User control whose detail grid pulls the next page from its PSIViewModel whenever the grid is
 * scrolled to the bottom.
 */
using System.Windows;
using System.Windows.Controls;
using CallaLio.Client.ViewModels.Stock;

namespace CallaLio.Client.Views.Stock
{
    /// <summary>
    /// PSIControl.xaml 的交互逻辑
    /// </summary>
    public partial class PSIControl : UserControl
    {
        public PSIControl()
        {
            InitializeComponent();
        }

        private void dgDetail_OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Ignores an empty grid (extent 0) and the case where the viewport and extent are
            // equal.
            if (e.ViewportHeight != e.ExtentHeight && e.ExtentHeight != 0)
            {
                // True at the bottom: for example, an offset of 80 plus a viewport of 20 reaches
                // an extent of 100.
                if (e.VerticalOffset + e.ViewportHeight >= e.ExtentHeight)
                {
                    // Nothing more is asked for while a page is still loading.
                    if (DataContext is PSIViewModel && ((PSIViewModel)DataContext).LoadingVisibility != Visibility.Visible)
                    {
                        ((PSIViewModel)DataContext).PageSearchPSIsDetails();
                    }
                }
            }
        }
    }
}
