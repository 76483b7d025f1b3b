/*
 * Modal window with no code of its own beyond loading its XAML layout.
 */
using System.Windows;
using CallaLio.Client.Controls.Windows;

namespace CallaLio.Client.Views.HomePage
{
    /// <summary>
    /// RemoteWindow.xaml 的交互逻辑
    /// </summary>
    public partial class RemoteWindow : ModalWindow
    {
        public RemoteWindow()
        {
            InitializeComponent();
        }
    }
}
