using System.Windows;

namespace CallaLio.Client.Controls.Windows
{
    /// <summary>
    /// A question: ShowDialog returns true when it is confirmed, and false or null when it is cancelled or closed.
    /// </summary>
    public partial class ConfirmTipWindow : ModalWindow
    {
        public ConfirmTipWindow(string message, bool isShowCancel)
        {
            InitializeComponent();
            tbMessage.Text = message;
            if (!isShowCancel)
            {
                btCancel.Visibility = Visibility.Collapsed;
            }
        }

        public ConfirmTipWindow(string message, bool isShowCancel, double width, double height)
            : this(message, isShowCancel)
        {
            Width = width;
            Height = height;
        }

        private void btOk_OnClick(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
