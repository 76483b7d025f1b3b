/*
 * Drives a two-tab member marketing screen: tab 0 splits members into four tiers by money spent or
 * by visit frequency, and tab 1 lists members found by a time window that ends a chosen period
 * before today. Changing the tab, the checked kind or a period starts a search that posts to
 * ReportStandApi on a worker task. Its reply is applied through the application dispatcher, where
 * a per-search version counter drops superseded replies. Tier results are drawn as Visifire charts
 * into grids captured in OnLoaded. Commands open modal windows to edit tier percentages, list a
 * tier's members and send mass messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using CallaLio.Client.Bases;
using Microsoft.Practices.Prism.Commands;
using CallaLio.Client.Models.Activity.VipPromotion;
using System.Windows.Controls;
using System.Windows;
using CallaLio.Client.Views.Activity.VipPromotion;
using CallaLio.Client.Views.Activity.MsgPromotion;
using Visifire.Charts;
using System.Windows.Media;
using CallaLio.Service;
using Com.Line.Api.Sdk;
using CallaLio.Client.Commons.Utils.Serializer;
using CallaLio.Client.Commons.Settings;
using CallaLio.Service.AutoGen.Report;
using CallaLio.Client.Commons.Utils.Date;
using CallaLio.Service.AutoGen.Obravan;
using SPagingParams = CallaLio.Service.AutoGen.Prod.SPagingParams;
using SPagingResult = CallaLio.Service.AutoGen.Prod.SPagingResult;
using System.Threading.Tasks;
using CallaLio.Client.ViewModels.Common;
using System.Windows.Media.Animation;
using CallaLio.Client.Controls.Windows;

namespace CallaLio.Client.ViewModels.Activity.VipPromotion
{
    public class VipPromotionViewModel : BindableBase
    {
        /// <summary>
        /// Chart hosts taken from VipPromotionControl in OnLoaded. They stay null before that, and
        /// CreateChart then builds a chart but places it nowhere.
        /// </summary>
        private Grid _moneyChartGrid;
        private Grid _freChartGrid;

        /// <summary>
        /// Raised on every money tier search so that a reply of an earlier one is dropped.
        /// </summary>
        private int _moneySearchVersion;

        /// <summary>
        /// Raised on every frequency tier search so that a reply of an earlier one is dropped.
        /// </summary>
        private int _frequencySearchVersion;

        /// <summary>
        /// Raised on every idle member search so that a reply of an earlier one is dropped.
        /// </summary>
        private int _corpseSearchVersion;

        private int _selectedIndex;
        public int SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                // Tab 0 is the tier tab and tab 1 the idle member tab. The result of SetProperty
                // is ignored, so every set, even to the same value, starts the search for the tab
                // it lands on. On tab 0 only the tier kind whose box is checked is queried again.
                SetProperty<int>(ref _selectedIndex, value);
                if (SelectedIndex == 0)
                {
                    if (IsMoneyChecked)
                    {
                        SearchMoneyPromotions();
                    }
                    else if (IsFrequencyChecked)
                    {
                        SearchFrequencyPromotions();
                    }
                }
                else if (SelectedIndex == 1)
                {
                    SearchCorpseVipMember();
                }
            }
        }

        /// <summary>
        /// Shared by all three searches. Each kept reply collapses it, so the first kept reply
        /// hides the indicator even while another kind of search is still running.
        /// </summary>
        private Visibility _loadingVisibility;
        public Visibility LoadingVisibility
        {
            get { return _loadingVisibility; }
            set { SetProperty<Visibility>(ref _loadingVisibility, value); }
        }

        private bool _isMoneyChecked;
        public bool IsMoneyChecked
        {
            get { return _isMoneyChecked; }
            set
            {
                // Only a change to true starts a search; clearing the box leaves MoneyPromotions
                // as it is. The field is stored first, so SetWarnVisibility in the reply reads the
                // new state.
                SetProperty<bool>(ref _isMoneyChecked, value);
                if (value)
                {
                    SearchMoneyPromotions();
                }
            }
        }

        private bool _isFrequencyChecked;
        public bool IsFrequencyChecked
        {
            get { return _isFrequencyChecked; }
            set
            {
                // Same rule as IsMoneyChecked: only setting it to true queries the frequency
                // tiers.
                SetProperty<bool>(ref _isFrequencyChecked, value);
                if (value)
                {
                    SearchFrequencyPromotions();
                }
            }
        }

        /// <summary>
        /// Visible when the latest kept money search produced no tiers. It is set only from
        /// SetWarnVisibility.
        /// </summary>
        private Visibility _noLevMoneyWarnVisibility;
        public Visibility NoLevMoneyWarnVisibility
        {
            get { return _noLevMoneyWarnVisibility; }
            set { SetProperty<Visibility>(ref _noLevMoneyWarnVisibility, value); }
        }

        private Visibility _noLevFreWarnVisibility;
        public Visibility NoLevFreWarnVisibility
        {
            get { return _noLevFreWarnVisibility; }
            set { SetProperty<Visibility>(ref _noLevFreWarnVisibility, value); }
        }

        /// <summary>
        /// Period choices for the money tiers, built by InitIntervals. The selected entry's
        /// Interval, cast to int, is sent as cycleDays.
        /// </summary>
        public ObservableCollection<TimeInterval> MoneyIntervals { get; set; }

        private TimeInterval _moneySelectedInterval;
        public TimeInterval MoneySelectedInterval
        {
            get { return _moneySelectedInterval; }
            set
            {
                // The field is stored before the search, because SearchPromotions reads
                // MoneySelectedInterval to build its request.
                SetProperty<TimeInterval>(ref _moneySelectedInterval, value);

                SearchMoneyPromotions();
            }
        }

        public ObservableCollection<TimeInterval> FrequencyIntervals { get; set; }

        private TimeInterval _frequencySelectedInterval;
        public TimeInterval FrequencySelectedInterval
        {
            get { return _frequencySelectedInterval; }
            set
            {
                SetProperty<TimeInterval>(ref _frequencySelectedInterval, value);

                SearchFrequencyPromotions();
            }
        }

        private ObservableCollection<VPromotion> _moneyPromotions;
        public ObservableCollection<VPromotion> MoneyPromotions
        {
            get { return _moneyPromotions; }
            set
            {
                SetProperty<ObservableCollection<VPromotion>>(ref _moneyPromotions, value);
            }
        }

        /// <summary>
        /// Tier row chosen in the view, read by OnSendMsg and OnSeeMember. It is a plain property,
        /// so setting it from code raises no change notification.
        /// </summary>
        public VPromotion MoneySelectedPromotion { get; set; }

        private ObservableCollection<VPromotion> _frequencyPromotions;
        public ObservableCollection<VPromotion> FrequencyPromotions
        {
            get { return _frequencyPromotions; }
            set
            {
                SetProperty<ObservableCollection<VPromotion>>(ref _frequencyPromotions, value);
            }
        }

        public VPromotion FrequencySelectedPromotion { get; set; }

        private TimeInterval _corpseSelectedInterval;
        public TimeInterval CorpseSelectedInterval
        {
            get { return _corpseSelectedInterval; }
            set
            {
                // Each selection reloads CorpseCustomers, which OnSendMsg on tab 1 reads as its
                // phone list.
                SetProperty<TimeInterval>(ref _corpseSelectedInterval, value);
                SearchCorpseVipMember();
            }
        }

        public ObservableCollection<TimeInterval> CorpseIntervals { get; set; }

        /// <summary>
        /// Total member count taken from the reply's Extra entry CusCount. It stays 0 when the
        /// entry is absent or not a number.
        /// </summary>
        private int _allVipAmount;
        public int AllVipAmount
        {
            get { return _allVipAmount; }
            set
            {
                SetProperty<int>(ref _allVipAmount, value);
            }
        }
        /// <summary>
        /// Display text that joins the chosen period's Content with the number of returned members.
        /// It is empty when the reply held no list.
        /// </summary>
        private string _corpseVipAmount;
        public string CorpseVipAmount
        {
            get { return _corpseVipAmount; }
            set
            {
                SetProperty<string>(ref _corpseVipAmount, value);
            }
        }

        private ObservableCollection<CorpseCustomer> _corpseCustomers;
        public ObservableCollection<CorpseCustomer> CorpseCustomers
        {
            get { return _corpseCustomers; }
            set
            {
                SetProperty<ObservableCollection<CorpseCustomer>>(ref _corpseCustomers, value);
            }
        }

        private Visibility _noCorpseWarnVisibility;
        public Visibility NoCorpseWarnVisibility
        {
            get { return _noCorpseWarnVisibility; }
            set { SetProperty<Visibility>(ref _noCorpseWarnVisibility, value); }
        }

        public DelegateCommand<UserControl> LoadedCommand { set; get; }
        public DelegateCommand SizeChangedCommand { set; get; }
        public DelegateCommand PercentEditCommand { set; get; }
        public DelegateCommand SendMsgCommand { set; get; }
        public DelegateCommand SeeMemberCommand { set; get; }
        /// <summary>
        /// Properties are prepared before the commands are created. No search runs here; the first
        /// one waits for LoadedCommand.
        /// </summary>
        public VipPromotionViewModel()
        {
            InitProperties();
            LoadedCommand = new DelegateCommand<UserControl>(OnLoaded);
            SizeChangedCommand = new DelegateCommand(OnSizeChanged);
            PercentEditCommand = new DelegateCommand(OnPercentEdit);
            SendMsgCommand = new DelegateCommand(OnSendMsg);
            SeeMemberCommand = new DelegateCommand(OnSeeMember);
        }

        private void InitProperties()
        {
            // Backing fields are set directly so that the setters, which start searches, do not
            // run before the view has loaded and the chart grids exist.
            _isMoneyChecked = true;

            _moneyPromotions = new ObservableCollection<VPromotion>();
            _frequencyPromotions = new ObservableCollection<VPromotion>();

            MoneyIntervals = InitIntervals();
            // Index 2 is the third entry, the one whose Interval is NineDays, so all three lists
            // open on that period. This needs InitIntervals to return at least three entries.
            _moneySelectedInterval = MoneyIntervals[2];
            FrequencyIntervals = InitIntervals();
            _frequencySelectedInterval = FrequencyIntervals[2];
            // The idle member list gets its own Content texts and message template types from
            // InitIntervals(true).
            CorpseIntervals = InitIntervals(true);
            _corpseSelectedInterval = CorpseIntervals[2];
            _corpseCustomers = new ObservableCollection<CorpseCustomer>();
        }

        private void OnLoaded(UserControl userControl)
        {
            // Any other control type is ignored, which leaves the grids null and starts no search.
            if (userControl is VipPromotionControl)
            {
                var con = userControl as VipPromotionControl;
                _moneyChartGrid = con.moneyChartGd;
                _freChartGrid = con.freChartGd;

                // Only the money search runs here, matching the initial _isMoneyChecked of true.
                // Frequency and idle member data load when their controls change.
                SearchMoneyPromotions();
            }
        }

        private void OnSizeChanged()
        {
            // Rebuilds only the chart of the tier kind now checked; the other grid keeps its last
            // chart.
            CreateChart(IsMoneyChecked);
        }

        private ObservableCollection<TimeInterval> InitIntervals(bool isCorpse = false)
        {
            // Both variants list the four periods in the same Interval order. With isCorpse,
            // Content and MsgTemplateType (37 to 40) differ; otherwise MsgTemplateType is 0, since
            // tier rows carry their own template types.
            return new ObservableCollection<TimeInterval>()
            { 
                new TimeInterval(){ Content= isCorpse?"超过30天未到店会员":"30天", Interval=TimeIntervalEnum.ThirtyDays, MsgTemplateType = isCorpse?37:0 }, 
                new TimeInterval(){ Content= isCorpse?"超过60天未到店会员":"60天",   Interval=TimeIntervalEnum.SixtyDays, MsgTemplateType = isCorpse?38:0 },
                new TimeInterval(){ Content= isCorpse?"超过90天未到店会员":"90天",   Interval=TimeIntervalEnum.NineDays, MsgTemplateType = isCorpse?39:0 }, 
                new TimeInterval(){ Content= isCorpse?"超过180天未到店会员":"180天",  Interval=TimeIntervalEnum.HundredEightyDays, MsgTemplateType = isCorpse?40:0 }
            };
        }

        private void SearchMoneyPromotions()
        {
            // The old list is emptied at once, so the view shows nothing while the request runs.
            // The reply then replaces the collection rather than refilling this one.
            MoneyPromotions.Clear();
            SearchPromotions(true);
        }


        /// <summary>
        /// Builds a new Visifire chart from one kind's tier list and swaps it into that kind's
        /// grid. Labels, counts and values are read from the same collection in the same order, so
        /// index i in each list belongs to one tier. Two column series follow: member counts in the
        /// Color1 resource, and money or frequency values in Color11, each point labelled with its
        /// number.
        /// </summary>
        public void CreateChart(bool isMoney)
        {
            Chart chart = new Chart() { BorderThickness = new Thickness(0, 0, 0, 0) };


            List<string> labelValue = new List<string>();
            List<int> memberAmounts = new List<int>();
            List<decimal> values = new List<decimal>();

            if (isMoney)
            {
                labelValue = MoneyPromotions.Select(p => p.LevelName).ToList();
                memberAmounts = MoneyPromotions.Select(p => p.MemberAmount).ToList();
                values = MoneyPromotions.Select(p => p.Value).ToList();
            }
            else
            {
                labelValue = FrequencyPromotions.Select(p => p.LevelName).ToList();
                memberAmounts = FrequencyPromotions.Select(p => p.MemberAmount).ToList();
                values = FrequencyPromotions.Select(p => p.Value).ToList();
            }

            chart.Series.Clear();
            chart.Titles.Clear();
            chart.AxesY.Clear();
            chart.ToolBarEnabled = false;
            chart.ScrollingEnabled = true;

            chart.View3D = false;

            // Both series use this one axis, so counts and values are drawn on a single scale that
            // starts at 0.
            Axis axisY = new Axis
            {
                AxisMinimum = 0,
                AxisType=AxisTypes.Primary
            };
            chart.AxesY.Add(axisY);


            DataSeries dataSeries = new DataSeries
            {
                AxisYType = AxisTypes.Primary,
                ShowInLegend = false,
                RenderAs = RenderAs.Column,
                Color = Application.Current.FindResource("Color1") as SolidColorBrush
            };
            // Points follow collection order. After SearchPromotions that is ascending Id, which
            // is level A to D.
            for (int i = 0; i < labelValue.Count; i++)
            {
                DataPoint point = new DataPoint();
                point.AxisXLabel = labelValue[i];
                point.YValue = memberAmounts[i];
                point.ToolTipText = string.Format("人数：{0}", memberAmounts[i]);
                point.LabelEnabled = true;
                point.LabelFontSize = 10;
                point.LabelText = string.Format("{0}", memberAmounts[i]);
                dataSeries.DataPoints.Add(point);
            }
            chart.Series.Add(dataSeries);

            dataSeries = new DataSeries
            {
                AxisYType = AxisTypes.Primary,
                ShowInLegend = false,
                RenderAs = RenderAs.Column,
                Color = Application.Current.FindResource("Color11") as SolidColorBrush
            };
            for (int i = 0; i < labelValue.Count; i++)
            {
                DataPoint point = new DataPoint();
                point.AxisXLabel = labelValue[i];
                // Value is decimal and YValue takes a double, hence the cast. The label and
                // tooltip still print the decimal itself.
                point.YValue = (double)values[i];
                point.ToolTipText = string.Format("{0}：{1}", isMoney ? "消费金额" : "消费频次", values[i]);
                point.LabelEnabled = true;
                point.LabelFontSize = 10;
                point.LabelText = string.Format("{0}", values[i]);
                dataSeries.DataPoints.Add(point);
            }
            chart.Series.Add(dataSeries);

            chart.DataPointWidth = 3;

            if (isMoney)
            {
                // Clearing the grid first keeps only the newest chart on screen. Nothing is placed
                // while the grid is still null.
                if (_moneyChartGrid != null)
                {
                    _moneyChartGrid.Children.Clear();
                    _moneyChartGrid.Children.Add(chart);
                }
            }
            else
            {
                if (_freChartGrid != null)
                {
                    _freChartGrid.Children.Clear();
                    _freChartGrid.Children.Add(chart);
                }
            }
        }

        private void SearchFrequencyPromotions()
        {
            FrequencyPromotions.Clear();
            SearchPromotions(false);
        }

        /// <summary>
        /// Queries the four tiers for money (statBasis 1) or frequency (statBasis 2) over the
        /// selected period, then converts the reply on a worker task. The dispatcher callback drops
        /// the reply if a newer search of the same kind has started. Example: searches 1 and 2
        /// start back to back; when reply 1 arrives the counter is already 2, so only reply 2 is
        /// applied.
        /// </summary>
        private void SearchPromotions(bool isMoney)
        {
            LoadingVisibility = Visibility.Visible;
            // The counter is raised on the calling thread before the task starts, so the number
            // captured here is the one the reply is compared with.
            var version = isMoney ? ++_moneySearchVersion : ++_frequencySearchVersion;
            Task.Factory.StartNew(() =>
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("statBasis", isMoney ? "1" : "2");
                dic.Add("cycleDays", isMoney ? ((int)MoneySelectedInterval.Interval).ToString() : ((int)FrequencySelectedInterval.Interval).ToString());
                dic.Add("storeCode", StoreInfoSetting.StoreCode);

                ObservableCollection<VPromotion> tempDatas = new ObservableCollection<VPromotion>();
                Response<SStoreCusMkt> rsq = ReportStandApi.SinglePost<SStoreCusMkt>("customer.getCustomerMarketing", dic);
                // Tiers are built only when exactly four groups come back. Any other count, or a
                // missing Data or Msl, leaves tempDatas empty, which shows the no-data warning and
                // an empty chart.
                if (rsq.Data != null && rsq.Data.Msl != null && rsq.Data.Msl.Count == 4)
                {
                    foreach (var item in rsq.Data.Msl)
                    {
                        // Money totals go through DbDecimalConverter.ToDecimalData, while visit
                        // counts are used as they are; Rate becomes Percent.
                        VPromotion p = new VPromotion()
                        {
                            Id = item.GroupId,
                            MemberAmount = item.CusCount,
                            Value = isMoney ? DbDecimalConverter.ToDecimalData(item.ConsumeAmount) : item.ConsumeTimes,
                            Percent = (decimal)item.Rate,
                            RangeMax = item.RangeMax,
                            RangeMin = item.RangeMin
                        };

                        // A tier with no members keeps its total as its average, which also avoids
                        // a decimal division by zero.
                        if (p.MemberAmount == 0)
                        {
                            p.AverageValue = p.Value;
                        }
                        else
                        {
                            // Money averages keep two decimals and frequency averages none, using
                            // Math.Round's default round-half-to-even. For example, 1000 over 3
                            // members gives 333.33, and 5 visits over 2 members gives 2.
                            p.AverageValue = isMoney ? Math.Round(p.Value / p.MemberAmount, 2) : Math.Round(p.Value / p.MemberAmount, 0);
                        }

                        tempDatas.Add(p);
                    }

                    // Sorting by GroupId fixes which group gets which label below: the lowest Id
                    // becomes level A with template type 33, and the highest becomes level D with
                    // 36.
                    tempDatas = new ObservableCollection<VPromotion>(tempDatas.OrderBy(d => d.Id));

                    tempDatas[0].LevelName = "A级(优质会员)";
                    tempDatas[0].MsgTemplateType = 33;
                    tempDatas[1].LevelName = "B级(重要会员)";
                    tempDatas[1].MsgTemplateType = 34;
                    tempDatas[2].LevelName = "C级(普通会员)";
                    tempDatas[2].MsgTemplateType = 35;
                    tempDatas[3].LevelName = "D级(流失会员)";
                    tempDatas[3].MsgTemplateType = 36;
                }


                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    // Stale replies return without touching LoadingVisibility; the newer search
                    // that superseded them collapses it.
                    if (version != (isMoney ? _moneySearchVersion : _frequencySearchVersion))
                    {
                        return;
                    }
                    // The whole collection is replaced, which notifies the view once. CreateChart
                    // reads this property, so the assignment must come before the chart is built.
                    if (isMoney)
                        MoneyPromotions = tempDatas;
                    else
                        FrequencyPromotions = tempDatas;

                    // SetWarnVisibility checks the current tab and checkbox, not the kind of this
                    // reply.
                    SetWarnVisibility();

                    CreateChart(isMoney);

                    LoadingVisibility = Visibility.Collapsed;
                }));
            });
        }

        /// <summary>
        /// Fetches every member of one tier in a single page (Begin 0, Over int.MaxValue), filtered
        /// by the tier's RangeMin and RangeMax for the given basis and period. It runs
        /// synchronously, so the calling command waits for the reply. A missing Data, a non-zero
        /// ErrCode or a null deserialized list yields an empty collection rather than null.
        /// </summary>
        private ObservableCollection<PromotionMember> SearchMembers(bool isMoney, int interval, VPromotion promotion)
        {
            ObservableCollection<PromotionMember> members = new ObservableCollection<PromotionMember>();

            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("storeCode", StoreInfoSetting.StoreCode);

            dic.Add("statBasis", isMoney ? "1" : "2");
            dic.Add("cycleDays", interval.ToString());
            dic.Add("min", promotion.RangeMin.ToString());
            dic.Add("max", promotion.RangeMax.ToString());
            dic.Add("opt", JsonSerializerHelper.SerializerToJson(new SPagingParams { Begin = 0, Over = int.MaxValue }));

            Response<CallaLio.Service.AutoGen.Prod.SPagingResult> memRsp = ReportStandApi.SinglePost<CallaLio.Service.AutoGen.Prod.SPagingResult>("customer.getPagingMktCusInfo", dic);
            if (memRsp.Data != null && memRsp.Data.ErrCode == 0)
            {
                List<SMktCusInfo> smkInfoList = JsonSerializerHelper.DeserializeFromJson<List<SMktCusInfo>>(memRsp.Data.Data);
                if (smkInfoList != null)
                {
                    for (int i = 0; i < smkInfoList.Count; i++)
                    {
                        SMktCusInfo cus = smkInfoList[i];
                        // SortNumber counts from 1 in server order. Money holds either a money
                        // total or a visit count, depending on isMoney.
                        members.Add(new PromotionMember()
                        {
                            SortNumber = i + 1,
                            Name = cus.Name,
                            Phone = cus.Phone,
                            Money = isMoney ? DbDecimalConverter.ToDecimalData(cus.ConsumeAmount) : cus.ConsumeTimes
                        });
                    }
                }
            }

            return members;
        }

        private void OnPercentEdit()
        {
            // Editing needs all four tiers of the checked kind. Fewer, for example while a search
            // is still pending after Clear, shows a message and returns.
            if (IsMoneyChecked)
            {
                if (MoneyPromotions.Count != 4)
                {
                    new MessageTipWindow("无会员分级营销数据，暂不可编辑").ShowDialog();
                    return;
                }
            }
            else
            {
                if (FrequencyPromotions.Count != 4)
                {
                    new MessageTipWindow("无会员分级营销数据，暂不可编辑").ShowDialog();
                    return;
                }
            }

            // The window receives the live tier collection, the kind, and the period's Interval as
            // an int. Only a true dialog result with a LevelPercentViewModel as DataContext
            // triggers a fresh search of the same kind, so the new tier split is shown.
            LevelPercentWindow window = new LevelPercentWindow(IsMoneyChecked ? MoneyPromotions : FrequencyPromotions, IsMoneyChecked, (int)(IsMoneyChecked ? MoneySelectedInterval.Interval : FrequencySelectedInterval.Interval));
            bool? isOk = window.ShowDialog();
            if (isOk.HasValue && isOk.Value)
            {
                LevelPercentViewModel viewModel = window.DataContext as LevelPercentViewModel;
                if (viewModel != null)
                {
                    if (IsMoneyChecked)
                    {
                        SearchMoneyPromotions();
                    }
                    else
                    {
                        SearchFrequencyPromotions();
                    }
                }
            }
        }

        private void OnSendMsg()
        {
            // Tab 0 queries the selected tier's members synchronously before opening the message
            // window, and its template type comes from the tier row (33 to 36). Tab 1 reuses the
            // idle members already loaded, so it sends to whatever the last kept search returned,
            // with the template type of the period entry (37 to 40).
            if (SelectedIndex == 0)
            {
                if (IsMoneyChecked && this.MoneySelectedPromotion != null)
                {
                    var members = SearchMembers(true, (int)MoneySelectedInterval.Interval, MoneySelectedPromotion);
                    List<string> phones = members.Select(m => m.Phone).ToList();
                    MassMsgWindow window = new MassMsgWindow(phones, MoneySelectedPromotion.MsgTemplateType);
                    window.ShowDialog();
                }
                else if (IsFrequencyChecked && this.FrequencySelectedPromotion != null)
                {
                    var members = SearchMembers(false, (int)FrequencySelectedInterval.Interval, FrequencySelectedPromotion);
                    List<string> phones = members.Select(p => p.Phone).ToList();
                    MassMsgWindow window = new MassMsgWindow(phones, FrequencySelectedPromotion.MsgTemplateType);
                    window.ShowDialog();
                }
            }
            else if (SelectedIndex == 1)
            {
                if (CorpseSelectedInterval != null)
                {
                    // When CorpseCustomers is empty the window still opens, with an empty phone
                    // list.
                    List<string> phones = CorpseCustomers.Select(p => p.Phone).ToList();
                    MassMsgWindow window = new MassMsgWindow(phones, CorpseSelectedInterval.MsgTemplateType);
                    window.ShowDialog();
                }
            }
        }

        private void OnSeeMember()
        {
            // Unlike OnSendMsg, this ignores SelectedIndex and looks only at which tier kind is
            // checked and whether a row is selected.
            if (IsMoneyChecked && this.MoneySelectedPromotion != null)
            {
                var members = SearchMembers(true, (int)MoneySelectedInterval.Interval, MoneySelectedPromotion);
                // The title joins the level name and the period text, for example "A级(优质会员)(90天)".
                string title = string.Format("{0}({1})", MoneySelectedPromotion.LevelName, MoneySelectedInterval.Content);
                var window = new VipPromotionMemberWindow(title, true, members);
                window.ShowDialog();
            }
            else if (IsFrequencyChecked && this.FrequencySelectedPromotion != null)
            {
                var members = SearchMembers(false, (int)FrequencySelectedInterval.Interval, FrequencySelectedPromotion);
                string title = string.Format("{0}({1})", FrequencySelectedPromotion.LevelName, FrequencySelectedInterval.Content);
                var window = new VipPromotionMemberWindow(title, false, members);
                window.ShowDialog();
            }
        }

        /// <summary>
        /// Requests members for a time window from 0 to a cut-off set the chosen period before
        /// today. The cut-off is computed on the calling thread, and the reply is applied through
        /// the dispatcher only if no newer idle member search has started.
        /// </summary>
        private void SearchCorpseVipMember()
        {
            this.CorpseCustomers.Clear();

            int startTime = 0;
            // The period's int value times 24 * 3600 turns days into seconds, which are subtracted
            // from DateTimeToZero's value for today. An Interval value of 30 would subtract
            // 2,592,000.
            var endTime = DateTimeConverer.DateTimeToZero(DateTime.Today) - ((int)CorpseSelectedInterval.Interval) * 24 * 3600;

            LoadingVisibility = Visibility.Visible;
            var version = ++_corpseSearchVersion;
            Task.Factory.StartNew(() =>
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("beginTime", startTime.ToString());
                dic.Add("overTime", endTime.ToString());
                dic.Add("opt", JsonSerializerHelper.SerializerToJson(new SPagingParams { Begin = 0, Over = int.MaxValue }));
                dic.Add("storeCode", StoreInfoSetting.StoreCode);

                Response<SPagingResult> response = ReportStandApi.SinglePost<SPagingResult>("customer.getPagingNearNotConsumeCusInfo", dic);

                int allAmount = 0;
                string corpseVipAmount = string.Empty;
                ObservableCollection<CorpseCustomer> corpseMembers = new ObservableCollection<CorpseCustomer>();
                // A missing Data keeps the defaults: count 0, empty text and an empty list.
                if (response.Data != null)
                {
                    if (response.Data.Extra != null && response.Data.Extra.ContainsKey("CusCount"))
                    {
                        string amount = response.Data.Extra["CusCount"];
                        int allMemberAmount = 0;
                        // TryParse leaves 0 when CusCount is not a number.
                        int.TryParse(amount, out allMemberAmount);
                        allAmount = allMemberAmount;
                    }

                    List<SMktCusInfo> smkInfoList = JsonSerializerHelper.DeserializeFromJson<List<SMktCusInfo>>(response.Data.Data);
                    if (smkInfoList != null)
                    {
                        // The count in this text is the length of the returned list, while
                        // AllVipAmount comes from CusCount, so the two can differ.
                        corpseVipAmount = string.Format("{0}数：{1}", CorpseSelectedInterval.Content, smkInfoList.Count);

                        for (int i = 0; i < smkInfoList.Count; i++)
                        {
                            SMktCusInfo cus = smkInfoList[i];
                            // CorpseDays is the whole number of days between today and the
                            // converted LatestConsumeTime, because TimeSpan.Days drops the
                            // fraction: a last visit 40.5 days ago gives 40.
                            corpseMembers.Add(new CorpseCustomer()
                            {
                                SortNumber = i + 1,
                                Name = cus.Name,
                                Phone = cus.Phone,

                                LastConsumeDate = DateTimeConverer.DateTimeToString(DateTimeConverer.UnixTimeStampToDateTime(cus.LatestConsumeTime)),
                                CorpseDays = (DateTime.Today - DateTimeConverer.UnixTimeStampToDateTime(cus.LatestConsumeTime)).Days,
                            });
                        }
                    }
                }

                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    if (version != _corpseSearchVersion)
                    {
                        return;
                    }
                    // CorpseCustomers is assigned before SetWarnVisibility so the warning check
                    // sees the new list.
                    this.CorpseVipAmount = corpseVipAmount;
                    this.AllVipAmount = allAmount;
                    this.CorpseCustomers = corpseMembers;
                    SetWarnVisibility();
                    LoadingVisibility = Visibility.Collapsed;
                }));
            });
        }

        /// <summary>
        /// Updates only the warning of the view now shown: on tab 0 the checked tier kind, on tab 1
        /// the idle member list. A warning is visible when its list is empty, and the other
        /// warnings keep their last value.
        /// </summary>
        private void SetWarnVisibility()
        {
            if (SelectedIndex == 0)
            {
                if (this.IsMoneyChecked)
                {
                    this.NoLevMoneyWarnVisibility = this.MoneyPromotions.Any() ? Visibility.Collapsed : Visibility.Visible;
                }
                else if (this.IsFrequencyChecked)
                {
                    this.NoLevFreWarnVisibility = this.FrequencyPromotions.Any() ? Visibility.Collapsed : Visibility.Visible;
                }
            }
            else if (SelectedIndex==1)
            {
                this.NoCorpseWarnVisibility = this.CorpseCustomers.Any() ? Visibility.Collapsed : Visibility.Visible;
            }
        }
    }
}
