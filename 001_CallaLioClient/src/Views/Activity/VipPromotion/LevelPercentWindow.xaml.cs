/*
 * Modal window for the level percentages of a VIP promotion. The constructor passes the VPromotion
 * collection, the money flag and the interval unchanged to a LevelPercentViewModel, which becomes
 * the DataContext.
 */
using System.Collections.ObjectModel;
using CallaLio.Client.Controls.Windows;
using CallaLio.Client.Models.Activity.VipPromotion;
using CallaLio.Client.ViewModels.Activity.VipPromotion;

namespace CallaLio.Client.Views.Activity.VipPromotion
{
    /// <summary>
    /// LevelPercentWindow.xaml 的交互逻辑
    /// </summary>
    public partial class LevelPercentWindow : ModalWindow
    {
        public LevelPercentWindow(ObservableCollection<VPromotion> percents, bool isMoney, int interval)
        {
            InitializeComponent();
            this.DataContext = new LevelPercentViewModel(percents, isMoney, interval);
        }
    }
}
