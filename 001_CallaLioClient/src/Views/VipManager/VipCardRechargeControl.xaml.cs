using System.Windows;
using System.Windows.Controls;
using CallaLio.Client.ViewModels.VipManager;

namespace CallaLio.Client.Views.VipManager
{
    /// <summary>
    /// VipCardRechargeControl.xaml 的交互逻辑
    /// </summary>
    public partial class VipCardRechargeControl : UserControl
    {
        /// <summary>
        /// No DataContext is set here; the hosting view supplies it.
        /// </summary>
        public VipCardRechargeControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The member list scrolled to its end asks for the next page.
        /// </summary>
        private void VMembers_OnScrollChanged(object sender, RoutedEventArgs e)
        {
            VipCardRechargeViewModel viewModel = this.DataContext as VipCardRechargeViewModel;

            if (viewModel != null)
            {
                viewModel.VMemberScrollChangedCommand.Execute(null);
            }
        }
    }
}
