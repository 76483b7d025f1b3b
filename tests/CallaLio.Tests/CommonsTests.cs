/*
 * Checks the client's shared helpers without a server: report date ranges, Unix-time conversion,
 * money kept as whole cents, mobile-number checks, XML settings files and pinyin initials. The
 * date tests turn each range bound back into a DateTime through Local and compare it with values
 * built from the current clock. They pass only when the converter yields local time, and the
 * ranges move with the day the test runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CallaLio.Client.Commons.Utils;
using CallaLio.Client.Commons.Utils.Date;
using CallaLio.Client.Commons.Utils.Serializer;
using CallaLio.Client.Models.Login;
using CallaLio.Client.Models.MainWindow;
using CallaLio.Client.ViewModels.Common;
using Xunit;

namespace CallaLio.Tests
{
    public class CommonsTests
    {
        /// <summary>
        /// Turns a Unix timestamp back into a DateTime with the converter under test; the callers
        /// compare the result with local wall-clock values such as DateTime.Today.
        /// </summary>
        private static DateTime Local(int unixTime)
        {
            return DateTimeConverer.UnixTimeStampToDateTime(unixTime);
        }

        [Fact]
        public void ReportPeriodsStartOnTodayAndRunFromTheFirstToTheLastSecondOfTheirDays()
        {
            // The report view models preselect CommonIntervals[0] while they search DateType.Today.
            var common = DateTypeHelper.InitCommonIntervals();
            // Order matters: index 0 must stay Today, since that entry is preselected for a Today
            // search.
            Assert.Equal(new[] { DateType.Today, DateType.Yesterday, DateType.LastWeek }, common.Select(i => i.Type).ToArray());
            Assert.Equal("今天", common[0].Name);
            var months = DateTypeHelper.InitMonthes();
            // Month types hold their month numbers, so months[1] is February (2) and December is
            // 12.
            Assert.Equal(Enumerable.Range(1, 12).ToArray(), months.Select(m => (int)m.Type).ToArray());

            var year = DateTime.Now.Year;
            // February's end is one second before 1 March, so a leap year needs no day count: in
            // 2024 the range ends on 29 February at 23:59:59.
            var february = DateTypeHelper.GetStartEndTime(months[1].Type);
            Assert.Equal(new DateTime(year, 2, 1), Local(february[0]));
            Assert.Equal(new DateTime(year, 3, 1).AddSeconds(-1), Local(february[1]));

            // December's end crosses into the next year: 1 January of year + 1, minus one second.
            var december = DateTypeHelper.GetStartEndTime(DateType.December);
            Assert.Equal(new DateTime(year, 12, 1), Local(december[0]));
            Assert.Equal(new DateTime(year + 1, 1, 1).AddSeconds(-1), Local(december[1]));

            var today = DateTypeHelper.GetStartEndTime(DateType.Today);
            Assert.Equal(DateTime.Today, Local(today[0]));
            Assert.Equal(DateTime.Today.AddDays(1).AddSeconds(-1), Local(today[1]));

            var yesterday = DateTypeHelper.GetStartEndTime(DateType.Yesterday);
            Assert.Equal(DateTime.Today.AddDays(-1), Local(yesterday[0]));
            Assert.Equal(DateTime.Today.AddSeconds(-1), Local(yesterday[1]));

            // Last week is checked only by its shape: it starts on a Monday, lasts seven days less
            // one second and ends before today.
            var lastWeek = DateTypeHelper.GetStartEndTime(DateType.LastWeek);
            Assert.Equal(DayOfWeek.Monday, Local(lastWeek[0]).DayOfWeek);
            Assert.Equal(Local(lastWeek[0]).AddDays(7).AddSeconds(-1), Local(lastWeek[1]));
            Assert.True(Local(lastWeek[1]) < DateTime.Today);

            // Month types give their number as text ("3"), while Today gives "Today".
            Assert.Equal("3", DateTypeHelper.GetDate(DateType.March));
            Assert.Equal("Today", DateTypeHelper.GetDate(DateType.Today));
        }

        [Fact]
        public void UnixTimesRoundTripAndRoundToDays()
        {
            // The moment has no fractional seconds, so a second-based timestamp can round-trip it
            // exactly.
            var moment = new DateTime(2024, 5, 6, 7, 8, 9);
            var unixTime = moment.DateTimeToUnixTimestamp();

            Assert.Equal(moment, unixTime.UnixTimeStampToDateTime());
            // Start of day is 00:00:00 and end of day 23:59:59 on 6 May 2024, both returned as
            // Unix times.
            Assert.Equal(new DateTime(2024, 5, 6), Local(moment.DateTimeToZero()));
            Assert.Equal(new DateTime(2024, 5, 6, 23, 59, 59), Local(moment.DateTimeToMidnight()));
            // 129600 seconds is one and a half days, and the count comes back as 2.
            Assert.Equal(2, DateTimeConverer.UnixTimeStampToDays(129600));
            Assert.Equal("2024-05-06 07:08:09", moment.DateTimeToLongString());
        }

        [Fact]
        public void MoneyIsStoredInCentsAndReadBackToTwoPlaces()
        {
            // Amounts are stored as cents: 12.34 becomes 1234, and both the long and the int
            // overloads divide back to 12.34; one cent reads as 0.01.
            Assert.Equal(1234, 12.34m.ToDbData());
            Assert.Equal(12.34m, 1234L.ToDecimalData());
            Assert.Equal(12.34m, 1234.ToDecimalData());
            Assert.Equal(0.01m, DbDecimalConverter.ToDecimalData(1));
            // 30,000,000 yuan is 3,000,000,000 cents, beyond Int32's 2,147,483,647, and the
            // conversion throws OverflowException instead of wrapping.
            Assert.Throws<OverflowException>(() => 30000000m.ToDbData());
        }

        [Fact]
        public void LoginNeedsAnElevenDigitMobileNumber()
        {
            // Accepted numbers have 11 digits, start with 1 and have a second digit such as 3 or
            // 7. A 10-digit number, a second digit of 2, a non-digit character or a blank string
            // is refused.
            Assert.True(PhoneCheckHelper.IsPhone("13812345678"));
            Assert.True(PhoneCheckHelper.IsPhone("17012345678"));
            Assert.False(PhoneCheckHelper.IsPhone("1381234567"));
            Assert.False(PhoneCheckHelper.IsPhone("12812345678"));
            Assert.False(PhoneCheckHelper.IsPhone("14|12345678"));
            Assert.False(PhoneCheckHelper.IsPhone(" "));
        }

        [Fact]
        public void SavedAccountsAndSystemSettingsRoundTripThroughTheXmlFile()
        {
            // A GUID in "N" form gives each run a fresh file name, so runs never read each other's
            // files.
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                // A file that does not exist yet reads back as null rather than throwing.
                Assert.Null(XmlSerializerHelper.DeserializeFromFile<LoginRecord>(file));

                var record = new LoginRecord
                {
                    Users = new List<User>
                    {
                        new User { Account = "13812345678", Password = "pw", IsSavePassword = true, IsSelected = true },
                        new User { Account = "13912345678", Password = string.Empty }
                    }
                };
                XmlSerializerHelper.SerializerToFile(file, record);
                // Writing twice to the same path still reads back two users, so each write
                // replaces the file's contents.
                XmlSerializerHelper.SerializerToFile(file, record);

                var loaded = XmlSerializerHelper.DeserializeFromFile<LoginRecord>(file);
                Assert.Equal(2, loaded.Users.Count);
                Assert.Equal("pw", loaded.Users[0].Password);
                Assert.True(loaded.Users[0].IsSelected);
                // The second user never set IsSavePassword, so it keeps its default false through
                // the round trip.
                Assert.False(loaded.Users[1].IsSavePassword);

                // The same path is then overwritten with a different type, which reads back as
                // that type.
                XmlSerializerHelper.SerializerToFile(file, new SystemSetting { IsAutoStart = true, IsHiddenTray = false, IsNoticeChange = true });
                var setting = XmlSerializerHelper.DeserializeFromFile<SystemSetting>(file);
                Assert.True(setting.IsAutoStart);
                Assert.False(setting.IsHiddenTray);
                Assert.True(setting.IsNoticeChange);
            }
            finally
            {
                // File.Delete does not throw when the file is absent, so cleanup still works if an
                // early step failed.
                File.Delete(file);
            }
        }

        [Fact]
        public void FirstLettersKeepOtherCharacters()
        {
            // Each Chinese character becomes its upper-case pinyin initial; Latin letters, digits
            // and punctuation pass through unchanged.
            Assert.Equal("ZS", FirstLetterHelper.GetFirstPinyin("张三"));
            Assert.Equal("AM1-", FirstLetterHelper.GetFirstPinyin("A美1-"));
        }
    }
}
