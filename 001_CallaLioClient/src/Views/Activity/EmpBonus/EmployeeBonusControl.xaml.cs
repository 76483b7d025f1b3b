/*
 * Code-behind for the employee bonus control. Releasing the left mouse button over any row of the
 * dgService grid calls OnAddVisitService on the EmployeeBonusViewModel, while clicks on headers or
 * empty grid space do nothing.
 */
namespace CallaLio.Client.Views.Activity.EmpBonus
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using ViewModels.Activity.EmpBonus;

    /// <summary>
    /// EmployeeBonusControl.xaml 的交互逻辑
    /// </summary>
    public partial class EmployeeBonusControl : UserControl
    {
        public EmployeeBonusControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hit-tests the release point, then walks up the visual tree from the element that was hit
        /// until it finds a DataGridRow or runs past the root.
        /// </summary>
        private void dgService_OnPreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Point p = e.GetPosition(dgService);
            IInputElement element = dgService.InputHitTest(p);
            DependencyObject dependencyObject = element as DependencyObject;
            while (dependencyObject != null)
            {
                if (dependencyObject is DataGridRow)
                {
                    var vm = this.DataContext as EmployeeBonusViewModel;
                    if (vm != null)
                    {
                        vm.OnAddVisitService();
                    }
                    // Stopping at the first row ancestor means one release calls OnAddVisitService
                    // at most once, and never if the DataContext is not an EmployeeBonusViewModel.
                    break;
                }
                dependencyObject = VisualTreeHelper.GetParent(dependencyObject);
            }
        }
    }
}
