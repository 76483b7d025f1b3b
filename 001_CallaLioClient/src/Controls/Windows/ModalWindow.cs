using System.ComponentModel;
using System.Windows;

namespace CallaLio.Client.Controls.Windows
{
    /// <summary>
    /// Base of the dialogs: shown over the main window, out of the taskbar. Its DialogResult can be bound, so a
    /// dialog's view model closes the window by setting its own DialogResult. Closing it any other way (the close
    /// button) raises CloseButtonClick.
    /// </summary>
    public class ModalWindow : Window
    {
        public static readonly DependencyProperty DialogResultProperty =
            DependencyProperty.Register("DialogResult", typeof(bool?), typeof(ModalWindow), new PropertyMetadata(null, OnDialogResultChanged));

        public static readonly RoutedEvent CloseButtonClickEvent =
            EventManager.RegisterRoutedEvent("CloseButtonClick", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(ModalWindow));

        public ModalWindow()
        {
            ShowInTaskbar = false;
            ResizeMode = ResizeMode.NoResize;
            var owner = Application.Current == null ? null : Application.Current.MainWindow;
            if (owner != null && owner != this && owner.IsVisible)
            {
                Owner = owner;
                WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }
            else
            {
                WindowStartupLocation = WindowStartupLocation.CenterScreen;
            }
        }

        public new bool? DialogResult
        {
            get { return (bool?)GetValue(DialogResultProperty); }
            set { SetValue(DialogResultProperty, value); }
        }

        public event RoutedEventHandler CloseButtonClick
        {
            add { AddHandler(CloseButtonClickEvent, value); }
            remove { RemoveHandler(CloseButtonClickEvent, value); }
        }

        private static void OnDialogResultChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var window = (ModalWindow)d;
            // Only a shown dialog can take a result; the value a view model starts with is kept until then.
            if (e.NewValue != null && window.IsLoaded)
            {
                ((Window)window).DialogResult = (bool?)e.NewValue;
            }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            if (!e.Cancel && DialogResult == null)
            {
                RaiseEvent(new RoutedEventArgs(CloseButtonClickEvent, this));
            }
        }
    }
}
