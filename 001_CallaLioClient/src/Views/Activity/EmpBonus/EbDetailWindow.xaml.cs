/*
 * Modal window showing one EmpBonusSummary. The summary is wrapped in an EbDetailViewModel, which
 * is set as the data context for the window's bindings.
 */
namespace CallaLio.Client.Views.Activity.EmpBonus
{
    using Controls.Windows;
    using Models.Activity.EmpBonus;
    using ViewModels.Activity.EmpBonus;

    /// <summary>
    /// EbDetailWindow.xaml 的交互逻辑
    /// </summary>
    public partial class EbDetailWindow : ModalWindow
    {
        public EbDetailWindow(EmpBonusSummary empBonusSummary)
        {
            InitializeComponent();
            this.DataContext = new EbDetailViewModel(empBonusSummary);
        }
    }
}
