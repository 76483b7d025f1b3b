/*
 * Code-behind for a modal window showing a tourist order's details, with the given store order
 * wrapped in a TouristOrderDetailViewModel as data context.
 */
using CallaLio.Client.Models.Order;
using CallaLio.Client.ViewModels.Order;

namespace CallaLio.Client.Views.Order
{
    /// <summary>
    /// TouristOrderDetailWindow.xaml 的交互逻辑
    /// </summary>
    public partial class TouristOrderDetailWindow : Controls.Windows.ModalWindow
    {
        public TouristOrderDetailWindow(StoreOrder storeOrder)
        {
            InitializeComponent();
            DataContext=new TouristOrderDetailViewModel(storeOrder);
        }
    }
}
