/*
 * Shows a store's cash income grouped by income kind over a chosen time range, with totals, a
 * no-data indicator and a drill-down into one kind. The range comes from a preset interval, a
 * month, or start and end times picked by hand; choosing one clears the others and starts a
 * search. SearchDatas turns the choice into a begin and over time pair kept in _searchTimes. It
 * fetches rows on a worker task and applies them on the dispatcher, where _searchVersion discards
 * replies from searches that newer ones have replaced. The detail command reuses the same
 * _searchTimes for the selected row.
 */
using CallaLio.Client.Bases;
using CallaLio.Client.Commons.Settings;
using CallaLio.Client.Commons.Utils.Date;
using CallaLio.Client.Models.Report;
using CallaLio.Client.ViewModels.Common;
using CallaLio.Client.Views.Report;
using CallaLio.Service;
using Microsoft.Practices.Prism.Commands;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace CallaLio.Client.ViewModels.Report
{
    public class CashIncomeViewModel : BindableBase
    {
        #region Properties

        private Visibility _loadingVisibility;
        public Visibility LoadingVisibility
        {
            get { return _loadingVisibility; }
            set { SetProperty(ref _loadingVisibility, value); }
        }

        /// <summary>
        /// Begin and over times of the last search; SearchDatas goes on only when this holds
        /// exactly two values, and the detail window gets the same pair.
        /// </summary>
        private List<int> _searchTimes;

        /// <summary>
        /// Counts searches on the UI thread; a reply is applied only if no newer search has
        /// started.
        /// </summary>
        private int _searchVersion;

        public ObservableCollection<DateTimeInterval> Monthes { get; set; }
        public ObservableCollection<DateTimeInterval> CommonIntervals { get; set; }

        /// <summary>
        /// Preset range passed to DateTypeHelper.GetStartEndTime when a search is not manual; the
        /// interval and month handlers set it before they search.
        /// </summary>
        private DateType _selectedDateType;

        private DateTimeInterval _selectedMonth;
        public DateTimeInterval SelectedMonth
        {
            get { return _selectedMonth; }
            // The month handler runs before the change is raised. Setting null clears the month
            // without a search, which is how the other range choices reset it.
            set
            {
                if (_selectedMonth != value)
                {
                    _selectedMonth = value;
                    OnSelectedMonthChanged();
                    base.OnPropertyChanged("SelectedMonth");
                }
            }
        }

        private DateTimeInterval _selectedComInterval;
        public DateTimeInterval SelectedComInterval
        {
            get { return _selectedComInterval; }
            // Only Today, Yesterday and LastWeek start a search here; null or any other type only
            // stores the value. The month handler sets this to null to clear it without a second
            // search.
            set
            {
                if (_selectedComInterval != value)
                {
                    _selectedComInterval = value;
                    if (value != null)
                    {
                        if (value.Type == DateType.Today)
                            OnTodayIsChecked();
                        else if (value.Type == DateType.Yesterday)
                            OnYesterdayIsChecked();
                        else if (value.Type == DateType.LastWeek)
                            OnLastWeekIsChecked();
                    }
                    base.OnPropertyChanged("SelectedComInterval");
                }
            }
        }

        private DateTime _startTime;
        public DateTime StartTime
        {
            get { return _startTime; }
            // Keeps StartTime no later than EndTime: setting StartTime past EndTime moves EndTime
            // up to it, and EndTime's own check then finds nothing to correct.
            set
            {
                this.SetProperty(ref _startTime, value);
                if (value > EndTime)
                    EndTime = value;
            }
        }

        private DateTime _endTime;
        public DateTime EndTime
        {
            get { return _endTime; }
            // Mirror of StartTime: an EndTime earlier than StartTime pulls StartTime back to it.
            set
            {
                this.SetProperty(ref _endTime, value);
                if (value < StartTime)
                    StartTime = value;
            }
        }

        private int _sumAmount;
        public int SumAmount
        {
            get { return _sumAmount; }
            set { SetProperty(ref _sumAmount, value); }
        }

        private decimal _sumMoney;
        public decimal SumMoney
        {
            get { return _sumMoney; }
            set { SetProperty(ref _sumMoney, value); }
        }

        private ObservableCollection<CashIncome> _cashIncomes;
        public ObservableCollection<CashIncome> CashIncomes
        {
            get { return _cashIncomes; }
            set { SetProperty(ref _cashIncomes, value); }
        }

        private CashIncome _selectedCashIncome;
        public CashIncome SelectedCashIncome
        {
            get { return _selectedCashIncome; }
            set { SetProperty(ref _selectedCashIncome, value); }
        }

        private Visibility _noDataVisibility;
        public Visibility NoDataVisibility
        {
            get { return _noDataVisibility; }
            set { SetProperty(ref _noDataVisibility, value); }
        }

        public DelegateCommand ExportCommand { get; set; }
        public DelegateCommand SearchCommand { get; set; }

        public DelegateCommand SeeDetailCommand { get; set; }

        #endregion

        #region Constructor
        /// <summary>
        /// The interval field is set directly rather than through SelectedComInterval, so the
        /// constructor runs exactly one search, with the Today preset; CommonIntervals must have at
        /// least one entry.
        /// </summary>
        public CashIncomeViewModel()
        {
            _searchTimes = new List<int>();
            _startTime = DateTime.Now;
            _endTime = DateTime.Now;
            _selectedDateType = DateType.Today;

            _cashIncomes = new ObservableCollection<CashIncome>();
            _noDataVisibility = Visibility.Collapsed;

            Monthes = DateTypeHelper.InitMonthes();
            CommonIntervals = DateTypeHelper.InitCommonIntervals();

            _selectedComInterval = CommonIntervals[0];

            SearchCommand = new DelegateCommand(OnSearch);
            SeeDetailCommand = new DelegateCommand(OnSeeDeatil);

            SearchDatas();
        }

        #endregion

        #region Methodes

        /// <summary>
        /// A manual search uses StartTime converted by DateTimeToZero and EndTime converted by
        /// DateTimeToMidnight; otherwise the preset in _selectedDateType decides the range.
        /// </summary>
        private void SearchDatas(bool isManualSearch = false)
        {
            // The list is cleared on the calling thread at once, and the version is taken before
            // the worker starts, so each reply is matched to the search that sent it.
            CashIncomes.Clear();
            int searchVersion = ++_searchVersion;

            _searchTimes = isManualSearch ? new List<int>() 
            { 
                DateTimeConverer.DateTimeToZero(StartTime),
                DateTimeConverer.DateTimeToMidnight(EndTime)
            } : DateTypeHelper.GetStartEndTime(_selectedDateType);

            // With any count other than two, nothing is requested and the loading indicator is
            // left as it was.
            if (_searchTimes.Count == 2)
            {
                LoadingVisibility = Visibility.Visible;

                Task.Factory.StartNew(() =>
                {
                    ObservableCollection<CashIncome> incomes = new ObservableCollection<CashIncome>();
                    var parms = new Dictionary<string, string>
                                {
                                    { "storeCode", StoreInfoSetting.StoreCode },
                                    { "begin_time", _searchTimes[0].ToString() },
                                    { "over_time", _searchTimes[1].ToString() }
                                };
                    var r = StandApi.SinglePost<List<CallaLio.Service.AutoGen.Obravan.SCashIncomeModel>>("chart.walletIncomeChart", parms);
                    // A null reply leaves incomes empty, which ends in zero totals and a visible
                    // no-data indicator.
                    if (r.Data != null)
                    {
                        for (int i = 0; i < r.Data.Count; i++)
                        {
                            var income = r.Data[i];
                            incomes.Add(new CashIncome()
                            {
                                IncomeKind = income.IncomeKind,
                                SortNumber = i + 1,
                                Amount = income.TradeCount,
                                SumIncome = DbDecimalConverter.ToDecimalData(income.TotalAmount)
                            });
                        }
                        // Percent is the share of the total rounded to two places first, then
                        // scaled: 30 out of 120 gives 0.25 and then 25, and 1 out of 3 gives 0.33
                        // and then 33. A zero total gives 0 for every row instead of dividing.
                        var sumMoney = incomes.Sum(i => i.SumIncome);
                        foreach (var i in incomes)
                            i.Percent = sumMoney == 0 ? 0 : Math.Round(i.SumIncome / sumMoney, 2) * 100;
                    }

                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        // A newer search has replaced this one, so its rows and totals are
                        // dropped; the newer search's reply collapses the loading indicator.
                        if (searchVersion != _searchVersion)
                            return;
                        CashIncomes = incomes;
                        SumMoney = CashIncomes.Sum(i => i.SumIncome);
                        SumAmount = CashIncomes.Sum(i => i.Amount);
                        NoDataVisibility = CashIncomes.Any() ? Visibility.Collapsed : Visibility.Visible;

                        LoadingVisibility = Visibility.Collapsed;
                    }));
                });
            }
        }

        /// <summary>
        /// The month handler ignores null, so clearing SelectedMonth first starts no search of its
        /// own and only the search below runs.
        /// </summary>
        private void OnTodayIsChecked()
        {
            SelectedMonth = null;
            _selectedDateType = DateType.Today;
            SearchDatas();
        }

        private void OnYesterdayIsChecked()
        {
            SelectedMonth = null;
            _selectedDateType = DateType.Yesterday;
            SearchDatas();
        }

        private void OnLastWeekIsChecked()
        {
            SelectedMonth = null;
            _selectedDateType = DateType.LastWeek;
            SearchDatas();
        }

        /// <summary>
        /// Called from the SelectedMonth setter. A month carries its own DateType, which is stored
        /// for GetStartEndTime before the preset interval is cleared and one search runs.
        /// </summary>
        private void OnSelectedMonthChanged()
        {
            if (SelectedMonth != null)
            {
                _selectedDateType = SelectedMonth.Type;
                SelectedComInterval = null;
                SearchDatas();
            }
        }

        /// <summary>
        /// Clears both preset choices, whose setters then search nothing, and searches with the
        /// picked start and end times.
        /// </summary>
        private void OnSearch()
        {
            SelectedMonth = null;
            SelectedComInterval = null;
            SearchDatas(true);
        }

        /// <summary>
        /// The detail window is modal and receives the selected row together with the range of the
        /// last search.
        /// </summary>
        private void OnSeeDeatil()
        {
            if (SelectedCashIncome != null && _searchTimes.Count == 2)
            {
                new CashIncomeDetailWindow(SelectedCashIncome, _searchTimes).ShowDialog();
            }
        }

        #endregion
    }
}
