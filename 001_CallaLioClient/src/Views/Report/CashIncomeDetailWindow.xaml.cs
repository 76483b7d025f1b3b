/*
 * Code-behind for a modal window with two grids of cash income details, one by card and one by
 * product. Both grids share one CashIncomeDetailViewModel built from the income record and the
 * search times. Each grid's scroll handler asks it for more rows of its own kind at the bottom.
 * Both handlers check the same LoadingVisibility property, so while a page for either grid is
 * loading, neither grid asks for more.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using CallaLio.Client.Models.Report;
using CallaLio.Client.ViewModels.Report;

namespace CallaLio.Client.Views.Report
{
    /// <summary>
    /// CashIncomeDetailWindow.xaml 的交互逻辑
    /// </summary>
    public partial class CashIncomeDetailWindow: Controls.Windows.ModalWindow
    {
        public CashIncomeDetailWindow(CashIncome cashIncome, List<int> searchTimes)
        {
            InitializeComponent();
            DataContext = new CashIncomeDetailViewModel(cashIncome,searchTimes);
        }

        private void dgCard_OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Nothing is loaded when every row already fits in view or the grid is empty.
            if (Equals(e.ViewportHeight, e.ExtentHeight) || Equals(e.ExtentHeight, 0d))
                return;
            if (e.VerticalOffset + e.ViewportHeight >= e.ExtentHeight)
            {
                var ad = DataContext as CashIncomeDetailViewModel;
                // Nothing more is asked for while a page is still loading.
                if (ad?.LoadingVisibility == Visibility.Visible)
                    return;
                ad?.SearchCardDetails(ad.CardCashIncomeDetails.Count);
            }
        }

        private void dgItem_OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // This is the same end-of-scroll test as for the card grid, applied to the product
            // grid.
            if (Equals(e.ViewportHeight, e.ExtentHeight) || Equals(e.ExtentHeight, 0d))
                return;
            if (e.VerticalOffset + e.ViewportHeight >= e.ExtentHeight)
            {
                var ad = DataContext as CashIncomeDetailViewModel;
                // Nothing more is asked for while a page is still loading.
                if (ad?.LoadingVisibility == Visibility.Visible)
                    return;
                ad?.SearchProductDetails(ad.ProductCashIncomeDetails.Count);
            }
        }
    }
}
