/*
 * Backs the supplier list screen: a category filter, a search box, and commands to add, edit,
 * delete and view the supply details of a supplier. Loads and searches run on worker threads and
 * apply their results through the UI dispatcher. Each one takes a new value of _searchVersion, and
 * a reply is dropped unless its value is still current, so overlapping requests cannot overwrite
 * newer results. Changing the selected category starts a search. Closing any child dialog triggers
 * a full reload.
 */
using CallaLio.Client.Commons.Settings;
using CallaLio.Client.Controls.Windows;
using CallaLio.Client.Models.Stock;
using CallaLio.Client.ViewModels.Common;
using CallaLio.Service;
using CallaLio.Service.AutoGen.Obravan;
using CallaLio.Service.AutoGen.Prod;
using CallaLio.Client.Views.Stock;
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

    public class SupplierManagerViewModel : CallaLio.Client.Bases.BindableBase
    {
        #region Constructors
        public SupplierManagerViewModel()
        {
            LoadDatas();
            InitCommands();
        }

        private void LoadDatas()
        {
            // A full reload clears the search text and shows the loading indicator. It also takes
            // a new version, so any search still running is discarded when it returns.
            this.LoadingVisibility = Visibility.Visible;
            this.NoSupplierWarnVisibility = Visibility.Collapsed;
            this.SearchCondition = string.Empty;
            var version = ++_searchVersion;
            Task.Factory.StartNew(() =>
            {
                // Passing 0 with an empty condition fetches suppliers without a category filter,
                // matching the "all" entry that becomes selected below.
                var suppliers = DomainDataHelper.GetSuppliers(0, string.Empty);
                var sCategories = new ObservableCollection<SupplierCat>(DomainDataHelper.GetCategories(ESpecType.Supplier).Select(
                    c => new SupplierCat { Name = c.Name, Id = c.Id }));
                // The "all" entry is inserted at index 0 with no Id set, so FirstOrDefault selects
                // it and its Id keeps the type's default value.
                sCategories.Insert(0, new SupplierCat { Name = "全部" });
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    if (version != _searchVersion)
                    {
                        return;
                    }
                    this.Suppliers = suppliers;
                    this.SupplierCats = sCategories;
                    // The field is written directly and the change is raised by hand because the
                    // property setter would start a second search. The suppliers just fetched
                    // already belong to this selection.
                    _selectedSupplierCat = sCategories.FirstOrDefault();
                    OnPropertyChanged("SelectedSupplierCat");
                    // An empty result shows the placeholder text instead of a blank grid.
                    this.NoSupplierWarnVisibility = this.Suppliers.Any() ? Visibility.Collapsed : Visibility.Visible;
                    this.LoadingVisibility = Visibility.Collapsed;
                }));
            });
        }

        private void InitCommands()
        {
            this.SearchSuppliersCommand = new DelegateCommand(OnSearchSuppliers);
            this.AddSupplierCommand = new DelegateCommand(OnAddSupplier);
            this.EditSupplierCommand = new DelegateCommand<Supplier>(OnEditSupplier);
            this.DeleteSupplierCommand = new DelegateCommand<Supplier>(OnDeleteSupplier);
            this.SearchSupplyDetailCommand = new DelegateCommand<Supplier>(OnSearchSupplyDetail);
        }
        #endregion

        #region Properties
        /// <summary>
        ///  加载指示状态
        /// </summary>
        private Visibility _loadingVisibility;
        public Visibility LoadingVisibility
        {
            get { return this._loadingVisibility; }
            set { this.SetProperty(ref this._loadingVisibility, value); }
        }
        /// <summary>
        /// 搜索文本
        /// </summary>
        private string _searchCondition;
        public string SearchCondition
        {
            get { return this._searchCondition; }
            set { this.SetProperty(ref this._searchCondition, value); }
        }
        /// <summary>
        /// 供应商列表
        /// </summary>
        private ObservableCollection<Supplier> _suppliers;
        public ObservableCollection<Supplier> Suppliers
        {
            get { return this._suppliers; }
            set { this.SetProperty(ref this._suppliers, value); }
        }
        /// <summary>
        /// Raised on every load or search of Suppliers so that a reply of an earlier one is
        /// dropped.
        /// </summary>
        private int _searchVersion;
        /// <summary>
        /// 供应商类型
        /// </summary>
        private ObservableCollection<SupplierCat> _supplierCats;
        public ObservableCollection<SupplierCat> SupplierCats
        {
            get { return this._supplierCats; }
            set { this.SetProperty(ref this._supplierCats, value); }
        }
        /// <summary>
        /// 所选供应商类型
        /// </summary>
        private SupplierCat _selectedSupplierCat;
        /// <summary>
        /// Selecting a category always clears the search text and searches again. A null selection
        /// only updates the field.
        /// </summary>
        public SupplierCat SelectedSupplierCat
        {
            get { return this._selectedSupplierCat; }
            set
            {
                this.SetProperty(ref this._selectedSupplierCat, value);
                if (value != null)
                {
                    SearchCondition = string.Empty;
                    SearchSuppliers();
                }
            }
        }
        /// <summary>
        /// 没有供应商时显示暗文字提示
        /// </summary>
        private Visibility _noSupplierWarnVisibility;
        public Visibility NoSupplierWarnVisibility
        {
            get { return this._noSupplierWarnVisibility; }
            set { this.SetProperty(ref this._noSupplierWarnVisibility, value); }
        }
        #endregion

        #region  Commands
        /// <summary>
        /// 搜索供应商
        /// </summary>
        public DelegateCommand SearchSuppliersCommand { get; set; }
        /// <summary>
        /// 新增供应商
        /// </summary>
        public DelegateCommand AddSupplierCommand { get; set; }
        /// <summary>
        /// 查看明细
        /// </summary>
        public DelegateCommand<Supplier> SearchSupplyDetailCommand { get; set; }
        /// <summary>
        /// 删除供应商
        /// </summary>
        public DelegateCommand<Supplier> DeleteSupplierCommand { get; set; }
        /// <summary>
        /// 编辑供应商
        /// </summary>
        public DelegateCommand<Supplier> EditSupplierCommand { get; set; }
        /// <summary>
        /// 执行搜索
        /// </summary>
        private void OnSearchSuppliers()
        {
            SearchSuppliers();
        }
        /// <summary>
        /// 执行新增操作
        /// </summary>
        private void OnAddSupplier()
        {
            // ShowDialog blocks until the detail window closes. The result is ignored, and the
            // list is reloaded whether the user saved or cancelled.
            var dialog = new SupplierDetailWindow(null).ShowDialog();
            LoadDatas();

        }
        /// <summary>
        ///  编辑供应商
        /// </summary>
        /// <param name="supplier"></param>
        private void OnEditSupplier(Supplier supplier)
        {
            if (supplier != null)
            {
                var dialog = new SupplierDetailWindow(supplier).ShowDialog();
                LoadDatas();
            }
        }
        /// <summary>
        /// 删除供应商
        /// </summary>
        /// <param name="supplier"></param>
        private void OnDeleteSupplier(Supplier supplier)
        {
            if (supplier != null)
            {
                // The confirmation must return true. Any other result leaves the supplier in
                // place.
                var dialog = new ConfirmTipWindow("确认删除该供应商？", true, 360, 150).ShowDialog();
                if (dialog.HasValue && dialog.Value)
                {
                    var postParams = new Dictionary<string, string>
                    {
                        {"storeCode",StoreInfoSetting.StoreCode},
                        {"id",supplier.Id.ToString()}
                    };

                    // The delete post is synchronous on the UI thread. A null response shows the
                    // generic failure message, while a nonzero ErrCode shows the server's ErrMsg.
                    var resp = StandApi.SinglePost<Result>("mod-store-warehouse.deleteSupplier", postParams);
                    if (resp != null && resp.Data != null)
                    {
                        if (resp.Data.ErrCode == 0)
                        {
                            new MessageTipWindow("删除成功").ShowDialog();
                            SearchCondition = string.Empty;
                            // Assigning the first category also triggers a search through the
                            // setter, and SearchSuppliers then runs another. Each call takes a new
                            // version, so only the later reply is applied.
                            this.SelectedSupplierCat = this.SupplierCats.FirstOrDefault();
                            SearchSuppliers();
                        }
                        else
                        {
                            new MessageTipWindow(resp.Data.ErrMsg).ShowDialog();
                        }
                    }
                    else
                    {
                        new MessageTipWindow("删除失败").ShowDialog();
                    }
                }
            }


        }
        /// <summary>
        /// 查看明细
        /// </summary>
        /// <param name="supplier"></param>
        private void OnSearchSupplyDetail(Supplier supplier)
        {
            if (supplier != null)
            {
                // The detail window can settle arrears, so the list is reloaded once it closes.
                var dialog = new SupplyDetailsWindow(supplier).ShowDialog();
                LoadDatas();
            }
        }

        /// <summary>
        /// 根据条件查找供应商
        /// </summary>
        private void SearchSuppliers()
        {
            this.LoadingVisibility = Visibility.Visible;
            // The version is taken on the UI thread before the task starts. Comparing it inside
            // the dispatcher callback tells whether a newer load or search began meanwhile.
            var version = ++_searchVersion;
            Task.Factory.StartNew(() =>
            {
                // SelectedSupplierCat and SearchCondition are read when the task runs, not when
                // the search was requested.
                var suppliers = DomainDataHelper.GetSuppliers(this.SelectedSupplierCat.Id, SearchCondition);
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    if (version != _searchVersion)
                    {
                        return;
                    }
                    // Overlapping searches can finish in any order; only the newest one is shown.
                    this.Suppliers = suppliers;
                    this.NoSupplierWarnVisibility = this.Suppliers.Any() ? Visibility.Collapsed : Visibility.Visible;
                    this.LoadingVisibility = Visibility.Collapsed;
                }));
            });
        }
        #endregion
    }

}
