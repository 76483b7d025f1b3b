/*
 * Modal window for choosing a message template, with no logic beyond loading its XAML layout.
 */
namespace CallaLio.Client.Views.Activity.MsgPromotion
{
    using System.Windows.Controls;
    using Controls.Windows;

    /// <summary>
    /// SelectMsgTemplateWindow.xaml 的交互逻辑
    /// </summary>
    public partial class SelectMsgTemplateWindow : ModalWindow
    {
        public SelectMsgTemplateWindow()
        {
            this.InitializeComponent();
        }
    }
}
