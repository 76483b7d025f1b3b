/*
 * Prompt shown before buying messages, with a "no tip" checkbox. Both the buy button and the close
 * button save the checkbox state to StoreInfoSetting.MsgAmountNoTip, but only buying sets
 * DialogResult to true.
 */
namespace CallaLio.Client.Views.Activity.MsgPromotion
{
    using System.Windows.Controls;
    using System.Windows;
    using Controls.Windows;
    using Commons.Settings;

    /// <summary>
    /// BuyMsgTipWindow.xaml 的交互逻辑
    /// </summary>
    public partial class BuyMsgTipWindow : ModalWindow
    {
        public BuyMsgTipWindow()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// An indeterminate checkbox, where IsChecked is null, is stored as false.
        /// </summary>
        private void SaveTipSetting()
        {
            if (cbkNoTip.IsChecked.HasValue)
            {
                StoreInfoSetting.MsgAmountNoTip = cbkNoTip.IsChecked.Value;
            }
            else
            {
                StoreInfoSetting.MsgAmountNoTip = false;
            }
        }

        /// <summary>
        /// 购买
        /// </summary>
        private void btBuy_OnClick(object sender, RoutedEventArgs e)
        {
            SaveTipSetting();
            // A true DialogResult lets the caller tell a purchase apart from a plain close, which
            // leaves DialogResult unset.
            DialogResult = true;
        }

        /// <summary>
        /// 取消
        /// </summary>
        private void BuyMsgTipWindow_OnCloseButtonClick(object sender, RoutedEventArgs e)
        {
            SaveTipSetting();
        }
    }
}
