/*
 * Modal window that shows one inventory record through a detail view model.
 */
using CallaLio.Client.ViewModels.Stock;
using CallaLio.Client.Models.Stock;
using CallaLio.Client.Controls.Windows;

namespace CallaLio.Client.Views.Stock
{
    /// <summary>
    /// InventoryDetailWindow.xaml 的交互逻辑
    /// </summary>
    public partial class InventoryDetailWindow : ModalWindow
    {
        public InventoryDetailWindow(Inventory inventory)
        {
            InitializeComponent();
            // The record goes only into the view model, and the window keeps no reference to it.
            DataContext = new InventoryDetailViewModel(inventory);
        }
    }
}
