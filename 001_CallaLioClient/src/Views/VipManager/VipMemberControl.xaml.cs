/*
 * Pages in rows for two member grids: scrolling either grid to its bottom asks the shared
 * VipMemberViewModel's SearchDatas for more, offset by the count already held in that grid's
 * collection.
 */
using System.Windows;
using System.Windows.Controls;
using CallaLio.Client.ViewModels.VipManager;

namespace CallaLio.Client.Views.VipManager
{
    /// <summary>
    /// VipMemberControl.xaml 的交互逻辑
    /// </summary>
    public partial class VipMemberControl : UserControl
    {
        public VipMemberControl()
        {
            InitializeComponent();
        }

        private void dgVip_OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Skip when all content fits the viewport or nothing is loaded yet, since the bottom
            // test below would then pass without any real scroll.
            if (e.ViewportHeight == e.ExtentHeight || e.ExtentHeight == 0)
                return;

            if (e.VerticalOffset + e.ViewportHeight >= e.ExtentHeight)
            {
                VipMemberViewModel vmm = DataContext as VipMemberViewModel;

                // Nothing more is asked for while a page is still loading.
                if (vmm != null && vmm.LoadingVisibility != Visibility.Visible)
                {
                    // The loaded count is the offset: with 20 stored-card members shown,
                    // SearchDatas(20) asks for rows after those.
                    vmm.SearchDatas(vmm.StoreCardMembers.Count);
                }//if
            }//if
        }

        private void dgTimeCard_OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            if (e.ViewportHeight == e.ExtentHeight || e.ExtentHeight == 0)
                return;

            if (e.VerticalOffset + e.ViewportHeight >= e.ExtentHeight)
            {
                VipMemberViewModel vmm = DataContext as VipMemberViewModel;

                // Nothing more is asked for while a page is still loading.
                if (vmm != null && vmm.LoadingVisibility != Visibility.Visible)
                {
                    // Same paging as above, but offset by the time-card collection's count.
                    vmm.SearchDatas(vmm.TimeCardMembers.Count);
                }//if
            }//if
        }
    }
}
