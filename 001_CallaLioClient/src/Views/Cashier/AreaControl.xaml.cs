/*
 * Code-behind for the cashier area view. One handler re-raises mouse wheel input from the seat
 * list as a MouseWheel event. Another scrolls the area list to the area matching the menu
 * selection when the main border is clicked.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CallaLio.Client.Models.StoreManager;

namespace CallaLio.Client.Views.Cashier
{
    /// <summary>
    /// AreaControl.xaml 的交互逻辑
    /// </summary>
    public partial class AreaControl : UserControl
    {
        public AreaControl()
        {
            InitializeComponent();
        }

        #region 事件

        private void lstSeat_OnPreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // The new event copies the mouse device, timestamp and delta, and uses the list box as
            // its source.
            MouseWheelEventArgs wheelEventArgs = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta)
            {
                RoutedEvent = MouseWheelEvent,
                Source = sender
            };

            ListBox listBox = sender as ListBox;

            if (listBox != null)
            {
                listBox.RaiseEvent(wheelEventArgs);
            }
        }

        private void MainBorder_OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // An index of -1 means no menu item is selected, so there is no area to scroll to.
            if (lstMenu.SelectedIndex == -1)
            {
                return;
            }

            ObservableCollection<Area> areas = lstArea.ItemsSource as ObservableCollection<Area>;

            if (areas != null)
            {
                // The menu index is used directly as the area index, so both lists must hold the
                // same order and count. For example, menu index 2 brings areas[2] into view.
                lstArea.ScrollIntoView(areas[lstMenu.SelectedIndex]);
            }
        }

        #endregion
    }
}
