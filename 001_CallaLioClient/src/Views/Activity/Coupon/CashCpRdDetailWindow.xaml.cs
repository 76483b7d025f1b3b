/*
 * Modal window showing details for one CashCoupon. The coupon is handed to a
 * CashCpRdDetailViewModel, which is set as the data context after the layout loads.
 */
namespace CallaLio.Client.Views.Activity.Coupon
{
    using Controls.Windows;
    using Models.Activity.Coupon;
    using ViewModels.Activity.Coupon;

    /// <summary>
    /// CashCpRdDetailWindow.xaml 的交互逻辑
    /// </summary>
    public partial class CashCpRdDetailWindow : ModalWindow
    {
        public CashCpRdDetailWindow(CashCoupon coupon)
        {
            InitializeComponent();
            this.DataContext = new CashCpRdDetailViewModel(coupon);
        }
    }
}
