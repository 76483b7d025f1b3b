/*
 * User control with a bare code-behind: the constructor loads the XAML and sets no DataContext.
 */
using System.Windows;
using System.Windows.Controls;

namespace CallaLio.Client.Views.Stock
{
    /// <summary>
    /// StorageManagerControl.xaml 的交互逻辑
    /// </summary>
    public partial class StorageManagerControl : UserControl
    {
        public StorageManagerControl()
        {
            InitializeComponent();
        }
    }
}
