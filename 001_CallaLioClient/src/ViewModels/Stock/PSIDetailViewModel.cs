/*
 * Loads and shows a paged list of stock records for one goods item, filtered by a chosen category.
 * The constructor stores the item, builds a fixed category list and selects the first category.
 * Selecting a category runs SearchDetails from the first row. SearchDetails posts the query on a
 * background task, turns each returned row into a PSIDetail, and then moves back to the dispatcher
 * thread to append the rows and update the loading and empty-list indicators. A version counter
 * shared between calls makes results from a superseded search be dropped.
 */
using Com.Line.Api.Sdk;
using CallaLio.Client.Commons.Settings;
using CallaLio.Client.Commons.Utils;
using CallaLio.Client.Commons.Utils.Date;
using CallaLio.Client.Commons.Utils.Serializer;
using CallaLio.Client.Models.Stock;
using CallaLio.Service;
using CallaLio.Service.AutoGen.Obravan;
using CallaLio.Service.AutoGen.Prod;
using Microsoft.Practices.Prism;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace CallaLio.Client.ViewModels.Stock
{

    public class PSIDetailViewModel : Bases.BindableBase
    {
        /// <summary>
        /// Item whose records are queried; its Id is sent as goodsId in every request.
        /// </summary>
        private PSI _searchPSI;
        private Visibility _loadingVisibility;
        /// <summary>
        /// 查询进销存的加载层
        /// </summary>
        public Visibility LoadingVisibility
        {
            get { return _loadingVisibility; }
            set { SetProperty(ref _loadingVisibility, value); }
        }

        /// <summary>
        /// 商品信息
        /// </summary>
        public string GoodsInfo { get; set; }

        private ObservableCollection<PICat> _pICats;
        public ObservableCollection<PICat> PICats
        {
            get { return _pICats; }
            set { SetProperty(ref _pICats, value); }
        }

        private PICat _pISelectedCategory;
        public PICat PISelectedCategory
        {
            get { return _pISelectedCategory; }
            // Any non-null category starts a fresh search, while null leaves the current list
            // untouched.
            set
            {
                SetProperty(ref _pISelectedCategory, value);
                if (value != null)
                {
                    // Reset before the search because SearchDetails does nothing while this flag
                    // is set.
                    _isLastDetail = false;
                    SearchDetails(0);
                }
            }
        }

        private ObservableCollection<Models.Stock.PSIDetail> _pSIDetails;
        public ObservableCollection<Models.Stock.PSIDetail> PSIDetails
        {
            get { return _pSIDetails; }
            set { SetProperty(ref _pSIDetails, value); }
        }

        private Visibility _noDetailWarnVisibility;
        /// <summary>
        /// 无详细信息提醒窗体显示属性
        /// </summary>
        public Visibility NoDetailWarnVisibility
        {
            get { return _noDetailWarnVisibility; }
            set { SetProperty(ref _noDetailWarnVisibility, value); }
        }

        /// <summary>
        /// Set once a page comes back as an empty list, and cleared only by selecting a category,
        /// so later paging calls become no-ops.
        /// </summary>
        private bool _isLastDetail;

        /// <summary>
        /// Raised on every fresh search so that pages from an earlier search are discarded.
        /// </summary>
        private int _searchVersion;

        public PSIDetailViewModel(PSI psi)
        {
            _searchPSI = psi;
            // Created before the category is selected, because the selection triggers a search
            // that clears and fills this collection.
            _pSIDetails = new ObservableCollection<PSIDetail>();
            PICats = InitPICategories();
            // Goes through the property setter, so the first search starts here with the category
            // whose Id is 0.
            PISelectedCategory = PICats.FirstOrDefault();
            GoodsInfo = string.Format("{0}  {1}", psi.GoodsName, psi.Specifications);
        }

        private ObservableCollection<PICat> InitPICategories()
        {
            var cats = new ObservableCollection<PICat>();
            cats.Add(new PICat() { Name = "全部", Id = 0 });
            cats.Add(new PICat() { Name = "进货", Id = 1 });
            cats.Add(new PICat() { Name = "销售", Id = 2 });
            cats.Add(new PICat() { Name = "员工领用", Id = 3 });
            cats.Add(new PICat() { Name = "盘盈盘亏", Id = 4 });
            cats.Add(new PICat() { Name = "报损", Id = 5 });
            return cats;
        }

        /// <summary>
        /// The requested window is Begin=startIndex and Over=startIndex+GlobalSetting.PageAmount;
        /// with a PageAmount of 20 and a startIndex of 40, this sends Begin 40 and Over 60.
        /// </summary>
        public void SearchDetails(int startIndex = 0)
        {
            if (!_isLastDetail)
            {
                LoadingVisibility = Visibility.Visible;
                // Index 0 means a new search, so old rows are removed and the version moves on;
                // later pages keep the version and append.
                if (startIndex == 0)
                {
                    PSIDetails.Clear();
                    _searchVersion++;
                }
                // Captured on the calling thread so the dispatcher callback can tell whether a
                // newer search has started since.
                var version = _searchVersion;
                Task.Factory.StartNew(() =>
                {
                    var details = new ObservableCollection<PSIDetail>();
                    var reachedEnd = false;
                    var param = new Dictionary<string, string>
                                {
                                    {"storeCode",StoreInfoSetting.StoreCode},
                                    {"goodsId",_searchPSI.Id.ToString()},
                                    {"typeValue",PISelectedCategory==null?"0":PISelectedCategory.Id.ToString()},
                                    {"params", JsonSerializerHelper.SerializerToJson(new SPagingParams()
                                                {
                                                    Begin=startIndex,
                                                    Over=startIndex+GlobalSetting.PageAmount
                                                })}
                                  };
                    // A null reply or null Data leaves details empty and reachedEnd false, so the
                    // list is not marked finished.
                    Response<SPagingResult> reply = StandApi.SinglePost<SPagingResult>("mod-store-warehouse.goodsPurchaseSalesReportList", param);
                    if (reply != null && reply.Data != null)
                    {
                        var list = JsonSerializerHelper.DeserializeFromJson<List<SGoodsPurchaseSalesReportListVo>>(reply.Data.Data);
                        if (list != null)
                        {
                            // Only a parsed, empty list marks the end; a list that fails to parse
                            // does not.
                            if (list.Any())
                            {
                                for (int i = 0; i < list.Count; i++)
                                {
                                    // SortNumber continues across pages, so with a startIndex of
                                    // 40 the rows are numbered 41, 42 and onward.
                                    details.Add(new PSIDetail
                                    {
                                        SortNumber = startIndex + i + 1,
                                        CreateTime = DateTimeConverer.DateTimeToLongString(DateTimeConverer.UnixTimeStampToDateTime(list[i].Date)),
                                        Type = list[i].Type,
                                        Amount = list[i].GoodsNumber,
                                        Remain=list[i].LeavingsNumber
                                    });
                                }
                            }
                            else
                            {
                                reachedEnd = true;
                            }
                        }
                    }

                    // The bound collection and properties are updated on the UI dispatcher rather
                    // than on the worker task.
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        // Results of an outdated search are dropped, and the loading indicator is
                        // left to the newer search.
                        if (version != _searchVersion)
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
                        // The warning depends on the whole list, so an empty later page does not
                        // show it while earlier rows remain.
                        NoDetailWarnVisibility = PSIDetails.Any() ? Visibility.Collapsed : Visibility.Visible;
                        LoadingVisibility = Visibility.Collapsed;
                    }));
                });
            }
        }
    }
}
