/*
 * User control whose code-behind only loads its XAML and sets no DataContext of its own.
 */
using System.Windows.Controls;

namespace CallaLio.Client.Views.Stock
{
    /// <summary>
    /// StockWarningControl.xaml 的交互逻辑
    /// </summary>
    public partial class StockWarningControl : UserControl
    {
        public StockWarningControl()
        {
            InitializeComponent();
        }
    }
}
