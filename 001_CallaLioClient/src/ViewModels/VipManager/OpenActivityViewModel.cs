/*
 * Backs the list of card-opening activities. It loads all of them on a background task, then shows
 * on the UI thread the subset matching the selected state filter. Changing the filter rebuilds the
 * shown list from the full loaded list and renumbers it. Add reloads only when the detail dialog
 * returns true; edit reloads whenever the dialog closes.
 */
using System;
using CallaLio.Client.Bases;
using CallaLio.Client.Models.VipManager;
using CallaLio.Client.ViewModels.Common;
using CallaLio.Client.Views.VipManager;
using Microsoft.Practices.Prism.Commands;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace CallaLio.Client.ViewModels.VipManager
{
    public class OpenActivityViewModel : BindableBase
    {
        #region Fields

        private Visibility _loadingVisibility;
        private Visibility _noActivityWarnVisibility;
        private ObservableCollection<OpenActivity> _activities;
        private ObservableCollection<OpenActivity> _originalActivities;
        private OpenActivity _selectedActivity;
        private ActivityState _selectedActivityState;

        #endregion

        #region Constructors

        /// <summary>
        /// InitProperties must run first, because the load callback reads ActivityStates.
        /// LoadActivities returns at once, so the commands exist before the data arrives.
        /// </summary>
        public OpenActivityViewModel()
        {
            InitProperties();
            LoadActivities();
            InitCommands();
        }

        #endregion

        #region Properties

        public Visibility LoadingVisibility
        {
            get { return _loadingVisibility; }
            set { this.SetProperty(ref _loadingVisibility, value); }
        }

        public Visibility NoActivityWarnVisibility
        {
            get { return _noActivityWarnVisibility; }
            set { this.SetProperty(ref _noActivityWarnVisibility, value); }
        }

        public ObservableCollection<ActivityState> ActivityStates { get; set; }

        public ActivityState SelectedActivityState {
            get { return _selectedActivityState; }
            // State 0 shows every loaded activity; any other value keeps those whose State
            // matches. Setting null only stores the value and leaves the list unchanged.
            set
            {
                this.SetProperty(ref _selectedActivityState, value);

                if (value != null)
                {
                    if (value.State == 0)
                    {
                        Activities = new ObservableCollection<OpenActivity>(_originalActivities);
                    }
                    else
                    {
                        Activities =
                            new ObservableCollection<OpenActivity>(
                                _originalActivities.Where(a => a.State == value.State));
                    }
                    SortActivities();
                }
            }
        }

        public ObservableCollection<OpenActivity> Activities
        {
            get { return _activities; }
            set { this.SetProperty(ref _activities, value); }
        }

        public OpenActivity SelectedActivity
        {
            get { return _selectedActivity; }
            set { this.SetProperty(ref _selectedActivity, value); }
        }

        #endregion

        #region Commands

        public DelegateCommand AddActivityCommand { get; set; }
        public DelegateCommand EditActivityCommand { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// GetOpenActivities runs off the UI thread, and both outcomes return through the
        /// dispatcher. On failure the indicator is hidden, the message is shown, and the earlier
        /// lists stay. On success the filter is reset to ActivityStates[1], state 2, after every
        /// load, including after an add or edit.
        /// </summary>
        private void LoadActivities()
        {
            LoadingVisibility = Visibility.Visible;
            Task.Factory.StartNew(() =>
            {
                try
                {
                    _originalActivities = DomainDataHelper.GetOpenActivities();
                }
                catch (Exception ex)
                {
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        LoadingVisibility = Visibility.Collapsed;
                        new Controls.Windows.MessageTipWindow(ex.Message).ShowDialog();
                    }));
                    return;
                }

                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    SelectedActivityState = ActivityStates[1];

                    Activities =
                        new ObservableCollection<OpenActivity>(
                            _originalActivities.Where(a => a.State == SelectedActivityState.State));

                    SortActivities();

                    LoadingVisibility = Visibility.Collapsed;
                }));
            });
        }

        private void InitProperties()
        {
            _originalActivities = new ObservableCollection<OpenActivity>();
            _activities = new ObservableCollection<OpenActivity>();

            // Order matters: LoadActivities picks the entry at index 1 as the default filter.
            ActivityStates = new ObservableCollection<ActivityState>()
            {
                new ActivityState(){Des = "全部", State = 0},
                new ActivityState(){Des = "进行中", State = 2},
                new ActivityState(){Des = "未开始", State = 1},
                new ActivityState(){Des = "已结束", State = 3}
            };
        }

        private void InitCommands()
        {
            AddActivityCommand = new DelegateCommand(OnAddActivity);
            EditActivityCommand = new DelegateCommand(OnEditActivity);
        }

        /// <summary>
        /// Does not reorder anything. It writes 1-based OrderNumber values in the current order
        /// onto the activity objects, which are shared with the full list, and shows the empty
        /// warning when nothing matches.
        /// </summary>
        private void SortActivities()
        {
            NoActivityWarnVisibility = Activities.Any() ? Visibility.Collapsed : Visibility.Visible;

            for (int i = 0; i < Activities.Count; i++)
            {
                Activities[i].OrderNumber = i + 1;
            }
        }

        private void OnAddActivity()
        {
            var detailWindow = new OpenActivityDetailWindow(null);
            var res = detailWindow.ShowDialog();
            if (res != null && res.Value)
            {
                LoadActivities();
            }
        }

        /// <summary>
        /// Reloads whatever the dialog result, since the dialog may have set State on this same
        /// object.
        /// </summary>
        private void OnEditActivity()
        {
            if (SelectedActivity != null)
            {
                var detailWindow = new OpenActivityDetailWindow(SelectedActivity);
                detailWindow.ShowDialog();
                LoadActivities();
            }
        }

        #endregion
    }
}
