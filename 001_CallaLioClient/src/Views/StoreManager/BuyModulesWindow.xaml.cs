/*
 * Modal window whose code-behind only loads its XAML and attaches no view model here.
 */
using CallaLio.Client.Controls.Windows;

namespace CallaLio.Client.Views.StoreManager
{
    /// <summary>
    /// BuyModulesWindow.xaml 的交互逻辑
    /// </summary>
    public partial class BuyModulesWindow : ModalWindow
    {
        public BuyModulesWindow()
        {
            InitializeComponent();
        }
    }
}
