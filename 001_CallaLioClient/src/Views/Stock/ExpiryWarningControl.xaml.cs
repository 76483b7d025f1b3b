/*
 * User control that only loads its markup; it sets no data context, so its bindings use whatever
 * it inherits.
 */
using System.Windows;
using System.Windows.Controls;
using CallaLio.Client.ViewModels;
namespace CallaLio.Client.Views.Stock
{
    /// <summary>
    /// ExpiryWarningControl.xaml 的交互逻辑
    /// </summary>
    public partial class ExpiryWarningControl : UserControl
    {
        public ExpiryWarningControl()
        {
            InitializeComponent();
        }
    }
}
