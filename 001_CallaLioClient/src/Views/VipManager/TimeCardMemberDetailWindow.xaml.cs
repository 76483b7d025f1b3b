/*
 * Modal window that loads its markup, then binds to a new TimeCardMemberDetailViewModel given both
 * the edit type and the member chosen by the caller.
 */
using System.Windows.Controls;
using CallaLio.Client.Models.VipManager;
using CallaLio.Client.ViewModels.VipManager;
using CallaLio.Client.Controls.Windows;

namespace CallaLio.Client.Views.VipManager
{
    public partial class TimeCardMemberDetailWindow : ModalWindow
    {
        public TimeCardMemberDetailWindow(MemberEditType editType, TimeCardMember selectedMember)
        {
            InitializeComponent();

            DataContext = new TimeCardMemberDetailViewModel(editType, selectedMember);
        }
    }
}
