/*
 * Starts the remote assistance program from a Remote folder under the application's base directory
 * when a command runs, and tells the user when that program is absent. The command drives
 * everything: a found program sets the bindable DialogResult and is started, a missing one raises
 * a modal notice.
 */
using System;

using CallaLio.Client.Bases;
using Microsoft.Practices.Prism.Commands;
using System.Diagnostics;
using System.IO;
using CallaLio.Client.Controls.Windows;

namespace CallaLio.Client.ViewModels.HomePage
{
    public class RemoteViewModel : BindableBase
    {
        #region Constructors
        public RemoteViewModel()
        {
            RemoteCommand = new DelegateCommand(OnRemote);
        }

        private void OnRemote()
        {
            // The path is resolved from the application's base folder, so a changed working
            // directory does not affect where the tool is looked for.
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Remote", "Remote.exe");
            if (File.Exists(path))
            {
                // DialogResult becomes true only on the branch where the executable exists, and
                // before it is started; a missing file leaves it unchanged.
                DialogResult = true;
                var process = new Process()
                {
                    StartInfo = { FileName = path }
                };
                process.Start();
            }
            else
            {
                // The modal notice blocks until the user closes it, and nothing is started on this
                // branch.
                new MessageTipWindow("远程协助软件缺失").ShowDialog();
            }
        }
        #endregion

        #region Properties
        private bool? _dialogResult;

        public bool? DialogResult
        {
            get { return _dialogResult; }
            set { this.SetProperty(ref this._dialogResult, value); }
        } 
        #endregion

        #region Commands
        public DelegateCommand RemoteCommand { get; set; }
        #endregion


    }
}
