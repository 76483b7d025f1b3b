/*
 * Code-behind for the achievement report control, which only loads its XAML layout and holds no
 * logic.
 */
using System.Windows.Controls;

namespace CallaLio.Client.Views.Report
{
    /// <summary>
    /// AchievementControl.xaml 的交互逻辑
    /// </summary>
    public partial class AchievementControl : UserControl
    {
        public AchievementControl()
        {
            InitializeComponent();
        }
    }
}
