/*
 * Code-behind for a modal window that adds an activity item, passing the given collection of time
 * card type projects to a new AddActivityItemViewModel as data context.
 */
using System.Collections.ObjectModel;
using CallaLio.Client.Models.Common;
using CallaLio.Client.ViewModels.VipManager;

namespace CallaLio.Client.Views.VipManager
{
    /// <summary>
    /// AddActivityItemWindow.xaml 的交互逻辑
    /// </summary>
    public partial class AddActivityItemWindow : Controls.Windows.ModalWindow
    {
        public AddActivityItemWindow(ObservableCollection<TimeCardTypeProject> projects)
        {
            InitializeComponent();
            DataContext=new AddActivityItemViewModel(projects);
        }
    }
}
