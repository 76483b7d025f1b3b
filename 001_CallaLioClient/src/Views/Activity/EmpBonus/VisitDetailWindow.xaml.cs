/*
 * Modal window showing one EmpVisitSummary through a VisitDetaiViewModel that is set as its data
 * context.
 */
namespace CallaLio.Client.Views.Activity.EmpBonus
{
    using Controls.Windows;
    using Models.Activity.EmpBonus;
    using ViewModels.Activity.EmpBonus;

    /// <summary>
    /// VisitDetailWindow.xaml 的交互逻辑
    /// </summary>
    public partial class VisitDetailWindow : ModalWindow
    {
        public VisitDetailWindow(EmpVisitSummary summary)
        {
            InitializeComponent();
            this.DataContext = new VisitDetaiViewModel(summary);
        }
    }
}
