/*
 * Restores the saved system settings at startup by reading them from their file and copying the
 * tray and change-notice flags into GlobalSetting, after the base startup has run.
 */
using System.Windows;
using CallaLio.Client.Commons.Settings;
using CallaLio.Client.Commons.Utils.Serializer;
using CallaLio.Client.Models.MainWindow;

namespace CallaLio.Client
{
    /// <summary>
    /// App.xaml 的交互逻辑
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            // 读取保存的系统设置
            SystemSetting systemSetting = XmlSerializerHelper.DeserializeFromFile<SystemSetting>(GlobalSetting.SaveSystemSettingFullPath);
            // When nothing is read, GlobalSetting keeps its own values for both flags.
            if (systemSetting != null)
            {
                GlobalSetting.IsHiddenTray = systemSetting.IsHiddenTray;
                GlobalSetting.IsNoticeChange = systemSetting.IsNoticeChange;
            }
        }
    }
}
