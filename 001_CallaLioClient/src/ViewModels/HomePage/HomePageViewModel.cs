/*
 * Backs a home page view by querying report endpoints for payment-method turnover, per-employee
 * commission and card recharge totals, plus a web endpoint for videos, and exposing the results
 * through bindable properties and two Visifire charts. Loading begins with LoadedCommand: the
 * queries run on a background task, the results are applied on the dispatcher, and the chart
 * controls are taken from the passed HomePageControl before the pie and line are drawn. Afterwards
 * each toggle stores a filter value in a field and re-runs only its own query, because every query
 * reads its filter field when it is called.
 */
using CallaLio.Client.Bases;
using CallaLio.Client.Commons.Settings;
using CallaLio.Client.Commons.Utils;
using CallaLio.Client.Commons.Utils.Serializer;
using CallaLio.Client.Controls.Windows;
using CallaLio.Client.Models.HomePage;
using CallaLio.Client.Views.HomePage;
using CallaLio.Client.ViewModels.Common;
using CallaLio.Service;
using CallaLio.Service.AutoGen.Obravan;
using CallaLio.Service.AutoGen.Report;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Commands;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Visifire.Charts;

namespace CallaLio.Client.ViewModels.HomePage
{
    public class HomePageViewModel : BindableBase
    {
        /// <summary>
        /// Both chart references stay null until OnLoaded copies them from the control, so any
        /// redraw requested before that only resets the bound totals and draws nothing.
        /// </summary>
        private Chart _turnoverChart;
        private Chart _rechargeChart;

        /// <summary>
        /// OnLoaded clears and refills the existing instance, while the commission toggles replace
        /// the whole collection through this setter, which raises a change notification for the new
        /// instance.
        /// </summary>
        public ObservableCollection<Commission> AllCommissions
        {
            get { return _allCommissions; }
            set
            {
                SetProperty(ref _allCommissions, value);
            }
        }

        public ObservableCollection<Video> AllVideos { get; set; }

        public bool IsTodayTurnoverChecked
        {
            get { return _isTodayTurnoverChecked; }
            set
            {
                SetProperty(ref _isTodayTurnoverChecked, value);
                // Only the newly checked toggle triggers work, so when a pair of toggles flips,
                // the one that becomes false does nothing and the chart is rebuilt just once.
                if (value)
                {
                    _dateTypeTurnover = ETimeFilterUnit.天;
                    // Runs a synchronous query on the calling thread; before OnLoaded has stored
                    // the chart it only resets the turnover total and visibility.
                    CreateTurnoverPie();
                }
            }
        }

        public bool IsYesterdayTurnoverChecked
        {
            get { return _isYesterdayTurnoverChecked; }
            set
            {
                SetProperty(ref _isYesterdayTurnoverChecked, value);
                if (value)
                {
                    // The filter field must be set before CreateTurnoverPie, because
                    // SearchTurnoverDatas reads it to build the request.
                    _dateTypeTurnover = ETimeFilterUnit.昨天;
                    CreateTurnoverPie();
                }
            }
        }

        public decimal TotalMoneyTurnover
        {
            get { return _totalMoneyTurnover; }
            set
            {
                SetProperty(ref _totalMoneyTurnover, value);
            }
        }

        public Visibility TurnoverVisibility
        {
            get { return _turnoverVisibility; }
            set
            {
                SetProperty(ref _turnoverVisibility, value);
            }
        }

        public Visibility NoTurnoverVisibility
        {
            get { return _noTurnoverVisibility; }
            set
            {
                SetProperty(ref _noTurnoverVisibility, value);
            }
        }

        public decimal TurnoverCash
        {
            get { return _turnoverCash; }
            set
            {
                SetProperty(ref _turnoverCash, value);
            }
        }

        public decimal TurnoverCard
        {
            get { return _turnoverCard; }
            set
            {
                SetProperty(ref _turnoverCard, value);
            }
        }

        public decimal TurnoverScan
        {
            get { return _turnoverScan; }
            set
            {
                SetProperty(ref _turnoverScan, value);
            }
        }

        public bool IsTodayCommissionChecked
        {
            get { return _isTodayCommissionChecked; }
            set
            {
                SetProperty(ref _isTodayCommissionChecked, value);
                if (value)
                {
                    _dateTypeCommission = ETimeFilterUnit.天;
                    // The query runs synchronously inside the setter, and the total and visibility
                    // are then recomputed from the new collection; an empty result gives a total
                    // of 0 and collapses the list.
                    AllCommissions = SearchCommissionDatas();
                    TotalMoneyCommission = AllCommissions.Sum(s => s.CommissionMoney);
                    CommissionVisibility = AllCommissions.Any() ? Visibility.Visible : Visibility.Collapsed;
                }
            }
        }

        public bool IsYesterdayCommissionChecked
        {
            get { return _isYesterdayCommissionChecked; }
            set
            {
                SetProperty(ref _isYesterdayCommissionChecked, value);
                if (value)
                {
                    _dateTypeCommission = ETimeFilterUnit.昨天;
                    AllCommissions = SearchCommissionDatas();
                    TotalMoneyCommission = AllCommissions.Sum(s => s.CommissionMoney);
                    CommissionVisibility = AllCommissions.Any() ? Visibility.Visible : Visibility.Collapsed;
                }
            }
        }

        public decimal TotalMoneyCommission
        {
            get { return _totalMoneyCommission; }
            set
            {
                SetProperty(ref _totalMoneyCommission, value);
            }
        }

        public Visibility CommissionVisibility
        {
            get { return _commissionVisibility; }
            set
            {
                SetProperty(ref _commissionVisibility, value);
            }
        }

        public bool IsWeekRechargeChecked
        {
            get { return _isWeekRechargeChecked; }
            set
            {
                SetProperty(ref _isWeekRechargeChecked, value);
                if (value)
                {
                    // The value 2 is sent as the dType parameter, and any value other than 1 makes
                    // SearchRecharges label points with "周" and rename the last point.
                    _dateTypeRecharge = 2;
                    // Before the recharge chart is stored, the query still runs but
                    // CreateRechargeLine skips drawing because the chart is null.
                    CreateRechargeLine(_rechargeChart, SearchRecharges());
                }
            }
        }

        public bool IsMonthRechargeChecked
        {
            get { return _isMonthRechargeChecked; }
            set
            {
                SetProperty(ref _isMonthRechargeChecked, value);
                if (value)
                {
                    // The value 1 makes SearchRecharges use the "月" suffix and keep every label
                    // unchanged.
                    _dateTypeRecharge = 1;
                    CreateRechargeLine(_rechargeChart, SearchRecharges());
                }
            }
        }

        public int VideoCount
        {
            get { return _videoCount; }
            set { SetProperty(ref _videoCount, value); }
        }

        public Video FirstVideo
        {
            get { return _firstVideo; }
            set
            {
                SetProperty(ref _firstVideo, value);
            }
        }

        public Visibility LoadingVisibility
        {
            get { return _loadingVisibility; }
            set
            {
                SetProperty(ref _loadingVisibility, value);
            }
        }

        public DelegateCommand<HomePageControl> LoadedCommand { get; set; }
        public DelegateCommand SizeChangedCommand { get; set; }
        public DelegateCommand<Video> WatchVideoCommand { get; set; }
        public DelegateCommand MoreVideoCommand { get; set; }
        public DelegateCommand OpenVideosCommand { get; set; }
        public DelegateCommand RemoteCommand { get; set; }
        public DelegateCommand DownloadQrCommand { get; set; }

        private bool _isTodayTurnoverChecked;
        private bool _isYesterdayTurnoverChecked;
        private decimal _totalMoneyTurnover;
        private Visibility _turnoverVisibility;
        private Visibility _noTurnoverVisibility;
        private decimal _turnoverCash;
        private decimal _turnoverCard;
        private decimal _turnoverScan;
        /// <summary>
        /// Cast to int and sent as timeFilterUnit by SearchTurnoverDatas.
        /// </summary>
        private ETimeFilterUnit _dateTypeTurnover;
        private ObservableCollection<Commission> _allCommissions;
        private bool _isTodayCommissionChecked;
        private bool _isYesterdayCommissionChecked;
        private decimal _totalMoneyCommission;
        private Visibility _commissionVisibility;
        private ETimeFilterUnit _dateTypeCommission;
        private bool _isWeekRechargeChecked;
        private bool _isMonthRechargeChecked;
        /// <summary>
        /// Holds 1 after the month toggle and 2 after the week toggle; it is sent as dType and also
        /// picks the X-axis label suffix.
        /// </summary>
        private int _dateTypeRecharge;
        private int _videoCount;
        private Video _firstVideo;
        private Visibility _loadingVisibility;
        /// <summary>
        /// Backing fields are assigned directly, so no change notifications fire and none of the
        /// setter side effects, such as queries or redraws, run during construction; data first
        /// arrives through LoadedCommand.
        /// </summary>
        public HomePageViewModel()
        {
            _isTodayTurnoverChecked = true;
            _dateTypeTurnover = ETimeFilterUnit.天;
            _turnoverVisibility = Visibility.Collapsed;
            _noTurnoverVisibility = Visibility.Visible;

            _isTodayCommissionChecked = true;
            _dateTypeCommission = ETimeFilterUnit.天;
            // The commission list starts collapsed and becomes visible only when a query returns
            // at least one entry.
            _commissionVisibility = Visibility.Collapsed;

            _isWeekRechargeChecked = true;
            _dateTypeRecharge = 2;

            _allCommissions = new ObservableCollection<Commission>();
            AllVideos = new ObservableCollection<Video>();

            InitCommands();
        }
        private void InitCommands()
        {
            LoadedCommand = new DelegateCommand<HomePageControl>(OnLoaded);
            SizeChangedCommand = new DelegateCommand(OnSizeChanged);
            WatchVideoCommand = new DelegateCommand<Video>(OnWatchVideo);
            MoreVideoCommand = new DelegateCommand(OnMoreVideo);
            OpenVideosCommand = new DelegateCommand(OnOpenVideos);
            RemoteCommand = new DelegateCommand(OnRemote);
            DownloadQrCommand = new DelegateCommand(OnDownloadQr);
        }

        private void OnLoaded(HomePageControl homePageControl)
        {
            LoadingVisibility = Visibility.Visible;
            // Collapsing the commission list first keeps stale rows hidden while the background
            // query runs.
            CommissionVisibility = Visibility.Collapsed;
            // The queries run off the UI thread; everything that touches bound collections or
            // chart controls is marshalled back through the dispatcher.
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                var cmsDatas = SearchCommissionDatas();
                var recharges = SearchRecharges();
                var videos = SearchVideos();
                Application.Current.Dispatcher.BeginInvoke(new Action((() =>
                {
                    TotalMoneyCommission = cmsDatas.Sum(v => v.CommissionMoney);
                    CommissionVisibility = cmsDatas.Any() ? Visibility.Visible : Visibility.Collapsed;
                    AllCommissions.Clear();
                    AllCommissions.AddRange(cmsDatas);
                    AllVideos.Clear();
                    AllVideos.AddRange(videos);
                    // FirstOrDefault yields null when no videos came back, and VideoCount is then
                    // 0.
                    FirstVideo = videos.FirstOrDefault();
                    VideoCount = videos.Count;

                    // Without a control, the collections and totals are still filled, but the
                    // chart fields stay null and neither chart is drawn.
                    if (homePageControl != null)
                    {
                        _turnoverChart = homePageControl.chartTurnover;
                        _rechargeChart = homePageControl.chartRecharge;

                        CreateTurnoverPie();
                        // The recharge list fetched on the background task is reused here, while
                        // the turnover pie runs its own query on the UI thread.
                        CreateRechargeLine(_rechargeChart, recharges);
                    }

                    // Hidden last, so the loading indicator covers the period up to the chart
                    // redraws.
                    LoadingVisibility = Visibility.Collapsed;
                })));
            });
        }

        private void OnSizeChanged()
        {
            // Re-queries with the current week or month filter and rebuilds the line from scratch.
            CreateRechargeLine(_rechargeChart, SearchRecharges());
        }

        private void CreateTurnoverPie()
        {
            // Resetting to the no-data state first means that a null chart, a failed query or an
            // incomplete result all leave the pie hidden and the total at 0.
            TurnoverVisibility = Visibility.Collapsed;
            NoTurnoverVisibility = Visibility.Visible;
            TotalMoneyTurnover = 0m;
            if (_turnoverChart != null)
            {
                _turnoverChart.Series.Clear();
                _turnoverChart.Titles.Clear();
                _turnoverChart.AxesY.Clear();
                var datas = SearchTurnoverDatas();
                // With a null chart, the total stays at the 0 set above, because the query is
                // never made.
                TotalMoneyTurnover = datas.Sum();

                // The pie is drawn only when all three payment keys came back and their sum is
                // positive; for example, values 0, 0, 0 give a total of 0 and keep the no-data
                // view.
                if (datas.Count == 3 && TotalMoneyTurnover > 0)
                {
                    TurnoverVisibility = Visibility.Visible;
                    NoTurnoverVisibility = Visibility.Collapsed;

                    var xTexts = new List<string>
                    {
                        "现金",
                        "刷卡",
                        "扫码"
                    };

                    _turnoverChart.ToolBarEnabled = false;
                    _turnoverChart.ScrollingEnabled = false;
                    _turnoverChart.View3D = true;
                    var dataSeries = new DataSeries
                    {
                        AxisYType = AxisTypes.Primary,
                        ShowInLegend = false,
                        RenderAs = RenderAs.Pie,
                    };

                    // The positions follow the fixed key order in SearchTurnoverDatas, so index 0,
                    // 1 and 2 map to cash, card and scan, matching the xTexts labels.
                    TurnoverCash = datas[0];
                    TurnoverCard = datas[1];
                    TurnoverScan = datas[2];
                    for (var i = 0; i < datas.Count; i++)
                    {
                        DataPoint dataPoint = new DataPoint
                        {
                            AxisXLabel = xTexts[i],
                            YValue = (double)datas[i],
                            LabelEnabled = false,
                        };

                        dataSeries.DataPoints.Add(dataPoint);
                    }

                    // Colours are set by point index after the loop, which is valid because
                    // exactly three points were added. FindResource throws if a key is missing,
                    // and the as cast yields null if the resource is not a SolidColorBrush.
                    dataSeries.DataPoints[0].Color = Application.Current.FindResource("Color27") as SolidColorBrush;
                    dataSeries.DataPoints[1].Color = Application.Current.FindResource("Color26") as SolidColorBrush;
                    dataSeries.DataPoints[2].Color = Application.Current.FindResource("Color6") as SolidColorBrush;
                    _turnoverChart.Series.Add(dataSeries);
                }
            }
        }

        private List<decimal> SearchTurnoverDatas()
        {
            var result = new List<decimal>();
            var dicPara = new Dictionary<string, string>
            {
                {"storeCode", StoreInfoSetting.StoreCode},
                {"timeFilterUnit" , ((int) _dateTypeTurnover).ToString()}
            };
            // The response is a name-to-int map; only three known keys are read, and any other
            // keys are ignored.
            var asw = StandApi.SinglePost<Dictionary<string, int>>(@"chart.payMethodDaySummary", dicPara);

            if (asw != null &&
                asw.Data != null &&
                asw.Data.Any())
            {
                // Keys are appended in a fixed order, so a missing key shifts the later values
                // forward and shortens the list, which CreateTurnoverPie treats as no data.
                if (asw.Data.ContainsKey("现金"))
                {
                    result.Add(asw.Data["现金"].ToDecimalData());
                }
                if (asw.Data.ContainsKey("刷卡"))
                {
                    result.Add(asw.Data["刷卡"].ToDecimalData());
                }
                if (asw.Data.ContainsKey("手机支付"))
                {
                    result.Add(asw.Data["手机支付"].ToDecimalData());
                }
            }
            return result;
        }

        private ObservableCollection<Commission> SearchCommissionDatas()
        {
            var cms = new ObservableCollection<Commission>();
            var dic = new Dictionary<string, string>
            {
                {"storeCode", StoreInfoSetting.StoreCode},
                {"timeFilterUnit" , ((int) _dateTypeCommission).ToString()}
            };
            var ast = StandApi.SinglePost<Dictionary<string, int>>(@"chart.employeeAwardDaySummary", dic);

            if (ast != null &&
                ast.Data != null &&
                ast.Data.Any())
            {
                // The grand total is computed first so that each entry's share can be derived
                // inside the loop.
                decimal totalMoney = ast.Data.Values.Sum(v => v.ToDecimalData());

                for (var i = 0; i < ast.Data.Count; i++)
                {
                    // Keys and Values of the same Dictionary enumerate in matching order, so index
                    // i pairs each key with its own amount.
                    var key = ast.Data.Keys.ToArray()[i];
                    // The display name is the text after the first "|"; for example "A|B" gives
                    // "B". With no "|", IndexOf returns -1 and the whole key is kept.
                    var dotIndex = key.IndexOf("|");
                    var cm = new Commission
                    {
                        Name = key.Substring(dotIndex + 1, key.Length - dotIndex - 1),
                        CommissionMoney = ast.Data.Values.ToArray()[i].ToDecimalData()
                    };
                    // The share is a fraction rather than a percentage: amounts 30 and 70 give 0.3
                    // and 0.7. A zero total yields 0 instead of dividing by zero.
                    cm.CommissionPercent = totalMoney == 0 ? 0 : (double)(cm.CommissionMoney / totalMoney);
                    cms.Add(cm);
                }

                // Sorted by amount, largest first, which replaces the insertion order from the
                // dictionary.
                cms = new ObservableCollection<Commission>(cms.OrderByDescending(c => c.CommissionMoney));
            }
            return cms;
        }

        private List<Recharge> SearchRecharges()
        {
            var recharges = new List<Recharge>();
            var dic = new Dictionary<string, string>
            {
                {"storeCode", StoreInfoSetting.StoreCode},
                {"dType" , _dateTypeRecharge.ToString()}
            };
            var ast = ReportStandApi.SinglePost<List<SStatisticsModel>>(@"card.getCardAndRecharge", dic);
            if (ast != null &&
                ast.Data != null &&
                ast.Data.Any())
            {
                foreach (SStatisticsModel statisticsModel in ast.Data)
                {
                    recharges.Add(new Recharge
                    {
                        YAxis = statisticsModel.Money.ToDecimalData(),
                        XAxis = string.Format("{0}{1}", statisticsModel.Time, _dateTypeRecharge == 1 ? "月" : "周")
                    });
                }

                // In the weekly case the final point's label is overwritten with "上周". This only
                // runs when the data list is non-empty, so Last() always has an element.
                if (_dateTypeRecharge != 1)
                {
                    recharges.Last().XAxis = "上周";
                }
            }

            return recharges;
        }

        /// <summary>
        /// The chart is passed in rather than read from the field, so OnLoaded can draw with data
        /// fetched off the UI thread. The series, titles and Y axes are cleared before the empty
        /// check, which means an empty list leaves a blank chart instead of the previous line.
        /// </summary>
        public void CreateRechargeLine(Chart rechargeChart, List<Recharge> recharges)
        {
            if (rechargeChart != null)
            {
                rechargeChart.Series.Clear();
                rechargeChart.Titles.Clear();
                rechargeChart.AxesY.Clear();
                if (recharges.Any())
                {
                    rechargeChart.ToolBarEnabled = false;
                    rechargeChart.ScrollingEnabled = false;
                    rechargeChart.View3D = false;
                    var dataSeries = new DataSeries
                    {
                        AxisYType = AxisTypes.Primary,
                        ShowInLegend = false,
                        RenderAs = RenderAs.Line,
                        Color = Application.Current.FindResource("Color1") as SolidColorBrush,
                        ShadowEnabled = false,
                    };
                    // One point per recharge in list order, so the X axis follows the server's
                    // ordering, and the tooltip shows the amount followed by "元".
                    foreach (var recharge in recharges)
                    {
                        DataPoint dataPoint = new DataPoint
                        {
                            AxisXLabel = recharge.XAxis,
                            MarkerColor = Application.Current.FindResource("Color1") as SolidColorBrush,
                            MarkerBorderThickness = new Thickness(0, 0, 0, 0),
                            YValue = (double)recharge.YAxis,
                            Color = Application.Current.FindResource("Color1") as SolidColorBrush,
                            ToolTipText = string.Format("{0}元", recharge.YAxis),
                            ShadowEnabled = false,
                        };
                        dataSeries.DataPoints.Add(dataPoint);
                    }
                    rechargeChart.Series.Add(dataSeries);
                }
            }
        }

        private ObservableCollection<Video> SearchVideos()
        {
            var videos = new ObservableCollection<Video>();
            var dic = new Dictionary<string, string>
            {
                {"start_index", "0"},
                {"end_index", "3"},
                {"cms_order_column", "cms_read_count"},
            };

            var jsonResult = WebStandApi.Post(@"website.queryCmsSchoolVedio", dic);
            // An empty response or a failed deserialisation returns an empty collection, which
            // OnLoaded treats as having no videos.
            if (!string.IsNullOrWhiteSpace(jsonResult))
            {
                var sv = JsonSerializerHelper.DeserializeFromJson<ServerVideo>(jsonResult);
                if (sv != null)
                {
                    videos.AddRange(sv.Videos);
                }
            }

            return videos;
        }

        private void OnWatchVideo(Video video)
        {
            if (video != null && !string.IsNullOrWhiteSpace(video.VideoUrl))
            {
                Uri videoUri;
                // Only absolute http or https addresses are passed to Process.Start, so relative
                // paths, file paths and other schemes are ignored without any message.
                if (Uri.TryCreate(video.VideoUrl.Trim(), UriKind.Absolute, out videoUri) &&
                    (videoUri.Scheme == Uri.UriSchemeHttp || videoUri.Scheme == Uri.UriSchemeHttps))
                {
                    Process.Start(videoUri.AbsoluteUri);
                }
            }
        }

        private void OnMoreVideo()
        {
            // Opens a fixed page with the system's default handler for the address.
            Process.Start("http://www.salon-helper.example/web/businessSchool/software.html");
        }

        private void OnOpenVideos()
        {
            Process.Start("http://s.salon-helper.example/help@cli");
        }

        private void OnRemote()
        {
            // ShowDialog blocks this command until the window is closed.
            var rw = new RemoteWindow();
            rw.ShowDialog();
        }

        private void OnDownloadQr()
        {
            // If the dialog returns no path, nothing is copied and no message is shown.
            var saveFileName = FileDialogHelper.SaveFile("下载二维码", "图片|*.jpg", "CallaLioSP.jpg");
            if (!string.IsNullOrWhiteSpace(saveFileName))
            {
                // The image is read from the application's base folder, and an existing file at
                // the chosen path is overwritten.
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Resources\Images\HomePage\CallaLioSP.jpg"),
                    saveFileName, true);
                // This success message shows only after File.Copy returns; if the copy throws, the
                // exception leaves the method before the message appears.
                new MessageTipWindow("下载成功").ShowDialog();
            }
        }
    }
}
