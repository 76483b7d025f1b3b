/*
 * User control that only loads its markup; setting no data context, it binds to the one it
 * inherits.
 */
using System.Windows;
using System.Windows.Controls;
using CallaLio.Client.ViewModels;
using CallaLio.Client.ViewModels.Stock;

namespace CallaLio.Client.Views.Stock
{
    /// <summary>
    /// InventoryControl.xaml 的交互逻辑
    /// </summary>
    public partial class InventoryControl : UserControl
    {
        public InventoryControl()
        {
            InitializeComponent();
        }
    }
}
