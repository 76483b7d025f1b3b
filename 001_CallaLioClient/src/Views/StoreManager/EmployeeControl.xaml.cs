/*
 * Store-manager user control for employees; the code-behind only calls InitializeComponent.
 */
using System.Windows.Controls;

namespace CallaLio.Client.Views.StoreManager
{
    /// <summary>
    /// EmployeeControl.xaml 的交互逻辑
    /// </summary>
    public partial class EmployeeControl : UserControl
    {
        public EmployeeControl()
        {
            InitializeComponent();
        }
    }
}
