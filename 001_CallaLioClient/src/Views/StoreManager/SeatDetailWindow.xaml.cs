/*
 * Modal window bound to a SeatDetailViewModel built from the Seat passed in; the code-behind keeps
 * no reference to the seat.
 */
using CallaLio.Client.ViewModels.StoreManager;
using CallaLio.Client.Models.StoreManager;
using CallaLio.Client.Controls.Windows;

namespace CallaLio.Client.Views.StoreManager
{
    /// <summary>
    /// SeatDetailWindow.xaml 的交互逻辑
    /// </summary>
    public partial class SeatDetailWindow : ModalWindow
    {
        public SeatDetailWindow(Seat editSeat)
        {
            InitializeComponent();
            DataContext = new SeatDetailViewModel(editSeat);
        }
    }
}
