/*
 * Modal window for an employee BonusScheme. The scheme passed to the constructor is wrapped in a
 * BonusSchemeDetailViewModel, which serves as the binding source for the window's XAML.
 */
namespace CallaLio.Client.Views.Activity.EmpBonus
{
    using System.Windows.Controls;
    using Models.Activity.EmpBonus;
    using Controls.Windows;
    using ViewModels.Activity.EmpBonus;

    /// <summary>
    /// BonusSchemeDetailWindow.xaml 的交互逻辑
    /// </summary>
    public partial class BonusSchemeDetailWindow : ModalWindow
    {
        public BonusSchemeDetailWindow(BonusScheme editBonusScheme)
        {
            InitializeComponent();
            this.DataContext = new BonusSchemeDetailViewModel(editBonusScheme);
        }
    }
}
