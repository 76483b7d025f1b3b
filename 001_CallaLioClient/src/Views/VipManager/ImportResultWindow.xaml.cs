/*
 * Code-behind for a modal window reporting an import's outcome. The success and failure counts go
 * to an ImportResultViewModel. Its failed-items grid loads further pages each time it is scrolled
 * to the bottom.
 */
using System.Windows;
using System.Windows.Controls;
using CallaLio.Client.ViewModels.VipManager;

namespace CallaLio.Client.Views.VipManager
{
    /// <summary>
    /// ImportResultWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ImportResultWindow : Controls.Windows.ModalWindow
    {
        public ImportResultWindow(int successCount, int failedCount)
        {
            InitializeComponent();
            DataContext = new ImportResultViewModel(successCount, failedCount);
        }

        private void dgResult_OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Nothing is loaded when every row already fits in view or the grid is empty.
            if (Equals(e.ViewportHeight, e.ExtentHeight) || Equals(e.ExtentHeight, 0d))
                return;
            if (e.VerticalOffset + e.ViewportHeight >= e.ExtentHeight)
            {
                var ad = DataContext as ImportResultViewModel;
                // Nothing more is asked for while a page is still loading.
                if (ad?.LoadingVisibility == Visibility.Visible)
                    return;
                // The view model receives the number of failed items already shown.
                ad?.SearchItems(ad.FailedItems.Count);
            }
        }
    }
}
