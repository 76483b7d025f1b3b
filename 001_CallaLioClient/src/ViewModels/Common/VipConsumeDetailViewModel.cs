/*
 * Loads one customer's consumption history by phone number: member details, pages of VIP bills,
 * and time cards with the bills of the selected card. The constructor starts LoadDatas, which
 * makes all its service calls on a worker thread and then sets the bound properties through the
 * dispatcher. Setting SelectedCardItem, whether by that load, by a search or by the view, starts
 * SearchTimeCardOrderDetails, a second background fetch. Each fresh history load or clear raises
 * _timeCardSearchVersion, and a reply is dropped when the version has moved on. _isVipLast and
 * _isStoreVip are written during loading and read by SearchVipOrderDetails.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Microsoft.Practices.Prism.Commands;
using CallaLio.Client.Bases;
using CallaLio.Client.Models.Order;
using CallaLio.Client.Models.VipManager;
using CallaLio.Client.Commons.Settings;
using CallaLio.Client.Commons.Utils.Date;
using CallaLio.Client.Commons.Utils;
using CallaLio.Client.Commons.Utils.Serializer;
using CallaLio.Service;

namespace CallaLio.Client.ViewModels.Common
{
    public class VipConsumeDetailViewModel : BindableBase
    {
        /// <summary>
        /// Set once a bill page comes back empty. Every later SearchVipOrderDetails call then
        /// returns an empty collection without asking the server. Nothing resets it.
        /// </summary>
        private bool _isVipLast;

        /// <summary>
        /// Decides whether non-negative bill amounts get a leading "+". It is set on the worker
        /// thread before the first bill page is fetched.
        /// </summary>
        private bool _isStoreVip;

        private String _phone;

        private Visibility _loadingVisibility;

        private bool _isVipEnabled;

        private bool _isTimeCardEnabled;
        private VipMember _vipMember;
        private ObservableCollection<VipOrderDetail> _vipOrderDetails;
        /// <summary>
        /// The full, unfiltered card list from the load. TimeCardItems holds either this same
        /// instance or a filtered copy of it.
        /// </summary>
        private ObservableCollection<TimeCardItem> _originalCardItems;
        private ObservableCollection<TimeCardItem> _timeCardItems;
        private ObservableCollection<VipOrderDetail> _timeCarOrderDetails;
        /// <summary>
        /// Raised on every fresh time-card history load or clear so that a reply of an earlier load
        /// is dropped.
        /// </summary>
        private int _timeCardSearchVersion;
        private TimeCardItem _selectedCardItem;
        private String _timeCardSearchCondition;
        private String _discountDes;
        private decimal _vipTypePresentMoney;

        public Visibility LoadingVisibility
        {
            get { return _loadingVisibility; }
            set { SetProperty(ref _loadingVisibility, value); }
        }
        /// <summary>
        /// 0 when the constructor gets isVipChecked, 1 otherwise. It raises no change notification.
        /// </summary>
        public int SelectedIndex { get; set; }
        public bool IsVipEnabled
        {
            get { return _isVipEnabled; }
            set { SetProperty(ref _isVipEnabled, value); }
        }
        public bool IsTimeCardEnabled
        {
            get { return _isTimeCardEnabled; }
            set { SetProperty(ref _isTimeCardEnabled, value); }
        }
        public VipMember VipMember
        {
            get { return _vipMember; }
            set { SetProperty(ref _vipMember, value); }
        }
        public ObservableCollection<VipOrderDetail> VipOrderDetails
        {
            get { return _vipOrderDetails; }
            set { SetProperty(ref _vipOrderDetails, value); }
        }

        public ObservableCollection<VipOrderDetail> TimeCardOrderDetails
        {
            get { return _timeCarOrderDetails; }
            set { SetProperty(ref _timeCarOrderDetails, value); }
        }

        public ObservableCollection<TimeCardItem> TimeCardItems
        {
            get { return _timeCardItems; }
            set { SetProperty(ref _timeCardItems, value); }
        }
        public TimeCardItem SelectedCardItem
        {
            get { return _selectedCardItem; }
            set 
            { 
                SetProperty(ref _selectedCardItem, value);
                // Clearing the selection does not clear or reload the card history; a search that
                // empties the list clears it in OnTimeCardSearch.
                if (value != null)
                {
                    SearchTimeCardOrderDetails(value.Id.ToString());
                }
            }
        }
        public String TimeCardSearchCondition
        {
            get { return _timeCardSearchCondition; }
            set { SetProperty(ref _timeCardSearchCondition, value); }
        }
        public string DiscountDes
        {
            get { return _discountDes; }
            set { SetProperty(ref _discountDes, value); }
        }

        public decimal VipTypePresentMoney
        {
            get { return _vipTypePresentMoney; }
            set { SetProperty(ref _vipTypePresentMoney, value); }
        }
        public DelegateCommand TimeCardSearchCommand { get; set; }

        public VipConsumeDetailViewModel(string phone, bool isVipChecked, int vTypeId)
        {
            // Both tabs start enabled and are switched off only by load results.
            _isVipEnabled = true;
            _isTimeCardEnabled = true;
            SelectedIndex = isVipChecked ? 0 : 1;
            _isVipLast = false;
            _phone = phone;
            // Both collections must exist before LoadDatas runs, because its dispatcher callback
            // selects a card, and that clears TimeCardOrderDetails.
            _vipOrderDetails = new ObservableCollection<VipOrderDetail>();
            _timeCarOrderDetails = new ObservableCollection<VipOrderDetail>();
            TimeCardSearchCommand = new DelegateCommand(OnTimeCardSearch);
            LoadDatas(vTypeId);
        }

        private void LoadDatas(int vTypeId)
        {
            // This indicator is shared with the card history load. The first hide that runs clears
            // it.
            LoadingVisibility = Visibility.Visible;

            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                Service.AutoGen.Obravan.SMchCard vipPers = null;
                bool isVipEnabled = false;

                // A phone number with no VIP record falls back to the card's base info. In that
                // case the VIP type is not fetched and IsVipEnabled stays false.
                VipMember vipMember = DomainDataHelper.SearchVipInfo(_phone);
                if (vipMember != null)
                {
                    vipPers = InitVipTypeProperties(vTypeId);
                    isVipEnabled = true;
                    // This must be set before the bill page at the call below is fetched, because
                    // the cost formatting there reads it.
                    _isStoreVip = vipMember.IsStoreCard;
                }
                else
                {
                    vipMember = DomainDataHelper.SearchCardBaseInfo(_phone);
                }

                var allTimeCards = DomainDataHelper.GetTimeCardItems(_phone);

                // Assigned here rather than on the UI thread. Searches filter this list, not the
                // possibly filtered TimeCardItems.
                _originalCardItems = allTimeCards;
                var vipDetails = SearchVipOrderDetails(0);

                System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    VipMember = vipMember;
                    IsVipEnabled = isVipEnabled;

                    // When the type fetch returns no card or no Rate, DiscountDes and
                    // VipTypePresentMoney keep their defaults, null and 0.
                    if (vipPers != null && vipPers.Rate != null)
                    {
                        var vipRate = vipPers.Rate;
                        // 折扣
                        var rate = vipRate.PromDiscount.ToDecimalData();

                        // A discount of exactly 0 or 10 gives the first text. Any other value, for
                        // example 8.5, gives the second.
                        DiscountDes = rate == decimal.Zero || rate == new decimal(10) ?
                            "开卡送礼金" : "开卡享折扣";

                        VipTypePresentMoney = vipRate.PromBonus.ToDecimalData();
                    }
                    TimeCardItems = allTimeCards;
                    // No cards disables the time card tab. Otherwise, selecting the first card
                    // starts loading its history.
                    if (!TimeCardItems.Any())
                    {
                        IsTimeCardEnabled = false;
                    }
                    else
                    {
                        SelectedCardItem = TimeCardItems.First();
                    }

                    VipOrderDetails = vipDetails;
                    LoadingVisibility = Visibility.Collapsed;
                }));
            });
        }

        /// <summary>
        /// Returns the reply's Data unchanged, which may be null. LoadDatas handles that by
        /// skipping the rate display.
        /// </summary>
        private Service.AutoGen.Obravan.SMchCard InitVipTypeProperties(int vTypeId)
        {
            var para = new Dictionary<string, string> 
            { 
                {"storeCode",StoreInfoSetting.StoreCode},
                {"id",vTypeId.ToString()} 
            };
            var vipPerRsp = StandApi.SinglePost<Service.AutoGen.Obravan.SMchCard>("merchant.getMchCard", para);

            return vipPerRsp.Data;
        }

        /// <summary>
        /// 检索消费明细
        /// </summary>
        public ObservableCollection<VipOrderDetail> SearchVipOrderDetails(int startIndex = 0)
        {
            // Fetches one page of member bills, with Begin = startIndex and Over = startIndex +
            // PageAmount. For example, with startIndex 0 and a PageAmount of 20 it sends Begin 0
            // and Over 20. It always returns a new collection.
            ObservableCollection<VipOrderDetail> vipOrderDetails = new ObservableCollection<VipOrderDetail>();

            if (!_isVipLast)
            {
                var para = new Dictionary<string, string> 
            { 
                {"storeCode",StoreInfoSetting.StoreCode},
                {"phone",_phone},
                {"opt",new Service.AutoGen.Prod.SPagingParams{
                        Begin =startIndex,
                        Over=startIndex+GlobalSetting.PageAmount
                    }.SerializerToJson()}
            };
                var vipOrderRsp = StandApi.SinglePost<Service.AutoGen.Prod.SPagingResult>("card.findBillMember", para);
                // A failed reply or a nonzero ErrCode returns an empty collection but leaves
                // _isVipLast unset, so a later call asks the server again.
                if (vipOrderRsp.Data != null && vipOrderRsp.Data.ErrCode == 0)
                {
                    // The page arrives as a JSON string inside the reply and is turned into a list
                    // here.
                    var orderResult = JsonSerializerHelper.DeserializeFromJson<List<Service.AutoGen.Obravan.SCashierDetailedModel>>(vipOrderRsp.Data.Data);

                    if (orderResult.Any())
                    {
                        foreach (var o in orderResult)
                        {
                            // Negative amounts are shown as they come, for example -30.
                            // Non-negative ones get a "+" only for store card members, so 50 shows
                            // as +50 for them and as 50 for everyone else.
                            vipOrderDetails.Add(new VipOrderDetail
                            {
                                CreateTime = DateTimeConverer.DateTimeToLongString(DateTimeConverer.UnixTimeStampToDateTime(o.OrderTime)),
                                OrderNumber = o.OrderNumber,
                                ConsumeItems = o.ConsumptionProject.ReplaceServerSplit(),
                                Cashier = o.OpName,
                                CmsEmps = o.MpBind,
                                Cost = o.Money < 0 ? o.Money.ToDecimalData().ToString() : String.Format(_isStoreVip ? "+{0}" : "{0}", o.Money.ToDecimalData()),
                                Balance = o.Currentbalance.ToDecimalData()
                            });
                        }
                    }
                    else
                    {
                        _isVipLast = true;
                    }
                }
            }

            return vipOrderDetails;
        }

        /// <summary>
        /// Runs on the UI thread, because it is called from the SelectedCardItem setter. It also
        /// runs again when the same card is set once more, since the setter ignores whether the
        /// value changed.
        /// </summary>
        private void SearchTimeCardOrderDetails(string cardId)
        {

            // The old rows disappear at once. After the first reply, this clears the replacement
            // collection bound by that reply.
            TimeCardOrderDetails.Clear();
            LoadingVisibility = Visibility.Visible;
            // Pre-increment gives this request the newest version. Any reply still pending from an
            // earlier card now carries an older number.
            var version = ++_timeCardSearchVersion;
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                var details = new ObservableCollection<VipOrderDetail>();
                var para = new Dictionary<string, string> 
            { 
                {"storeCode",StoreInfoSetting.StoreCode},
                {"phone",_phone},
                {"tid",cardId}
            };
                var vipOrderRsp = StandApi.SinglePost<List<Service.AutoGen.Obravan.SCashierDetailedModel>>("card.findBillCard", para);
                // This reply carries the list directly and has no ErrCode check here. A null Data
                // still replaces the pane with an empty list.
                if (vipOrderRsp.Data != null)
                {
                    if (vipOrderRsp.Data.Any())
                    {
                        foreach (var o in vipOrderRsp.Data)
                        {
                            details.Add(new VipOrderDetail
                            {
                                CreateTime = DateTimeConverer.DateTimeToLongString(DateTimeConverer.UnixTimeStampToDateTime(o.OrderTime)),
                                OrderNumber = o.OrderNumber,
                                ConsumeItems = o.ConsumptionProject.ReplaceServerSplit(),
                                Cashier = o.OpName,
                                CmsEmps = o.MpBind
                            });
                        }
                    }
                }
                // The results replace the collection on the UI thread. If two cards are selected
                // quickly, only the reply for the last one is shown.
                System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    // A stale reply also leaves the loading indicator alone, so the newest request
                    // is the one that hides it.
                    if (version != _timeCardSearchVersion)
                    {
                        return;
                    }
                    TimeCardOrderDetails = details;
                    LoadingVisibility = Visibility.Collapsed;
                }));

            });
        }

        /// <summary>
        /// A blank or whitespace-only condition restores the full list. Any other text keeps the
        /// cards whose Name contains it, compared case-sensitively: "Gold" matches "Gold Card" but
        /// not "gold card".
        /// </summary>
        private void OnTimeCardSearch()
        {
            if (string.IsNullOrWhiteSpace(TimeCardSearchCondition))
            {
                TimeCardItems = _originalCardItems;
            }
            else
            {
                TimeCardItems = new ObservableCollection<TimeCardItem>(
                    _originalCardItems.Where(c => c.Name.Contains(TimeCardSearchCondition)));
            }
            // An empty result empties the history pane.
            if (TimeCardItems.Any())
            {
                // Selecting the first card always reloads its history, even when that card was
                // already selected.
                SelectedCardItem = TimeCardItems.First();
            }
            else
            {
                TimeCardOrderDetails.Clear();
                // Raising the version makes any card reply still in flight be dropped, so it
                // cannot refill the cleared pane.
                _timeCardSearchVersion++;
                LoadingVisibility = Visibility.Collapsed;
            }
        }
    }
}
