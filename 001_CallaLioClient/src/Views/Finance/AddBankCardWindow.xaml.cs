/*
 * Code-behind for a modal window that only loads its XAML layout and holds no logic of its own.
 */
namespace CallaLio.Client.Views.Finance
{
    /// <summary>
    /// AddBankCardWindow.xaml 的交互逻辑
    /// </summary>
    public partial class AddBankCardWindow: Controls.Windows.ModalWindow
    {
        public AddBankCardWindow()
        {
            InitializeComponent();
        }
    }
}
