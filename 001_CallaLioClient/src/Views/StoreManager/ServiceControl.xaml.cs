/*
 * Store-manager user control for services; the code-behind only calls InitializeComponent.
 */
using System.Windows.Controls;

namespace CallaLio.Client.Views.StoreManager
{
    /// <summary>
    /// ServiceControl.xaml 的交互逻辑
    /// </summary>
    public partial class ServiceControl : UserControl
    {
        public ServiceControl()
        {
            InitializeComponent();
        }
    }
}
