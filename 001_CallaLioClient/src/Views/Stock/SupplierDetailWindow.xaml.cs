/*
 * Modal window for a single supplier: the Supplier passed in goes to a new
 * SupplierDetailViewModel, which becomes the DataContext for the bindings.
 */
using System.Windows;
using CallaLio.Client.ViewModels.Stock;
using CallaLio.Client.Models.Stock;
using CallaLio.Client.Controls.Windows;

namespace CallaLio.Client.Views.Stock
{
    /// <summary>
    /// SupplierDetailWindow.xaml 的交互逻辑
    /// </summary>
    public partial class SupplierDetailWindow : ModalWindow
    {
        public SupplierDetailWindow(Supplier supplier)
        {
            InitializeComponent();
            DataContext = new SupplierDetailViewModel(supplier);
           
        }
    }
}
