/*
 * Code-behind for a user control that has no logic of its own beyond loading its layout defined in
 * XAML.
 */
namespace CallaLio.Client.Views.Activity.AllianceBonus
{
    using System.Windows.Controls;
    
    /// <summary>
    /// AllianceBonusControl.xaml 的交互逻辑
    /// </summary>
    public partial class AllianceBonusControl : UserControl
    {
        public AllianceBonusControl()
        {
            InitializeComponent();
        }
    }
}
