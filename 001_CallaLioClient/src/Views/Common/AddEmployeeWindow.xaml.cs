/*
 * Code-behind for a modal employee picker. The constructor passes both employee lists and the
 * single-pick flag to an AddEmployeeViewModel set as DataContext. A mouse-up handler forwards
 * clicks on rows to that view model.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using CallaLio.Client.Controls.Windows;
using System.Collections.Generic;
using CallaLio.Client.Models.Common;
using CallaLio.Client.ViewModels.Common;

namespace CallaLio.Client.Views.Common
{
    /// <summary>
    /// AddEmployeeWindow.xaml 的交互逻辑
    /// </summary>
    public partial class AddEmployeeWindow : ModalWindow
    {
       

        public AddEmployeeWindow(List<CommissionEmp> checkedEmployees, List<CommissionEmp> allEmployees,bool isAddSingleEmp=false)
        {
           
            InitializeComponent();
            DataContext = new AddEmployeeViewModel(checkedEmployees, allEmployees, isAddSingleEmp);
        }

        private void dgEmployee_OnPreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Point p = e.GetPosition(dgEmployee);
            IInputElement dep = dgEmployee.InputHitTest(p);
            // Climbs the visual tree from the element under the pointer, so a click on any content
            // inside a row still finds the row; clicks on headers or blank space find none and do
            // nothing.
            for (DependencyObject target = dep as DependencyObject; target != null; target = VisualTreeHelper.GetParent(target))
            {

                if (target is DataGridRow)
                {
                    var dc = DataContext as AddEmployeeViewModel;
                    if (dc != null) { dc.OnClickEmp(); }
                    break;
                }
            } 
        }

        
    }
}
