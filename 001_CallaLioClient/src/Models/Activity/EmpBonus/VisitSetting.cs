/*
 * Per-service follow-up settings row that offers fixed reminder-cycle and push-mode choices and
 * switches between a display layout and an edit layout. Each instance builds its own option lists
 * and preselects the first entry of each. ShowVisibility and EditVisibility notify the UI, while
 * the two selections and the IsAdd and IsServiceDeleted flags are plain properties.
 */
using System.Collections.ObjectModel;
using System.Windows;
using CallaLio.Client.Bases;

namespace CallaLio.Client.Models.Activity.EmpBonus
{
    /// <summary>
    /// 回访设置
    /// </summary>
    public class VisitSetting:BindableBase
    {
        /// <summary>
        /// 服务Id
        /// </summary>
        public int ServiceId { get; set; }

        /// <summary>
        /// 服务名称
        /// </summary>
        public string ServiceName { get; set; }

        /// <summary>
        /// 提醒周期集合
        /// </summary>
        public ObservableCollection<RemindCycle> RemindCycles { get; set; }

        /// <summary>
        /// 提醒方式集合
        /// </summary>
        public ObservableCollection<PushMode> PushModes { get; set; }
        /// <summary>
        /// A plain property: changing it after binding raises no notification, so the UI will not
        /// see the new value. It defaults to the 7-day cycle.
        /// </summary>
        public RemindCycle SelectedRemindCycle { get; set; }

        public PushMode SelectedPushMode { get; set; }

        private Visibility _showVisibility;
        public Visibility ShowVisibility
        {
            get { return _showVisibility; }
            set { SetProperty(ref _showVisibility, value); }
        }

        private Visibility _editVisibility;
        public Visibility EditVisibility
        {
            get { return _editVisibility; }
            set { SetProperty(ref _editVisibility, value); }
        }
        public bool IsAdd { get; set; }
        public bool IsServiceDeleted { get; set; }
        public VisitSetting()
        {
            // Set through the field, so no notification fires during construction. ShowVisibility
            // keeps Visible, the Visibility default, so a new row starts in display mode.
            _editVisibility = Visibility.Collapsed;
            RemindCycles = new ObservableCollection<RemindCycle>
            {
                new RemindCycle(){Cycle = 7,Name = "7天"},
                new RemindCycle(){Cycle = 10,Name = "10天"},
                new RemindCycle(){Cycle = 15,Name = "15天"},
                new RemindCycle(){Cycle = 20,Name = "20天"},
                new RemindCycle(){Cycle = 25,Name = "25天"},
                new RemindCycle(){Cycle = 30,Name = "30天"},
                new RemindCycle(){Cycle = 40,Name = "40天"},
                new RemindCycle(){Cycle = 50,Name = "50天"},
                new RemindCycle(){Cycle = 60,Name = "60天"}
            };
            // Preselects the first cycle, 7 days, so a new setting starts with a cycle already
            // chosen.
            SelectedRemindCycle=RemindCycles[0];
            PushModes = new ObservableCollection<PushMode>
            {
                new PushMode(){Name = "短信",Mode = 1},
                new PushMode(){Name = "员工回访",Mode = 2},
                new PushMode(){Name = "短信+员工回访",Mode = 3}
            };
            // Likewise preselects the first push mode, the one with Mode 1.
            SelectedPushMode = PushModes[0];
        }
    }
}
