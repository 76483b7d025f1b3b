/*
 * Modal window that loads its markup, then binds to a new OpenActivityDetailViewModel built around
 * the activity the caller passes in.
 */
using CallaLio.Client.ViewModels.VipManager;
using CallaLio.Client.Models.VipManager;
using CallaLio.Client.Controls.Windows;

namespace CallaLio.Client.Views.VipManager
{
    /// <summary>
    /// OpenActivityDetailWindow.xaml 的交互逻辑
    /// </summary>
    public partial class OpenActivityDetailWindow : ModalWindow
    {
        public OpenActivityDetailWindow(OpenActivity editedActivity)
        {
            InitializeComponent();

            DataContext = new OpenActivityDetailViewModel(editedActivity);
        }
    }
}
