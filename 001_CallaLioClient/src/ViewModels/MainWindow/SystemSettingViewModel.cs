/*
 * Backs the system settings dialog. On construction it reads the saved SystemSetting XML into the
 * three check boxes, mirrors the tray and notice flags into GlobalSetting, and posts the store
 * code to client.getSysInfo. Saving writes the check boxes back to the same XML path, applies auto
 * start and the tray flag, and closes with true; with no configured path it shows a failure tip
 * and closes with false. Binding a spread phone opens BindSpreadPhoneWindow and, on success, swaps
 * the bind button for the bound number. System initialisation runs only after a warning
 * confirmation and a verification code window both return true.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Threading;
using CallaLio.Client.Commons;
using CallaLio.Client.Commons.Settings;
using CallaLio.Client.Bases;
using Microsoft.Practices.Prism.Commands;
using CallaLio.Client.Controls.Windows;
using CallaLio.Client.Views.MainWindow;
using CallaLio.Client.ViewModels.MainWindow;
using CallaLio.Client.Models.MainWindow;
using CallaLio.Client.Commons.Utils.Serializer;
using CallaLio.Client.Models;
using System.Net.NetworkInformation;
using CallaLio.Client.Commons.Utils;

using CallaLio.Client.Commons.Utils.Registry;
using CallaLio.Client.Views.Common;
using CallaLio.Service;
using CallaLio.Service.AutoGen.Obravan;
using CallaLio.Service.AutoGen;

namespace CallaLio.Client.ViewModels.MainWindow
{
    public class SystemSettingViewModel:BindableBase
    {
        private bool? _dialogResult;
        public bool? DialogResult
        {
            get { return _dialogResult; }
            set { SetProperty(ref _dialogResult, value); }
        }

        private bool _isAutoStartChecked;
        public bool IsAutoStartChecked
        {
            get { return _isAutoStartChecked; }
            set { SetProperty(ref _isAutoStartChecked, value); }
        }

        private bool _isHiddenTrayChecked;
        public bool IsHiddenTrayChecked
        {
            get { return _isHiddenTrayChecked; }
            set { SetProperty(ref _isHiddenTrayChecked, value); }
        }

        private bool _isNoticeChangeChecked;
        public bool IsNoticeChangeChecked
        {
            get { return _isNoticeChangeChecked; }
            set { SetProperty(ref _isNoticeChangeChecked, value); }
        }

        private string _currentVersion;
        public string CurrentVersion
        {
            get { return _currentVersion; }
            set { SetProperty(ref _currentVersion, value); }
        }


        private string _bindSpreadPhone;
        public string BindSpreadPhone
        {
            get { return _bindSpreadPhone; }
            set { SetProperty(ref _bindSpreadPhone, value); }
        }

        private Visibility _bindSpreadPhoneVisibility;
        public Visibility BindSpreadPhoneVisibility
        {
            get { return _bindSpreadPhoneVisibility; }
            set { SetProperty(ref _bindSpreadPhoneVisibility, value); }
        }

        private Visibility _bindSpreadPhoneBtnVisibility;
        public Visibility BindSpreadPhoneBtnVisibility
        {
            get { return _bindSpreadPhoneBtnVisibility; }
            set { SetProperty(ref _bindSpreadPhoneBtnVisibility, value); }
        }

        public DelegateCommand SaveSettingCommand { get; set; }
        public DelegateCommand BindSpreadPhoneCommand { get; set; }
        public DelegateCommand InitSystemCommand { get; set; }

        /// <summary>
        /// LoadedSetting runs before the commands exist and writes backing fields directly, so the
        /// first binding reads the loaded values without needing change notifications.
        /// </summary>
        public SystemSettingViewModel()
        {
            LoadedSetting();
            SaveSettingCommand = new DelegateCommand(OnSaveSetting);
            BindSpreadPhoneCommand = new DelegateCommand(OnBindSpreadPhone);
            InitSystemCommand = new DelegateCommand(OnInitSystem);
        }

        private void LoadedSetting()
        {
            _currentVersion = "1.2.1";
            // Until a phone is bound in this dialog, the bind button shows and the bound-number
            // text is hidden; OnBindSpreadPhone reverses both.
            _bindSpreadPhoneBtnVisibility = Visibility.Visible;
            _bindSpreadPhoneVisibility = Visibility.Collapsed;

            //*****************初始化系统设置*****************
            string systemSettingFullPath = GlobalSetting.SaveSystemSettingFullPath;
            // A blank path skips loading, so all three check boxes stay false (their default) and
            // GlobalSetting is left untouched.
            if (!string.IsNullOrWhiteSpace(systemSettingFullPath))
            {
                SystemSetting systemSetting = XmlSerializerHelper.DeserializeFromFile<SystemSetting>(systemSettingFullPath);
                // A null result from deserialising also keeps the defaults; only a loaded setting
                // updates GlobalSetting here.
                if (systemSetting != null)
                {
                    _isAutoStartChecked = systemSetting.IsAutoStart;
                    _isHiddenTrayChecked = systemSetting.IsHiddenTray;
                    GlobalSetting.IsHiddenTray = systemSetting.IsHiddenTray;
                    _isNoticeChangeChecked = systemSetting.IsNoticeChange;
                    GlobalSetting.IsNoticeChange = systemSetting.IsNoticeChange;
                }
            }


            // 店铺系统信息
            Dictionary<string, string> parameters = new Dictionary<string, string>()
            {
                {"model", JsonSerializerHelper.SerializerToJson(new SSysModel(){StoreCode = StoreInfoSetting.StoreCode,})}
            };
            var response = StandApi.SinglePost<CallaLio.Service.AutoGen.Result>("client.getSysInfo", parameters);
        }

        private void OnSaveSetting()
        {
            // Built from the bound properties, so it captures the current ticks even when no file
            // was loaded before.
            SystemSetting settings = new SystemSetting()
            {
                IsAutoStart = IsAutoStartChecked,
                IsNoticeChange = IsNoticeChangeChecked,
                IsHiddenTray = IsHiddenTrayChecked
            };

            string systemSettingFullPath = GlobalSetting.SaveSystemSettingFullPath;
            // Uses the same path that LoadedSetting reads, so the next dialog opened shows what
            // was written here.
            if (!string.IsNullOrWhiteSpace(systemSettingFullPath))
            {
                XmlSerializerHelper.SerializerToFile(systemSettingFullPath, settings);

                // 开机自动启动
                OnAutoStart(IsAutoStartChecked);

                // 托盘设置
                GlobalSetting.IsHiddenTray = IsHiddenTrayChecked;

                DialogResult = true;
            }
            else
            {
                new MessageTipWindow("保存失败").ShowDialog();
                DialogResult = false;
            }
        }

        /// <summary>
        /// The popup's DataContext must be a BindSpreadPhoneViewModel, otherwise the window is
        /// never shown. Only a true result, which that view model sets after a zero error code,
        /// updates this dialog by copying its SpreadPhone (untrimmed) into BindSpreadPhone.
        /// </summary>
        private void OnBindSpreadPhone()
        {
            BindSpreadPhoneWindow popWindow = new BindSpreadPhoneWindow();
            BindSpreadPhoneViewModel popViewModel = popWindow.DataContext as BindSpreadPhoneViewModel;
            if (popViewModel != null)
            {
                var dialogResult = popWindow.ShowDialog();
                if (dialogResult.HasValue && dialogResult.Value)
                {
                    BindSpreadPhoneBtnVisibility = Visibility.Collapsed;
                    BindSpreadPhoneVisibility = Visibility.Visible;
                    BindSpreadPhone = popViewModel.SpreadPhone;
                }
            }
        }

        private void OnInitSystem()
        {
            // First of two gates: the warning must be confirmed before a verification code is
            // requested.
            var conDialogResult = new ConfirmTipWindow("初始化后数据将全部清除且不能找回，请谨慎操作！", false, 360, 150).ShowDialog();
            if (conDialogResult.HasValue && conDialogResult.Value)
            {
                //验证
                var codeDialogResut = new SendVerificationCodeWindow(CallaLio.Service.AutoGen.ECheckSense.SetSystem).ShowDialog();
                if (codeDialogResut.HasValue && codeDialogResut.Value)
                {
                    SystemInit();
                }
            }
        }

        private void SystemInit()
        {
            // Only the store code is sent to client.initialize.
            SSysModel model = new SSysModel()
            {
                StoreCode = StoreInfoSetting.StoreCode
            };

            Dictionary<string, string> parameters = new Dictionary<string, string>()
            {
                {"model", JsonSerializerHelper.SerializerToJson(model)}
            };
            var response = StandApi.SinglePost<CallaLio.Service.AutoGen.Result>("client.initialize", parameters);
        }

        /// <summary>
        /// 设置开机自动启动
        /// </summary>
        private bool OnAutoStart(bool isAutoStartChecked)
        {
            // Wraps AutoStartHelper.SetAutoStart, passing it the checked flag and returning its
            // result.
            string startPath = string.Empty;

            return AutoStartHelper.SetAutoStart(startPath, isAutoStartChecked);
        }
    }
}
