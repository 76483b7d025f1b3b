/*
 * Modal window for sending a verification code. The ECheckSense value goes to a
 * SendVerificationCodeViewModel, which becomes the DataContext.
 */
using CallaLio.Client.Controls.Windows;
using CallaLio.Client.ViewModels.Common;
using CallaLio.Service.AutoGen;

namespace CallaLio.Client.Views.Common
{
    /// <summary>
    /// SendVerificationCodeWindow.xaml 的交互逻辑
    /// </summary>
    public partial class SendVerificationCodeWindow : ModalWindow
    {
        public SendVerificationCodeWindow(ECheckSense codeType)
        {
            InitializeComponent();
            this.DataContext = new SendVerificationCodeViewModel(codeType);
        }
    }
}
