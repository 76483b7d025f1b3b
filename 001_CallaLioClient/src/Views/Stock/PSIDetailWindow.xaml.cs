/*
 * Modal window showing the details of the PSI passed in, with a detail grid that asks its view
 * model for more rows when it is scrolled to the bottom.
 */
using System.Windows;
using System.Windows.Controls;
using CallaLio.Client.ViewModels.Stock;
using CallaLio.Client.Models.Stock;
using CallaLio.Client.Controls.Windows;

namespace CallaLio.Client.Views.Stock
{
    /// <summary>
    /// PSIDetailWindow.xaml 的交互逻辑
    /// </summary>
    public partial class PSIDetailWindow :ModalWindow
    {
        public PSIDetailWindow(PSI psi)
        {
            InitializeComponent();
            DataContext = new PSIDetailViewModel(psi);
        }
        private void dgDetail_OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Makes no request for an empty grid (extent 0) or when the viewport and extent are
            // equal.
            if (e.ViewportHeight != e.ExtentHeight && e.ExtentHeight != 0)
            {
                // At the bottom, where offset plus viewport reaches extent, SearchDetails gets the
                // number of details already loaded, for example 40 when 40 rows are shown.
                if (e.VerticalOffset + e.ViewportHeight >= e.ExtentHeight)
                {
                    // Nothing more is asked for while a page is still loading.
                    if (DataContext is PSIDetailViewModel && ((PSIDetailViewModel)DataContext).LoadingVisibility != Visibility.Visible)
                    {
                        ((PSIDetailViewModel)DataContext).SearchDetails(((PSIDetailViewModel)DataContext).PSIDetails.Count);
                    }
                }
            }
        }
    }
}
