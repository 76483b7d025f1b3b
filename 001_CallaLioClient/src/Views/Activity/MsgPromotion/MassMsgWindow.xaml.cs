/*
 * Modal window for sending one message to many phone numbers. The phone list and template type are
 * passed to a MassMsgViewModel, which becomes the data context.
 */
namespace CallaLio.Client.Views.Activity.MsgPromotion
{
    using System.Collections.Generic;
    using Controls.Windows;
    using ViewModels.Activity.MsgPromotion;

    /// <summary>
    /// MassMsgWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MassMsgWindow : ModalWindow
    {
        public MassMsgWindow(List<string> phones, int templateType)
        {
            this.InitializeComponent();
            this.DataContext = new MassMsgViewModel(phones, templateType);
        }
    }
}
