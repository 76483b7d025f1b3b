/*
 * Code-behind for a modal window showing a VIP order's details, bound to a VipOrderDetailViewModel
 * built from the given store order.
 */
using CallaLio.Client.Models.Order;
using CallaLio.Client.ViewModels.Order;

namespace CallaLio.Client.Views.Order
{
    /// <summary>
    /// VipOrderDetailWindow.xaml 的交互逻辑
    /// </summary>
    public partial class VipOrderDetailWindow:Controls.Windows.ModalWindow
    {
        public VipOrderDetailWindow(StoreOrder storeOrder)
        {
            InitializeComponent();
            DataContext=new VipOrderDetailViewModel(storeOrder);
        }
    }
}
