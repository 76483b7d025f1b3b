/*
 * Loads per-employee commission figures for one date range and shows them as a bindable list with
 * a total. The range comes from one of three sources: a month from Monthes, a preset from
 * CommonIntervals, or the custom StartTime/EndTime pair submitted through SearchCommand. Picking
 * one source clears the others and calls SearchDatas. SearchDatas turns the range into a two-entry
 * _searchTimes list and posts it on a worker task. The parsed rows are handed back to the UI
 * thread, where _searchVersion drops replies of superseded searches. SeeDetailCommand opens a
 * detail window with the selected row, the last _searchTimes and the _dateDes label.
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
using CallaLio.Client.Views.Report;
using CallaLio.Service;
using CallaLio.Service.AutoGen.Obravan;
using SPagingParams = CallaLio.Service.AutoGen.Prod.SPagingParams;
using SPagingResult = CallaLio.Service.AutoGen.Prod.SPagingResult;
using Microsoft.Practices.Prism.Commands;

namespace CallaLio.Client.ViewModels.Report
{
    /// <summary>
    /// 业绩统计 ViewModel 类。
    /// </summary>
    public class AchievementViewModel : BindableBase
    {
        #region 字段
        private Visibility _loadingVisibility;
        /// <summary>
        /// Date type passed to DateTypeHelper.GetStartEndTime for every search that is not a custom
        /// one; it is set by the preset and month handlers.
        /// </summary>
        private DateType _selectedDateType;
        private ObservableCollection<Achievement> _achievements;
        private DateTimeInterval _selectedMonth;
        private DateTimeInterval _selectedComInterval;
        private DateTime _startTime;
        private DateTime _endTime;
        private decimal _sumCommission;
        /// <summary>
        /// Readable label of the current range, handed to the detail window; it is updated together
        /// with _selectedDateType or, for a custom search, built from StartTime and EndTime.
        /// </summary>
        private string _dateDes;

        /// <summary>
        /// Begin and end values of the last requested range; read by the worker task when it builds
        /// the request and by OnSeeDeatil, which opens nothing unless the list holds exactly two
        /// entries.
        /// </summary>
        private List<int> _searchTimes;
        private Visibility _noDataVisibility;
        /// <summary>
        /// Raised on every search so that a reply of an earlier search is dropped.
        /// </summary>
        private int _searchVersion;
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
        /// 获取或设置：搜索出来的结果集
        /// </summary>
        public ObservableCollection<Achievement> Achievements
        {
            get { return _achievements; }
            set { SetProperty(ref _achievements, value); }
        }

        /// <summary>
        /// 获取或设置：选中的员工业绩
        /// </summary>
        public Achievement SelectedAchievement { get; set; }

        /// <summary>
        /// 获取或设置：最近6个月的集合
        /// </summary>
        public ObservableCollection<DateTimeInterval> Monthes { get; set; }

        /// <summary>
        /// 获取或设置：常见选项的集合
        /// </summary>
        public ObservableCollection<DateTimeInterval> CommonIntervals { get; set; }

        /// <summary>
        /// 获取或设置：选择的月份
        /// </summary>
        public DateTimeInterval SelectedMonth
        {
            get { return _selectedMonth; }
            set
            {
                // Compares by reference, so assigning the same instance does nothing. Assigning
                // null only clears the selection, because OnSelectedMonthChanged returns early on
                // null. The handler runs before the change notification, so the search has already
                // started when the view is told.
                if (!ReferenceEquals(_selectedMonth, value))
                {
                    _selectedMonth = value;
                    OnSelectedMonthChanged();
                    OnPropertyChanged("SelectedMonth");
                }
            }
        }

        /// <summary>
        /// 获取或设置：选中的常见时间区间项
        /// </summary>
        public DateTimeInterval SelectedComInterval
        {
            get { return _selectedComInterval; }
            set
            {
                // Only Today, Yesterday and LastWeek start a search here; any other type, or null,
                // is just stored. Each handler sets SelectedMonth to null, which stops inside
                // OnSelectedMonthChanged, so the two selections clear each other without looping.
                if (!ReferenceEquals(_selectedComInterval, value))
                {
                    _selectedComInterval = value;
                    if (value != null)
                    {
                        if (value.Type == DateType.Today)
                        {
                            OnTodayIsChecked();
                        }
                        else if (value.Type == DateType.Yesterday)
                        {
                            OnYesterdayIsChecked();
                        }
                        else if (value.Type == DateType.LastWeek)
                        {
                            OnLastWeekIsChecked();
                        }
                    }
                    OnPropertyChanged("SelectedComInterval");
                }
            }
        }

        /// <summary>
        /// 获取或设置：自定义时间段起始日期
        /// </summary>
        public DateTime StartTime
        {
            get { return _startTime; }
            set
            {
                SetProperty(ref _startTime, value);
                // Keeps StartTime no later than EndTime. Example: with EndTime on the 5th, setting
                // StartTime to the 10th moves EndTime to the 10th; the EndTime setter then sees a
                // value equal to StartTime and stops, so the setters recurse only once.
                if (value > EndTime)
                {
                    EndTime = value;
                }
            }
        }

        /// <summary>
        /// 获取或设置：自定义时间段结束日期
        /// </summary>
        public DateTime EndTime
        {
            get { return _endTime; }
            set
            {
                SetProperty(ref _endTime, value);
                // Mirror of the StartTime rule: an end earlier than the start pulls the start back
                // to the same value.
                if (value < StartTime)
                {
                    StartTime = value;
                }
            }
        }

        /// <summary>
        /// 获取或设置：合计提成
        /// </summary>
        public decimal SumCommission
        {
            get { return _sumCommission; }
            set { SetProperty(ref _sumCommission, value); }
        }

        public Visibility NoDataVisibility
        {
            get { return _noDataVisibility; }
            set { SetProperty(ref _noDataVisibility, value); }
        }
        #endregion

        #region Command
        /// <summary>
        /// 获取或设置：导出命令
        /// </summary>
        public DelegateCommand ExportCommand { get; set; }

        /// <summary>
        /// 获取或设置：搜索命令
        /// </summary>
        public DelegateCommand SearchCommand { get; set; }

        /// <summary>
        /// 获取或设置：查看业绩明细命令
        /// </summary>
        public DelegateCommand SeeDetailCommand { get; set; }
        #endregion

        /// <summary>
        /// 构造一个业绩统计 ViewModel 类的新实例。
        /// </summary>
        public AchievementViewModel()
        {
            // Fields are set directly instead of through the properties, so no setter fires a
            // search or a range adjustment while the instance is half built; the single initial
            // search runs at the end with DateType.Today.
            _dateDes = "今天";
            _startTime = DateTime.Now;
            _endTime = DateTime.Now;
            _selectedDateType = DateType.Today;
            _searchTimes = new List<int>();
            _noDataVisibility = Visibility.Collapsed;
            _achievements = new ObservableCollection<Achievement>();

            Monthes = DateTypeHelper.InitMonthes();
            CommonIntervals = DateTypeHelper.InitCommonIntervals();
            // Assigned to the field so the SelectedComInterval setter and its handlers are not
            // invoked; only the UI selection is preset.
            _selectedComInterval = CommonIntervals[0];

            SearchCommand = new DelegateCommand(OnSearch);
            SeeDetailCommand = new DelegateCommand(OnSeeDeatil);

            SearchDatas();
        }

        /// <summary>
        /// 搜索提成数据
        /// </summary>
        private void SearchDatas(bool isManualSearch = false)
        {
            // The old rows disappear at once, before the range is checked or any reply arrives.
            Achievements.Clear();
            // A preset or month search asks DateTypeHelper for the range of _selectedDateType. A
            // manual search builds the range from the custom dates, passing StartTime through
            // DateTimeToZero and EndTime through DateTimeToMidnight.
            _searchTimes = !isManualSearch
                ? DateTypeHelper.GetStartEndTime(_selectedDateType)
                : new List<int>(new[]
                {
                    DateTimeConverer.DateTimeToZero(StartTime),
                    DateTimeConverer.DateTimeToMidnight(EndTime)
                });

            // Without exactly two values no request is sent; the cleared list stays empty and the
            // loading indicator is not shown.
            if (_searchTimes.Count != 2) return;

            LoadingVisibility = Visibility.Visible;
            // Captured before the task starts; on the UI thread only a reply whose number still
            // matches _searchVersion is applied.
            var searchVersion = ++_searchVersion;
            Task.Factory.StartNew(() =>
            {
                // The range travels inside the serialized SPagingParams.Opt as begin_time and
                // over_time, next to the store code.
                var requestParam = new Dictionary<string, string>
                {
                    {"storeCode", StoreInfoSetting.StoreCode},
                    {
                        "params",
                        JsonSerializerHelper.SerializerToJson(new SPagingParams
                        {
                            Opt =
                                new Dictionary<string, string>
                                {
                                    {"begin_time", _searchTimes[0].ToString()},
                                    {"over_time", _searchTimes[1].ToString()}
                                }
                        })
                    }
                };
                var response = StandApi.SinglePost<SPagingResult>("chart.employeeAwardChart", requestParam);
                var achievements = new ObservableCollection<Achievement>();
                // A null Data or a nonzero ErrCode leaves the collection empty, so the view shows
                // the no-data state and a zero total rather than an error.
                if (response.Data != null && response.Data.ErrCode == 0)
                {
                    var summarys = JsonSerializerHelper.DeserializeFromJson<List<CEmployeeAwardSummary>>(response.Data.Data);
                    for (var i = 0; i < summarys.Count; i++)
                    {
                        // SortNumber is 1-based in server order; PostName takes the first role, or
                        // "-" when roles are missing or empty.
                        achievements.Add(new Achievement
                        {
                            SortNumber = i + 1,
                            EmpName = summarys[i].EmployeeName,
                            EmpId = summarys[i].EmployeeId,
                            PostName = summarys[i].EmployeeRoles != null && summarys[i].EmployeeRoles.Any() ? summarys[i].EmployeeRoles[0] : "-",
                            SumAmount = summarys[i].SalesItem,
                            SumAchievement = DbDecimalConverter.ToDecimalData(summarys[i].OrderTotalAmount),
                            SumCommission = DbDecimalConverter.ToDecimalData(summarys[i].AwardTotalAmount)
                        });
                    }
                }
                // Results are applied on the dispatcher because the collection and properties are
                // bound to the view; the worker only builds a new collection.
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    if (searchVersion != _searchVersion) return;
                    Achievements = achievements;
                    // The total is summed from the rows shown rather than taken from the server.
                    // Example: rows with 12.5 and 7.5 give 20.
                    SumCommission = Achievements.Sum(a => a.SumCommission);
                    NoDataVisibility = Achievements.Any() ? Visibility.Collapsed : Visibility.Visible;
                    LoadingVisibility = Visibility.Collapsed;
                }));
            });
        }

        /// <summary>
        /// All three preset handlers follow one pattern: set the label, clear the month (no search,
        /// because the value is null), store the date type, then search.
        /// </summary>
        private void OnTodayIsChecked()
        {
            _dateDes = "今天";
            SelectedMonth = null;
            _selectedDateType = DateType.Today;
            SearchDatas();
        }

        private void OnYesterdayIsChecked()
        {
            _dateDes = "昨天";
            SelectedMonth = null;
            _selectedDateType = DateType.Yesterday;
            SearchDatas();
        }

        private void OnLastWeekIsChecked()
        {
            _dateDes = "上周";
            SelectedMonth = null;
            _selectedDateType = DateType.LastWeek;
            SearchDatas();
        }

        /// <summary>
        /// Null means another selection cleared the month and has started its own search. Clearing
        /// SelectedComInterval afterwards only updates the view, because that setter does nothing
        /// else for null.
        /// </summary>
        private void OnSelectedMonthChanged()
        {
            if (SelectedMonth == null) return;
            _dateDes = SelectedMonth.Name;
            SelectedComInterval = null;
            _selectedDateType = SelectedMonth.Type;
            SearchDatas();
        }

        private void OnSearch()
        {
            // A custom range overrides any month or common preset. _dateDes then becomes the
            // "start至end" label passed to the detail window.
            SelectedMonth = null;
            SelectedComInterval = null;
            _dateDes = string.Format("{0}至{1}", DateTimeConverer.DateTimeToString(StartTime),
                DateTimeConverer.DateTimeToString(EndTime));
            SearchDatas(true);
        }

        private void OnSeeDeatil()
        {
            // Requires a selected row and a two-entry range; the window receives the _searchTimes
            // and _dateDes set by the last search.
            if (SelectedAchievement == null || _searchTimes.Count != 2) return;
            new AchievementDetailWindow(_dateDes, _searchTimes, SelectedAchievement).ShowDialog();
        }
    }
}
