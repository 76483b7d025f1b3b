/*
 * Supplies process-wide settings: file paths for saved login data, store info and system settings,
 * plus static flags, paging values and the shared menu collection. Each path getter creates its
 * folder on every read if it is missing, so callers can write the file directly. A getter returns
 * an empty string when its base folder cannot be resolved. The login file sits under the TEMP
 * environment folder, while store info and system settings sit under the machine-wide common
 * application data folder.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using CallaLio.Client.Models.MainWindow;

namespace CallaLio.Client.Commons.Settings
{
    public class GlobalSetting
    {

        /// <summary>
        /// 保存密码的目录
        /// </summary>
        public static string SaveUserFullPath
        {
            get
            {
                // TEMP is per user; if it is unset or blank, the getter returns an empty string
                // without touching the disk.
                var path = Environment.GetEnvironmentVariable("TEMP");
                if (!string.IsNullOrWhiteSpace(path))
                {
                    var fileName = Path.Combine(path, "CallaLio", "Login");
                    if (!Directory.Exists(fileName))
                    {
                        Directory.CreateDirectory(fileName);
                    }
                    return Path.Combine(fileName, "Login.xml");
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// 保存店铺信息的目录
        /// </summary>
        public static string SaveBaseStoreInfoFullPath
        {
            get
            {
                // Store info uses a CallaLio\Login folder under the common data root, which is a
                // different directory from the login file's folder under TEMP.
                var path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                if (!string.IsNullOrWhiteSpace(path))
                {
                    var fileName = Path.Combine(path, "CallaLio", "Login");
                    if (!Directory.Exists(fileName))
                    {
                        Directory.CreateDirectory(fileName);
                    }
                    return Path.Combine(fileName, "StoreInfo.xml");
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// 保存系统设置
        /// </summary>
        public static string SaveSystemSettingFullPath
        {
            get
            {
                var path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                if (!string.IsNullOrWhiteSpace(path))
                {
                    var fileName = Path.Combine(path, "CallaLio", "SystemSetting");
                    if (!Directory.Exists(fileName))
                    {
                        Directory.CreateDirectory(fileName);
                    }
                    return Path.Combine(fileName, "SystemSetting.xml");
                }
                return string.Empty;
            }
        }

        public static bool IsHiddenTray { get; set; }

        public static bool IsNoticeChange { get; set; }

        public static int DateScale = 100;

        public static int PageAmount = 50;

        public static ObservableCollection<MenuItem> AllMenus { get; set; }

        /// <summary>
        /// The static constructor makes AllMenus non-null before first use, though the public
        /// setter can replace it.
        /// </summary>
        static GlobalSetting()
        {
            AllMenus = new ObservableCollection<MenuItem>();
        }
    }
}
