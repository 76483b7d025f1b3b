/*
 * Modal window showing the details of one alliance BonusScheme. The scheme passed in is wrapped in
 * a BounsSchemeDetailViewModel, which becomes the data context that the XAML bindings read from.
 */
namespace CallaLio.Client.Views.Activity.AllianceBonus
{
    using Controls.Windows;
    using Models.Activity.AllianceBonus;
    using ViewModels.Activity.AllianceBonus;
    
    /// <summary>
    /// BounsSchemeDetailWindow.xaml 的交互逻辑
    /// </summary>
    public partial class BounsSchemeDetailWindow : ModalWindow
    {
        public BounsSchemeDetailWindow(BonusScheme bonusScheme)
        {
            InitializeComponent();
            this.DataContext = new BounsSchemeDetailViewModel(bonusScheme);
        }
    }
}
