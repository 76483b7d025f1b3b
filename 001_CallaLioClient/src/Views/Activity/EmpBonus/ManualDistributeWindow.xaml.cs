/*
 * Modal window for manually distributing a list of VAssignment items, which are passed straight
 * into a ManualDistributeViewModel.
 */
namespace CallaLio.Client.Views.Activity.EmpBonus
{
    using System.Collections.Generic;
    using Controls.Windows;
    using Models.Activity.EmpBonus;
    using ViewModels.Activity.EmpBonus;

    /// <summary>
    /// ManualDistributeWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ManualDistributeWindow : ModalWindow
    {
        public ManualDistributeWindow(List<VAssignment> vAssignments)
        {
            // The view model is assigned before InitializeComponent here, so the XAML bindings
            // already have their source when the layout is built.
            this.DataContext = new ManualDistributeViewModel(vAssignments);
            this.InitializeComponent();
        }
    }
}
