/*
 * A seating area with its sort position and seats, plus flags for selection, first and last
 * position, adding and being the default. Only IsFirst and IsLast notify bindings, and nothing
 * here derives them from SortNumber, so code that reorders areas must reset them.
 * NoSeatWarnVisibility starts as Visible, the enum's default, until it is set.
 */
using System.Collections.ObjectModel;
using System.Windows;
using CallaLio.Client.Bases;

namespace CallaLio.Client.Models.StoreManager
{
    public class Area : BindableBase
    {
        /// <summary>
        /// 区域Id
        /// </summary>
        public int Id { get; set; }

        public int SortNumber { get; set; }

        public string Name { get; set; }

        private bool _isFirst;
        public bool IsFirst
        {
            get { return _isFirst; }
            set { SetProperty(ref _isFirst, value); }
        }

        private bool _isLast;
        public bool IsLast
        {
            get { return _isLast; }
            set { SetProperty(ref _isLast, value); }
        }

        /// <summary>
        /// 座位
        /// </summary>
        public ObservableCollection<Seat> Seats { get; set; }

        /// <summary>
        /// 没有座位可见性
        /// </summary>
        public Visibility NoSeatWarnVisibility { get; set; }

        public bool IsAdd { get; set; }

        public bool IsDefault { get; set; }

        public bool IsSelected { get; set; }

        public Area()
        {
            Seats = new ObservableCollection<Seat>();
        }
    }
}
