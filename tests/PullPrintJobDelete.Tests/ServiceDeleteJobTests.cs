/*
 * Runs the service through TestService on files written by TestFolders and checks which print jobs
 * it deletes and what it logs. Cases cover schedules that are due, Period running until stop, a
 * locked log, schedules that are not due, and setups that leave it idle. Each call to RunService
 * starts, polls and stops one service.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace PullPrintJobDelete.Tests
{
    public class ServiceDeleteJobTests
    {
        [Fact]
        public void DueScheduleDeletesPrintJobsInAllFoldersAndKeepsTheRest()
        {
            // Only .prn files, at the top level and in sub, are expected to go.
            string shared = TestFolders.NewSharedFolder("a.prn", "b.txt", Path.Combine("sub", "c.prn"), Path.Combine("sub", "d.doc"));
            TestFolders.Rearm();
            TestFolders.WriteSetting("ScheduleSetting=Everyday", "StartingTime=" + TestFolders.CurrentMinute());

            string[] logged = TestFolders.RunService(() => !File.Exists(Path.Combine(shared, "sub", "c.prn")));

            Assert.False(File.Exists(Path.Combine(shared, "a.prn")));
            Assert.False(File.Exists(Path.Combine(shared, "sub", "c.prn")));
            Assert.True(File.Exists(Path.Combine(shared, "b.txt")));
            Assert.True(File.Exists(Path.Combine(shared, "sub", "d.doc")));
            // Exactly one line is logged, and only the end of each line is compared.
            Assert.Equal(new[] { "Delete print jobs" }, logged.Select(l => l.Substring(l.Length - "Delete print jobs".Length)));
        }

        [Fact]
        public void PeriodDeletesUntilTheServiceStops()
        {
            string shared = TestFolders.NewSharedFolder("a.prn");
            // Zero hours between runs, so deleting repeats on each poll while the service runs.
            TestFolders.WriteSetting("ScheduleSetting=Period", "Every=0");

            TestFolders.RunService(() => !File.Exists(Path.Combine(shared, "a.prn")));
            // Written after RunService has stopped the service, so it must survive.
            File.WriteAllText(Path.Combine(shared, "b.prn"), "job");
            Thread.Sleep(300);

            Assert.False(File.Exists(Path.Combine(shared, "a.prn")));
            Assert.True(File.Exists(Path.Combine(shared, "b.prn")));
        }

        [Fact]
        public void PeriodKeepsDeletingWhenTheLogCannotBeWritten()
        {
            string shared = TestFolders.NewSharedFolder("a.prn");
            string next = Path.Combine(shared, "b.prn");
            bool written = false;
            TestFolders.WriteSetting("ScheduleSetting=Period", "Every=0");

            // Holding the log with FileShare.Read blocks the service's writes; the callback adds
            // b.prn after a.prn goes, to prove deleting goes on.
            using (new FileStream(TestFolders.LogFile, FileMode.Append, FileAccess.Write, FileShare.Read))
            {
                TestFolders.RunService(() =>
                {
                    if (!written && !File.Exists(Path.Combine(shared, "a.prn")))
                    {
                        File.WriteAllText(next, "job");
                        written = true;
                    }
                    return written && !File.Exists(next);
                });
            }

            Assert.True(written);
            Assert.False(File.Exists(next));
        }

        [Theory]
        [InlineData("Weekly")]
        [InlineData("Monthly")]
        public void WeekdayAndMonthDayAreDueAtTheStartingMinute(string schedule)
        {
            string shared = TestFolders.NewSharedFolder("a.prn");
            TestFolders.Rearm();
            string minute = TestFolders.CurrentMinute();
            // The en-US day name is the form setting.ini stores, e.g. Tuesday.
            string today = new CultureInfo("en-US").DateTimeFormat.GetDayName(DateTime.Now.DayOfWeek);
            TestFolders.WriteSetting("ScheduleSetting=" + schedule, "StartingTime=" + minute, "Weekly=" + today, "Monthly=" + DateTime.Now.Day);

            TestFolders.RunService(() => !File.Exists(Path.Combine(shared, "a.prn")));

            Assert.False(File.Exists(Path.Combine(shared, "a.prn")));
        }

        [Theory]
        [InlineData("Everyday", 2)]
        [InlineData("Weekly", 24)]
        public void ScheduleNotDueDeletesNothing(string schedule, int hoursAhead)
        {
            // Two hours ahead is a different minute; 24 hours ahead is tomorrow's weekday. Neither
            // is due now.
            DateTime later = DateTime.Now.AddHours(hoursAhead);
            string shared = TestFolders.NewSharedFolder("a.prn");
            TestFolders.WriteSetting("ScheduleSetting=" + schedule, "StartingTime=" + later.ToString("HH:mm"),
                "Weekly=" + new CultureInfo("en-US").DateTimeFormat.GetDayName(later.DayOfWeek), "Monthly=" + later.Day);

            Assert.Empty(TestFolders.RunService(null));
            Assert.True(File.Exists(Path.Combine(shared, "a.prn")));
        }

        [Theory]
        [InlineData(false, "Period")]
        [InlineData(true, "Yearly")]
        public void NoSharedFolderOrUnknownScheduleLeavesTheServiceIdle(bool sharedFolder, string schedule)
        {
            string shared = TestFolders.NewSharedFolder("a.prn");
            if (!sharedFolder)
            {
                // An empty SharedFolderPath leaves the service nothing to delete.
                TestFolders.WriteSetup(string.Empty);
            }
            TestFolders.WriteSetting("ScheduleSetting=" + schedule, "Every=0");

            Assert.Empty(TestFolders.RunService(null));
            Assert.True(File.Exists(Path.Combine(shared, "a.prn")));
        }

        [Fact]
        public void NonIntegerPeriodLogsTheFailure()
        {
            TestFolders.NewSharedFolder("a.prn");
            TestFolders.WriteSetting("ScheduleSetting=Period", "Every=six");

            // Every=six cannot be parsed, so the service logs an error line instead of deleting.
            Assert.Contains(TestFolders.RunService(null), l => l.EndsWith(" Error: Failed to delete print jobs"));
        }
    }
}
