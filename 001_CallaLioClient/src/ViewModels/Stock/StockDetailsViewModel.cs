/*
 * Shows the purchase records of one product and lets each record be edited in place. The
 * constructor wires the three commands and starts LoadDatas, which fetches supplier categories,
 * suppliers and the product's storage list on a worker task, then builds the rows on the UI
 * dispatcher. Edit stores a copy of the row in _backupStockDetails before switching it to its edit
 * view, and Cancel copies fields back from that copy. Save checks the supplier choices, posts the
 * row to the server and, on success, reloads every row from scratch.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using CallaLio.Client.Bases;
using CallaLio.Client.Commons.Settings;
using CallaLio.Client.Commons.Utils;
using CallaLio.Client.Commons.Utils.Date;
using CallaLio.Client.Commons.Utils.Serializer;
using CallaLio.Client.Controls.Windows;
using CallaLio.Client.Models.Stock;
using CallaLio.Client.ViewModels.Common;
using CallaLio.Service;
using CallaLio.Service.AutoGen.Obravan;
using CallaLio.Service.AutoGen.Prod;
using Microsoft.Practices.Prism.Commands;

namespace CallaLio.Client.ViewModels.Stock
{
    using Result = CallaLio.Service.AutoGen.Obravan.Result;

    /// <summary>
    /// View model for one product's purchase records; each record toggles between a read-only view
    /// and an edit view, and each row in edit keeps its own backup.
    /// </summary>
    public class StockDetailsViewModel : BindableBase
    {
        /// <summary>
        ///     商品
        /// </summary>
        private SGoods _goods;

        /// <summary>
        ///     编辑前的进货详情备份
        /// </summary>
        private readonly Dictionary<StockDetail, StockDetail> _backupStockDetails = new Dictionary<StockDetail, StockDetail>();

        /// <summary>
        ///     加载可见性
        /// </summary>
        private Visibility _loadingVisibility;
        /// <summary>
        ///     加载可见性
        /// </summary>
        public Visibility LoadingVisibility
        {
            get { return _loadingVisibility; }
            set { SetProperty(ref _loadingVisibility, value); }
        }
        /// <summary>
        ///     商品名称
        /// </summary>
        public string GoodsName { get; set; }
        /// <summary>
        ///     无详情警告可见性
        /// </summary>
        private Visibility _noDetailWarnVisibility;
        /// <summary>
        ///     无详情警告可见性
        /// </summary>
        public Visibility NoDetailWarnVisibility
        {
            get { return _noDetailWarnVisibility; }
            set { SetProperty(ref _noDetailWarnVisibility, value); }
        }
        /// <summary>
        ///     库存详情集合
        /// </summary>
        private ObservableCollection<StockDetail> _stockDetails;
        /// <summary>
        ///     库存详情集合
        /// </summary>
        public ObservableCollection<StockDetail> StockDetails
        {
            get { return _stockDetails; }
            set { SetProperty(ref _stockDetails, value); }
        }
        /// <summary>
        ///     编辑命令
        /// </summary>
        public DelegateCommand<StockDetail> EditCommand { get; set; }
        /// <summary>
        ///     保存命令
        /// </summary>
        public DelegateCommand<StockDetail> SaveCommand { get; set; }
        /// <summary>
        ///     取消命令
        /// </summary>
        public DelegateCommand<StockDetail> CancelCommand { get; set; }
        public StockDetailsViewModel(SGoods goods)
        {
            _goods = goods;
            // Joins name and category; for example, a product "Rose" in category "Flowers" shows
            // as "Rose(Flowers)".
            GoodsName = string.Format("{0}({1})", goods.Name, goods.CategoryName);
            EditCommand = new DelegateCommand<StockDetail>(OnEdit);
            CancelCommand = new DelegateCommand<StockDetail>(OnCancel);
            SaveCommand = new DelegateCommand<StockDetail>(OnSave);
            LoadDatas();

        }
        /// <summary>
        /// Replaces StockDetails with an empty collection and shows the loading indicator at once,
        /// then does the three server reads off the UI thread. The rows are built and published
        /// inside the dispatcher callback, so the collection and the row properties change on the
        /// UI thread.
        /// </summary>
        private void LoadDatas()
        {
            LoadingVisibility = Visibility.Visible;
            StockDetails = new ObservableCollection<StockDetail>();

            Task.Factory.StartNew(() =>
            {
                // The storage list is requested per store and per product id.
                var dic = new Dictionary<string, string>
                {
                    {"storeCode", StoreInfoSetting.StoreCode},
                    {"id", _goods.Id.ToString()}
                };

                var details = new ObservableCollection<StockDetail>();

                //供应商类别
                var supplierCats = new ObservableCollection<SupplierCat>(DomainDataHelper.GetCategories(ESpecType.供应商类别).Select(c => new SupplierCat()
                {
                    Name = c.Name,
                    Id = c.Id
                }));
                //供应商
                var allSuppliers = DomainDataHelper.GetSuppliers(0, string.Empty);
                #region 根据Id获取进货某商品信息
                // getStock may be null, so it is checked before use inside the dispatcher
                // callback.
                var getStock = StandApi.SinglePost<List<SStorageModel>>("mod-store-warehouse.getStorageList", dic);
                #endregion
                // BeginInvoke queues the callback and returns, so the worker task ends without
                // waiting for the rows to be built.
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    // A null response or null Data leaves details empty; it is still assigned
                    // below, which shows the no-detail warning.
                    if (getStock != null && getStock.Data != null)
                    {
                        foreach (var model in getStock.Data)
                        {
                            // Every row shares the same supplier and category collections.
                            // SelectedSupplierCat is the category whose Id equals the record's
                            // SupplierType, or null when none matches. Rows start in the read-only
                            // view.
                            var detail = new StockDetail()
                            {
                                Id = model.Id,
                                GoodsAmount = model.Count,
                                GoodsCost = model.Price.ToDecimalData(),
                                SumCost = model.Total.ToDecimalData(),
                                PaidMoney = model.AlreadyPaid.ToDecimalData(),
                                Arrears = model.Arrears.ToDecimalData(),
                                AllSuppliers = allSuppliers,
                                SupplierCats = supplierCats,
                                SupplierCatId = model.SupplierType,
                                SupplierId = model.SupplierId,
                                SelectedSupplierCat = supplierCats.FirstOrDefault(c => c.Id == model.SupplierType),
                                ExpiryTime = model.ExpiryTime.UnixTimeStampToDateTime(),
                                CreateTime = model.CreateTime.UnixTimeStampToDateTime().DateTimeToString(),
                                ShowVisibility = Visibility.Visible,
                                EditVisibility = Visibility.Collapsed
                            };
                            // Set after the initializer because it is derived from the ExpiryTime
                            // assigned there.
                            detail.DisExpiryTime = detail.ExpiryTime.DateTimeToString();
                            details.Add(detail);
                        }
                    }
                    // Assigning a new collection, rather than filling the existing one, raises a
                    // single property change for StockDetails.
                    StockDetails = details;
                    // For example, zero records shows the warning, while one or more hides it.
                    NoDetailWarnVisibility = StockDetails.Any() ? Visibility.Collapsed : Visibility.Visible;
                    LoadingVisibility = Visibility.Collapsed;
                }));
            });
        }
        /// <summary>
        /// 编辑进货详情
        /// </summary>
        /// <param name="detail"></param>
        private void OnEdit(StockDetail detail)
        {
            if (detail != null)
            {
                // The copy is keyed by the row object itself. Pressing Edit again on the same row
                // replaces the earlier copy with one holding the current values.
                _backupStockDetails[detail] = DeepClone.DeepCopy(detail);
                detail.ShowVisibility = Visibility.Collapsed;
                detail.EditVisibility = Visibility.Visible;
            }
        }
        /// <summary>
        /// 取消编辑进货详情
        /// </summary>
        /// <param name="detail"></param>
        private void OnCancel(StockDetail detail)
        {
            StockDetail backup;
            // Without a stored copy nothing is restored, and the row keeps its edit view.
            if (detail != null && _backupStockDetails.TryGetValue(detail, out backup))
            {
                // Only these six fields and the two visibilities are written back; other
                // properties keep whatever the edit left in them.
                detail.GoodsAmount = backup.GoodsAmount;
                detail.GoodsCost = backup.GoodsCost;
                detail.PaidMoney = backup.PaidMoney;
                detail.SelectedSupplierCat = backup.SelectedSupplierCat;
                detail.SelectedSupplier = backup.SelectedSupplier;
                detail.ExpiryTime = backup.ExpiryTime;
                detail.ShowVisibility = Visibility.Visible;
                detail.EditVisibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// 保存修改进货详情
        /// </summary>
        /// <param name="detail"></param>
        private void OnSave(StockDetail detail)
        {
            if (detail != null)
            {
                // Both checks run before any request. A missing category is reported first, then a
                // missing supplier, each in a modal dialog, and the row stays in its edit view.
                if (detail.SelectedSupplierCat == null)
                {
                    var window = new MessageTipWindow("请选择供应商类别");
                    window.ShowDialog();
                 
                    return;
                }
                if (detail.SelectedSupplier == null)
                {
                    var window = new MessageTipWindow("请选择供应商");
                    window.ShowDialog(); 
                    return;
                }

                // Money values are converted with ToDbData here, while loading converts them with
                // ToDecimalData. CreateTime is sent as today's date, not the CreateTime shown on
                // the row.
                var model = new SStorageModel()
                {
                    Id = detail.Id,
                    CommodityId = _goods.Id,
                    Count = detail.GoodsAmount,
                    Price = detail.GoodsCost.ToDbData(),
                    Total = detail.SumCost.ToDbData(),
                    AlreadyPaid = detail.PaidMoney.ToDbData(),
                    Arrears = detail.Arrears.ToDbData(),
                    SupplierType = detail.SelectedSupplierCat.Id,
                    SupplierId = detail.SelectedSupplier.Id,
                    ExpiryTime = detail.ExpiryTime.DateTimeToUnixTimestamp(),
                    CreateTime = DateTime.Today.DateTimeToUnixTimestamp()
                };

                // The whole model travels as one JSON string under the key "s".
                var dic = new Dictionary<string, string>
                {
                    {"storeCode", StoreInfoSetting.StoreCode},
                    {"s", JsonSerializerHelper.SerializerToJson(model)}
                };
                // The post returns its result directly, so the command finishes only after the
                // server answers.
                var res = StandApi.SinglePost<Result>("mod-store-warehouse.saveStorage", dic);
                if (res != null && res.Data != null)
                {
                    // ErrCode 0 is the only case treated as success. Any other code shows ErrMsg
                    // and leaves the row in edit mode with the user's values.
                    if (res.Data.ErrCode == 0)
                    {
                        detail.ShowVisibility = Visibility.Visible;
                        detail.EditVisibility = Visibility.Collapsed;
                        // Reloading replaces every row with fresh objects built from the server
                        // data.
                        LoadDatas();
                    }
                    else
                    {
                        var window = new MessageTipWindow(res.Data.ErrMsg);
                        window.ShowDialog();
                    }
                }
                else
                {
                    // A null response or null Data is reported as a generic failure, and the row
                    // stays in edit mode.
                    var window = new MessageTipWindow("保存失败");
                    window.ShowDialog(); 
                }
            }
        }
    }
}
