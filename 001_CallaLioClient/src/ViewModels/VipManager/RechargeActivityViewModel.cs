/*
 * Drives the recharge activity list screen. LoadActivities fetches every activity on a worker
 * task, then on the UI dispatcher selects the in-progress filter and shows only the matching
 * activities. _originalActivities keeps the full fetch, and choosing a filter through
 * SelectedActivityState rebuilds Activities from it, with code 0 meaning all. SortActivities
 * numbers the visible rows from 1 and toggles the empty-list warning. The add and edit commands
 * open RechargeActivityDetailWindow with null or with the selected activity.
 */
using CallaLio.Client.Models.Common;
using CallaLio.Client.Models.VipManager;
using CallaLio.Client.Views.VipManager;
using CallaLio.Client.ViewModels.Common;
using Microsoft.Practices.Prism.Commands;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace CallaLio.Client.ViewModels.VipManager
{
    /// <summary>
    /// This lists recharge activities and filters them locally by status. Adding an activity
    /// reloads the whole list from the server on success, editing one whenever the dialog closes.
    /// </summary>
    public class RechargeActivityViewModel : Bases.BindableBase
    {
        #region Private Field

        private Visibility _loadingVisibility;
        private Visibility _noActivityWarnVisibility;
        private ObservableCollection<RechargeActivity> _activities;
        /// <summary>
        /// Holds the full result of the last fetch; filtering never changes it, so switching
        /// filters needs no server call.
        /// </summary>
        private ObservableCollection<RechargeActivity> _originalActivities;
        private RechargeActivity _selectedActivity;
        private ActivityState _selectedActivityState;

        #endregion

        #region Property

        public Visibility LoadingVisibility
        {
            get { return _loadingVisibility; }
            set
            {
                SetProperty(ref this._loadingVisibility, value);
            }
        }

        public Visibility NoActivityWarnVisibility
        {
            get { return _noActivityWarnVisibility; }
            set { SetProperty(ref this._noActivityWarnVisibility, value); }
        }

        public ObservableCollection<ActivityState> ActivityStates { get; set; }

        public ActivityState SelectedActivityState
        {
            get { return _selectedActivityState; }
            // Picking the same filter again still rebuilds the list, because the rebuild runs
            // after SetProperty whether or not the value changed. A null value leaves Activities
            // as it was.
            set
            {
                SetProperty(ref this._selectedActivityState, value);
                if (value != null)
                {
                    if (value.State == 0)
                    {
                        Activities = new ObservableCollection<RechargeActivity>(_originalActivities);
                    }
                    else
                    {
                        Activities =
                            new ObservableCollection<RechargeActivity>(_originalActivities.Where(
                                a => a.State == value.State));
                    }
                    SortActivities();
                }
            }
        }

        public ObservableCollection<RechargeActivity> Activities
        {
            get { return _activities; }
            set { SetProperty(ref this._activities, value); }
        }

        public RechargeActivity SelectedActivity
        {
            get { return _selectedActivity; }
            set { SetProperty(ref this._selectedActivity, value); }
        }
        #endregion

        #region Command

        public DelegateCommand AddActivityCommand { get; set; }
        public DelegateCommand EditActivityCommand { get; set; }
        #endregion

        #region Constructor

        public RechargeActivityViewModel()
        {
            LoadActivities();
            InitProperties();
            InitCommands();
        }

        #endregion

        #region Methods

        /// <summary>
        /// LoadingVisibility turns visible at once and collapses only inside the dispatcher
        /// callback, after the list is rebuilt.
        /// </summary>
        void LoadActivities()
        {
            this.LoadingVisibility = Visibility.Visible;
            Task.Factory.StartNew(() =>
                {
                    _originalActivities = DomainDataHelper.GetRechargeActivities();
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            // Index 1 is the in-progress filter (State 2), so every reload resets
                            // the view to it. Setting it already rebuilds and numbers the list,
                            // and the lines that follow repeat that with the same filter.
                            this.SelectedActivityState = this.ActivityStates[1];
                            this.Activities =
                                new ObservableCollection<RechargeActivity>(
                                    _originalActivities.Where(a => a.State == this.SelectedActivityState.State));
                            this.SortActivities();
                            this.LoadingVisibility = Visibility.Collapsed;
                        }));
                });
        }

        void InitProperties()
        {
            this._originalActivities = new ObservableCollection<RechargeActivity>();
            this._activities = new ObservableCollection<RechargeActivity>();
            // The order of this list matters, because LoadActivities selects the entry at index 1.
            this.ActivityStates = new ObservableCollection<ActivityState>()
                {
                    new ActivityState()
                        {
                            Des = "全部",
                            State = 0
                        },
                        new ActivityState()
                        {
                            Des = "进行中",
                            State = 2
                        },
                        new ActivityState()
                        {
                            Des = "未开始",
                            State = 1
                        },
                        new ActivityState()
                        {
                            Des = "已结束",
                            State = 3
                        }
                };
        }

        /// <summary>
        /// Keeps the fetched order and writes OrderNumber 1 to n in that order, so the same
        /// activity can get a different number under each filter.
        /// </summary>
        void SortActivities()
        {
            NoActivityWarnVisibility = Activities.Any() ? Visibility.Collapsed : Visibility.Visible;
            for (int i = 0; i < Activities.Count; i++)
            {
                Activities[i].OrderNumber = i + 1;
            }
        }

        void InitCommands()
        {
            this.AddActivityCommand = new DelegateCommand(OnAddActivity);
            this.EditActivityCommand = new DelegateCommand(OnEditActivity);
        }

        void OnAddActivity()
        {
            var window = new RechargeActivityDetailWindow(null);
            var result = window.ShowDialog();
            // Reloads only when the detail window reports a successful save.
            if (result.HasValue && result.Value)
            {
                LoadActivities();
            }
        }

        void OnEditActivity()
        {
            if (SelectedActivity != null)
            {
                var window = new RechargeActivityDetailWindow(SelectedActivity);
                window.ShowDialog();
                // Reloads whatever the dialog returns, because the detail view model edits this
                // activity's objects in place, and the reload replaces them with server data.
                LoadActivities();
            }
        }

        #endregion
    }
}
