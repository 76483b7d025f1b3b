/*
 * Code-behind for the import modal window, which only loads its XAML layout.
 */
namespace CallaLio.Client.Views.VipManager
{
    /// <summary>
    /// ImportWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ImportWindow : Controls.Windows.ModalWindow
    {
        public ImportWindow()
        {
            InitializeComponent();
        }
    }
}
