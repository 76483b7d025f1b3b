/*
 * Code-behind for the cash income report control, which only loads its XAML layout and holds no
 * logic.
 */
using System.Windows.Controls;

namespace CallaLio.Client.Views.Report
{
    /// <summary>
    /// CashIncomeControl.xaml 的交互逻辑
    /// </summary>
    public partial class CashIncomeControl : UserControl
    {
        public CashIncomeControl()
        {
            InitializeComponent();
        }
    }
}
