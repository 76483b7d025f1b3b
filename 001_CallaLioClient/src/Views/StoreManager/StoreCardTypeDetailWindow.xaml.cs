/*
 * Window for a store card type, backed by a StoreCardTypeDetailViewModel created from the VipType
 * passed in; the code-behind does nothing else.
 */
using System.Windows;
using System.Windows.Controls;
using CallaLio.Client.Controls.Windows;
using CallaLio.Client.Models.StoreManager;
using CallaLio.Client.ViewModels.StoreManager;

namespace CallaLio.Client.Views.StoreManager
{
    /// <summary>
    /// StoreCardTypeDetailWindow.xaml 的交互逻辑
    /// </summary>
    public partial class StoreCardTypeDetailWindow
    {
        public StoreCardTypeDetailWindow(VipType editStoreCardType)
        {
            InitializeComponent();
            DataContext=new StoreCardTypeDetailViewModel(editStoreCardType);
        }
    }
}
