/*
 * Lets the user download and run a newer release of the application. On construction the window
 * hides the progress elements, clears the temp update folder and asks the release service for a
 * beta patch, keeping its detail lines and package URL. The update button downloads that URL on a
 * pool thread. Progress events resize the bar, and completion writes the bytes to the temp package
 * path, closes the window and starts that file. Close and cancel both remove the temp folder
 * first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using CallaLio.Service;
using CallaLio.Service.AutoGen.Obravan;
using System.IO;
using System.Diagnostics;


namespace CallaLio.Update
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Stays null unless LoadUpdateLog finds a newer release, and btUpdate_OnClick does nothing
        /// while it is null or blank.
        /// </summary>
        private string _packageUrl;

        public MainWindow()
        {
            InitializeComponent();

            bdProgressBarBgd.Visibility = Visibility.Hidden;
            bdProgressBar.Visibility = Visibility.Hidden;
            tbkPercent.Visibility = Visibility.Hidden;

            // Removes leftovers from an earlier run; the folder is recreated when the package path
            // is read.
            DeleteTemp();
            LoadUpdateLog();
        }

        private void LoadUpdateLog()
        {
            var para = new Dictionary<string, string>() { { "channel", "beta" } };
            var response = StandApi.SinglePost<ReleaseInfo>("release.checkPatch", para);

            // The log and URL are set only when the reply has data and Latest is false, so an
            // up-to-date or empty reply leaves the list empty and the button inert.
            if (response.Data != null && !response.Data.Latest)
            {
                if (!string.IsNullOrWhiteSpace(response.Data.Details))
                {
                    // Splitting on CR and LF with RemoveEmptyEntries turns "a\r\n\r\nb" into two
                    // items and drops blank lines.
                    lbLog.ItemsSource = response.Data.Details.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                }
                _packageUrl = response.Data.FileUrl;
            }
        }

        private void btClose_OnClick(object sender, RoutedEventArgs e)
        {
            DeleteTemp();
            this.Close();
        }

        private void btUpdate_OnClick(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(_packageUrl))
            {
                bdProgressBarBgd.Visibility = Visibility.Visible;
                bdProgressBar.Visibility = Visibility.Visible;
                tbkPercent.Visibility = Visibility.Visible;

                // The client starts on a pool thread, so both handlers marshal their UI work back
                // through the Dispatcher.
                ThreadPool.QueueUserWorkItem(s =>
                    {
                        var client = new WebClient();
                        client.DownloadProgressChanged += Client_DownloadProgressChanged;
                        client.DownloadDataCompleted += Client_DownloadDataCompleted;
                        client.DownloadDataAsync(new Uri(_packageUrl));
                    });
            }
        }

        void Client_DownloadDataCompleted(object sender, DownloadDataCompletedEventArgs e)
        {
            try
            {
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    // A failed or cancelled download returns without any message, leaving the
                    // window open.
                    if (e.Error != null || e.Cancelled)
                    {
                        return;
                    }
                    // Reading this path goes through UpdateTempFolder, which recreates the folder
                    // that DeleteTemp removed, so the FileStream has a directory to write into.
                    string fileLocation = Settings.UpdateSetting.TempObravanPackageName;
                    BinaryWriter writer = new BinaryWriter(new FileStream(fileLocation, FileMode.OpenOrCreate));
                    writer.Write(e.Result);
                    writer.Flush();
                    writer.Close();

                    if (File.Exists(fileLocation))
                    {
                        this.Close();
                        var myProcess = new Process { StartInfo = { FileName = fileLocation } };
                        myProcess.Start();
                    }

                }));
            }
            catch (Exception)
            {
                throw;
            }
        }

        void Client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // These values are copied before queuing, so the UI delegate uses the numbers from
            // this event.
            long receive = e.BytesReceived;
            long totalReceive = e.TotalBytesToReceive;

            this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    // The total is not positive when the size is unknown, and this guard avoids
                    // dividing by zero. For example, a 200-wide background with 50 of 200 bytes
                    // received gives a 50-wide bar and "25%"; long division truncates the percent.
                    if (totalReceive > 0)
                    {
                        bdProgressBar.Width = bdProgressBarBgd.ActualWidth * receive / totalReceive;
                        tbkPercent.Text = string.Format("{0}%", receive * 100 / totalReceive);
                    }
                    else
                    {
                        tbkPercent.Text = "0%";
                    }
                }
                ));
        }

        private void btCancel_OnClick(object sender, RoutedEventArgs e)
        {
            DeleteTemp();
            this.Close();
        }

        private void DeleteTemp()
        {
            // When TEMP is set, the getter creates the folder, so it is then deleted with all its
            // contents. When TEMP is blank, the path is empty and nothing is deleted.
            var folder = Settings.UpdateSetting.UpdateTempFolder;
            if (Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }
        }

        private void MainWindow_OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (Mouse.LeftButton == MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }
    }
}
