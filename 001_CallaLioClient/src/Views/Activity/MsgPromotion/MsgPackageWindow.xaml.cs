/*
 * Modal window listing message packages, with no logic beyond loading its XAML layout.
 */
namespace CallaLio.Client.Views.Activity.MsgPromotion
{
    using System.Windows;
    using System.Windows.Controls;
    using Controls.Windows;

    /// <summary>
    /// MsgPackageWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MsgPackageWindow : ModalWindow
    {
        public MsgPackageWindow()
        {
            InitializeComponent();
        }
    }
}
