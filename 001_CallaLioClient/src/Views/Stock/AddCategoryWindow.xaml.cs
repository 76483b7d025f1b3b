/*
 * Modal window that loads its markup, then binds its form to a new AddCategoryViewModel built for
 * the spec type the caller passes in.
 */
using CallaLio.Client.ViewModels.Stock;
using System.Windows;
using System.Windows.Controls;
using CallaLio.Client.Controls.Windows;
using CallaLio.Service.AutoGen.Obravan;
using CallaLio.Client.Models;
using CallaLio.Client.Models.Stock;

namespace CallaLio.Client.Views.Stock
{
    /// <summary>
    /// AddCategoryWindow.xaml 的交互逻辑
    /// </summary>
    public partial class AddCategoryWindow : ModalWindow
    {
        public AddCategoryWindow(ESpecType type)
        {
            InitializeComponent();

            DataContext = new AddCategoryViewModel(type);
        }
    }
}
