/*
 * Modal window bound to a RefuseApplyViewModel created from the GoodsRec passed in; the window
 * itself holds no other state.
 */
using CallaLio.Client.ViewModels.Stock;
using CallaLio.Client.Models.Stock;
using CallaLio.Client.Controls.Windows;

namespace CallaLio.Client.Views.Stock
{
    /// <summary>
    /// RefuseApplyWindow.xaml 的交互逻辑
    /// </summary>
    public partial class RefuseApplyWindow : ModalWindow
    {
        public RefuseApplyWindow(GoodsRec goodsRec)
        {
            InitializeComponent();
            DataContext=new RefuseApplyViewModel(goodsRec);
        }
    }
}
