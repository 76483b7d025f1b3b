/*
 * Keeps a PasswordBox and a bound string in step in both directions. The first change of the
 * attached value hooks PasswordChanged, which writes the typed text back into the property. A
 * value that comes from the binding is copied into the box only when it differs.
 */
using System.Windows;
using System.Windows.Controls;

namespace CallaLio.Client.Controls
{
    /// <summary>
    /// PasswordBox.Password can't be bound: <c>controls:PasswordBoxHelper.Password="{Binding LoginPassword,
    /// Mode=TwoWay}"</c> keeps the box and the view model's string in step.
    /// </summary>
    public static class PasswordBoxHelper
    {
        public static readonly DependencyProperty PasswordProperty =
            DependencyProperty.RegisterAttached("Password", typeof(string), typeof(PasswordBoxHelper),
                new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnPasswordChanged));

        private static readonly DependencyProperty IsHookedProperty =
            DependencyProperty.RegisterAttached("IsHooked", typeof(bool), typeof(PasswordBoxHelper), new PropertyMetadata(false));

        public static string GetPassword(DependencyObject obj)
        {
            return (string)obj.GetValue(PasswordProperty);
        }

        public static void SetPassword(DependencyObject obj, string value)
        {
            obj.SetValue(PasswordProperty, value);
        }

        private static void OnPasswordChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var passwordBox = (PasswordBox)d;
            if (!(bool)passwordBox.GetValue(IsHookedProperty))
            {
                // This write-back fires the callback again with the box's own text, and the
                // comparison below then leaves the box untouched.
                passwordBox.PasswordChanged += (sender, args) => SetPassword(passwordBox, passwordBox.Password);
                passwordBox.SetValue(IsHookedProperty, true);
            }
            // A null from the binding is shown as an empty box.
            var password = (string)e.NewValue ?? string.Empty;
            if (passwordBox.Password != password)
            {
                passwordBox.Password = password;
            }
        }
    }
}
