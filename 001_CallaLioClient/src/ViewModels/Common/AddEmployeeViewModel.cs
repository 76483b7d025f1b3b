/*
 * Backs a dialog for picking commission employees by keeping the full employee list and splitting
 * it into an available list (Employees) and a chosen list (SelectedEmployees), matched by Id.
 * Clicking an available employee moves it to the chosen list, and removing moves it back.
 * Searching rebuilds the available list from the full list and leaves out anyone already chosen.
 * Submitting copies the chosen list into CallbackSelectedEmps and sets DialogResult to true. The
 * warning visibility is recomputed after each change to the chosen list.
 */
namespace CallaLio.Client.ViewModels.Common
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Microsoft.Practices.Prism;
    using Microsoft.Practices.Prism.Commands;
    using CallaLio.Client.Models.Common;
    using System.Collections.ObjectModel;
    using System.Windows;
    using System.Text.RegularExpressions;
    using CallaLio.Client.Controls.Windows;

    public class AddEmployeeViewModel : Bases.BindableBase
    {
        private bool? _dialogResult;
        private string _searchCondition;
        private CommissionEmp _selectedEmployee;
        /// <summary>
        /// When true, a click replaces the current choice, so at most one employee is chosen; when
        /// false, up to ten can be chosen.
        /// </summary>
        private bool _isAddSingleEmp;
        /// <summary>
        /// Full source list, which is never modified here; both the initial split and each search
        /// read from it.
        /// </summary>
        private List<CommissionEmp> _allEmployees;
        private ObservableCollection<CommissionEmp> _employees;
        private Visibility _noSelectedEmpWarnVisibility;
        public bool? DialogResult
        {
            get { return _dialogResult; }
            set
            {
                SetProperty(ref _dialogResult, value);
            }
        }

        public string SearchCondition
        {
            get { return _searchCondition; }
            set
            {
                SetProperty(ref _searchCondition, value);
            }
        }

        public ObservableCollection<CommissionEmp> SelectedEmployees { get; set; }

        public ObservableCollection<CommissionEmp> Employees
        {
            get { return _employees; }
            set
            {
                SetProperty(ref _employees, value);
            }
        }

        public CommissionEmp SelectedEmployee
        {
            get { return _selectedEmployee; }
            set
            {
                SetProperty(ref _selectedEmployee, value);
            }
        }

        /// <summary>
        /// Stays null until OnSubmit runs.
        /// </summary>
        public List<CommissionEmp> CallbackSelectedEmps { get; set; }
        public Visibility NoSelectedEmpWarnVisibility
        {
            get { return _noSelectedEmpWarnVisibility; }
            set
            {
                SetProperty(ref _noSelectedEmpWarnVisibility, value);
            }
        }

        public DelegateCommand SearchCommand { get; set; }
        public DelegateCommand<CommissionEmp> RemoveEmpCommand { get; set; }
        public DelegateCommand SubmitCommand { get; set; }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="checkedEmployees">选中的员工（提成人员）</param>
        /// <param name="allEmployees">所有的员工</param>
        public AddEmployeeViewModel(List<CommissionEmp> checkedEmployees, List<CommissionEmp> allEmployees, bool isAddSingleEmp = true)
        {
            _isAddSingleEmp = isAddSingleEmp;
            // A null list is treated as empty, so the initial split and searches iterate nothing
            // instead of throwing.
            _allEmployees = allEmployees == null ? new List<CommissionEmp>() : allEmployees;
            SelectedEmployees = new ObservableCollection<CommissionEmp>();
            // Set through the field before InitEmployees runs, because InitEmployees starts with
            // Employees.Clear() and would otherwise hit a null reference.
            _employees = new ObservableCollection<CommissionEmp>();
            InitEmployees(checkedEmployees);
            SearchCommand = new DelegateCommand(OnSearch);
            RemoveEmpCommand = new DelegateCommand<CommissionEmp>(OnRemoveEmp);
            SubmitCommand = new DelegateCommand(OnSubmit);
        }

        /// <summary>
        /// 初始化员工列表和提成列表
        /// </summary>
        private void InitEmployees(List<CommissionEmp> checkedEmployees)
        {
            Employees.Clear();
            SelectedEmployees.Clear();

            //如果选中的员工列表没有则初始化全部员工
            if (checkedEmployees == null || !checkedEmployees.Any())
            {
                // Replaces the collection instead of filling it; the setter raises a change
                // notification, so bindings pick up the new instance.
                Employees = new ObservableCollection<CommissionEmp>(_allEmployees);
            }
            else
            {
                // Membership is decided by Id, and the chosen list holds the instances from the
                // full list. For example, with all = {1,2,3} and checked = {2}, Employees becomes
                // {1,3} and SelectedEmployees becomes {2}. Checked ids that are not in the full
                // list are dropped.
                foreach (var emp in _allEmployees)
                {
                    //提成人员中不包含则员工列表中添加
                    if (checkedEmployees.FirstOrDefault(e => e.Id == emp.Id) == null)
                    {
                        Employees.Add(emp);
                    }//否则添加到已选择列表中
                    else
                    {
                        SelectedEmployees.Add(emp);
                    }
                }
            }

            SetWarnVisibility();
        }

        /// <summary>
        /// 更新员工列表
        /// </summary>
        private void UpdateEmployees(List<CommissionEmp> originalEmployees)
        {
            Employees.Clear();
            foreach (var emp in originalEmployees)
            {
                // Chosen employees are skipped by Id, so a search never shows someone already in
                // the chosen list.
                if (SelectedEmployees.FirstOrDefault(e => e.Id == emp.Id) == null)
                {
                    Employees.Add(emp);
                }
            }
        }

        /// <summary>
        /// 过滤匹配员工
        /// </summary>
        private void OnSearch()
        {
            List<CommissionEmp> originalEmployees = new List<CommissionEmp>();
            if (string.IsNullOrWhiteSpace(SearchCondition))
            {
                // Empty or whitespace-only input restores the whole list, minus chosen employees.
                originalEmployees = _allEmployees;
            }
            else
            {
                string searchCondition = SearchCondition.TrimEnd().TrimStart();
                // Input made only of ASCII letters and digits is matched as a substring of
                // FirstLetters, with both sides upper-cased (for example "zs" matches "ZS"). Any
                // other input is upper-cased and matched as a substring of Name as stored.
                if (Regex.IsMatch(searchCondition, @"^[A-Za-z0-9]+$"))
                {
                    originalEmployees = _allEmployees.Where(e => e.FirstLetters.ToUpper().Contains(searchCondition.ToUpper())).ToList();
                }
                else
                {
                    originalEmployees = _allEmployees.Where(e => e.Name.Contains(searchCondition.ToUpper())).ToList();
                }
            }

            UpdateEmployees(originalEmployees);
        }

        /// <summary>
        /// 移除一个已选择的员工
        /// </summary>
        private void OnRemoveEmp(CommissionEmp selectedCheckedEmp)
        {
            if (selectedCheckedEmp != null)
            {
                // The employee goes back to the end of the available list whether or not it
                // matches the current search text.
                Employees.Add(selectedCheckedEmp);
                SelectedEmployees.Remove(selectedCheckedEmp);

                SetWarnVisibility();
            }
        }

        /// <summary>
        /// 添加一个员工列表的员工到选择的列表中
        /// </summary>
        public void OnClickEmp()
        {
            if (SelectedEmployee != null)
            {
                if (_isAddSingleEmp)
                {
                    // The previous choice goes back to the available list before the new one is
                    // stored, which keeps the chosen list at zero or one entries.
                    Employees.AddRange(SelectedEmployees);
                    SelectedEmployees.Clear();
                    SelectedEmployees.Add(SelectedEmployee);

                    Employees.Remove(SelectedEmployee);
                }
                else
                {
                    // A count above 9 means ten are already chosen, so ten is the limit. This
                    // check comes before the duplicate check, so with ten chosen the message
                    // appears even for an employee already in the list.
                    if (SelectedEmployees.Count > 9)
                    {
                        new MessageTipWindow("最多只可添加10个提成人员").ShowDialog();
                        return;
                    }
                    // Duplicate guard by Id: an employee already chosen is neither added again nor
                    // removed from the available list.
                    CommissionEmp checkedEmp = SelectedEmployees.FirstOrDefault(e => e.Id == SelectedEmployee.Id);
                    if (checkedEmp == null)
                    {
                        SelectedEmployees.Add(SelectedEmployee);
                        Employees.Remove(SelectedEmployee);
                    }
                }

                SetWarnVisibility();
            }
        }

        private void OnSubmit()
        {
            // Takes a separate list so that later edits to SelectedEmployees do not change what
            // the caller reads.
            CallbackSelectedEmps = SelectedEmployees.ToList();
            // Set after the snapshot, so anyone reacting to DialogResult finds
            // CallbackSelectedEmps already filled.
            DialogResult = true;
        }

        private void SetWarnVisibility()
        {
            // The warning shows only while nothing is chosen.
            NoSelectedEmpWarnVisibility = SelectedEmployees.Any() ? Visibility.Collapsed : Visibility.Visible;
        }
    }
}
