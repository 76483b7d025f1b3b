/*
 * A customer's time card as listed for selection: identifiers, card number, expiry text, an
 * expired flag and the projects the card includes. Only IsSelected notifies bindings; the other
 * values are plain and are shown as they were assigned.
 */
using CallaLio.Client.Bases;
using CallaLio.Client.Models.Common;
using CallaLio.Client.Models.StoreManager;
using System.Collections.ObjectModel;

namespace CallaLio.Client.Models.Order
{
    public class TimeCardItem : BindableBase
    {
        public int Id { get; set; }

        public int CusId { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 卡号
        /// </summary>
        public string CardNumber { get; set; }

        /// <summary>
        /// 有效期
        /// </summary>
        public string EndDate { get; set; }

        /// <summary>
        /// 是否过期
        /// </summary>
        public bool IsExpired { get; set; }

        /// <summary>
        /// Created empty in the constructor, so it is non-null unless replaced; as an
        /// ObservableCollection, its adds and removes show in a bound view.
        /// </summary>
        public ObservableCollection<TimeCardTypeProject> PresentProjects { get; set; }

        private bool _isSelected;
        /// <summary>
        /// 是否选中
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set { SetProperty(ref _isSelected, value); }
        }


        public TimeCardItem()
        {
            PresentProjects = new ObservableCollection<TimeCardTypeProject>();
        }
    }
}
