/*
 * Window for editing an employee: its DataContext is an EmployeeDetailViewModel built from the
 * Employee passed in, and the code-behind adds nothing else.
 */
using System.Windows;
using CallaLio.Client.Models.StoreManager;
using CallaLio.Client.ViewModels.StoreManager;

namespace CallaLio.Client.Views.StoreManager
{
    /// <summary>
    /// EmployeeDetailWindow.xaml 的交互逻辑
    /// </summary>
    public partial class EmployeeDetailWindow
    {
        public EmployeeDetailWindow(Employee editedEmployee)
        {
            InitializeComponent();
            DataContext = new EmployeeDetailViewModel(editedEmployee);
        }
    }
}
