/*
 * User control that only loads its XAML at construction; no event handlers or DataContext are set
 * here.
 */
using System.Windows.Controls;

namespace CallaLio.Client.Views.Stock
{
    /// <summary>
    /// SupplierManagerControl.xaml 的交互逻辑
    /// </summary>
    public partial class SupplierManagerControl : UserControl
    {
        public SupplierManagerControl()
        {
            InitializeComponent();
        }
    }
}
