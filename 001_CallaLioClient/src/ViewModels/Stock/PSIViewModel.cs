/*
 * Backs a two-tab stock screen. The first tab lists purchase, sale, requisition and remaining
 * quantities for each goods item, filtered by goods category and name. The second tab lists
 * individual records page by page, filtered by goods category, record type, date range and name,
 * along with summary totals. Setting TabIndex reloads the chosen tab, and picking a category
 * clears the other filters and searches again. Each load sends its web requests from a background
 * task and applies the results through the WPF dispatcher. A version counter for each tab drops
 * replies that a newer load or search has overtaken.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CallaLio.Client.Bases;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Commands;
using CallaLio.Client.Models.Stock;
using System.Collections.ObjectModel;
using CallaLio.Service;
using System.Windows;
using System.Windows.Controls;
using CallaLio.Client.Commons.Settings;
using CallaLio.Client.Commons.Utils.Date;
using CallaLio.Client.ViewModels.Common;
using CallaLio.Client.Views.Stock;

namespace CallaLio.Client.ViewModels.Stock
{
    public class PSIViewModel : BindableBase
    {
        #region Tab Index

        private int _tabIndex;
        /// <summary>
        /// 界面切换Tab Index
        /// </summary>
        public int TabIndex
        {
            get { return _tabIndex; }
            set 
            { 
                // The reload runs every time this setter is called, whether or not SetProperty saw
                // a change. Index 0 reloads the list tab and 1 the detail tab; any other index
                // only stores the value.
                SetProperty<int>(ref _tabIndex, value);
                if (value == 0)
                {
                    LoadPSIDatas();
                }
                else if (value == 1)
                {
                    LoadPSIDetailDatas();
                }
            }
        }

        /// <summary>
        /// Both tabs share this indicator. Each load or search shows it, and only the reply that
        /// passes its version check hides it, so a dropped stale reply leaves it to the newer
        /// request.
        /// </summary>
        private Visibility _loadingVisibility;
        /// <summary>
        /// 加载效果是否可见
        /// </summary>
        public Visibility LoadingVisibility
        {
            get { return _loadingVisibility; }
            set { SetProperty<Visibility>(ref _loadingVisibility, value); }
        }

        #endregion

        #region PSI

        private ObservableCollection<GoodsCat> _pSIGdCats;
        /// <summary>
        /// 物品类别
        /// </summary>
        public ObservableCollection<GoodsCat> PSIGdCats
        {
            get { return _pSIGdCats; }
            set { SetProperty<ObservableCollection<GoodsCat>>(ref _pSIGdCats, value); }
        }

        private GoodsCat _pSISelectedCategory;
        /// <summary>
        /// 当前所选物品类别
        /// </summary>
        public GoodsCat PSISelectedCategory
        {
            get { return _pSISelectedCategory; }
            set 
            { 
                // Null is ignored so that loads can clear the selection without starting a search.
                // A real pick empties the name filter first, so the new search filters by category
                // alone.
                SetProperty<GoodsCat>(ref _pSISelectedCategory, value);
                if (value != null)
                {
                    PSICondition = string.Empty;
                    OnSearchPSIs();
                }
            }
        }

        private string _pSICondition;
        /// <summary>
        /// 查询条件
        /// </summary>
        public string PSICondition
        {
            get { return _pSICondition; }
            set { SetProperty<string>(ref _pSICondition, value); }
        }

        private ObservableCollection<PSI> _pSIs;
        /// <summary>
        /// 物品进销数据列表
        /// </summary>
        public ObservableCollection<PSI> PSIs
        {
            get { return _pSIs; }
            set { SetProperty<ObservableCollection<PSI>>(ref _pSIs, value); }
        }

        /// <summary>
        /// Raised on every load or search of PSIs so that a reply of an earlier one is dropped.
        /// </summary>
        private int _psiSearchVersion;

        private Visibility _noPSIWarnVisibility;
        /// <summary>
        /// 未查询到数据
        /// </summary>
        public Visibility NoPSIWarnVisibility
        {
            get { return _noPSIWarnVisibility; }
            set { SetProperty<Visibility>(ref _noPSIWarnVisibility, value); }
        }

        public DelegateCommand SearchPSIsCommand { get; set; }
        public DelegateCommand SearchPSIDetailDatasCommand { get; set; }
        public DelegateCommand<PSI> SearchPSIDetailsCommand { get; set; }

        /// <summary>
        /// Loads the list tab during construction, so tab 0 has data before TabIndex is ever set.
        /// </summary>
        public PSIViewModel()
        {
            LoadPSIDatas();
            SearchPSIsCommand = new DelegateCommand(OnSearchPSIs);
            SearchPSIDetailDatasCommand = new DelegateCommand(OnSearchPSIDetailDatas);
            SearchPSIDetailsCommand = new DelegateCommand<PSI>(OnSearchPSIDetails);
        }

        private ObservableCollection<GoodsCat> InitGoodsCats()
        {
            // Server goods categories are mapped to GoodsCat, and an entry with Id 0 is put first.
            // The requests also send 0 when nothing is selected, so this first entry and a null
            // selection filter the same way.
            ObservableCollection<GoodsCat> categories = new ObservableCollection<GoodsCat>(DomainDataHelper.GetCategories(Service.AutoGen.Obravan.ESpecType.Goods).Select(c => new GoodsCat { Name = c.Name, Id = c.Id }));
            categories.Insert(0, new GoodsCat { Name = "全部", Id = 0 });
            return categories;
        }

        private void LoadPSIDatas()
        {
            LoadingVisibility = Visibility.Visible;
            // Set to null rather than to the first entry so the setter does not start a second
            // search. This load's request then sends goods type 0 and an empty name.
            PSISelectedCategory = null;
            PSICondition = string.Empty;
            // Taking a new version here makes any reply still in flight from an earlier load or
            // search stale.
            var version = ++_psiSearchVersion;
            Task.Factory.StartNew(() =>
            {
                ObservableCollection<GoodsCat> categories = InitGoodsCats();
                // SearchPSIs reads PSISelectedCategory and PSICondition at this point, after the
                // resets above, so this query is unfiltered.
                ObservableCollection<PSI> psis = SearchPSIs();
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    // A newer load or search has raised the counter since this one began. Its
                    // reply will fill the list, so this one is discarded without touching any
                    // property.
                    if (version != _psiSearchVersion)
                    {
                        return;
                    }
                    PSIGdCats = categories;
                    // The backing field is set directly and the change is raised by hand. The view
                    // then shows the first category without the setter clearing the condition and
                    // searching again.
                    _pSISelectedCategory = PSIGdCats.FirstOrDefault();
                    OnPropertyChanged("PSISelectedCategory");
                    PSIs = psis;
                    // The no-data warning shows only when the reply holds no rows, including when
                    // the request failed.
                    NoPSIWarnVisibility = PSIs.Any() ? Visibility.Collapsed : Visibility.Visible;
                    LoadingVisibility = Visibility.Collapsed;
                }));
            });
        }

        private void SearchPSIsDatas()
        {
            LoadingVisibility = Visibility.Visible;
            // Keeps the current category list and selection, and only refreshes the rows with the
            // current filters.
            var version = ++_psiSearchVersion;
            Task.Factory.StartNew(() =>
            {
                
                ObservableCollection<PSI> psis = SearchPSIs();
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    if (version != _psiSearchVersion)
                    {
                        return;
                    }
                    PSIs = psis;
                    NoPSIWarnVisibility = PSIs.Any() ? Visibility.Collapsed : Visibility.Visible;
                    LoadingVisibility = Visibility.Collapsed;
                }));
            });
        }

        private void OnSearchPSIs()
        {
            SearchPSIsDatas();
        }

        /// <summary>
        /// Runs on the background task. It posts the store code, the name text and a paging block
        /// asking for rows 0 to int.MaxValue, so the whole report comes back in one request, with
        /// the category id under goodsTypes. A null result, null data or a null deserialized list
        /// all yield an empty collection.
        /// </summary>
        private ObservableCollection<PSI> SearchPSIs()
        {
            ObservableCollection<PSI> resDatas = new ObservableCollection<PSI>();//返回结果
            Dictionary<string, string> postDatas = new Dictionary<string, string> 
            {
                {"storeCode", StoreInfoSetting.StoreCode},
                {"name", PSICondition},
                {"params", Commons.Utils.Serializer.JsonSerializerHelper.SerializerToJson(new Service.AutoGen.Prod.SPagingParams
                    {
                        Begin = 0,
                        Over = int.MaxValue,
                        Opt = new Dictionary<string, string> 
                        {
                            {"goodsTypes", PSISelectedCategory == null ? "0" : PSISelectedCategory.Id.ToString()}
                        }
                    })
                }
            };
            var result = StandApi.SinglePost<Service.AutoGen.Prod.SPagingResult>("mod-store-warehouse.purchaseSalesReportList", postDatas);
            if (result != null)
            {
                if (result.Data != null)
                {
                    List<Service.AutoGen.Obravan.SPurchaseSalesReportListVo> psis = Commons.Utils.Serializer.JsonSerializerHelper.DeserializeFromJson<List<Service.AutoGen.Obravan.SPurchaseSalesReportListVo>>(result.Data.Data);
                    if (psis != null)
                    {
                        for (int i = 0; i < psis.Count; i++)
                        {
                            // SortNumber is the 1-based position in the reply, so the first row is
                            // 1 and the tenth is 10.
                            resDatas.Add(new PSI
                            {
                                Id = psis[i].Id,
                                SortNumber = i + 1,
                                CategoryName = psis[i].GoodsType,
                                GoodsName = psis[i].GoodsName,
                                Specifications = psis[i].Spec,
                                PurchaseAmount = psis[i].PurchaseQuantity,
                                SaleAmount = psis[i].SalesQuantity,
                                RequisitionsAmount = psis[i].ApplicationQuantity,
                                RemainAmount = psis[i].SurplusQuantity
                            });
                        }
                    }
                }
            }

            return resDatas;
        }

        private void OnSearchPSIDetails(PSI psi)
        {
            // A null row is ignored. The detail window is modal, so this call returns only once
            // the window is closed.
            if (psi != null)
            {
                PSIDetailWindow win = new PSIDetailWindow(psi);
                win.ShowDialog();
            }
        }
           
        #endregion

        #region PSI Detail

        private ObservableCollection<GoodsCat> _detailGdCats;
        /// <summary>
        /// 物品类别
        /// </summary>
        public ObservableCollection<GoodsCat> DetailGdCats
        {
            get { return _detailGdCats; }
            set { SetProperty<ObservableCollection<GoodsCat>>(ref _detailGdCats, value); }
        }

        private GoodsCat _detailSelectedCategory;
        /// <summary>
        /// 当前所选物品类别
        /// </summary>
        public GoodsCat DetailSelectedCategory
        {
            get { return _detailSelectedCategory; }
            set 
            { 
                // A non-null pick clears the name and both dates, then searches with the new goods
                // category and the current record type.
                SetProperty<GoodsCat>(ref _detailSelectedCategory, value);
                if (value != null)
                { 
                    DetailCondition = string.Empty;
                    // With null values neither date setter adjusts the other, so clearing both
                    // leaves both null.
                    StartTime = null;
                    EndTime = null;
                    OnSearchPSIDetailDatas();
                }
            }
        }

        private ObservableCollection<CallaLio.Client.Models.Stock.PICat> _pICats;
        /// <summary>
        /// 进销类别
        /// </summary>
        public ObservableCollection<CallaLio.Client.Models.Stock.PICat> PICats
        {
            get { return _pICats; }
            set { SetProperty<ObservableCollection<CallaLio.Client.Models.Stock.PICat>>(ref _pICats, value); }
        }

        private CallaLio.Client.Models.Stock.PICat _pISelectedCategory;
        /// <summary>
        /// 当前所选进销类别
        /// </summary>
        public CallaLio.Client.Models.Stock.PICat PISelectedCategory
        {
            get { return _pISelectedCategory; }
            set
            {
                // Same reset as a goods-category pick. The search then uses the new record type
                // together with the current goods category.
                SetProperty<CallaLio.Client.Models.Stock.PICat>(ref _pISelectedCategory, value);
                if (value != null)
                {
                    DetailCondition = string.Empty;
                    StartTime = null;
                    EndTime = null;
                    OnSearchPSIDetailDatas();
                }
            }
        }

        private DateTime? _startTime;
        /// <summary>
        /// 开始日期
        /// </summary>
        public DateTime? StartTime
        {
            get { return _startTime; }
            set
            {
                // The value is stored before the check, so the EndTime setter below already sees
                // this start. A start later than the end, or a start with no end, is copied into
                // EndTime, which keeps StartTime no later than EndTime. Example: end is the 5th
                // and start is set to the 12th. EndTime becomes the 12th; its setter finds the
                // 12th not earlier than the start and stops, so there is no further recursion.
                // Changing a date does not start a search.
                SetProperty<DateTime?>(ref _startTime, value);
                if (value.HasValue)
                {
                    if (!EndTime.HasValue)
                    {
                        EndTime = value;
                    }
                    else
                    {
                        if (value.Value > EndTime.Value)
                        {
                            EndTime = value;
                        }
                    }
                }
               
            }
        }

        private DateTime? _endTime;
        /// <summary>
        /// 结束日期
        /// </summary>
        public DateTime? EndTime
        {
            get { return _endTime; }
            set
            {
                // Mirrors StartTime. Example: start is the 12th and end is set to the 3rd.
                // StartTime becomes the 3rd; its setter finds the 3rd not later than the end and
                // stops.
                SetProperty<DateTime?>(ref _endTime, value);
                if (value.HasValue)
                {
                    if (!StartTime.HasValue)
                    {
                        StartTime = value;
                    }
                    else
                    {
                        if (value.Value < StartTime.Value)
                        {
                            StartTime = value;
                        }
                    }
                }
            }
        }

        private string _detailCondition;
        /// <summary>
        /// 查询条件
        /// </summary>
        public string DetailCondition
        {
            get { return _detailCondition; }
            set { SetProperty<string>(ref _detailCondition, value); }
        }


        private decimal _purchase;
        /// <summary>
        /// 进货
        /// </summary>
        public decimal Purchase
        {
            get { return _purchase; }
            set { SetProperty<decimal>(ref _purchase, value); }
        }

        private decimal _sale;
        /// <summary>
        /// 销售
        /// </summary>
        public decimal Sale
        {
            get { return _sale; }
            set { SetProperty<decimal>(ref _sale, value); }
        }

        private decimal _requesting;
        /// <summary>
        /// 领用
        /// </summary>
        public decimal Requesting
        {
            get { return _requesting; }
            set { SetProperty<decimal>(ref _requesting, value); }
        }

        private decimal _inventoryProfit;
        /// <summary>
        /// 盘盈
        /// </summary>
        public decimal InventoryProfit
        {
            get { return _inventoryProfit; }
            set { SetProperty<decimal>(ref _inventoryProfit, value); }
        }

        private decimal _inventoryLosses;
        /// <summary>
        /// 盘亏
        /// </summary>
        public decimal InventoryLosses
        {
            get { return _inventoryLosses; }
            set { SetProperty<decimal>(ref _inventoryLosses, value); }
        }

        private decimal _ReportLoss;
        /// <summary>
        /// 报损
        /// </summary>
        public decimal ReportLoss
        {
            get { return _ReportLoss; }
            set { SetProperty<decimal>(ref _ReportLoss, value); }
        }

        private ObservableCollection<PSIDetail> _pSIDetails;
        /// <summary>
        /// 物品进销数据列表
        /// </summary>
        public ObservableCollection<PSIDetail> PSIDetails
        {
            get { return _pSIDetails; }
            set { SetProperty<ObservableCollection<PSIDetail>>(ref _pSIDetails, value); }
        }

        private Visibility _noDetailWarnVisibility;
        /// <summary>
        /// 未查询到数据
        /// </summary>
        public Visibility NoDetailWarnVisibility
        {
            get { return _noDetailWarnVisibility; }
            set { SetProperty<Visibility>(ref _noDetailWarnVisibility, value); }
        }

        /// <summary>
        /// Becomes true once a detail request returns an empty page. While true, SearchPSIsDetails
        /// sends no request and returns an empty list. Fresh loads and searches reset it before
        /// querying.
        /// </summary>
        private bool _isLastDetail = false;

        /// <summary>
        /// Raised on every fresh load or search so that pages of an earlier one are dropped.
        /// </summary>
        private int _detailSearchVersion;

        /// <summary>
        /// A fixed list of record types. The selected Id is sent as typeValue, with 0 as the entry
        /// that applies no type filter, the same value sent when nothing is selected.
        /// </summary>
        private ObservableCollection<PICat> InitPICategories()
        {
            ObservableCollection<PICat> categorys = new ObservableCollection<PICat>();
            categorys.Add(new PICat { Name = "全部", Id = 0 });
            categorys.Add(new PICat { Name = "进货", Id = 1 });
            categorys.Add(new PICat { Name = "销售", Id = 2 });
            categorys.Add(new PICat { Name = "员工领用", Id = 3 });
            categorys.Add(new PICat { Name = "盘盈盘亏", Id = 4 });
            categorys.Add(new PICat { Name = "报损", Id = 5 });
            return categorys;
        }

        private void LoadPSIDetailDatas()
        {
            LoadingVisibility = Visibility.Visible;
            // Must be cleared before SearchPSIsDetails runs, or an end reached by an earlier
            // search would suppress this request.
            _isLastDetail = false;
            // Both selections are set to null so their setters skip searching. The request then
            // sends 0 for both types and for both dates, and an empty name.
            DetailSelectedCategory = null;
            PISelectedCategory = null;
            StartTime = null;
            EndTime = null;
            DetailCondition = string.Empty;
            var version = ++_detailSearchVersion;
            Task.Factory.StartNew(() =>
            {
                bool reachedEnd;
                ObservableCollection<GoodsCat> categories = InitGoodsCats();
                ObservableCollection<PSIDetail> details = SearchPSIsDetails(out reachedEnd);
                // The summary is requested with the same filters but without paging, so the totals
                // cover every matching record, not only the first page.
                Service.AutoGen.Obravan.SRecordSummaryVo sumDatas = SearchDetailSumDatas();
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    if (version != _detailSearchVersion)
                    {
                        return;
                    }
                    // The flag is only ever set here, never cleared, because it was reset before
                    // the request started.
                    if (reachedEnd)
                    {
                        _isLastDetail = true;
                    }
                    DetailGdCats = categories;
                    // Set through the backing fields, as in the list tab, so the setters do not
                    // clear filters or search again. PICats is rebuilt on each load, so the type
                    // selection returns to Id 0.
                    _detailSelectedCategory = DetailGdCats.FirstOrDefault();
                    OnPropertyChanged("DetailSelectedCategory");
                    PICats = InitPICategories();
                    _pISelectedCategory = PICats.FirstOrDefault();
                    OnPropertyChanged("PISelectedCategory");
                    PSIDetails = details;
                    NoDetailWarnVisibility = PSIDetails.Any() ? Visibility.Collapsed : Visibility.Visible;
                    // A missing summary shows all six totals as zero instead of keeping the
                    // previous figures.
                    if (sumDatas != null)
                    {
                        Purchase = sumDatas.Purchase.ToDecimalData();
                        Sale = sumDatas.Sales.ToDecimalData();
                        Requesting = sumDatas.StaffUse.ToDecimalData();
                        InventoryProfit = sumDatas.InventoryProfit.ToDecimalData();
                        ReportLoss = sumDatas.Expired.ToDecimalData();
                        InventoryLosses = sumDatas.InventoryLost.ToDecimalData();
                    }
                    else
                    {
                        Purchase = decimal.Zero;
                        Sale = decimal.Zero;
                        Requesting = decimal.Zero;
                        InventoryProfit = decimal.Zero;
                        ReportLoss = decimal.Zero;
                        InventoryLosses = decimal.Zero;
                    }

                    LoadingVisibility = Visibility.Collapsed;
                }));
            });
        }

        private void OnSearchPSIDetailDatas()
        {
            SearchPSIDetailDatas();
        }

        private void SearchPSIDetailDatas()
        {
            LoadingVisibility = Visibility.Visible;
            _isLastDetail = false;
            // Restarts paging from the first page with the current filters. Category lists and
            // selections stay as they are, and the totals are refreshed too.
            var version = ++_detailSearchVersion;
            Task.Factory.StartNew(() =>
            {
                bool reachedEnd;
                ObservableCollection<PSIDetail> details = SearchPSIsDetails(out reachedEnd);
                Service.AutoGen.Obravan.SRecordSummaryVo sumDatas = SearchDetailSumDatas();

                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    if (version != _detailSearchVersion)
                    {
                        return;
                    }
                    if (reachedEnd)
                    {
                        _isLastDetail = true;
                    }
                    PSIDetails = details;
                    NoDetailWarnVisibility = PSIDetails.Any() ? Visibility.Collapsed : Visibility.Visible;
                    if (sumDatas != null)
                    {
                        Purchase = sumDatas.Purchase.ToDecimalData();
                        Sale = sumDatas.Sales.ToDecimalData();
                        Requesting = sumDatas.StaffUse.ToDecimalData();
                        InventoryProfit = sumDatas.InventoryProfit.ToDecimalData();
                        ReportLoss = sumDatas.Expired.ToDecimalData();
                        InventoryLosses = sumDatas.InventoryLost.ToDecimalData();
                    }
                    else
                    {
                        Purchase = decimal.Zero;
                        Sale = decimal.Zero;
                        Requesting = decimal.Zero;
                        InventoryProfit = decimal.Zero;
                        ReportLoss = decimal.Zero;
                        InventoryLosses = decimal.Zero;
                    }
                    LoadingVisibility = Visibility.Collapsed;
                }));
            });
        }

        /// <summary>
        /// Fetches one page of records starting at startIndex, with Begin = startIndex and Over =
        /// startIndex + GlobalSetting.PageAmount. Unset dates are sent as 0. A set start is passed
        /// through DateTimeToZero and a set end through DateTimeToMidnight before ToString. All
        /// filters are read from the properties at call time, on the background task.
        /// </summary>
        private ObservableCollection<PSIDetail> SearchPSIsDetails(out bool reachedEnd, int startIndex = 0)
        {
            reachedEnd = false;
            ObservableCollection<PSIDetail> resDatas = new ObservableCollection<PSIDetail>();//返回结果
            if (!_isLastDetail)
            {
                Dictionary<string, string> postDatas = new Dictionary<string, string> 
            {
                {"storeCode", StoreInfoSetting.StoreCode},
                {"goodsType", DetailSelectedCategory == null ? "0" : DetailSelectedCategory.Id.ToString()},
                {"typeValue", PISelectedCategory == null ? "0" : PISelectedCategory.Id.ToString()},
                {"startDate", StartTime == null ? "0" : StartTime.Value.DateTimeToZero().ToString()},
                {"endDate", EndTime == null ? "0" : EndTime.Value.DateTimeToMidnight().ToString()},
                {"goodsName", DetailCondition},
                {"params", Commons.Utils.Serializer.JsonSerializerHelper.SerializerToJson(new Service.AutoGen.Prod.SPagingParams
                    {
                        Begin = startIndex,
                        Over = startIndex + GlobalSetting.PageAmount
                    })
                }
                };
                var result = StandApi.SinglePost<Service.AutoGen.Prod.SPagingResult>("mod-store-warehouse.purchaseSalesRecordsList", postDatas);
                if (result != null)
                {
                    if (result.Data != null)
                    {
                        List<Service.AutoGen.Obravan.SPurchaseSalesRecordsVo> details = Commons.Utils.Serializer.JsonSerializerHelper.DeserializeFromJson<List<Service.AutoGen.Obravan.SPurchaseSalesRecordsVo>>(result.Data.Data);
                        if (details != null)
                        {
                            for (int i = 0; i < details.Count; i++)
                            {
                                // Numbering continues across pages. Example: with startIndex 20,
                                // the first row of the page gets SortNumber 21.
                                resDatas.Add(new PSIDetail
                                {
                                    SortNumber = startIndex + i + 1,
                                    CreateTime = details[i].CreatedOn.UnixTimeStampToDateTime().DateTimeToLongString(),
                                    CategoryName = details[i].GoodsType,
                                    GoodsName = details[i].GoodsName,
                                    Specifications = details[i].Bulk,
                                    Type = details[i].PurchaseSales,
                                    Amount = details[i].Number,
                                    Money = details[i].Money.ToDecimalData()
                                });
                            }
                            // The end is detected only by an empty page. A final short page
                            // therefore still allows one more request, which returns nothing and
                            // sets the flag. A failed request leaves reachedEnd false, so paging
                            // can be tried again.
                            if (!details.Any())
                            {
                                reachedEnd = true;
                            }
                        }
                    }
                }
            }

            return resDatas;
        }

        /// <summary>
        /// Appends the next page after the rows already loaded, using PSIDetails.Count as the
        /// offset. The summary totals are left unchanged. The version is read without being raised,
        /// so a fresh load or search started meanwhile makes this page stale and it is not appended
        /// to the new list. Once the end flag is set, further calls send no request and only
        /// refresh the warning and the loading indicator.
        /// </summary>
        public void PageSearchPSIsDetails()
        {
            LoadingVisibility = Visibility.Visible;
            var version = _detailSearchVersion;
            Task.Factory.StartNew(() =>
            {
                bool reachedEnd;
                ObservableCollection<PSIDetail> details = SearchPSIsDetails(out reachedEnd, PSIDetails.Count);

                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    if (version != _detailSearchVersion)
                    {
                        return;
                    }
                    if (reachedEnd)
                    {
                        _isLastDetail = true;
                    }
                    if (details.Any())
                    {
                        PSIDetails.AddRange(details);
                    }
                    NoDetailWarnVisibility = PSIDetails.Any() ? Visibility.Collapsed : Visibility.Visible;
                    LoadingVisibility = Visibility.Collapsed;
                }));
            });
        }

        /// <summary>
        /// Posts the same filter fields as the record list, without paging, and returns the
        /// deserialized totals. It returns null when the response or its data is missing, and
        /// callers then show zeros.
        /// </summary>
        private Service.AutoGen.Obravan.SRecordSummaryVo SearchDetailSumDatas()
        {
            Dictionary<string, string> postDatas = new Dictionary<string, string> 
            {
                {"storeCode", StoreInfoSetting.StoreCode},
                {"goodsType", DetailSelectedCategory == null ? "0" : DetailSelectedCategory.Id.ToString()},
                {"typeValue", PISelectedCategory == null ? "0" : PISelectedCategory.Id.ToString()},
                {"startDate", StartTime == null ? "0" : StartTime.Value.DateTimeToZero().ToString()},
                {"endDate", EndTime == null ? "0" : EndTime.Value.DateTimeToMidnight().ToString()},
                {"goodsName", DetailCondition}
            };
            var result = StandApi.SinglePost<Service.AutoGen.Obravan.Result>("mod-store-warehouse.recordSummary", postDatas);
            if (result != null)
            {
                if (result.Data != null)
                {
                   return Commons.Utils.Serializer.JsonSerializerHelper.DeserializeFromJson<Service.AutoGen.Obravan.SRecordSummaryVo>(result.Data.Data);
                }
            }

            return null;
        }

        #endregion
    }
}
