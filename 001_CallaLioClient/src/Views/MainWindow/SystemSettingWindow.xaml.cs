/*
 * Window class whose constructor only calls InitializeComponent to build the content declared in
 * its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace CallaLio.Client.Views.MainWindow
{
    /// <summary>
    /// SystemSetting.xaml 的交互逻辑
    /// </summary>
    public partial class SystemSettingWindow
    {
        public SystemSettingWindow()
            : base()
        {
            this.InitializeComponent();
        }
    }
}
