/*
 * Modal window that lists the members of a promotion. The title, money flag and member collection
 * go straight to a VipPromotionMemberViewModel, which becomes the DataContext.
 */
using System.Collections.ObjectModel;
using CallaLio.Client.Controls.Windows;
using CallaLio.Client.Models.Activity.VipPromotion;
using CallaLio.Client.ViewModels.Activity.VipPromotion;

namespace CallaLio.Client.Views.Activity.VipPromotion
{
    /// <summary>
    /// VipPromotionMemberWindow.xaml 的交互逻辑
    /// </summary>
    public partial class VipPromotionMemberWindow : ModalWindow
    {
        public VipPromotionMemberWindow(string title, bool isMoney, ObservableCollection<PromotionMember> members)
        {
            InitializeComponent();
            this.DataContext = new VipPromotionMemberViewModel(title, isMoney, members);
        }
    }
}
