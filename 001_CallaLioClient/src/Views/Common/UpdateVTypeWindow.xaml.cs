/*
 * Modal window whose DataContext is an UpdateVTypeViewModel built around the given VipMember; the
 * code-behind does nothing beyond loading its XAML.
 */
using System.Windows;
using System.Windows.Controls;
using CallaLio.Client.Controls.Windows;
using CallaLio.Client.Models.VipManager;
using CallaLio.Client.ViewModels.Common;

namespace CallaLio.Client.Views.Common
{
    /// <summary>
    /// UpdateVTypeWindow.xaml 的交互逻辑
    /// </summary>
    public partial class UpdateVTypeWindow : ModalWindow
    {
        public UpdateVTypeWindow(VipMember vipMember)
        {
            InitializeComponent();
            DataContext = new UpdateVTypeViewModel(vipMember);
        }
    }
}
