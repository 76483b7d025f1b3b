/*
 * User control that expects a GoodsManagerViewModel as data context from outside; releasing the
 * left button over a row of the service grid calls that view model's AddSetService.
 */
using System.Windows;
using System.Windows.Controls;
using CallaLio.Client.Models;
using CallaLio.Client.ViewModels.Stock;
using System.Windows.Input;

namespace CallaLio.Client.Views.Stock
{
    /// <summary>
    /// GoodsManagerControl.xaml 的交互逻辑
    /// </summary>
    public partial class GoodsManagerControl : UserControl
    {
        public GoodsManagerControl()
        {
            InitializeComponent();
        }

        private void dgService_OnPreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            var point = e.GetPosition(dgService);
            var element = dgService.InputHitTest(point);

            DependencyObject target = element as DependencyObject;

            // Climb parents from the hit element until a DataGridRow turns up; clicks on headers
            // or empty grid space reach null and are ignored.
            while (target != null)
            {
                if (target is DataGridRow)
                {
                    var module = this.DataContext as GoodsManagerViewModel;

                    // A missing data context, or one of another type, makes the click do nothing.
                    if (module != null)
                    {
                        module.AddSetService();
                    }

                    break;
                }

                target = System.Windows.Media.VisualTreeHelper.GetParent(target);
            }
        }
    }
}
