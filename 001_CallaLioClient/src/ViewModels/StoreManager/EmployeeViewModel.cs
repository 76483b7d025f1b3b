/*
 * Drives the employee list page. The constructor builds three fixed work-state filters (0 all, 1
 * on job, 3 left) and starts LoadEmployees. LoadEmployees fetches the full list on a worker thread
 * into _originalEmployees, then on the UI dispatcher selects the on-job filter. Changing
 * SelectedWorkState rebuilds Employees as a filtered copy of _originalEmployees and calls
 * SortEmployees, which numbers the rows or sets the empty-list message. The add and edit commands
 * open EmployeeDetailWindow and reload when it returns true; the post-commission command asks the
 * main window's view model to switch menu content.
 */
using Com.Line.Api.Sdk;
using CallaLio.Client.Controls.Windows;
using CallaLio.Client.Models;
using CallaLio.Client.Models.StoreManager;
using CallaLio.Client.Views.StoreManager;
using CallaLio.Service;
using CallaLio.Service.AutoGen.Obravan;
using Microsoft.Practices.Prism.Commands;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using CallaLio.Client.Bases;
using CallaLio.Client.ViewModels.Common;
using CallaLio.Client.ViewModels.MainWindow;

namespace CallaLio.Client.ViewModels.StoreManager
{
    public class EmployeeViewModel : BindableBase
    {
        private Visibility _loadingVisibility;
        /// <summary>
        /// 等待动画显示
        /// </summary>
        public Visibility LoadingVisibility
        {
            get { return _loadingVisibility; }
            set { SetProperty(ref _loadingVisibility, value); }
        }

        /// <summary>
        /// Unfiltered master list. Employees is always rebuilt from it, so changing the filter
        /// never drops anyone from the master list.
        /// </summary>
        private ObservableCollection<Employee> _originalEmployees;

        private ObservableCollection<Employee> _employees;
        /// <summary>
        /// 员工信息
        /// </summary>
        public ObservableCollection<Employee> Employees
        {
            get { return _employees; }
            set { SetProperty(ref _employees, value); }
        }

        private Employee _selectedEmployee;
        /// <summary>
        /// 选中的员工
        /// </summary>
        public Employee SelectedEmployee
        {
            get { return _selectedEmployee; }
            set { SetProperty(ref _selectedEmployee, value); }
        }

        public ObservableCollection<EmpWorkState> WorkStates { get; set; }

        private EmpWorkState _selectedWorkState;
        /// <summary>
        /// 选中的在职状态
        /// </summary>
        public EmpWorkState SelectedWorkState
        {
            get { return _selectedWorkState; }
            set
            {
                SetProperty(ref _selectedWorkState, value);
                // A null selection leaves the current list as it is.
                if (value != null)
                {
                    // State 0 means no filter. Any other state keeps employees whose JobState
                    // equals it; for example, State 3 keeps only employees with JobState 3.
                    if (value.State == 0)
                    {
                        // A new collection replaces Employees instead of the old one being
                        // mutated, so the change is announced through the Employees setter.
                        Employees = new ObservableCollection<Employee>(_originalEmployees);
                    }
                    else
                    {
                        Employees = new ObservableCollection<Employee>(_originalEmployees.Where(e => e.JobState == value.State));
                    }
                    // SortEmployees reads SelectedWorkState.State, so the selection has to be set
                    // before it runs, which the SetProperty call above does.
                    SortEmployees();
                }
            }
        }


        private string _searchMessage;
        /// <summary>
        /// 查询信息
        /// </summary>
        public string SearchMessage
        {
            get { return _searchMessage; }
            set { SetProperty(ref _searchMessage, value); }
        }

        private Visibility _noEmpWarnVisibility;
        /// <summary>
        /// 无员工警告，仅搜索状态下显示
        /// </summary>
        public Visibility NoEmpWarnVisibility
        {
            get { return _noEmpWarnVisibility; }
            set { SetProperty(ref _noEmpWarnVisibility, value); }
        }



        /// <summary>
        /// 新增员工
        /// </summary>
        public DelegateCommand AddEmployeeCommand { get; set; }

        /// <summary>
        /// 编辑员工
        /// </summary>
        public DelegateCommand EditEmployeeCommand { get; set; }

        /// <summary>
        /// 设置岗位提成
        /// </summary>
        public DelegateCommand SetPostCommissionCommand { get; set; }

        public EmployeeViewModel()
        {
            InitCommands();
            InitPorperties();
        }

        private void InitPorperties()
        {
            // Both collections start empty and non-null, so filtering and SortEmployees work even
            // before the background load finishes.
            _employees = new ObservableCollection<Employee>();
            _originalEmployees = new ObservableCollection<Employee>();
            WorkStates = new ObservableCollection<EmpWorkState>
            {
                new EmpWorkState
                {
                    State = 0,
                    StateDes = "全部"
                },
                new EmpWorkState
                {
                    State = 1,
                    StateDes = "在职"
                },
                new EmpWorkState 
                {
                    State = 3,
                    StateDes = "离职"
                }
            };

            LoadEmployees();
        }

        private void LoadEmployees()
        {
            LoadingVisibility = Visibility.Visible;
            // The fetch runs on a worker thread. All changes to bound properties are marshalled
            // back through the dispatcher so they happen on the UI thread.
            Task.Factory.StartNew(() =>
            {
                _originalEmployees = ViewModels.Common.DomainDataHelper.GetEmployees(false);
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    // WorkStates[1] is the State 1 (on job) entry, so every reload resets the
                    // filter to on-job employees, whatever filter was chosen before.
                    SelectedWorkState = WorkStates[1];
                    Employees = new ObservableCollection<Employee>(_originalEmployees.Where(e => e.JobState == SelectedWorkState.State));
                    SortEmployees();
                    LoadingVisibility = Visibility.Collapsed;
                }));
            });
        }

        /// <summary>
        /// 整理员工
        /// </summary>
        private void SortEmployees()
        {
            // Rows are not reordered here. They keep the order of _originalEmployees and get a
            // 1-based OrderNumber; three employees get 1, 2 and 3.
            SearchMessage = string.Empty;
            NoEmpWarnVisibility = Visibility.Collapsed;
            if (!Employees.Any())
            {
                // For an empty list the message depends on the filter. A state other than 0, 1 or
                // 3 leaves the message empty with the warning visible.
                NoEmpWarnVisibility = Visibility.Visible;
                if (SelectedWorkState.State == 0)
                {
                    SearchMessage = "暂无员工";
                }
                else if (SelectedWorkState.State == 1)
                {
                    SearchMessage = "暂无在职员工";
                }
                else if (SelectedWorkState.State == 3)
                {
                    SearchMessage = "暂无离职员工";
                }
            }
            else
            {
                for (int i = 0; i < Employees.Count; i++)
                {
                    Employees[i].OrderNumber = i + 1;
                }
            }
        }

        private void InitCommands()
        {
            AddEmployeeCommand = new DelegateCommand(OnAddEmployee);
            EditEmployeeCommand = new DelegateCommand(OnEditEmployee);
            SetPostCommissionCommand = new DelegateCommand(OnSetPostCommission);
        }

        private void OnAddEmployee()
        {
            // Passing null opens the detail dialog in add mode.
            EmployeeDetailWindow w = new EmployeeDetailWindow(null);
            var result = w.ShowDialog();
            // ShowDialog returns a nullable bool; the list reloads only on an explicit true.
            if (result.HasValue && result.Value)
            {
                LoadEmployees();
            }
        }

        private void OnEditEmployee()
        {
            if (SelectedEmployee != null)
            {
                EmployeeDetailWindow w = new EmployeeDetailWindow(SelectedEmployee);
                var result = w.ShowDialog();
                if (result.HasValue && result.Value)
                {
                    // The id is captured before the reload so the edited employee can be looked up
                    // again by id.
                    var seletedId = SelectedEmployee.Id;
                    LoadEmployees();
                    SelectedEmployee = Employees.FirstOrDefault(e => e.Id == seletedId);
                }
            }
        }

        private void OnSetPostCommission()
        {
            // If the main window's DataContext is not a MainWindowViewModel, the command does
            // nothing.
            var mainVM = Application.Current.MainWindow.DataContext as MainWindowViewModel;
            if (mainVM != null)
            {
                mainVM.SetMeunContent("70006");
            }
        }
    }

    /// <summary>
    /// One filter option. State is compared with Employee.JobState, except 0, which matches
    /// everyone; StateDes is the display text.
    /// </summary>
    public class EmpWorkState
    {
        public int State { get; set; }

        public string StateDes { get; set; }
    }
}
