/*
 * Code-behind for the cash coupon user control, whose only work is loading its XAML layout.
 */
namespace CallaLio.Client.Views.Activity.Coupon
{
    using System.Windows.Controls;

    /// <summary>
    /// CashCouponControl.xaml 的交互逻辑
    /// </summary>
    public partial class CashCouponControl : UserControl
    {
        public CashCouponControl()
        {
            InitializeComponent();
        }
    }
}
