/*
 * Shows the order lines behind one cash-income entry for a fixed range, split into a card list and
 * a product/service list. IncomeKind picks the side once in the constructor: kinds 4 and 5 use
 * chart.findCommodityServiceDetails and ProductCashIncomeDetails, and every other kind uses
 * chart.findMembershipDetails and CardCashIncomeDetails. SearchDetails restarts the active side,
 * and assigning a SelectedPayType triggers it. The public Search*Details methods also page,
 * appending GlobalSetting.PageAmount rows per call from a given start index. Each side keeps its
 * own end-of-data flag and version counter, so paging stops at the end and replies of a restarted
 * search are ignored.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using CallaLio.Client.Bases;
using CallaLio.Client.Commons.Settings;
using CallaLio.Client.Commons.Utils.Date;
using CallaLio.Client.Commons.Utils.Serializer;
using CallaLio.Client.Models.Report;
using CallaLio.Client.ViewModels.Common;
using CallaLio.Service;
using CallaLio.Service.AutoGen.Obravan;
using SPagingParams = CallaLio.Service.AutoGen.Prod.SPagingParams;
using SPagingResult = CallaLio.Service.AutoGen.Prod.SPagingResult;
using Microsoft.Practices.Prism;

namespace CallaLio.Client.ViewModels.Report
{
    /// <summary>
    /// 现金收入明细 ViewModel 类。
    /// </summary>
    public class CashIncomeDetailViewModel : BindableBase
    {
        #region 字段
        private Visibility _loadingVisibility;
        private Visibility _noDataWarnVisibility;

        /// <summary>
        /// Begin and end values of the range, kept as the caller passed them; entries 0 and 1 are
        /// read by every request, so the list needs at least two entries.
        /// </summary>
        private List<int> _searchTimes;
        /// <summary>
        /// Sent as cardKind to both endpoints; the constructor also uses it once to set
        /// IsCardDetail.
        /// </summary>
        private int _incomeKind;
        /// <summary>
        /// Sent as payFlag. It keeps its default 0 until a pay type is picked, which matches the
        /// Type of the preselected "全部" entry.
        /// </summary>
        private int _payFlag;

        /// <summary>
        /// Set once a card request of the current search returns no rows; SearchCardDetails then
        /// returns at once until SearchDetails clears the flag.
        /// </summary>
        private bool _isCardLast;
        private bool _isProductLast;
        /// <summary>
        /// Raised on every fresh card search so that pages of an earlier card search are dropped.
        /// </summary>
        private int _cardSearchVersion;
        /// <summary>
        /// Raised on every fresh product search so that pages of an earlier product search are
        /// dropped.
        /// </summary>
        private int _productSearchVersion;

        private PayType _selectedPayType;
        private decimal _sumMoney;
        private ObservableCollection<CashIncomeDetail> _cardCashIncomeDetails;
        private ObservableCollection<CashIncomeDetail> _productCashIncomeDetails;
        #endregion

        #region 属性
        /// <summary>
        /// 获取或设置：搜索时的状态框值
        /// </summary>
        public Visibility LoadingVisibility
        {
            get { return _loadingVisibility; }
            set { SetProperty(ref _loadingVisibility, value); }
        }

        /// <summary>
        /// 获取或设置：无数据提示框是否显示
        /// </summary>
        public Visibility NoDataWarnVisibility
        {
            get { return _noDataWarnVisibility; }
            set { SetProperty(ref _noDataWarnVisibility, value); }
        }

        /// <summary>
        /// 获取或设置：窗体 Title
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 获取或设置：全部支付方式
        /// </summary>
        public ObservableCollection<PayType> AllPayTypes { get; set; }

        /// <summary>
        /// 获取或设置：选中的支付方式
        /// </summary>
        public PayType SelectedPayType
        {
            get { return _selectedPayType; }
            set
            {
                // A search runs whenever a non-null value is assigned, even the current one,
                // because the result of SetProperty is not checked; null only clears the
                // selection.
                SetProperty(ref _selectedPayType, value);
                if (value != null)
                {
                    _payFlag = value.Type;
                    SearchDetails();
                }
            }
        }

        /// <summary>
        /// 获取或设置：合计金额
        /// </summary>
        public decimal SumMoney
        {
            get { return _sumMoney; }
            set { SetProperty(ref _sumMoney, value); }
        }

        /// <summary>
        /// 获取或设置：SKU次卡的现金收入明细
        /// </summary>
        public ObservableCollection<CashIncomeDetail> CardCashIncomeDetails
        {
            get { return _cardCashIncomeDetails; }
            set { SetProperty(ref _cardCashIncomeDetails, value); }
        }

        /// <summary>
        /// 获取或设置：商品和服务的现金收入明细
        /// </summary>
        public ObservableCollection<CashIncomeDetail> ProductCashIncomeDetails
        {
            get { return _productCashIncomeDetails; }
            set { SetProperty(ref _productCashIncomeDetails, value); }
        }

        /// <summary>
        /// 获取或设置：当前的明细是属于卡消费还是非卡消费
        /// </summary>
        public bool IsCardDetail { get; set; }
        #endregion

        /// <summary>
        /// 构造一个现金收入明细 ViewModel 类的新实例。
        /// </summary>
        public CashIncomeDetailViewModel(CashIncome cashIncome, List<int> searchTimes)
        {
            _searchTimes = searchTimes;
            _incomeKind = cashIncome.IncomeKind;

            Title = string.Format("{0}明细", cashIncome.IncomeType);
            _isCardLast = false;
            _isProductLast = false;

            _cardCashIncomeDetails = new ObservableCollection<CashIncomeDetail>();
            _productCashIncomeDetails = new ObservableCollection<CashIncomeDetail>();

            // Fixed for the life of the instance; SearchDetails reads it to choose the list and
            // endpoint.
            IsCardDetail = cashIncome.IncomeKind != 4 && cashIncome.IncomeKind != 5;
            AllPayTypes = new ObservableCollection<PayType>
            {
                new PayType {Des = "全部", Type = 0},
                new PayType {Des = "现金", Type = 32},
                new PayType {Des = "刷卡", Type = 64},
                new PayType {Des = "扫码", Type = 128}
            };
            // Field assignment bypasses the setter, so construction sends one request, from the
            // SearchDetails call below, instead of two.
            _selectedPayType = AllPayTypes[0];

            SearchDetails();
        }

        /// <summary>
        /// 搜索明细
        /// </summary>
        private void SearchDetails()
        {
            // Zeroed first so a fresh search that finds no rows shows 0, because page callbacks
            // keep the previous total when a page is empty or fails.
            SumMoney = decimal.Zero;
            if (IsCardDetail)
            {
                // Only the active side's end flag is reset, since an instance only ever uses one
                // side.
                _isCardLast = false;
                SearchCardDetails();
            }
            else
            {
                _isProductLast = false;
                SearchProductDetails();
            }
        }

        /// <summary>
        /// 搜索卡明细
        /// </summary>
        public void SearchCardDetails(int startIndex = 0)
        {
            // After the last page has been seen, further calls, including paging requests, do
            // nothing.
            if (_isCardLast) return;
            LoadingVisibility = Visibility.Visible;
            // Start index 0 marks a fresh search: the list is emptied and the version raised, so
            // any page still in flight for the old search is discarded on arrival. A nonzero start
            // index keeps the version and appends.
            if (startIndex == 0)
            {
                CardCashIncomeDetails.Clear();
                _cardSearchVersion++;
            }
            var version = _cardSearchVersion;
            Task.Factory.StartNew(() =>
            {
                var reachedEnd = false;
                // Filters go as top-level keys, while paging goes in the serialized params.
                // Example: with a page size of 20 and startIndex 40 the request asks for Begin 40,
                // Over 60.
                var requestParam = new Dictionary<string, string>
                {
                    {"storeCode", StoreInfoSetting.StoreCode},
                    {"cardKind", _incomeKind.ToString()},
                    {"payFlag", _payFlag.ToString()},
                    {"begin_time", _searchTimes[0].ToString()},
                    {"over_time", _searchTimes[1].ToString()},
                    {
                        "params",
                        JsonSerializerHelper.SerializerToJson(new SPagingParams
                        {
                            Begin = startIndex,
                            Over = startIndex + GlobalSetting.PageAmount
                        })
                    }
                };
                var response = StandApi.SinglePost<SPagingResult>("chart.findMembershipDetails", requestParam);
                var details = new ObservableCollection<CashIncomeDetail>();
                // Read before the request so that an empty or failed page keeps the current total.
                var sumMoney = SumMoney;
                if (response.Data != null && response.Data.ErrCode == 0)
                {
                    var cardDetails = JsonSerializerHelper.DeserializeFromJson<List<SCashIncomeModel>>(response.Data.Data);
                    if (cardDetails.Any())
                    {
                        // The total comes from the first row of the page, not a sum of rows, so
                        // the latest non-empty page decides SumMoney.
                        sumMoney = DbDecimalConverter.ToDecimalData(cardDetails[0].TotalAmount);
                        foreach (var cardDetail in cardDetails)
                        {
                            details.Add(new CashIncomeDetail
                            {
                                OrderNumber = cardDetail.OrderNo,
                                OrderTimeDes = DateTimeConverer.DateTimeToLongString(DateTimeConverer.UnixTimeStampToDateTime(cardDetail.CreateTime)),
                                Content = cardDetail.Content,
                                PayFlag = cardDetail.PayFlag,
                                Money = DbDecimalConverter.ToDecimalData(cardDetail.FinalFee),
                                Name = cardDetail.BuyerName,
                                Sex = cardDetail.BuyerSex == 1 ? "男" : "女",
                                Phone = cardDetail.BuyerPhone,
                                Cashier = cardDetail.OperatorName
                            });
                        }
                    }
                    else
                    {
                        // Only an empty successful reply ends paging; a null Data or an error code
                        // leaves the flag unset, so a later call can try again.
                        reachedEnd = true;
                    }
                }
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    // A page of an earlier card search is dropped without touching the list, the
                    // total or the loading indicator.
                    if (version != _cardSearchVersion) return;
                    if (reachedEnd)
                    {
                        _isCardLast = true;
                    }
                    CardCashIncomeDetails.AddRange(details);
                    // Renumbers the whole list after each append so SortNumber stays 1 to n across
                    // pages. Example: 20 existing rows plus a page of 20 are numbered 1 to 40.
                    for (var i = 0; i < CardCashIncomeDetails.Count; i++)
                    {
                        CardCashIncomeDetails[i].SortNumber = i + 1;
                    }
                    SumMoney = sumMoney;
                    // The no-data warning depends on the whole accumulated list, so an empty last
                    // page does not show it once earlier pages have rows.
                    NoDataWarnVisibility = CardCashIncomeDetails.Any() ? Visibility.Collapsed : Visibility.Visible;
                    LoadingVisibility = Visibility.Collapsed;
                }));
            });
        }

        /// <summary>
        /// 搜索产品或者服务明细
        /// </summary>
        public void SearchProductDetails(int startIndex = 0)
        {
            // Same flow as SearchCardDetails with its own flag, version and list. It differs in
            // the endpoint and in taking Content from Subject.
            if (_isProductLast) return;
            LoadingVisibility = Visibility.Visible;
            if (startIndex == 0)
            {
                ProductCashIncomeDetails.Clear();
                _productSearchVersion++;
            }
            var version = _productSearchVersion;
            Task.Factory.StartNew(() =>
            {
                var reachedEnd = false;
                var requestParam = new Dictionary<string, string>
                {
                    {"storeCode", StoreInfoSetting.StoreCode},
                    {"cardKind", _incomeKind.ToString()},
                    {"payFlag", _payFlag.ToString()},
                    {"begin_time", _searchTimes[0].ToString()},
                    {"over_time", _searchTimes[1].ToString()},
                    {
                        "params",
                        JsonSerializerHelper.SerializerToJson(new SPagingParams
                        {
                            Begin = startIndex,
                            Over = startIndex + GlobalSetting.PageAmount
                        })
                    }
                };
                var details = new ObservableCollection<CashIncomeDetail>();
                var sumMoney = SumMoney;
                // Unlike the card path, this request is sent after the total has been captured;
                // both values only meet in the callback.
                var response = StandApi.SinglePost<SPagingResult>("chart.findCommodityServiceDetails", requestParam);
                if (response.Data != null && response.Data.ErrCode == 0)
                {
                    var cardDetails = JsonSerializerHelper.DeserializeFromJson<List<SCashIncomeModel>>(response.Data.Data);
                    if (cardDetails.Any())
                    {
                        foreach (var cardDetail in cardDetails)
                        {
                            details.Add(new CashIncomeDetail
                            {
                                OrderNumber = cardDetail.OrderNo,
                                OrderTimeDes = DateTimeConverer.DateTimeToLongString(DateTimeConverer.UnixTimeStampToDateTime(cardDetail.CreateTime)),
                                Content = cardDetail.Subject,
                                PayFlag = cardDetail.PayFlag,
                                Money = DbDecimalConverter.ToDecimalData(cardDetail.FinalFee),
                                Name = cardDetail.BuyerName,
                                Sex = cardDetail.BuyerSex == 1 ? "男" : "女",
                                Phone = cardDetail.BuyerPhone,
                                Cashier = cardDetail.OperatorName
                            });
                        }
                        // Same first-row total rule as the card path, applied after the rows are
                        // built.
                        sumMoney = DbDecimalConverter.ToDecimalData(cardDetails[0].TotalAmount);
                    }
                    else
                    {
                        reachedEnd = true;
                    }
                }
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    // A page of an earlier product search is ignored, so a restarted search cannot
                    // receive rows from the previous pay-type filter.
                    if (version != _productSearchVersion) return;
                    if (reachedEnd)
                    {
                        _isProductLast = true;
                    }
                    // Appending rather than replacing keeps rows from earlier pages of the same
                    // search; only a start index of 0 empties the list.
                    ProductCashIncomeDetails.AddRange(details);
                    for (var i = 0; i < ProductCashIncomeDetails.Count; i++)
                    {
                        ProductCashIncomeDetails[i].SortNumber = i + 1;
                    }
                    SumMoney = sumMoney;
                    NoDataWarnVisibility = ProductCashIncomeDetails.Any() ? Visibility.Collapsed : Visibility.Visible;
                    LoadingVisibility = Visibility.Collapsed;
                }));
            });
        }
    }
}
