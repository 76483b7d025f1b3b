/*
 * Lists stock-check records for the current store between StartTime and EndTime, fetched from the
 * warehouse service's material-check endpoint on a background task and published through the WPF
 * dispatcher. Each date change keeps StartTime no later than EndTime and starts a new search. A
 * version counter lets only the newest search's reply reach the bound list. The add command opens
 * a dialog and reloads when it returns true; the details command opens a window for the chosen
 * record.
 */
using CallaLio.Client.Bases;
using CallaLio.Client.Commons.Settings;
using CallaLio.Client.Commons.Utils.Date;
using CallaLio.Client.Commons.Utils.Serializer;
using CallaLio.Client.Models.Stock;
using CallaLio.Client.ViewModels.Common;
using CallaLio.Client.Views.Stock;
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

   public class InventoryViewModel : BindableBase
    {
        private Visibility _loadingVisibility;
        private DateTime _startTime;
        private DateTime _endTime;
        private ObservableCollection<Inventory> _inventories;
        private Visibility _noDataWarnVisibility;
        /// <summary>
        /// Raised on every fresh search so that a reply of an earlier search is dropped.
        /// </summary>
        private int _searchVersion;
        public Visibility LoadingVisibility
        {
            get { return _loadingVisibility; }
            set { SetProperty(ref _loadingVisibility, value); }
        }

        public DateTime StartTime
        {
            get { return _startTime; }
            set
            {
                // The value is stored before the comparison, so the EndTime setter, which checks
                // against StartTime, sees the new start and doesn't push it back. For example,
                // moving the start to the 10th while the end is on the 5th sets the end to the
                // 10th (which searches), and then this setter searches as well.
                SetProperty(ref _startTime, value);
                if (value > EndTime)
                {
                    EndTime = value;
                }
                SearchInventories();
            }
        }
        public DateTime EndTime
        {
            get { return _endTime; }
            set
            {
                // Mirrors StartTime: an end earlier than the start pulls the start down to it.
                // Both setters then search, and only the later search's reply is applied.
                SetProperty(ref _endTime, value);
                if (value < StartTime)
                {
                    StartTime = value;
                }
                SearchInventories();
            }
        }

        public ObservableCollection<Inventory> Inventories
        {
            get { return _inventories; }
            set { SetProperty(ref _inventories, value); }
        }
        public Visibility NoDataWarnVisibility
        {
            get { return _noDataWarnVisibility; }
            set { SetProperty(ref _noDataWarnVisibility, value); }
        }
        public DelegateCommand AddInventoryCommand { get; set; }

        public DelegateCommand<Inventory> SearchDetailsCommand { get; set; } 


        public InventoryViewModel()
        {
            // The first StartTime set is later than the default EndTime (DateTime.MinValue), so it
            // also sets EndTime. Together with the next line and the explicit call, several
            // searches start here, and the version counter keeps only the last reply.
            StartTime = DateTime.Now;
            EndTime = DateTime.Now;
            SearchInventories();

            AddInventoryCommand = new DelegateCommand(OnAddInventory);
            SearchDetailsCommand = new DelegateCommand<Inventory>(OnSearchDetails);
        }

        /// <summary>
        /// Each call starts a new request; no paging state is kept between calls.
        /// </summary>
        private void SearchInventories()
        {
            LoadingVisibility = Visibility.Visible;
            var inventories = new ObservableCollection<Inventory>();
            // Taken on the calling thread. StartTime and EndTime are read later, when the task
            // runs, so a reply reflects the dates as they are at that moment.
            var version = ++_searchVersion;
            Task.Factory.StartNew(
                () =>
                    {
                        // Start and end go through DateTimeToZero and DateTimeToMidnight and then
                        // ToString. The name filter is empty, and paging Begin 0 to Over
                        // int.MaxValue returns the whole range in one page.
                        var workParms = new Dictionary<string, string>()
                                            {
                                                {"storeCode", StoreInfoSetting.StoreCode},
                                                {"startDate", StartTime.DateTimeToZero().ToString()},
                                                {"endDate", EndTime.DateTimeToMidnight().ToString()},
                                                {"name", String.Empty},
                                                {"params", JsonSerializerHelper.SerializerToJson(new SPagingParams
                                                                                                 {
                                                                                                     Begin = 0,
                                                                                                     Over = int.MaxValue
                                                                                                 })}
                                            };
                        var requestMsg = StandApi.SinglePost<SPagingResult>("mod-store-warehouse.materialCheckList",
                                                                            workParms);
                        // Rows are read only on ErrCode 0. Otherwise the list is replaced by an
                        // empty one and the no-data warning shows.
                        if (requestMsg != null && requestMsg.Data != null && requestMsg.Data.ErrCode == 0)
                        {
                            var result =
                                JsonSerializerHelper.DeserializeFromJson<List<SMaterialCheckVo>>(requestMsg.Data.Data);
                            foreach (var smaterialCheckVo in result)
                            {
                                // InventoryDate is a Unix timestamp turned into a long display
                                // string. A TypeId of 0 shows a fixed label instead of TypeName,
                                // and InventoryRation passes through
                                // DbDecimalConverter.ToDecimalData into Percent.
                                inventories.Add(new Inventory()
                                                {
                                                    Id = smaterialCheckVo.Id,
                                                    CreateTime =
                                                        DateTimeConverer.UnixTimeStampToDateTime(
                                                            smaterialCheckVo.InventoryDate).DateTimeToLongString(),
                                                    Operator = smaterialCheckVo.Name,
                                                    GoodsCategory =
                                                        smaterialCheckVo.TypeId == 0 ? "全部" : smaterialCheckVo.TypeName,
                                                    Percent =
                                                        DbDecimalConverter.ToDecimalData(
                                                            smaterialCheckVo.InventoryRation)
                                                });
                            }
                        }

                        Application.Current.Dispatcher.BeginInvoke(
                            new Action(
                                () =>
                                    {
                                        // A stale reply returns without touching
                                        // LoadingVisibility, which the newest reply clears.
                                        if (version != _searchVersion)
                                        {
                                            return;
                                        }
                                        Inventories = inventories;
                                        NoDataWarnVisibility = Inventories.Any()
                                                                   ? Visibility.Collapsed
                                                                   : Visibility.Visible;
                                        LoadingVisibility = Visibility.Collapsed;
                                    }));
                    });
        }

        private void OnAddInventory()
        {
            // ShowDialog blocks until the dialog closes. Only a true result reloads; false or null
            // leaves the list as it is.
            var window = new AddInventoryWindow();
            var result = window.ShowDialog();
            if (result!=null&&result.Value)
            {
                SearchInventories();
            }
        }

        private void OnSearchDetails(Inventory inventory)
        {
            // A null parameter is ignored. Otherwise the chosen record is passed to the detail
            // window, which is shown modally.
            if (inventory != null)
            {
                var window = new InventoryDetailWindow(inventory);
                window.ShowDialog();
            }
        }
    }
}
