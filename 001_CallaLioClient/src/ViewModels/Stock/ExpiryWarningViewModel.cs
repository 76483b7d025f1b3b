/*
 * Loads two lists for the current store from the warehouse service: goods for a chosen time
 * interval, from the overdue-reminding endpoint, and recorded loss entries, from the loss
 * endpoint. Each request runs on a background task, and the rows are published to bound
 * collections through the WPF dispatcher. Choosing an interval, or switching to tab 0, reloads the
 * first list; switching to tab 1 loads the second. Rows of the first list carry a checked flag,
 * and the select-all property and the single-row command keep it in step. The scrap command posts
 * the ids of checked rows and, on success, reloads the list for the interval still selected.
 */
using CallaLio.Client.Bases;
using CallaLio.Client.Commons.Settings;
using CallaLio.Client.Commons.Utils.Date;
using CallaLio.Client.Commons.Utils.Serializer;
using CallaLio.Client.Controls.Windows;
using CallaLio.Client.Models.Stock;
using CallaLio.Service;
using CallaLio.Service.AutoGen.Obravan;
using CallaLio.Service.AutoGen.Prod;
using Microsoft.Practices.Prism.Commands;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace CallaLio.Client.ViewModels.Stock
{
    using Result = CallaLio.Service.AutoGen.Obravan.Result;

    public class ExpiryWarningViewModel : BindableBase
    {
        private int _selectedTabIndex;
        private Visibility _loadingVisibility;

        private ObservableCollection<TimeInterval> _timeIntervals;
        private TimeInterval _selectedInterval;
        private ObservableCollection<SGoods> _expiryGoodses;
        private ObservableCollection<SGoods> _scrapDetails;
        private Visibility _noExpiryGoodsWarnVisibility;
        private Visibility _noScrapDetailWarnVisibility;

        private bool _isSelectAllChecked;
        private Visibility _scrapVisibility;
        /// <summary>
        /// Incremented by each expiry search. A reply is applied only if the number it captured
        /// still matches, so an older, slower reply can't overwrite the list of a newer interval.
        /// </summary>
        private int _expirySearchVersion;


        public int SelectedTabIndex
        {
            get { return _selectedTabIndex; }
            set
            {
                SetProperty(ref _selectedTabIndex, value);
                // Tab 0 re-queries the expiry list for the current interval, so coming back from
                // tab 1 shows fresh data. Tab 1 queries the loss list each time it is chosen. Any
                // other index only stores the value.
                if (value == 0)
                {
                    if (SelectedInterval != null)
                    {
                        SearchExpiryGoodses(SelectedInterval.Value);
                    }
                }
                else if (value == 1)
                {
                    SearchScrapDetails();
                }
            }
        }
        public Visibility LoadingVisibility
        {
            get { return _loadingVisibility; }
            set { SetProperty(ref _loadingVisibility, value); }
        }

        public ObservableCollection<TimeInterval> TimeIntervals
        {
            get { return _timeIntervals; }
            set { SetProperty(ref _timeIntervals, value); }
        }
        public TimeInterval SelectedInterval
        {
            get { return _selectedInterval; }
            set
            {
                SetProperty(ref _selectedInterval, value);
                // A null selection is stored but starts no search. The scrap button is shown only
                // for the interval whose Value is 3; choosing Value 1 or 2 collapses it again.
                if (value != null)
                {
                    SearchExpiryGoodses(value.Value);
                    ScrapVisibility = value.Value == 3 ? Visibility.Visible : Visibility.Collapsed;
                }
            }
        }
        public ObservableCollection<SGoods> ExpiryGoodses
        {
            get { return _expiryGoodses; }
            set { SetProperty(ref _expiryGoodses, value); }
        }
        public ObservableCollection<SGoods> ScrapDetails
        {
            get { return _scrapDetails; }
            set { SetProperty(ref _scrapDetails, value); }
        }
        public Visibility NoExpiryGoodsWarnVisibility
        {
            get { return _noExpiryGoodsWarnVisibility; }
            set { SetProperty(ref _noExpiryGoodsWarnVisibility, value); }
        }
        public Visibility NoScrapDetailWarnVisibility
        {
            get { return _noScrapDetailWarnVisibility; }
            set { SetProperty(ref _noScrapDetailWarnVisibility, value); }
        }

        public bool IsSelectAllChecked
        {
            get { return _isSelectAllChecked; }
            set
            {
                SetProperty(ref _isSelectAllChecked, value);
                // Pushes the new state onto every row of ExpiryGoodses. OnSelectSingle writes the
                // backing field instead of this setter, so toggling one row doesn't rewrite all
                // the others.
                if (value)
                {
                    foreach (var expiryGoodse in ExpiryGoodses)
                    {
                        expiryGoodse.IsChecked = true;
                    }
                }
                else
                {
                    foreach (var expiryGoodse in ExpiryGoodses)
                    {
                        expiryGoodse.IsChecked = false;
                    }
                }
            }
        }
        public Visibility ScrapVisibility
        {
            get { return _scrapVisibility; }
            set { SetProperty(ref _scrapVisibility, value); }
        }


        public DelegateCommand<SGoods> SelectSingleCommand { get; set; }
        public DelegateCommand ScrapCommand { get; set; }


        public ExpiryWarningViewModel()
        {
            // The three choices offered; each Value is sent to the service as cType.
            TimeIntervals = new ObservableCollection<TimeInterval>()
                            {
                                new TimeInterval() {Name = "下月过期", Value = 1},
                                new TimeInterval() {Name = "下季度过期", Value = 2},
                                new TimeInterval() {Name = "已过期", Value = 3},
                            };
            _scrapVisibility = Visibility.Collapsed;
            // Assigned through the field, not the property, so the setter's own search and
            // ScrapVisibility change don't run. The explicit call below loads the first interval
            // exactly once, and the Collapsed state set above matches its Value of 1.
            _selectedInterval = TimeIntervals[0];
            SearchExpiryGoodses(_selectedInterval.Value);

            SelectSingleCommand = new DelegateCommand<SGoods>(OnSelectSingle);
            ScrapCommand = new DelegateCommand(OnScrap);
        }


        /// <summary>
        /// state is a TimeInterval Value. LoadingVisibility is shown here and hidden only by the
        /// reply that is still current.
        /// </summary>
        private void SearchExpiryGoodses(int state)
        {
            LoadingVisibility = Visibility.Visible;
            // Captured before the task starts. For example, choosing interval 1 and then 3 quickly
            // gives versions 1 and 2; if the reply for 1 arrives last, the check below drops it.
            var searchVersion = ++_expirySearchVersion;
            Task.Factory.StartNew(
                () =>
                    {
                        var goodes = new ObservableCollection<SGoods>();

                        // Begin 0 and Over int.MaxValue ask for the whole list in one page. The
                        // paging options travel as JSON under "opt", next to the store code and
                        // the interval as cType.
                        var workParms = new Dictionary<string, string>()
                                            {
                                                {"storeCode", StoreInfoSetting.StoreCode},
                                                {"cType", state.ToString()},
                                                {"opt", JsonSerializerHelper.SerializerToJson(new SPagingParams
                                                                                                  {
                                                                                                      Begin = 0,
                                                                                                      Over = int.MaxValue
                                                                                                  })}
                                            };
                        var requestMsg = StandApi.SinglePost<SPagingResult>("mod-store-warehouse.getOverdueRemindingList",
                                                                            workParms);
                        // A null reply, null Data or a null deserialized list leaves goodes empty,
                        // so the view shows the no-data warning rather than an error.
                        if (requestMsg != null && requestMsg.Data != null)
                        {
                            // Data.Data carries the rows as a JSON string of SLossModel, the same
                            // shape the loss list is read with.
                            var result = JsonSerializerHelper.DeserializeFromJson<List<SLossModel>>(requestMsg.Data.Data);
                            if (result != null)
                            {
                                foreach (var model in result)
                                {
                                    // Server times are Unix timestamps, converted to DateTime and
                                    // then to display strings. Count is mapped to ExpiryAmount
                                    // here.
                                    goodes.Add(new SGoods()
                                                  {
                                                      Id = model.Id,
                                                      StockTime =
                                                          model.Time.UnixTimeStampToDateTime().DateTimeToString(),
                                                      ExpiryTime =
                                                          model.ExpirationDate.UnixTimeStampToDateTime().
                                                          DateTimeToString(),
                                                      CategoryName = model.GoodsTypeName,
                                                      Name = model.GoodsName,
                                                      Specifications = model.Spec,
                                                      ExpiryAmount = model.Count
                                                  });
                                }
                            }
                        }

                        // Bound properties are set on the UI thread. The collection was filled
                        // entirely on the worker before it is handed over, so nothing is added to
                        // it after it is published.
                        Application.Current.Dispatcher.BeginInvoke(
                            new Action(
                                () =>
                                    {
                                        // A stale reply returns before touching LoadingVisibility,
                                        // so the indicator stays visible until the current search
                                        // replies.
                                        if (searchVersion != _expirySearchVersion)
                                        {
                                            return;
                                        }
                                        ExpiryGoodses = goodes;
                                        NoExpiryGoodsWarnVisibility = ExpiryGoodses.Any()
                                                                          ? Visibility.Collapsed
                                                                          : Visibility.Visible;
                                        LoadingVisibility = Visibility.Collapsed;
                                    }));
                        
                    });
        }

        /// <summary>
        /// Same request and mapping pattern as SearchExpiryGoodses, but without cType and without a
        /// version check, so every reply that arrives is applied.
        /// </summary>
        private void SearchScrapDetails()
        {
            LoadingVisibility = Visibility.Visible;
            Task.Factory.StartNew(
                () =>
                {
                    var details = new ObservableCollection<SGoods>();

                    var workParms = new Dictionary<string, string>()
                                            {
                                                {"storeCode", StoreInfoSetting.StoreCode},
                                                {"opt", JsonSerializerHelper.SerializerToJson(new SPagingParams
                                                                                                  {
                                                                                                      Begin = 0,
                                                                                                      Over = int.MaxValue
                                                                                                  })}
                                            };
                    var requestMsg = StandApi.SinglePost<SPagingResult>("mod-store-warehouse.getLossList",
                                                                        workParms);
                    if (requestMsg != null && requestMsg.Data != null)
                    {
                        var result = JsonSerializerHelper.DeserializeFromJson<List<SLossModel>>(requestMsg.Data.Data);
                        if (result != null)
                        {
                            foreach (var model in result)
                            {
                                // Here Count becomes ScrapAmount, and OpeName fills ScrapEmp.
                                details.Add(new SGoods()
                                {
                                    Id = model.Id,
                                    StockTime =
                                        model.Time.UnixTimeStampToDateTime().DateTimeToString(),
                                    ExpiryTime =
                                        model.ExpirationDate.UnixTimeStampToDateTime().
                                        DateTimeToString(),
                                    CategoryName = model.GoodsTypeName,
                                    Name = model.GoodsName,
                                    Specifications = model.Spec,
                                    ScrapAmount = model.Count,
                                    ScrapEmp = model.OpeName
                                });
                            }
                        }
                    }

                    Application.Current.Dispatcher.BeginInvoke(
                        new Action(
                            () =>
                            {
                                ScrapDetails = details;
                                NoScrapDetailWarnVisibility = ScrapDetails.Any()
                                                                  ? Visibility.Collapsed
                                                                  : Visibility.Visible;
                                LoadingVisibility = Visibility.Collapsed;
                            }));
                });
        }

        /// <summary>
        /// Flips one row, then recomputes the select-all flag: it is true only when every row is
        /// checked. For example, checking the last unchecked row of 5 turns it on, and unchecking
        /// any row turns it off.
        /// </summary>
        private void OnSelectSingle(SGoods goods)
        {
            if (goods != null)
            {
                goods.IsChecked = !goods.IsChecked;
                if (ExpiryGoodses.All(s => s.IsChecked))
                {
                    if (!IsSelectAllChecked)
                    {
                        // Sets the field and raises the change by hand, so the setter's loop over
                        // all rows does not run and the other rows keep their state.
                        _isSelectAllChecked = true;
                        OnPropertyChanged("IsSelectAllChecked");
                    }
                }
                else
                {
                    if (IsSelectAllChecked)
                    {
                        _isSelectAllChecked = false;
                        OnPropertyChanged("IsSelectAllChecked");
                    }
                }
            }
        }

        /// <summary>
        /// Requires at least one checked row, asks for confirmation, then posts the selected ids on
        /// the calling thread and waits for the reply.
        /// </summary>
        private void OnScrap()
        {
            var selectGoods = ExpiryGoodses.Where(g => g.IsChecked).ToList();
            if (!selectGoods.Any())
            {
                var missTipWindow = new MessageTipWindow("未选中任何商品");
                missTipWindow.ShowDialog();
                return;
            }
            // ShowDialog returns bool?. Only an explicit true continues; a null or false result
            // sends nothing.
            var isConfirm = new ConfirmTipWindow("确定将所有过期商品从库存中扣除", true,360,150).ShowDialog();
            if (isConfirm != null && isConfirm.Value)
            {
                // Ids are sent as a JSON array under "id", and the logged-in employee id as oprId.
                var workParms = new Dictionary<string, string>()
                                    {
                                        {"storeCode", StoreInfoSetting.StoreCode},
                                        {
                                            "id",
                                            JsonSerializerHelper.SerializerToJson(selectGoods.Select(g => g.Id).ToList())
                                            },
                                        {"oprId", StoreInfoSetting.LoginEmpId.ToString()}
                                    };
                var requestMsg = StandApi.SinglePost<Result>("mod-store-warehouse.updateLoss", workParms);
                if (requestMsg != null && requestMsg.Data != null)
                {
                    // ErrCode 0 counts as success, and the list for the current interval is
                    // reloaded so the scrapped rows drop out. Any other code shows the server's
                    // ErrMsg and keeps the list as it is.
                    if (requestMsg.Data.ErrCode == 0)
                    {
                        SearchExpiryGoodses(SelectedInterval.Value);
                    }
                    else
                    {
                        var failTipWindow = new MessageTipWindow(requestMsg.Data.ErrMsg);
                        failTipWindow.ShowDialog();
                    }
                }
                else
                {
                    // A null reply or null Data shows a fixed failure message.
                    var failTipWindow = new MessageTipWindow("报损失败");
                    failTipWindow.ShowDialog();
                }
            }
        }
    }

    /// <summary>
    /// Label and value pair for the interval choice: Name is displayed, and Value selects the query
    /// and the scrap button's visibility.
    /// </summary>
    public class TimeInterval
    {
        public string Name { get; set; }
        public int Value { get; set; }
    }
}
