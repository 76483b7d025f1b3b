/*
 * Shows a message in a modal dialog. OK sets ModalWindow's bindable DialogResult, which closes the
 * loaded window with true.
 */
using System.Windows;

namespace CallaLio.Client.Controls.Windows
{
    /// <summary>
    /// A message with an OK button.
    /// </summary>
    public partial class MessageTipWindow : ModalWindow
    {
        public MessageTipWindow(string message)
        {
            InitializeComponent();
            tbMessage.Text = message;
        }

        private void btOk_OnClick(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
