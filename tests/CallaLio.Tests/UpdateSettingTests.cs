/*
 * Checks that the update temp folder is built from the TEMP environment variable as
 * TEMP\CallaLio\ObravanUpdate, that reading it creates the folder, and that the package path is
 * CallaLio.exe inside that folder. With TEMP unset, the folder path is empty.
 */
using System;
using System.IO;
using CallaLio.Update.Settings;
using Xunit;

namespace CallaLio.Tests
{
    public class UpdateSettingTests
    {
        [Fact]
        public void TempFolderIsMadeUnderTempAndNoTempGivesEmptyPath()
        {
            var saved = Environment.GetEnvironmentVariable("TEMP");
            var temp = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            try
            {
                Environment.SetEnvironmentVariable("TEMP", temp);
                var expected = Path.Combine(temp, "CallaLio", "ObravanUpdate");

                Assert.Equal(expected, UpdateSetting.UpdateTempFolder);
                Assert.True(Directory.Exists(expected));
                Assert.Equal(Path.Combine(expected, "CallaLio.exe"), UpdateSetting.TempObravanPackageName);

                // The property reads TEMP again on each access, so clearing TEMP changes its next
                // result.
                Environment.SetEnvironmentVariable("TEMP", null);
                Assert.Equal(string.Empty, UpdateSetting.UpdateTempFolder);
            }
            finally
            {
                // TEMP is restored and the unique folder is deleted even if an assertion failed.
                Environment.SetEnvironmentVariable("TEMP", saved);
                if (Directory.Exists(temp))
                {
                    Directory.Delete(temp, true);
                }
            }
        }
    }
}
