/*
 * Window whose DataContext is a ServiceDetailViewModel built from the given service; the local
 * alias binds the name Service to the StoreManager model type, so it cannot resolve to another
 * type.
 */
using System.Windows;
using System.Windows.Controls;
using CallaLio.Client.Models.StoreManager;
using CallaLio.Client.ViewModels.StoreManager;

namespace CallaLio.Client.Views.StoreManager
{
    using Service = CallaLio.Client.Models.StoreManager.Service;

    /// <summary>
    /// ServiceDetailWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ServiceDetailWindow
    {
        public ServiceDetailWindow(Service editedService)
        {
            InitializeComponent();
            DataContext = new ServiceDetailViewModel(editedService);
        }
    }
}
