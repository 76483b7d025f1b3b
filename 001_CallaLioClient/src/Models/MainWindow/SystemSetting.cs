/*
 * Holds three plain boolean settings flags; none raises property change notifications.
 */
using CallaLio.Client.Bases;

namespace CallaLio.Client.Models.MainWindow
{
    public class SystemSetting
    {
        public bool IsAutoStart { get; set; }

        public bool IsHiddenTray { get; set; }

        public bool IsNoticeChange { get; set; }
    }
}
