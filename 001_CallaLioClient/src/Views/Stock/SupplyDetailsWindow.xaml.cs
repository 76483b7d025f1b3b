/*
 * Modal window that takes a Supplier, like the supplier detail window, but binds it to a
 * SupplyDetailsViewModel instead; the code-behind does nothing else.
 */
using System.Windows;
using CallaLio.Client.ViewModels.Stock;
using CallaLio.Client.Models.Stock;
using CallaLio.Client.Controls.Windows;

namespace CallaLio.Client.Views.Stock
{
    /// <summary>
    /// SupplyDetailsWindow.xaml 的交互逻辑
    /// </summary>
    public partial class SupplyDetailsWindow : ModalWindow
    {
        public SupplyDetailsWindow(Supplier supplier)
        {
            
            InitializeComponent();
            this.DataContext=new SupplyDetailsViewModel(supplier);
        }
    }
}
