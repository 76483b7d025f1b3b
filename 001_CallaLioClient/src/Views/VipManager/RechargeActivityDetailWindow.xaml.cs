/*
 * Modal window that loads its markup and then takes as data context a new
 * RechargeActivityDetailViewModel built from the activity passed by the caller.
 */
using CallaLio.Client.ViewModels.VipManager;
using CallaLio.Client.Models.VipManager;
using CallaLio.Client.Controls.Windows;

namespace CallaLio.Client.Views.VipManager
{
    /// <summary>
    /// RechargeActivityDetailWindow.xaml 的交互逻辑
    /// </summary>
    public partial class RechargeActivityDetailWindow : ModalWindow
    {
        public RechargeActivityDetailWindow(RechargeActivity editedActivity)
        {
            InitializeComponent();

            DataContext = new RechargeActivityDetailViewModel(editedActivity);
        }
    }
}
