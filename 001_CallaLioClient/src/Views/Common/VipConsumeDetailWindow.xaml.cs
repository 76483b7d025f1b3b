/*
 * Modal window that lists a member's consumption details, paged as the user scrolls. Reaching the
 * bottom of the grid loads the next page on a background task and appends it on the UI thread. The
 * scroll handler and the dispatcher callback share the _isLoadingPage flag and the loading
 * indicator.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using CallaLio.Client.Controls.Windows;
using CallaLio.Client.Models.Order;
using CallaLio.Client.ViewModels.Common;
using Microsoft.Practices.Prism;

namespace CallaLio.Client.Views.Common
{
    /// <summary>
    /// VipConsumeDetailWindow.xaml 的交互逻辑
    /// </summary>
    public partial class VipConsumeDetailWindow : ModalWindow
    {
        /// <summary>
        /// True while a page request is running. It is set and cleared on the UI thread, so scroll
        /// events during a load start no second request.
        /// </summary>
        private bool _isLoadingPage;

        public VipConsumeDetailWindow(string phone, bool isVipChecked, int vTypeId)
        {
            InitializeComponent();
            this.DataContext = new VipConsumeDetailViewModel(phone, isVipChecked, vTypeId);
        }

        #region 事件

        private void dgVip_OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            if (e.ViewportHeight == e.ExtentHeight || e.ExtentHeight == 0)
            {
                return;
            }


            if (e.VerticalOffset + e.ViewportHeight >= e.ExtentHeight)
            {
                VipConsumeDetailViewModel viewModel = this.DataContext as VipConsumeDetailViewModel;

                if (viewModel != null && !_isLoadingPage)
                {
                    _isLoadingPage = true;
                    viewModel.LoadingVisibility = Visibility.Visible;

                    Task.Factory.StartNew(() =>
                    {
                        // The current row count is the offset for the next page. For example, with
                        // 20 rows loaded, rows from 20 onward are requested.
                        ObservableCollection<VipOrderDetail> details = viewModel.SearchVipOrderDetails(viewModel.VipOrderDetails.Count);

                        // The append and the flag reset go back through the dispatcher, because
                        // the grid's bound collection is changed on the UI thread.
                        Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            // An empty page adds nothing, but the indicator is still hidden and
                            // the flag cleared.
                            if (details.Any())
                            {
                                viewModel.VipOrderDetails.AddRange(details);
                            }

                            viewModel.LoadingVisibility = Visibility.Collapsed;
                            _isLoadingPage = false;
                        }));
                    });
                }
            }
        }

        #endregion
    }
}
