using System.Windows.Controls;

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
    }
}
