/*
 * Purchase-line view model that keeps cost figures and supplier choices consistent while the user
 * edits. Changing quantity or unit cost recomputes SumCost and then Arrears. Changing PaidMoney
 * recomputes Arrears alone, so the derived totals stay in step without a separate calculate call.
 * Choosing a supplier category rebuilds Suppliers from AllSuppliers and picks a supplier, so
 * AllSuppliers and SupplierId must be filled in before the category is set. ExpiryTime mirrors
 * itself into the display string DisExpiryTime.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using CallaLio.Client.Bases;
using CallaLio.Client.Commons.Utils.Date;

namespace CallaLio.Client.Models.Stock
{
    /// <summary>
    /// 进货详情信息
    /// </summary>
    public class StockDetail : BindableBase
    {
        /// <summary>
        /// Starts the three supplier collections empty, so a category picked before suppliers are
        /// loaded filters to an empty list instead of reading a null AllSuppliers.
        /// </summary>
        public StockDetail()
        {
            SupplierCats = new ObservableCollection<SupplierCat>();
            AllSuppliers = new ObservableCollection<Supplier>();
            Suppliers = new ObservableCollection<Supplier>();
        }

        /// <summary>
        /// 进货记录Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string GoodsName { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        private int _goodsAmount;
        public int GoodsAmount
        {
            get { return _goodsAmount; }
            set
            {
                SetProperty(ref _goodsAmount, value);
                // SumCost is set before Arrears because Arrears is derived from it; amount 3 at
                // cost 12.345 gives 37.035, which Math.Round on decimal rounds to even as 37.04.
                this.SumCost = Math.Round(value * this.GoodsCost, 2);
                // Arrears is the rounded balance clamped at zero: with SumCost 37.04, a payment of
                // 20 leaves 17.04, while a payment of 40 leaves 0, not -2.96.
                this.Arrears = Math.Round(this.SumCost - this.PaidMoney, 2) < 0 ? 0 : Math.Round(this.SumCost - this.PaidMoney, 2);
            }
        }

        /// <summary>
        /// 进货单价
        /// </summary>
        private decimal _goodsCost;
        public decimal GoodsCost
        {
            get { return _goodsCost; }
            set
            {
                SetProperty(ref _goodsCost, value);
                // Same recomputation as in GoodsAmount, with the new cost multiplied by the
                // current quantity, so either field may be entered first.
                this.SumCost = Math.Round(value * this.GoodsAmount, 2);
                this.Arrears = Math.Round(this.SumCost - this.PaidMoney, 2) < 0 ? 0 : Math.Round(this.SumCost - this.PaidMoney, 2);
            }
        }

        /// <summary>
        /// 订单总额
        /// </summary>
        private decimal _sumCost;
        /// <summary>
        /// Setting SumCost directly only stores it; Arrears is refreshed only by the GoodsAmount,
        /// GoodsCost and PaidMoney setters.
        /// </summary>
        public decimal SumCost
        {
            get { return _sumCost; }
            set
            {
                SetProperty(ref _sumCost, value);
            }
        }

        /// <summary>
        /// 支付金额
        /// </summary>
        private decimal _paidMoney;
        public decimal PaidMoney
        {
            get { return _paidMoney; }
            set
            {
                SetProperty(ref _paidMoney, value);
                // Recomputes only Arrears against the current SumCost; an overpayment yields zero
                // rather than a credit.
                this.Arrears = Math.Round(this.SumCost - value, 2) < 0 ? 0 : Math.Round(this.SumCost - value, 2);
            }
        }

        /// <summary>
        /// 欠账
        /// </summary>
        private decimal _arrears;
        public decimal Arrears
        {
            get { return _arrears; }
            set { SetProperty(ref _arrears, value); }
        }

        /// <summary>
        /// 供应商类别Id
        /// </summary>
        public int SupplierCatId { get; set; }

        /// <summary>
        /// 供应商类别列表
        /// </summary>
        private ObservableCollection<SupplierCat> _supplierCats;
        public ObservableCollection<SupplierCat> SupplierCats
        {
            get { return _supplierCats; }
            set { SetProperty(ref _supplierCats, value); }
        }

        /// <summary>
        /// 选中的供应商类别
        /// </summary>
        private SupplierCat _selectedSupplierCat;
        public SupplierCat SelectedSupplierCat
        {
            get { return _selectedSupplierCat; }
            set
            {
                SetProperty(ref _selectedSupplierCat, value);
                // A null category leaves Suppliers and SelectedSupplier as they were; otherwise
                // Suppliers is replaced with a new filtered collection rather than cleared, so
                // bindings see the property itself change.
                if (value != null)
                {
                    // 改变供应商列表
                    this.Suppliers = new ObservableCollection<Supplier>(this.AllSuppliers.Where(s => s.CategoryId == value.Id));
                    // 改变选中的供应商
                    this.SelectedSupplier = this.Suppliers.FirstOrDefault(s => s.Id == this.SupplierId);
                    // Keeps the supplier whose Id matches SupplierId when it belongs to the new
                    // category; otherwise falls back to that category's first supplier, or null
                    // when it has none.
                    if (this.SelectedSupplier == null)
                    {
                        this.SelectedSupplier = this.Suppliers.FirstOrDefault();
                    }
                }
            }
        }

        /// <summary>
        /// 所有供应商
        /// </summary>
        public ObservableCollection<Supplier> AllSuppliers { get; set; }

        /// <summary>
        /// 选择的供应商的列表
        /// </summary>
        private ObservableCollection<Supplier> _suppliers;
        public ObservableCollection<Supplier> Suppliers
        {
            get { return _suppliers; }
            set { SetProperty(ref _suppliers, value); }
        }

        /// <summary>
        /// 选中的供应商
        /// </summary>
        private Supplier _selectedSupplier;
        public Supplier SelectedSupplier
        {
            get
            {
                return _selectedSupplier;
            }
            set
            {
                // Selecting a supplier does not write back to SupplierId, Contact or Phone.
                SetProperty(ref _selectedSupplier, value);
            }
        }

        /// <summary>
        /// 供应商Id
        /// </summary>
        public int SupplierId { get; set; }

        /// <summary>
        /// 联系人
        /// </summary>
        public string Contact { get; set; }

        /// <summary>
        /// 供应商电话
        /// </summary>
        public string Phone { get; set; }

        /// <summary>
        /// 有效日期
        /// </summary>
        private DateTime _expiryTime;
        public DateTime ExpiryTime
        {
            get { return _expiryTime; }
            set
            {
                SetProperty(ref _expiryTime, value);
                // Any direct edit to DisExpiryTime is overwritten on the next ExpiryTime set.
                this.DisExpiryTime = DateTimeConverer.DateTimeToString(value);
            }
        }

        /// <summary>
        /// 显示的有效日期（字符串，供查看用）
        /// </summary>
        private string _disExpiryTime;
        public string DisExpiryTime
        {
            get { return _disExpiryTime; }
            set { SetProperty(ref _disExpiryTime, value); }
        }

        /// <summary>
        /// 操作时间
        /// </summary>
        public string CreateTime { get; set; }

        /// <summary>
        /// 查看模式下的可见性
        /// </summary>
        private Visibility _showVisibility;
        /// <summary>
        /// Neither visibility is set in the constructor, so both start as Visible, the zero value
        /// of the Visibility enum, until a caller switches one.
        /// </summary>
        public Visibility ShowVisibility
        {
            get { return _showVisibility; }
            set { SetProperty(ref _showVisibility, value); }
        }

        /// <summary>
        /// 编辑模式下的可见性
        /// </summary>
        private Visibility _editVisibility;
        public Visibility EditVisibility
        {
            get { return _editVisibility; }
            set { SetProperty(ref _editVisibility, value); }
        }
    }
}
