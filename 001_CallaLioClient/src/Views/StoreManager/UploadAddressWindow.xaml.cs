using CallaLio.Client.Controls.Windows;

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
    }
}
