/*
 * Modal message window showing a title, a main message, an optional secondary message and an
 * optional image, which closes itself through a one-second DispatcherTimer started in the
 * constructor.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using CallaLio.Client.Controls.Windows;

namespace CallaLio.Client.Views.Common
{
    /// <summary>
    /// CountdownWindow.xaml 的交互逻辑
    /// </summary>
    public partial class CountdownWindow : ModalWindow
    {
        private DispatcherTimer _dispatcherTimer;
        /// <summary>
        /// Starting at 2, the first tick shows 1 and the second reaches 0, stops the timer and
        /// closes the window, about two seconds after construction.
        /// </summary>
        private int _countdownSeconds = 2;
        public CountdownWindow(string title, string mainMessage, string secondaryMessage=null,bool isShowImage=true)
        {
            InitializeComponent();
            if (!isShowImage)
            {
                imageOk.Visibility=Visibility.Collapsed;
            }
            Title = title;
            tbMainMessage.Text = mainMessage;
            if (string.IsNullOrWhiteSpace(secondaryMessage))
            {
                tbSecondaryMessage.Visibility = Visibility.Collapsed;
            }
            else
            {
                tbSecondaryMessage.Text = secondaryMessage;
            }

            _dispatcherTimer = new DispatcherTimer() { Interval = TimeSpan.FromSeconds(1) };
            _dispatcherTimer.Tick += _dispatcherTimer_Tick;
            _dispatcherTimer.Start();
        }

        private void _dispatcherTimer_Tick(object sender, EventArgs e)
        {
            _countdownSeconds--;
            if (_countdownSeconds > 0)
            {
                RunSeconds.Text = _countdownSeconds.ToString();
            }
            else
            {
                _dispatcherTimer.Stop();
                Close();
            }
        }

        private void CountdownWindow_OnClosed(object sender, EventArgs e)
        {
            // Stopping here keeps the timer from ticking on if the window closes before the
            // countdown ends.
            _dispatcherTimer.Stop();
        }
    }
}
