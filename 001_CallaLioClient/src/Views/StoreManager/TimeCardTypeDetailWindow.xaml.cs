/*
 * Window for a time-card type whose DataContext is a TimeCardTypeDetaliViewModel given the edited
 * type plus the full goods and service lists; the Service alias sets which Service model those
 * lists hold.
 */
using System.Collections.Generic;
using CallaLio.Client.Models.StoreManager;
using CallaLio.Client.ViewModels.StoreManager;

namespace CallaLio.Client.Views.StoreManager
{
    using Service = CallaLio.Client.Models.StoreManager.Service;

    /// <summary>
    /// TimeCardTypeDetailWindow.xaml 的交互逻辑
    /// </summary>
    public partial class TimeCardTypeDetailWindow
    {
        public TimeCardTypeDetailWindow(TimeCardType editedTimeCardType,List<Goods> allGoodses,List<Service> allServices)
        {
            InitializeComponent();
            DataContext = new TimeCardTypeDetaliViewModel(editedTimeCardType,allGoodses,allServices);
        }
    }
}
