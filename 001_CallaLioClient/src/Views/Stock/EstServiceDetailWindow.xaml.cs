/*
 * Modal window bound to an EstServiceDetailViewModel built from the given service setting;
 * releasing the left button over any row of the goods grid calls that view model's OnAddGoods.
 */
using System.Windows;
using System.Windows.Controls;
using CallaLio.Client.Controls.Windows;
using CallaLio.Client.ViewModels.Stock;
using CallaLio.Client.Models.Stock;
using System.Windows.Input;
using CallaLio.Client.Models;

namespace CallaLio.Client.Views.Stock
{
    public partial class EstServiceDetailWindow : ModalWindow
    {
        public EstServiceDetailWindow(ServiceSetting setting)
        {
            InitializeComponent();

            DataContext = new EstServiceDetailViewModel(setting);
        }

        private void dgGoods_OnPreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            var point = e.GetPosition(dgGoods);
            var element = dgGoods.InputHitTest(point);

            DependencyObject target = element as DependencyObject;

            // Walk up the visual tree from the hit element; finding a DataGridRow means the
            // release landed on a row, while headers or blank grid area climb to null and do
            // nothing.
            while (target != null)
            {
                if (target is DataGridRow)
                {
                    var vm = this.DataContext as EstServiceDetailViewModel;
                    if (vm != null)
                    {
                        vm.OnAddGoods();
                    }

                    break;
                }

                target = System.Windows.Media.VisualTreeHelper.GetParent(target);
            }
        }
    }
}
