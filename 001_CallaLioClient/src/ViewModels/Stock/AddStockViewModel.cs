/*
 * Backs a dialog that records a stock intake for one goods item. The user enters an amount, a unit
 * cost and the money paid, and the property setters recalculate the total and the outstanding debt
 * from them. Supplier categories load in the background at start. Picking a category loads its
 * suppliers, and picking the trailing add entry opens a supplier editor and then reloads the
 * categories. Background results are applied on the UI dispatcher, with LoadingVisibility shown
 * meanwhile. SaveCommand validates the inputs with CheckParameters, posts the intake to the
 * store-warehouse service and sets DialogResult to true on success.
 */
using CallaLio.Client.Bases;
using CallaLio.Client.Commons.Settings;
using CallaLio.Client.Commons.Utils.Date;
using CallaLio.Client.Commons.Utils.Serializer;
using CallaLio.Client.Controls.Windows;
using CallaLio.Client.Models.Stock;
using CallaLio.Client.ViewModels.Common;
using CallaLio.Client.Views.Stock;
using CallaLio.Service;
using CallaLio.Service.AutoGen.Prod;
using CallaLio.Service.AutoGen.Obravan;
using Microsoft.Practices.Prism.Commands;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using CallaLio.Client.Models;

namespace CallaLio.Client.ViewModels.Stock
{
    using Result = CallaLio.Service.AutoGen.Obravan.Result;

    public class AddStockViewModel : BindableBase
    {
        private Visibility _loadingVisibility;
        public Visibility LoadingVisibility
        {
            get { return _loadingVisibility; }
            set { SetProperty(ref _loadingVisibility, value); }
        }
        #region Properties
        /// <summary>
        /// The goods item being stocked. InitDatas reads its Name at once and OnSave sends its Id
        /// as CommodityId, so the constructor needs a non-null item.
        /// </summary>
        private SGoods _editGoods;
        private bool? _dialogResult;
        public bool? DialogResult
        {
            get { return _dialogResult; }
            set { SetProperty(ref _dialogResult, value); }
        }

        public string GoodsName { get; set; }
        private int _goodsAmount;
        public int GoodsAmount
        {
            get { return _goodsAmount; }
            set
            {
                SetProperty(ref _goodsAmount, value);
                // The total is the amount times the current cost, rounded to two places, and the
                // arrears are the total minus the paid money, floored at zero. For example, 3
                // units at 2.50 give 7.50; with 5.00 paid the arrears are 2.50, and with 10.00
                // paid they are 0.
                SumCost = Math.Round(value * GoodsCost, 2);
                Arrears = Math.Round(SumCost - PaidMoney, 2) < 0 ? 0 : Math.Round(SumCost - PaidMoney, 2);
            }
        }
        private Visibility _goodsAmountVisibility;
        public Visibility GoodsAmountVisibility
        {
            get { return _goodsAmountVisibility; }
            set { SetProperty(ref _goodsAmountVisibility, value); }
        }
        private decimal _goodsCost;
        public decimal GoodsCost
        {
            get { return _goodsCost; }
            set
            {
                SetProperty(ref _goodsCost, value);
                // Same derivation as in GoodsAmount, so amount and cost can be entered in either
                // order.
                SumCost = Math.Round(value * GoodsAmount, 2);
                Arrears = Math.Round(SumCost - PaidMoney, 2) < 0 ? 0 : Math.Round(SumCost - PaidMoney, 2);
            }
        }
        private Visibility _goodsCostWarnVisibility;
        public Visibility GoodsCostWarnVisibility
        {
            get { return _goodsCostWarnVisibility; }
            set { SetProperty(ref _goodsCostWarnVisibility, value); }
        }
        private decimal _sumCost;
        public decimal SumCost
        {
            get { return _sumCost; }
            set { SetProperty(ref _sumCost, value); }
        }
        private decimal _paidMoney;

        public decimal PaidMoney
        {
            get { return _paidMoney; }
            set {
                SetProperty(ref _paidMoney, value);
                // Only the arrears depend on the paid money; a payment above the total gives 0
                // rather than a negative debt.
                Arrears = Math.Round(SumCost - value, 2) < 0 ? 0 : Math.Round(SumCost - value, 2);
            }

        }
        private decimal _arrears;

        public decimal Arrears
        {
            get { return _arrears; }
            set { SetProperty(ref _arrears, value); }
        }


        private ObservableCollection<SupplierCat> _supplierCats;
        public ObservableCollection<SupplierCat> SupplierCats
        {
            get { return _supplierCats; }
            set { SetProperty(ref _supplierCats, value); }
        }
        /// <summary>
        /// Raised on every supplier reload so that a reply for an earlier category is dropped.
        /// </summary>
        private int _searchVersion;
        private SupplierCat _selectedSupplierCat;
        public SupplierCat SelectedSupplierCat
        {
            get { return _selectedSupplierCat; }
            set
            {
                SetProperty(ref _selectedSupplierCat, value);
                if (value != null)
                {
                    //获取Suppliers
                    LoadingVisibility = Visibility.Visible;
                    var version = ++_searchVersion;
                    Task.Factory.StartNew(() =>
                    {
                        // The add entry is appended after the fetched suppliers, so it always sits
                        // last in the list.
                        ObservableCollection<Supplier> suppliers = DomainDataHelper.GetSuppliers(value.Id, string.Empty);
                        suppliers.Add(new Supplier { SupplierName = "＋新增供应商", IsAdd = true });
                        Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            if (version != _searchVersion)
                            {
                                return;
                            }
                            Suppliers = suppliers;
                            // A count above 1 means at least one real supplier was found, and the
                            // first one is selected. When only the add entry remains, the
                            // selection is cleared, so Contact and Phone fall back to "-".
                            if (Suppliers.Count > 1)
                            {
                                SelectedSupplier = suppliers.FirstOrDefault();
                            }
                            else
                            {
                                SelectedSupplier = null;
                            }
                            LoadingVisibility = Visibility.Collapsed;
                        }));
                    });
                }
            }
        }
        private Visibility _supplierCatWarnVisibility;
        public Visibility SupplierCatWarnVisibility
        {
            get { return _supplierCatWarnVisibility; }
            set { SetProperty(ref _supplierCatWarnVisibility, value); }
        }
        private ObservableCollection<Supplier> _suppliers;
        public ObservableCollection<Supplier> Suppliers
        {
            get { return _suppliers; }
            set { SetProperty(ref _suppliers, value); }
        }
        private Supplier _selectedSupplier;
        public Supplier SelectedSupplier
        {
            get { return _selectedSupplier; }
            set
            {
                SetProperty(ref _selectedSupplier, value);
                if (value != null)
                {
                    // Choosing the add entry opens the supplier editor modally, and once it closes
                    // the supplier categories are reloaded.
                    if (value.IsAdd)
                    {
                        SupplierDetailWindow supplierDetail = new SupplierDetailWindow(null);
                        bool? valid = supplierDetail.ShowDialog();

                        LoadingVisibility = Visibility.Visible;
                        Task.Factory.StartNew(() =>
                        {
                            ObservableCollection<SupplierCat> supplierCats = new ObservableCollection<SupplierCat>(
                              DomainDataHelper.GetCategories(ESpecType.Supplier).Select(c => new SupplierCat { Name = c.Name, Id = c.Id }));
                            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                            {
                                SupplierCats = supplierCats;
                                // Selecting the first category runs the SelectedSupplierCat
                                // setter, which reloads that category's suppliers and selects the
                                // first real one if there is any. An empty category list leaves
                                // the selection null, and no suppliers are fetched.
                                SelectedSupplierCat = supplierCats.FirstOrDefault();
                                LoadingVisibility = Visibility.Collapsed;
                            }));
                        });
                    }
                    else
                    {
                        // Contact details come from the chosen supplier; choosing the add entry
                        // leaves the previous values in place.
                        Contact = value.Contact;
                        Phone = value.Phone;
                    }
                }
                else
                {
                    // A null selection shows "-" placeholders, the same values InitDatas starts
                    // with.
                    Contact = "-";
                    Phone = "-";
                }
            }
        }
        private Visibility _supplierWarnVisibility;
        public Visibility SupplierWarnVisibility
        {
            get { return _supplierWarnVisibility; }
            set { SetProperty(ref _supplierWarnVisibility, value); }
        }
        private string _contact;
        public string Contact
        {
            get { return _contact; }
            set { SetProperty(ref _contact, value); }
        }
        private string _phone;
        public string Phone
        {
            get { return _phone; }
            set { SetProperty(ref _phone, value); }
        }
        private DateTime _expiryTime;
        public DateTime ExpiryTime
        {
            get { return _expiryTime; }
            set { SetProperty(ref _expiryTime, value); }
        }
        public string CreateTime { get; set; }
        public DelegateCommand SaveCommand { get; set; }

        #endregion
        public AddStockViewModel(SGoods goods)
        {
            _editGoods = goods;
            InitDatas();
            SaveCommand = new DelegateCommand(OnSave);
        }

        /// <summary>
        /// 初始化Suppliers数据和SupplierCat数据
        /// </summary>
        private void InitDatas()
        {
            LoadingVisibility = Visibility.Visible;
            Contact = "-";
            Phone = "-";
            GoodsName = _editGoods.Name;
            // CreateTime is only a display string for today; OnSave sends today's timestamp
            // separately and does not use this text.
            CreateTime = DateTimeConverer.DateTimeToString(DateTime.Today);
            ExpiryTime = DateTime.Today;
            GoodsAmountVisibility = Visibility.Collapsed;
            GoodsCostWarnVisibility = Visibility.Collapsed;
            SupplierCatWarnVisibility = Visibility.Collapsed;
            SupplierWarnVisibility = Visibility.Collapsed;
            // Until a category is chosen the supplier list holds only the add entry, so the user
            // can create a supplier before any category loads.
            Suppliers = new ObservableCollection<Supplier>();
            Suppliers.Add(new Models.Stock.Supplier { SupplierName = "＋新增供应商", IsAdd = true });
            SupplierCats = new ObservableCollection<SupplierCat>();

            // Categories are loaded here but none is selected, so no suppliers are fetched until
            // the user picks a category.
            Task.Factory.StartNew(() =>
            {
                ObservableCollection<SupplierCat> supplierCats = new ObservableCollection<SupplierCat>(
               DomainDataHelper.GetCategories(ESpecType.Supplier).Select(c => new SupplierCat { Name = c.Name, Id = c.Id }));
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    SupplierCats = supplierCats;
                    LoadingVisibility = Visibility.Collapsed;
                }));
            });
        }
        /// <summary>
        /// 保存入库信息
        /// </summary>
        private void OnSave()
        {
            // The post runs on the calling thread once validation passes. CheckParameters ensures
            // that both supplier selections are non-null before their Ids are read.
            if (CheckParameters())
            {
                // Money values are converted with DbDecimalConverter.ToDbData. Expiry and creation
                // are sent as Unix timestamps, and creation is always today's date.
                SStorageModel storageModel = new SStorageModel()
                {
                    CommodityId = _editGoods.Id,
                    Count = GoodsAmount,
                    Price = DbDecimalConverter.ToDbData(GoodsCost),
                    Total = DbDecimalConverter.ToDbData(SumCost),
                    AlreadyPaid = DbDecimalConverter.ToDbData(PaidMoney),
                    Arrears = DbDecimalConverter.ToDbData(Arrears),
                    SupplierType = SelectedSupplierCat.Id,
                    SupplierId = SelectedSupplier.Id,
                    ExpiryTime = DateTimeConverer.DateTimeToUnixTimestamp(ExpiryTime),
                    CreateTime = DateTimeConverer.DateTimeToUnixTimestamp(DateTime.Today)
                };
                Dictionary<string, string> rdata = new Dictionary<string, string>()
                {
                    {"storeCode",StoreInfoSetting.StoreCode},
                    {"s",JsonSerializerHelper.SerializerToJson(storageModel)}
                };
                var result = StandApi.SinglePost<Result>("mod-store-warehouse.saveStorage", rdata);
                // Success closes the dialog through DialogResult. A service error shows ErrMsg and
                // a null reply shows a fixed failure message, and both leave the dialog open.
                if (result != null && result.Data != null)
                {
                    if (result.Data.ErrCode == 0)
                    {
                        DialogResult = true;
                    }
                    else
                    {
                        new MessageTipWindow(result.Data.ErrMsg).ShowDialog();
                    }
                }
                else
                {
                    new MessageTipWindow("入库失败").ShowDialog();
                }
            }
        }
        private bool CheckParameters()
        {
            // All warnings are hidden first. The checks then run in the order amount, cost,
            // category, supplier and stop at the first failure, so at most one warning shows at a
            // time.
            GoodsAmountVisibility = Visibility.Collapsed;
            GoodsCostWarnVisibility = Visibility.Collapsed;
            SupplierCatWarnVisibility = Visibility.Collapsed;
            SupplierWarnVisibility = Visibility.Collapsed;

            // Zero or negative amounts and costs are rejected, while a paid amount of zero is
            // accepted.
            if (GoodsAmount <= 0)
            {
                GoodsAmountVisibility = Visibility.Visible;
                return false;
            }
            else if (GoodsCost <= 0)
            {
                GoodsCostWarnVisibility = Visibility.Visible;
                return false;
            }
            else if (SelectedSupplierCat == null)
            {
                SupplierCatWarnVisibility = Visibility.Visible;
                return false;
            }
            else if (SelectedSupplier == null)
            {
                SupplierWarnVisibility = Visibility.Visible;
                return false;
            }
            return true;
        }
    }
}
