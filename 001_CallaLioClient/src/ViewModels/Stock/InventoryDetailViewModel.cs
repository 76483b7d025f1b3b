/*
 * Loads the rows of one stock-check record, passed in as an Inventory, from the warehouse
 * service's material-check-info endpoint on a background task. The rows are published through the
 * WPF dispatcher. The constructor stores the record and starts the only load, and nothing here
 * reloads later. A null record is sent as id "0".
 */
using CallaLio.Client.Bases;
using CallaLio.Client.Commons.Settings;
using CallaLio.Client.Commons.Utils.Serializer;
using CallaLio.Client.Models.Stock;
using CallaLio.Client.ViewModels.Common;
using CallaLio.Service;
using CallaLio.Service.AutoGen.Obravan;
using CallaLio.Service.AutoGen.Prod;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace CallaLio.Client.ViewModels.Stock
{

  public  class InventoryDetailViewModel : BindableBase
    {
        private Visibility _loadingVisibility;
        private ObservableCollection<InventoryDetail> _inventoryDetails;
        private Visibility _noDataWarnVisibility;
        public Visibility LoadingVisibility
        {
            get { return _loadingVisibility; }
            set { SetProperty(ref _loadingVisibility, value); }
        }
        public ObservableCollection<InventoryDetail> InventoryDetails
        {
            get { return _inventoryDetails; }
            set { SetProperty(ref _inventoryDetails, value); }
        }
        public Visibility NoDataWarnVisibility
        {
            get { return _noDataWarnVisibility; }
            set { SetProperty(ref _noDataWarnVisibility, value); }
        }


        /// <summary>
        /// Read inside the background task when the request is built. It is set before
        /// SearchInventories runs in the constructor.
        /// </summary>
        public Inventory SearchInventory { get; set; }


        public InventoryDetailViewModel(Inventory inventory)
        {
            SearchInventory = inventory;
            SearchInventories();
        }


        /// <summary>
        /// LoadingVisibility is shown on the calling thread and cleared only once the reply has
        /// been applied on the UI thread.
        /// </summary>
        private void SearchInventories()
        {
            LoadingVisibility = Visibility.Visible;
            // Created before the task and filled only by it. It reaches InventoryDetails after
            // filling is complete, so the bound list never changes while it is displayed.
            var details = new ObservableCollection<InventoryDetail>();
            Task.Factory.StartNew(
                () =>
                    {
                        // Paging Begin 0 and Over int.MaxValue ask for every row in one page, sent
                        // as JSON under the key "params".
                        var workParms = new Dictionary<string, string>()
                                            {
                                                {"storeCode", StoreInfoSetting.StoreCode},
                                                {"id", SearchInventory != null ? SearchInventory.Id.ToString() : "0"},
                                                {"params",JsonSerializerHelper.SerializerToJson( new SPagingParams
                                                                                                 {
                                                                                                     Begin = 0,
                                                                                                     Over = int.MaxValue
                                                                                                 })}
                                            };
                        var requestMsg = StandApi.SinglePost<SPagingResult>("mod-store-warehouse.materialCheckInfoList",
                                                                            workParms);
                        // Rows are read only when ErrCode is 0. Any other outcome, or a null
                        // reply, leaves details empty, and the view then shows the no-data
                        // warning.
                        if (requestMsg != null && requestMsg.Data != null && requestMsg.Data.ErrCode == 0)
                        {
                            var result =
                                JsonSerializerHelper.DeserializeFromJson<List<SMaterialCheckInfoVo>>(
                                    requestMsg.Data.Data);
                            foreach (var smaterialCheckInfoVo in result)
                            {
                                // MaterialNumber goes to StockAmount, InventoryNumber to
                                // InventoryAmount and LossProfitNumber to ProLossAmount. A null,
                                // empty or whitespace Note is shown as "-".
                                details.Add(new InventoryDetail()
                                                {
                                                    Id = smaterialCheckInfoVo.Id,
                                                    GoodsCategory = smaterialCheckInfoVo.TypeName,
                                                    GoodsName = smaterialCheckInfoVo.GoodsName,
                                                    Specifications = smaterialCheckInfoVo.Bulik,
                                                    StockAmount = smaterialCheckInfoVo.MaterialNumber,
                                                    InventoryAmount = smaterialCheckInfoVo.InventoryNumber,
                                                    ProLossAmount = smaterialCheckInfoVo.LossProfitNumber,
                                                    Remark = string.IsNullOrWhiteSpace(smaterialCheckInfoVo.Note)? "-": smaterialCheckInfoVo.Note
                                                });
                            }
                        }

                        Application.Current.Dispatcher.BeginInvoke(
                            new Action(
                                () =>
                                    {
                                        // Runs on the UI thread. The warning is visible exactly
                                        // when the published list has no rows.
                                        InventoryDetails = details;
                                        NoDataWarnVisibility = InventoryDetails.Any()
                                                                   ? Visibility.Collapsed
                                                                   : Visibility.Visible;
                                        LoadingVisibility = Visibility.Collapsed;
                                    }));
                    });
        }
    }
}
