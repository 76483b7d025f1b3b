/*
 * Loads one employee's visit records for one day from a remote service on a background task, turns
 * each record into a display row, and exposes the rows for binding with a visit-state filter. The
 * constructor starts the load. The results are sent back to the UI dispatcher, which stores them
 * as both the full list and the visible list, hides the loading indicator and updates the no-data
 * warning. Choosing a visit state rebuilds the visible list from the full list and renumbers its
 * rows.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Threading.Tasks;
using CallaLio.Client.Bases;
using CallaLio.Client.Commons.Utils.Date;
using CallaLio.Client.Models.Activity.EmpBonus;
using CallaLio.Client.Commons.Settings;
using CallaLio.Service;
using CallaLio.Service.AutoGen;

namespace CallaLio.Client.ViewModels.Activity.EmpBonus {
    public class VisitDetaiViewModel : BindableBase {
        #region Prop&Fields

        /// <summary>
        /// Rows currently shown in the view, either the full list itself or a filtered copy of it.
        /// </summary>
        private ObservableCollection<VisitDetail> _visitDetails;
        /// <summary>
        /// Unfiltered rows kept so that any filter can be reapplied from the complete set.
        /// </summary>
        private ObservableCollection<VisitDetail> _allVisitDetails;
        public ObservableCollection<VisitState> VisitStates { get; set; }

        private VisitState _selectedVisitState;
        public VisitState SelectedVisitState {
            get {
                return _selectedVisitState;
            }
            set {
                this.SetProperty(ref _selectedVisitState, value);
                if (value != null) {
                    if (value.State == 0) {
                        // State 0 means "all", so the visible list becomes the same collection
                        // instance as the full list.
                        VisitDetails = _allVisitDetails;
                    }
                    else {
                        // The filtered collection holds the same row objects as the full list. For
                        // example, if rows 1–3 have states 2, 3, 2 and state 2 is picked, rows 1
                        // and 3 are kept and renumbered to 1 and 2.
                        VisitDetails = new ObservableCollection<VisitDetail>(_allVisitDetails.Where(d => d.VisitState.State == value.State));
                    }
                    SortDatas(VisitDetails);
                    SetWarnVisibility();
                }

            }
        }
        private EmpVisitSummary _summary;

        private Visibility _loadingVisibility;
        public Visibility LoadingVisibility {
            get { return _loadingVisibility; }
            set { this.SetProperty(ref _loadingVisibility, value); }
        }
        public ObservableCollection<VisitDetail> VisitDetails {
            get { return _visitDetails; }
            set { this.SetProperty(ref _visitDetails, value); }
        }

        private Visibility _noDataWarnVisibility;
        public Visibility NoDataWarnVisibility {
            get { return _noDataWarnVisibility; }
            set { this.SetProperty(ref _noDataWarnVisibility, value); }
        }
        #endregion

        public VisitDetaiViewModel(EmpVisitSummary summary) {
            _summary = summary;
            LoadDatas();
        }
        private void LoadDatas() {
            _allVisitDetails = new ObservableCollection<VisitDetail>();
            _visitDetails = new ObservableCollection<VisitDetail>();
            LoadingVisibility = Visibility.Visible;
            VisitStates = new ObservableCollection<VisitState> { 
                new VisitState{ State = 0,Des = "全部"},
                new VisitState{ State = 2,Des = "已回访"},
                new VisitState{ State = 3,Des = "未回访"},
            };
            // Assigned to the field rather than the property, so the setter's filtering does not
            // run against the still-empty list.
            _selectedVisitState = VisitStates[0];
            Task.Factory.StartNew(() => {
                // A visitState of "0" requests every state from the server, and filtering is then
                // done locally.
                Dictionary<string, string> dic_params = new Dictionary<string, string> { { "storeCode", StoreInfoSetting.StoreCode }, { "empId", _summary.EmpId.ToString() }, { "visitState", "0" }, { "visitTime", _summary.VisitTime.ToString() } };
                var details = new ObservableCollection<VisitDetail>();
                var response = StandApi.SinglePost<List<SVisitModel>>("mod-eb-visit.visitDetailedDay", dic_params);
                // With null data, an empty list is published and the no-data warning is shown.
                if (response.Data != null) {
                    for (int i = 0; i < response.Data.Count; i++) {
                        var result = response.Data[i];
                        var sex = "-";
                        if (result.Sex == 1) {
                            sex = "男";
                        }
                        else if (result.Sex == 2) {
                            sex = "女";
                        }
                        var visitState = new VisitState();
                        if (result.VisitState == 2) {
                            visitState.Des = "已回访"; visitState.State = 2;
                        }
                        if(result.VisitState == 3) {
                            visitState.Des = "未回访"; visitState.State = 3;
                        }

                        details.Add(new VisitDetail {
                            SortNumber = i + 1,
                            CusName = result.CusName,
                            CusSex = sex,
                            CusPhone = result.Phone,
                            VisitDate = DateTimeConverer.DateTimeToString(DateTimeConverer.UnixTimeStampToDateTime(result.VisitTime)),
                            VisitContent = result.VisitFeedback,
                            VisitWay = result.VisitPassText,
                            VisitState = visitState
                        });
                    }
                }
                // Property changes raised here update bound UI, so they are queued onto the UI
                // thread instead of running on the worker thread.
                Application.Current.Dispatcher.BeginInvoke(new Action(() => {
                    _allVisitDetails = details;
                    VisitDetails = details;
                    LoadingVisibility = Visibility.Collapsed;
                    SetWarnVisibility();
                }));
            });
        }

        /// <summary>
        /// Rewrites SortNumber on the row objects as 1..n in their current order. Because the rows
        /// are shared with the full list, their numbers there change as well.
        /// </summary>
        private void SortDatas(ObservableCollection<VisitDetail> details) {
            for (int i = 0; i < details.Count; i++) {
                details[i].SortNumber = i + 1;
            }
        }
        private void SetWarnVisibility() {
            // The warning becomes visible only when the currently shown list is empty.
            this.NoDataWarnVisibility = VisitDetails.Any() ? Visibility.Collapsed : Visibility.Visible;
        }

    }
}
