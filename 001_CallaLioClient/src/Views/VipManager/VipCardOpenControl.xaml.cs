using System.Windows;
using System.Windows.Controls;
using CallaLio.Client.ViewModels.VipManager;

namespace CallaLio.Client.Views.VipManager
{
    /// <summary>
    /// VipCardOpenControl.xaml 的交互逻辑
    /// </summary>
    public partial class VipCardOpenControl : UserControl
    {
        /// <summary>
        /// No DataContext is set here; the hosting view supplies it.
        /// </summary>
        public VipCardOpenControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The member list scrolled to its end asks for the next page.
        /// </summary>
        private void VMembers_OnScrollChanged(object sender, RoutedEventArgs e)
        {
            VipCardOpenViewModel viewModel = this.DataContext as VipCardOpenViewModel;

            if (viewModel != null)
            {
                viewModel.VMemberScrollChangedCommand.Execute(null);
            }
        }
    }
}
