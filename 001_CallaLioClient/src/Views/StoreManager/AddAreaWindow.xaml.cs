/*
 * Modal window whose constructor only loads the XAML; no view model is attached here.
 */
using CallaLio.Client.Controls.Windows;

namespace CallaLio.Client.Views.StoreManager
{
    /// <summary>
    /// AddAreaWindow.xaml 的交互逻辑
    /// </summary>
    public partial class AddAreaWindow : ModalWindow
    {
        public AddAreaWindow()
        {
            InitializeComponent();
        }
    }
}
