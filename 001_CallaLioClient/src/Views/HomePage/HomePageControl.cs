/*
 * Home page user control whose code-behind only calls InitializeComponent to load its XAML.
 */
using System.Windows.Controls;

namespace CallaLio.Client.Views.HomePage
{
    /// <summary>
    /// HomePageControl.xaml 的交互逻辑
    /// </summary>
    public partial class HomePageControl : UserControl
    {
        public HomePageControl()
        {
            InitializeComponent();
        }
    }
}
