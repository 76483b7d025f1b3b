/*
 * Modal window that shows one potential customer's details. The customer passed in goes to a new
 * PotCusDetailVewModel, which becomes the DataContext for the XAML bindings.
 */
using CallaLio.Client.Controls.Windows;
using CallaLio.Client.Models.Activity.TouristsPromotion;
using CallaLio.Client.ViewModels.Activity.TouristsPromotion;

namespace CallaLio.Client.Views.Activity.TouristsPromotion
{
    /// <summary>
    /// PotCusDetailWindow.xaml 的交互逻辑
    /// </summary>
    public partial class PotCusDetailWindow : ModalWindow
    {
        public PotCusDetailWindow(PotentialCus potentialCus)
        {
            InitializeComponent();
            this.DataContext = new PotCusDetailVewModel(potentialCus);
        }
    }
}
