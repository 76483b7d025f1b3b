using System.ComponentModel;
using CallaLio.Client.Controls.Windows;
using CallaLio.Client.ViewModels.StoreManager;

namespace CallaLio.Client.Views.StoreManager
{
    /// <summary>
    /// UploadAddressWindow.xaml 的交互逻辑
    /// </summary>
    public partial class UploadAddressWindow : ModalWindow
    {
        public UploadAddressWindow()
        {
            // No DataContext is assigned in this constructor.
            InitializeComponent();    
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            // A close from the close button runs CloseCommand; a declined confirm cancels it.
            if (DialogResult == null && ((UploadAddressViewModel)DataContext).IsCancelClose)
            {
                e.Cancel = true;
            }
        }
    }
}
