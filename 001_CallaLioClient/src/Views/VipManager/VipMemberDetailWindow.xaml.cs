/*
 * Modal window that loads its markup and then takes as data context a new
 * VipMemberDetailViewModel, passing through the edit type and selected member chosen by the
 * caller.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using CallaLio.Client.ViewModels.VipManager;
using CallaLio.Client.Models.VipManager;
using CallaLio.Client.Controls.Windows;

namespace CallaLio.Client.Views.VipManager
{
    /// <summary>
    /// VipMemberDetailWindow.xaml 的交互逻辑
    /// </summary>
    public partial class VipMemberDetailWindow : ModalWindow
    {
        public VipMemberDetailWindow(MemberEditType editType, VipMember selectedMember)
        {
            this.InitializeComponent();

            DataContext = new VipMemberDetailViewModel(editType, selectedMember);
        }
    }
}
