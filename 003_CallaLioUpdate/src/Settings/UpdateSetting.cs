/*
 * Derives the update download locations from the TEMP environment variable. The
 * CallaLio\ObravanUpdate subfolder is created on read if it is missing, and the package path is
 * that folder plus CallaLio.exe.
 */
using System;
using System.IO;

namespace CallaLio.Update.Settings
{
    public class UpdateSetting
    {
        public static string UpdateTempFolder
        {
            get
            {
                var temp = Environment.GetEnvironmentVariable("TEMP");
                if (!string.IsNullOrWhiteSpace(temp))
                {
                    var folder = Path.Combine(temp, "CallaLio", "ObravanUpdate");
                    if (!Directory.Exists(folder))
                    {
                        Directory.CreateDirectory(folder);
                    }
                    return folder;
                }
                // When TEMP is unset or blank, the package path becomes a bare CallaLio.exe
                // relative to the working directory.
                return string.Empty;
            }
        }

        public static string TempObravanPackageName
        {
            get { return Path.Combine(UpdateTempFolder, "CallaLio.exe"); }
        }
    }
}
