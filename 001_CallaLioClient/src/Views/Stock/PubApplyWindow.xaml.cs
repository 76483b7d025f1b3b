/*
 * Modal window whose code-behind only builds its XAML content; unlike its sibling windows, it sets
 * no DataContext here.
 */
using System.Windows;
using CallaLio.Client.ViewModels.Stock;
using CallaLio.Client.Models.Stock;
using CallaLio.Client.Controls.Windows;

namespace CallaLio.Client.Views.Stock
{
    /// <summary>
    /// PubApplyWindow.xaml 的交互逻辑
    /// </summary>
    public partial class PubApplyWindow : ModalWindow
    {
        public PubApplyWindow()
        {
            InitializeComponent();
        }
    }
}
