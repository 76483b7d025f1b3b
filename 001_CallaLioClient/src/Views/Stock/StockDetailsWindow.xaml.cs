/*
 * Modal window bound to a StockDetailsViewModel built from the SGoods passed in; the code-behind
 * adds nothing beyond that.
 */
using CallaLio.Client.ViewModels.Stock;
using CallaLio.Client.Models.Stock;
using CallaLio.Client.Controls.Windows;

namespace CallaLio.Client.Views.Stock
{
    /// <summary>
    /// StockDetailsWindow.xaml 的交互逻辑
    /// </summary>
    public partial class StockDetailsWindow : ModalWindow
    {
        public StockDetailsWindow(SGoods goods)
        {
            InitializeComponent();
            DataContext = new StockDetailsViewModel(goods);
        }
    }
}
