/*
 * Code-behind for the prize draw view. Its scroll handler checks when the record grid has been
 * scrolled to the bottom, then looks up the PrizeViewModel set as DataContext.
 */
using System.Windows.Controls;
using CallaLio.Client.ViewModels.Activity.PrizeDraw;

namespace CallaLio.Client.Views.Activity.PrizeDraw
{
    /// <summary>
    /// PrizeControl.xaml 的交互逻辑
    /// </summary>
    public partial class PrizeControl : UserControl
    {
        public PrizeControl()
        {
            InitializeComponent();
        }

        #region 事件

        private void dgRecord_OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Nothing can page when every row fits in the viewport or the grid has no content yet,
            // so both cases return early.
            if (e.ViewportHeight == e.ExtentHeight || e.ExtentHeight == 0)
            {
                return;
            }

            // For example, an offset of 300 plus a viewport of 200 reaches an extent of 500, so
            // the bottom is showing.
            if (e.VerticalOffset + e.ViewportHeight >= e.ExtentHeight)
            {
                PrizeViewModel viewModel = this.DataContext as PrizeViewModel;

                if (viewModel != null)
                {
                }
            }
        }

        #endregion
    }
}
