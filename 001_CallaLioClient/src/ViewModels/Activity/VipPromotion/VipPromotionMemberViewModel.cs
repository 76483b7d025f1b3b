/*
 * Holds the data for a members view that shows either a money grid or a frequency grid. The
 * constructor's isMoney flag decides which collection receives the members and which grid is
 * visible, while the other collection stays null.
 */
using System.Collections.ObjectModel;
using System.Windows;
using CallaLio.Client.Bases;
using CallaLio.Client.Models.Activity.VipPromotion;

namespace CallaLio.Client.ViewModels.Activity.VipPromotion
{
    public class VipPromotionMemberViewModel : BindableBase
    {
        /// <summary>
        /// These plain auto-properties raise no change notice, so values changed after binding are
        /// not shown.
        /// </summary>
        public string Title { get; set; }

        public ObservableCollection<PromotionMember> MoneyMembers { get; set; }

        public Visibility MoneyGridVisibility { get; set; }

        public ObservableCollection<PromotionMember> FrequencyMembers { get; set; }

        public Visibility FrequencyGridVisibility { get; set; }

        public VipPromotionMemberViewModel(string title, bool isMoney, ObservableCollection<PromotionMember> members)
        {
            Title = title;
            if (isMoney)
            {
                MoneyMembers = members;
                MoneyGridVisibility = Visibility.Visible;
                FrequencyGridVisibility = Visibility.Collapsed;
            }
            else
            {
                FrequencyMembers = members;
                MoneyGridVisibility = Visibility.Collapsed;
                FrequencyGridVisibility = Visibility.Visible;
            }
        }
    }
}
