/*
 * Code-behind for the login window: whenever either password box changes, its caret is moved past
 * the typed text through a non-public PasswordBox method.
 */
using System.Windows;
using System.Windows.Controls;

namespace CallaLio.Client.Views.Login
{
    public partial class LoginWindow
    {
        public LoginWindow()
        {
            InitializeComponent();
        }
        private void pbLogin_OnPasswordChanged(object sender, RoutedEventArgs e)
        {
            PasswordBox passwordBox = (PasswordBox)sender;
            if (passwordBox != null)
            {
                // Start and length are both set to one past the current password length, so "abc"
                // gives 4 and 4.
                SetPasswordBoxSelection(passwordBox, passwordBox.Password.Length + 1, passwordBox.Password.Length + 1);
            }
        }
        private void pbReset_OnPasswordChanged(object sender, RoutedEventArgs e)
        {
            PasswordBox passwordBox = (PasswordBox)sender;
            if (passwordBox != null)
            {
                SetPasswordBoxSelection(passwordBox, passwordBox.Password.Length + 1, passwordBox.Password.Length + 1);
            }
        }
        /// <summary>
        /// Select is not public on PasswordBox, so it is found by reflection, and if that lookup
        /// returns null the call is silently skipped.
        /// </summary>
        private static void SetPasswordBoxSelection(PasswordBox passwordBox, int start, int length)
        {
            var select = passwordBox.GetType().GetMethod("Select", System.Reflection.BindingFlags.Instance |
                    System.Reflection.BindingFlags.NonPublic);
            if (select != null)
            {
                select.Invoke(passwordBox, new object[] { start, length });
            }
        }
    }
}
