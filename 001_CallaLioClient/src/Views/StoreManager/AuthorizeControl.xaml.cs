/*
 * User control with no logic of its own: construction only loads the XAML.
 */
using System.Windows.Controls;

namespace CallaLio.Client.Views.StoreManager
{
    /// <summary>
    /// AuthorizeControl.xaml 的交互逻辑
    /// </summary>
    public partial class AuthorizeControl : UserControl
    {
        public AuthorizeControl()
        {
            InitializeComponent();
        }
    }
}
