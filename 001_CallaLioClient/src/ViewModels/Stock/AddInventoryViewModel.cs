/*
 * Drives a stock-check dialog. On construction it loads goods categories, headed by an "all" entry
 * with Id 0, and four fixed percentage choices, then fetches the current check list from the
 * store-warehouse service. Service calls run on background tasks, and their results are applied on
 * the UI dispatcher, with LoadingVisibility shown while work is pending. Once both a goods
 * category and a percentage are selected, changing either one repeats the query, and a version
 * counter keeps only the latest reply. SaveCommand sends every row back with its counted amounts
 * and sets DialogResult to true on success.
 */
using CallaLio.Client.Bases;
using CallaLio.Client.Commons.Settings;
using CallaLio.Client.Commons.Utils.Serializer;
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

    public class AddInventoryViewModel : BindableBase
    {
        private Visibility _loadingVisibility;
        public Visibility LoadingVisibility
        {
            get { return _loadingVisibility; }
            set { SetProperty(ref _loadingVisibility, value); }
        }
        private bool? _dialogResult;
        public bool? DialogResult
        {
            get { return _dialogResult; }
            set { SetProperty(ref _dialogResult, value); }
        }
        public DelegateCommand SaveCommand { get; set; }
        private ObservableCollection<GoodsCat> _goodsCats;
        public ObservableCollection<GoodsCat> GoodsCats
        {
            get { return _goodsCats; }
            set
            {
                SetProperty(ref _goodsCats, value);
            }
        }
        private GoodsCat _selectedGoodsCat;
        public GoodsCat SelectedGoodsCat
        {
            get { return _selectedGoodsCat; }
            set
            {
                SetProperty(ref _selectedGoodsCat, value);
                // A new query starts only when both selections are set, so in LoadDatas the first
                // assignment, made while SelectedPercent is still null, does not query but the
                // second one does.
                if (value != null && SelectedPercent != null)
                {
                    OnSearchInventories();
                }
            }
        }

        private ObservableCollection<Category> _percents;
        public ObservableCollection<Category> Percents
        {
            get { return _percents; }
            set
            {
                SetProperty(ref _percents, value);
            }
        }
        private Category _selectedPercent;
        public Category SelectedPercent
        {
            get { return _selectedPercent; }
            set
            {
                SetProperty(ref _selectedPercent, value);
                // Together with the check in SelectedGoodsCat, any change made once both are set
                // re-runs the search; SearchInventories reads the new value when it builds the
                // request.
                if (value != null && SelectedGoodsCat != null)
                {
                    OnSearchInventories();
                }
            }
        }

        private ObservableCollection<InventoryDetail> _inventoryDetails;
        public ObservableCollection<InventoryDetail> InventoryDetails
        {
            get { return _inventoryDetails; }
            set { SetProperty(ref _inventoryDetails, value); }
        }
        private Visibility _noDataWarnVisibility;
        public Visibility NoDataWarnVisibility
        {
            get { return _noDataWarnVisibility; }
            set { SetProperty(ref _noDataWarnVisibility, value); }
        }
        /// <summary>
        /// Raised by each OnSearchInventories call; a reply is applied only if no later search has
        /// started, so a slow reply for an older selection cannot overwrite a newer one.
        /// </summary>
        private int _searchVersion;

        public AddInventoryViewModel()
        {
            LoadDatas();
            SaveCommand = new DelegateCommand(OnSave);
        }
        private void LoadDatas()
        {
            LoadingVisibility = Visibility.Visible;
            // Created up front so that OnSearchInventories can call Clear on it even before the
            // first reply arrives.
            InventoryDetails = new ObservableCollection<InventoryDetail>();
            Task.Factory.StartNew(() =>
            {
                ObservableCollection<GoodsCat> goodsCats = new ObservableCollection<GoodsCat>(
                    DomainDataHelper.GetCategories(ESpecType.Goods).Select(c => new GoodsCat { Name = c.Name, Id = c.Id }));
                // The leading entry with Id 0 is sent as goodsType "0", the same value
                // SearchInventories sends when no category is selected.
                goodsCats.Insert(0, new GoodsCat { Name = "全部", Id = 0 });

                // Each choice's Id is the percentage itself, e.g. 50 for "50%", and that Id is
                // what goes into the proportion field.
                ObservableCollection<Category> percents = new ObservableCollection<Category>()
                {
                    new Category{ Name="100%",Id=100},
                    new Category{ Name="50%",Id=50},
                    new Category{ Name="30%",Id=30},
                    new Category{ Name="10%",Id=10}
                };

                // Runs before any selection exists, so this first query sends goodsType "0" and
                // proportion "0".
                var result = SearchInventories();

                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    GoodsCats = goodsCats;
                    // SelectedGoodsCat is set first and SelectedPercent second, so the second
                    // setter starts OnSearchInventories. The list assigned below from the first
                    // query is then replaced when that newer search replies.
                    SelectedGoodsCat = goodsCats.FirstOrDefault();
                    Percents = percents;
                    SelectedPercent = Percents.FirstOrDefault();

                    LoadingVisibility = Visibility.Collapsed;
                    if (string.IsNullOrWhiteSpace(result.Item1))
                    {
                        InventoryDetails = result.Item2;
                    }
                    else
                    {
                        new MessageTipWindow(result.Item1).ShowDialog();
                    }
                    // The no-data warning follows whichever list is current, including the empty
                    // list kept when the service returned an error.
                    NoDataWarnVisibility = InventoryDetails.Any() ? Visibility.Collapsed : Visibility.Visible;
                }));
            });
        }
        /// <summary>
        /// 查询盘点数据
        /// </summary>
        /// <returns></returns>
        private Tuple<string, ObservableCollection<InventoryDetail>> SearchInventories()
        {
            // A null reply, a missing Data object or a non-zero ErrCode all leave this list empty;
            // only a non-zero ErrCode also fills in the error message.
            ObservableCollection<InventoryDetail> inventoryDetails = new ObservableCollection<InventoryDetail>();

            // Missing selections are sent as "0", and operatorId is "0" for this query, while
            // OnSave sends the logged-in employee id. The paging window from Begin 0 to
            // Int32.MaxValue asks for every record in a single page.
            Dictionary<string, string> dd = new Dictionary<string, string>
                {
                    {"storeCode",StoreInfoSetting.StoreCode},
                    {"goodsType", SelectedGoodsCat==null?"0": SelectedGoodsCat.Id.ToString()},
                    {"proportion", SelectedPercent==null?"0":SelectedPercent.Id.ToString()},
                    {"operatorId", "0"},
                    {"params", JsonSerializerHelper.SerializerToJson(new SPagingParams()
                    {
                         Begin=0,
                         Over=Int32.MaxValue
                    })}
               };
            var result = StandApi.SinglePost<SPagingResult>("mod-store-warehouse.materialCheckCount", dd);
            string errMsg = string.Empty;
            if (result != null && result.Data != null)
            {
                if (result.Data.ErrCode == 0)
                {
                    // Data.Data holds a JSON array of check records, and each record becomes one
                    // row.
                    List<SMaterialCheckInfoVo> list = JsonSerializerHelper.DeserializeFromJson<List<SMaterialCheckInfoVo>>(result.Data.Data);
                    foreach (SMaterialCheckInfoVo checkInfo in list)
                    {
                        // InventoryAmount starts equal to the stock amount, so a row the user
                        // leaves untouched is saved with the counted amount equal to the stocked
                        // amount.
                        inventoryDetails.Add(new InventoryDetail
                        {
                            Id = checkInfo.Id,
                            GoodsCategory = checkInfo.TypeName,
                            GoodsName = checkInfo.GoodsName,
                            Specifications = checkInfo.Bulik,
                            StockAmount = checkInfo.MaterialNumber,
                            InventoryAmount = checkInfo.MaterialNumber,
                            Remark = checkInfo.Note
                        });
                    }
                }
                else
                {
                    errMsg = result.Data.ErrMsg;
                }
            }
            // Item1 is the error message, empty on success or on a null reply, and Item2 holds the
            // rows; callers show a message window only when Item1 is non-blank.
            return new Tuple<string, ObservableCollection<InventoryDetail>>(errMsg, inventoryDetails);
        }
        private void OnSearchInventories()
        {
            LoadingVisibility = Visibility.Visible;
            // The visible list is emptied at once so that rows for the previous selection are not
            // shown while the new query runs.
            InventoryDetails.Clear();
            // The captured version lets the dispatcher callback below tell whether a newer search
            // started in the meantime.
            int version = ++_searchVersion;
            Task.Factory.StartNew(() =>
            {
                var result = SearchInventories();
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    // A stale reply returns without touching LoadingVisibility and leaves the
                    // indicator to the newer search.
                    if (version != _searchVersion)
                    {
                        return;
                    }
                    LoadingVisibility = Visibility.Collapsed;
                    if (string.IsNullOrWhiteSpace(result.Item1))
                    {
                        InventoryDetails = result.Item2;
                    }
                    else
                    {
                        new MessageTipWindow(result.Item1).ShowDialog();
                    }
                    NoDataWarnVisibility = InventoryDetails.Any() ? Visibility.Collapsed : Visibility.Visible;
                }));
            });
        }

        /// <summary>
        /// 保存盘点
        /// </summary>
        private void OnSave()
        {
            // The indicator stays visible until the reply is processed; the rows are read from the
            // bound collection on the background task.
            LoadingVisibility = Visibility.Visible;
            Task.Factory.StartNew(() =>
            {
                List<SMaterialCheckInfoVo> infoVoList = new List<SMaterialCheckInfoVo>();
                foreach (InventoryDetail detail in InventoryDetails)
                {
                    infoVoList.Add(new SMaterialCheckInfoVo
                    {
                        Id = detail.Id,
                        GoodsName = detail.GoodsName,
                        GoodsType = detail.GoodsCategory,
                        Bulik = detail.Specifications,
                        MaterialNumber = detail.StockAmount,
                        InventoryNumber = detail.InventoryAmount,
                        LossProfitNumber = detail.ProLossAmount,
                        Note = detail.Remark
                    });
                }
                // Here the percentage goes through DbDecimalConverter.ToDbData, whereas
                // SearchInventories sends the raw Id. operatorId carries the logged-in employee
                // id, and the rows go as a JSON array under infoVoList.
                Dictionary<string, string> dd = new Dictionary<string, string>
                {
                    {"storeCode",StoreInfoSetting.StoreCode},
                    {"goodsType", SelectedGoodsCat==null?"0": SelectedGoodsCat.Id.ToString()},
                    {"proportion", SelectedPercent==null?"0":DbDecimalConverter.ToDbData(SelectedPercent.Id).ToString()},
                    {"operatorId", StoreInfoSetting.LoginEmpId.ToString()},
                    {"infoVoList", JsonSerializerHelper.SerializerToJson(infoVoList)}
               };

                var result = StandApi.SinglePost<Result>("mod-store-warehouse.saveMaterialCheckInfo", dd);
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    LoadingVisibility = Visibility.Collapsed;
                    // Success closes the dialog through DialogResult. A service error shows ErrMsg
                    // and a null reply shows a fixed failure message, and both leave the dialog
                    // open.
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
                        new MessageTipWindow("保存失败").ShowDialog();
                    }
                }));
            });
        }
    }
}
