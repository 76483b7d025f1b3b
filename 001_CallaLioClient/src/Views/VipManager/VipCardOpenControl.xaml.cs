using System.Windows.Controls;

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
    }
}
