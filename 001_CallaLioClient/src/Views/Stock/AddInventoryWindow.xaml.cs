/*
 * Modal window that only loads its markup; it sets no data context, so its bindings rely on what
 * the markup or caller supplies.
 */
using System.Windows;
using System.Windows.Controls;
using CallaLio.Client.Controls.Windows;
using CallaLio.Client.Models.Stock;
using CallaLio.Client.ViewModels.Stock;

namespace CallaLio.Client.Views.Stock
{
    /// <summary>
    /// AddInventoryWindow.xaml 的交互逻辑
    /// </summary>
    public partial class AddInventoryWindow : ModalWindow 
    {
        public AddInventoryWindow()
        {
            InitializeComponent();
        }
    }
}
