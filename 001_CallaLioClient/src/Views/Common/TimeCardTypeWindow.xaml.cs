/*
 * Modal window for choosing a time-card type, with a TimeCardTypeViewModel built from the passed
 * selectedId as its DataContext.
 */
using System.Windows.Controls;
using CallaLio.Client.Controls.Windows;
using CallaLio.Client.ViewModels.Common;

namespace CallaLio.Client.Views.Common
{
    /// <summary>
    /// TimeCardTypeWindow.xaml 的交互逻辑
    /// </summary>
    public partial class TimeCardTypeWindow : ModalWindow
    {
        public TimeCardTypeWindow(int selectedId)
        {
            InitializeComponent();
            DataContext = new TimeCardTypeViewModel(selectedId);

        }
    }
}
