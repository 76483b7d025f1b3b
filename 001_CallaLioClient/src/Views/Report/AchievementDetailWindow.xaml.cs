/*
 * Code-behind for a window that lists achievement details. The constructor builds an
 * AchievementDetailViewModel from the date label, the search times and the achievement. The grid's
 * scroll handler then asks that same view model for further details once the bottom is reached.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using CallaLio.Client.Models.Report;
using CallaLio.Client.ViewModels.Report;

namespace CallaLio.Client.Views.Report
{
    /// <summary>
    /// AchievementDetailWindow.xaml 的交互逻辑
    /// </summary>
    public partial class AchievementDetailWindow
    {
        public AchievementDetailWindow(string dateDes, List<int> searchTimes, Achievement achievement)
        {
            InitializeComponent();
            DataContext = new AchievementDetailViewModel(dateDes,searchTimes, achievement);
        }
        private void dgDetails_OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Nothing is loaded when every row already fits in view or the grid is empty.
            if (Equals(e.ViewportHeight, e.ExtentHeight) || Equals(e.ExtentHeight, 0d))
                return;
            if (e.VerticalOffset + e.ViewportHeight >= e.ExtentHeight)
            {
                var ad = DataContext as AchievementDetailViewModel;
                // Nothing more is asked for while a page is still loading.
                if (ad?.LoadingVisibility == Visibility.Visible)
                    return;
                // The view model receives the number of details already in the grid.
                ad?.SearchDatas(ad.AchievementDetails.Count);
            }
        }
    }
}
