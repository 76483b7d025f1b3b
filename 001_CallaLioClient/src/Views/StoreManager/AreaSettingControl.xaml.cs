/*
 * User control whose list box re-raises each previewed mouse wheel turn as an ordinary MouseWheel
 * event.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace CallaLio.Client.Views.StoreManager
{
    /// <summary>
    /// AreaSettingControl.xaml 的交互逻辑
    /// </summary>
    public partial class AreaSettingControl : UserControl
    {
        public AreaSettingControl()
        {
            InitializeComponent();
        }

        private void lstSeat_OnPreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Copies the device, timestamp and delta into a new bubbling MouseWheel event, so
            // ancestors of the list box also receive the wheel.
            var eventArg = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta);
            eventArg.RoutedEvent = UIElement.MouseWheelEvent;
            eventArg.Source = sender;
            var listbox = sender as ListBox;
            if (listbox != null) listbox.RaiseEvent(eventArg);
        }
    }
}
