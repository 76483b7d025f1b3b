/*
 * Shows a supplier's supply records and lets the user settle the arrears of one record. The
 * constructor titles the window from the supplier and starts a background load. That load posts to
 * the service, maps each record to a display row, and applies the rows and placeholder visibility
 * through the UI dispatcher. A successful settlement reloads the rows.
 */
using CallaLio.Client.Commons.Settings;
using CallaLio.Client.Commons.Utils.Date;
using CallaLio.Client.Controls.Windows;
using CallaLio.Client.Models.Stock;
using CallaLio.Client.ViewModels.Common;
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

    public class SupplyDetailsViewModel : CallaLio.Client.Bases.BindableBase
    {
        #region Constructors
        private Supplier _supplier;
        /// <summary>
        /// The supplier must be non-null: its name, phone and Id are read here and again in
        /// LoadDatas.
        /// </summary>
        public SupplyDetailsViewModel(Supplier supplier)
        {
            _supplier = supplier;
            this.Title = string.Format("{0}({1})", supplier.SupplierName, supplier.Phone);
            LoadDatas(supplier);
            this.PayArrearsCommand = new DelegateCommand<SupplyDetail>(OnPayArrears);
        }

        /// <summary>
        /// 加载明细数据
        /// </summary>
        /// <param name="supplier"></param>
        private void LoadDatas(Supplier supplier)
        {
            // The placeholder is hidden while loading, so it appears only after an empty result
            // arrives.
            this.LoadingVisibility = Visibility.Visible;
            this.NoDeatilWarnVisibility = Visibility.Collapsed;
            Task.Factory.StartNew(() =>
            {
                // The list starts empty, so a null response or null Data yields no rows and the
                // no-detail placeholder is shown instead of an error.
                var details = new ObservableCollection<SupplyDetail>();
                var postParams = new Dictionary<string, string>
                {
                    {"storeCode",StoreInfoSetting.StoreCode},
                    {"id",supplier.Id.ToString()}
                };

                var resp = StandApi.SinglePost<List<SStorageModel>>("mod-store-warehouse.getSupplierDetailedList", postParams);

                if (resp != null && resp.Data != null)
                {
                    foreach (var item in resp.Data)
                    {
                        // CreateTime is a Unix timestamp, converted to a DateTime and then
                        // formatted. Money fields pass through DbDecimalConverter, while IsOwed
                        // tests the raw Arrears value, so a record with arrears of 0 is not marked
                        // owed.
                        details.Add(
                            new SupplyDetail
                            {
                                Id = item.Id,
                                OrderTime = DateTimeConverer.DateTimeToString(DateTimeConverer.UnixTimeStampToDateTime(item.CreateTime)),
                                GoodsName = item.ProductName,
                                UnitPrice = DbDecimalConverter.ToDecimalData(item.Price),
                                Amount = item.Count,
                                OrderCost = DbDecimalConverter.ToDecimalData(item.Total),
                                PayMoney = DbDecimalConverter.ToDecimalData(item.AlreadyPaid),
                                Arrears = DbDecimalConverter.ToDecimalData(item.Arrears),
                                IsOwed = item.Arrears > 0
                            });
                    }
                }

                // Rows and visibilities are assigned on the UI dispatcher because the bound view
                // observes them there.
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        this.SupplyDetails = details;
                        this.LoadingVisibility = Visibility.Collapsed;
                        this.NoDeatilWarnVisibility = this.SupplyDetails.Any() ? Visibility.Collapsed : Visibility.Visible;
                    }));
            });

        }
        #endregion

        #region Properties
        /// <summary>
        /// 查找指示状态
        /// </summary>
        private Visibility _loadingVisibility;
        public Visibility LoadingVisibility
        {
            get { return this._loadingVisibility; }
            set { this.SetProperty(ref this._loadingVisibility, value); }
        }
        /// <summary>
        /// 供应商明细
        /// </summary>
        private ObservableCollection<SupplyDetail> _supplyDetails;
        private Visibility _noDetailWarnVisibility;

        public ObservableCollection<SupplyDetail> SupplyDetails
        {
            get { return this._supplyDetails; }
            set { this.SetProperty(ref this._supplyDetails, value); }
        }
        /// <summary>
        /// 未找到明细时显示文本提示
        /// </summary>
        public Visibility NoDeatilWarnVisibility
        {
            get { return this._noDetailWarnVisibility; }
            set { this.SetProperty(ref this._noDetailWarnVisibility, value); }
        }
        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; }
        #endregion

        #region Commands
        /// <summary>
        /// 销欠款
        /// </summary>
        public DelegateCommand<SupplyDetail> PayArrearsCommand { get; set; }

        /// <summary>
        /// 销欠款操作
        /// </summary>
        /// <param name="detail"></param>
        private void OnPayArrears(SupplyDetail detail)
        {
            // Settlement is a synchronous post on the UI thread. It runs only for a non-null row
            // and after a true confirmation.
            if (detail != null)
            {
                var dialog = new ConfirmTipWindow("是否销欠款", true, 360, 150).ShowDialog();
                if (dialog.HasValue && dialog.Value)
                {
                    var postParams = new Dictionary<string, string>
                    {
                        {"storeCode",StoreInfoSetting.StoreCode},
                        {"id",detail.Id.ToString()}
                    };

                    var resp = StandApi.SinglePost<Result>("mod-store-warehouse.updateSupplierArrears", postParams);
                    if (resp != null && resp.Data != null)
                    {
                        // A nonzero ErrCode shows the server's ErrMsg and keeps the current rows.
                        // ErrCode zero reloads them from the server so the paid and owed values
                        // refresh.
                        if (resp.Data.ErrCode != 0)
                        {
                            new MessageTipWindow(resp.Data.ErrMsg).ShowDialog();
                        }
                        else
                        {
                            new MessageTipWindow("销款成功").ShowDialog();
                            LoadDatas(_supplier);
                        }
                    }
                    else
                    {
                        new MessageTipWindow("销款失败").ShowDialog();
                    }
                }
            }
        }
        #endregion
    }
}
