/*
 * User control for the member promotion view. The constructor only loads its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace CallaLio.Client.Views.Activity.VipPromotion
{
    /// <summary>
    /// VipPromotionControl.xaml 的交互逻辑
    /// 会员促销
    /// </summary>
    public partial class VipPromotionControl : UserControl
    {
        public VipPromotionControl()
        {
            InitializeComponent();
        }
    }
}
