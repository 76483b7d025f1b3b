/*
 * User control whose constructor just loads the XAML; nothing else happens in code-behind.
 */
using System.Windows.Controls;

namespace CallaLio.Client.Views.StoreManager
{
    /// <summary>
    /// PostCmsControl.xaml 的交互逻辑
    /// </summary>
    public partial class PostCmsControl : UserControl
    {
        public PostCmsControl()
        {
            InitializeComponent();
        }
    }
}
