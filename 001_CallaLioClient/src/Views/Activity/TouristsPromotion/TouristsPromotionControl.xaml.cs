/*
 * User control for the tourist promotion view. The constructor only loads its XAML.
 */
using System.Windows.Controls;

namespace CallaLio.Client.Views.Activity.TouristsPromotion
{
    /// <summary>
    /// TouristsPromotionControl.xaml 的交互逻辑
    /// 游客促销
    /// </summary>
    public partial class TouristsPromotionControl : UserControl
    {
        public TouristsPromotionControl()
        {
            InitializeComponent();
        }
    }
}
