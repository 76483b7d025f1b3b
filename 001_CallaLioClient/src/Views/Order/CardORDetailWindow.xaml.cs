/*
 * Code-behind for a modal window that shows one store order, handing it to a new CardORViewModel
 * as its data context.
 */
using CallaLio.Client.Models.Order;
using CallaLio.Client.ViewModels.Order;

namespace CallaLio.Client.Views.Order
{
    /// <summary>
    /// CardORDetailWindow.xaml 的交互逻辑
    /// </summary>
    public partial class CardORDetailWindow : Controls.Windows.ModalWindow
    {
        public CardORDetailWindow(StoreOrder storeOrder)
        {
            InitializeComponent();
            DataContext = new CardORViewModel(storeOrder);
        }
    }
}
