/*
 * Code-behind for the VIP report control, which has its VipViewModel redraw the Visifire chart
 * named chart each time the control's size changes.
 */
using System.Windows;
using System.Windows.Controls;
using CallaLio.Client.ViewModels.Report;
using Visifire.Charts;

namespace CallaLio.Client.Views.Report
{
    /// <summary>
    /// VipControl.xaml 的交互逻辑
    /// </summary>
    public partial class VipControl : UserControl
    {
        public VipControl()
        {
            InitializeComponent();
        }
        private void VipControl_OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            var vipControl = DataContext as VipViewModel;
            vipControl?.CreateChart(chart);
        }
    }
}
