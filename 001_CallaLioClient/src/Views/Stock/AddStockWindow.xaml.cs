/*
 * Modal window that loads its markup, then binds to a new AddStockViewModel built from the goods
 * passed in by the caller.
 */
using System.Windows;
using System.Windows.Controls;
using CallaLio.Client.Controls.Windows;
using CallaLio.Client.Models.Stock;
using CallaLio.Client.ViewModels.Stock;

namespace CallaLio.Client.Views.Stock
{
    /// <summary>
    /// AddStockWindow.xaml 的交互逻辑
    /// </summary>
    public partial class AddStockWindow : ModalWindow
    {
        public AddStockWindow(SGoods goods)
        {
            InitializeComponent();

            DataContext = new AddStockViewModel(goods);
        }
    }
}
