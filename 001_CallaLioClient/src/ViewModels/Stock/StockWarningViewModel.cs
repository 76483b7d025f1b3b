/*
 * Loads the store's stock-warning list when the view model is created and exposes it as Goodses
 * for display. LoadDatas shows the loading indicator, then on a worker task posts the store code
 * to the server and maps each returned commodity to an SGoods. The finished collection is handed
 * to the UI dispatcher, which assigns it and sets the loading and empty-list indicators.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using CallaLio.Client.Bases;
using CallaLio.Client.Commons.Settings;
using CallaLio.Client.Models.Stock;
using CallaLio.Client.ViewModels.Common;
using CallaLio.Service;

namespace CallaLio.Client.ViewModels.Stock
{
    /// <summary>
    /// Exposes no commands. LoadDatas is private and called only from the constructor, so the list
    /// is read once per instance.
    /// </summary>
    public class StockWarningViewModel:BindableBase
    {

        /// <summary>
        /// 加载可见性
        /// </summary>
        private Visibility _loadingVisibility;
        /// <summary>
        /// 加载可见性
        /// </summary>
        public Visibility LoadingVisibility
        {
            get { return _loadingVisibility; }
            set { SetProperty(ref _loadingVisibility, value); }
        }

        /// <summary>
        /// 商品集合
        /// </summary>
        private ObservableCollection<SGoods> _goodses;
        /// <summary>
        /// 商品集合
        /// </summary>
        public ObservableCollection<SGoods> Goodses
        {
            get { return _goodses; }
            set { SetProperty(ref _goodses, value); }
        }
        /// <summary>
        /// 无预警提示可见性
        /// </summary>
        private Visibility _noWarningVisibility;
        /// <summary>
        ///     无预警提示可见性
        /// </summary>
        public Visibility NoWarningVisibility
        {
            get { return _noWarningVisibility; }
            set { SetProperty(ref _noWarningVisibility, value); }
        }

        public StockWarningViewModel()
        {
            LoadDatas();
        }

        private void LoadDatas()
        {
            LoadingVisibility = Visibility.Visible;
            // Hidden while loading so the empty-list message does not appear before data arrives.
            NoWarningVisibility = Visibility.Collapsed;
            Task.Factory.StartNew(() =>
            {
                var goodses = new ObservableCollection<SGoods>();

                var dic = new System.Collections.Generic.Dictionary<string, string>
                {
                    {"storeCode", StoreInfoSetting.StoreCode}
                };

                var rs = StandApi.SinglePost<System.Collections.Generic.List<CallaLio.Service.AutoGen.Obravan.SCommodityModel>>("mod-store-warehouse.stockWarningList", dic);
                // A null response or null Data yields an empty collection, which shows the
                // no-warning message.
                if (rs != null && rs.Data != null)
                {
                    var data = rs.Data;
                    for (var i = 0; i < data.Count; i++)
                    {
                        // Unlike the details view, the SGoods objects are created on the worker
                        // thread; only the assignment to Goodses runs on the UI thread. SortNumber
                        // counts from 1 in server order, so the third item gets 3. CanSale is true
                        // only when Enabled equals 1.
                        var model = new SGoods
                        {
                            Id = data[i].Id,
                            SortNumber = i + 1,
                            Name = data[i].GoodsName,
                            StockAmount = data[i].StockNum,
                            VPayType = data[i].PriceBasis,
                            UnitId = data[i].Spec,
                            UnitName = data[i].SpecName,
                            Bulk = data[i].Bulk,
                            CategoryId =  data[i].GoodsType,
                            WarningAmount = data[i].WarningCount,//预警库存
                            Price = data[i].Price.ToDecimalData(),
                            CategoryName = data[i].GoodsTypeName,
                            CanSale = data[i].Enabled == 1
                        };

                        // For example, UnitName "box" with Bulk "500g" gives "box(500g)", while a
                        // null, empty or whitespace Bulk gives just "box".
                        if (string.IsNullOrWhiteSpace(model.Bulk))
                        {
                            model.Specifications = model.UnitName;
                        }
                        else
                        {
                            model.Specifications = string.Format("{0}({1})", model.UnitName, model.Bulk);
                        }

                        goodses.Add(model);
                    }
                }
            
                // The worker task does not wait for this callback; the assignment and both
                // visibility changes happen on the UI thread.
                Application.Current.Dispatcher.BeginInvoke(new System.Action(() =>
                {
                    Goodses = goodses;

                    LoadingVisibility = Visibility.Collapsed;
                    // Read after the assignment above, so it reflects the newly loaded list.
                    NoWarningVisibility = Goodses.Any() ? Visibility.Collapsed : Visibility.Visible;

                }));
            });

        }
    }
}
