/*
 * Adds or removes this program under the current user's Run registry key so Windows starts it at
 * sign-in. It returns true when a value was written or deleted. It returns false when disabling a
 * name that was absent, when the key cannot be opened, or when any registry call throws.
 */
using Microsoft.Win32;
using System;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Forms;
namespace CallaLio.Client.Commons.Utils.Registry
{
    /// <summary>
    /// 开机自动启动注册表类
    /// </summary>
    public class AutoStartHelper
    {
        public static bool SetAutoStart(string appName, bool isAutoStart)
        {
            bool success = false;

            // windows启动项注册表子键名称
            string runKeyName = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run";

            Microsoft.Win32.RegistryKey currentUser = Microsoft.Win32.Registry.CurrentUser;

            try
            {
                Microsoft.Win32.RegistryKey runKey = currentUser.OpenSubKey(runKeyName, true);
                if (runKey == null)
                {
                    // If the Run key is missing, it is created and then reopened writable, because
                    // the handle returned by CreateSubKey is not kept.
                    currentUser.CreateSubKey(runKeyName);
                    runKey = currentUser.OpenSubKey(runKeyName, true);
                }

                if (runKey != null)
                {
                    string[] old = runKey.GetValueNames();
                    for (var io = 0; io < old.Length; io++)
                    {
                        // An existing entry is overwritten with the current executable path, which
                        // also updates it if the program has moved.
                        if (old[io] == appName)
                        {
                            if (isAutoStart)
                            {
                                runKey.SetValue(appName, Application.ExecutablePath);
                            }
                            else
                            {
                                runKey.DeleteValue(appName);
                            }
                            success = true;
                            break;
                        }
                    }
                    // No matching name was found: enabling adds the entry, while disabling leaves
                    // success false.
                    if (!success && isAutoStart)
                    {
                        runKey.SetValue(appName, Application.ExecutablePath);
                        success = true;
                    }
                }
            }
            catch (Exception)
            {
                success = false;
            }
            finally
            {
                currentUser.Close();
            }
            return success;
        }
    }
}
