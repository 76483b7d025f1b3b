/*
 * Code-behind for the blessing message control. When the use-record grid is scrolled to its
 * bottom, it asks the BlessingMsgViewModel for more records, starting from the number already
 * loaded.
 */
namespace CallaLio.Client.Views.Activity.MsgPromotion
{
    using System.Windows.Controls;
    using ViewModels.Activity.MsgPromotion;

    /// <summary>
    /// BlessingMsgControl.xaml 的交互逻辑
    /// </summary>
    public partial class BlessingMsgControl : UserControl
    {
        public BlessingMsgControl()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// 滚动条滚动到底部的时候， 加载更多的数据
        /// </summary>
        private void dgUseRecord_OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Skips loading when the content fits inside the viewport (so there is no scrollbar)
            // or when the grid has no content.
            if (System.Math.Abs(e.ViewportHeight - e.ExtentHeight) > 0 && e.ExtentHeight > 0)
            {
                // Fires when the viewport's bottom edge reaches the end of the content, for
                // example an offset of 300 plus a viewport of 200 against an extent of 500.
                if (e.VerticalOffset + e.ViewportHeight >= e.ExtentHeight)
                {
                    var viewModel = this.DataContext as BlessingMsgViewModel;
                    if (viewModel != null)
                    {
                        viewModel.SearchUseRecords(viewModel.UseRecords.Count);
                    }
                }
            }
        }
    }
}
