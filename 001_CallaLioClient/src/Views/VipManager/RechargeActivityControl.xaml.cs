/*
 * User control that only loads its markup; it sets no data context and handles no events.
 */
using System.Windows.Controls;

namespace CallaLio.Client.Views.VipManager
{
    /// <summary>
    /// RechargeActivityControl.xaml 的交互逻辑
    /// </summary>
    public partial class RechargeActivityControl : UserControl
    {
        public RechargeActivityControl()
        {
            InitializeComponent();
        }
    }
}
