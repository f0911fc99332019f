/*
 * Tests MainViewModel against the temporary PROGRAMDATA from TestFolders. Values in setting.ini
 * must come back through the constructor, and Apply must write exact lines and report a file it
 * cannot save. One test also runs the service on a file Apply wrote, so the service is checked
 * against that format.
 */
using Lanlabex.PullPrintJobDelete.Lib;
using PullPrintJobDeleteTool.Properties;
using PullPrintJobDeleteTool.ViewModels;
using System;
using System.IO;
using Xunit;

namespace PullPrintJobDelete.Tests
{
    public class MainViewModelTests
    {
        [Fact]
        public void ShowsTheSettingsAndTheServiceActsOnWhatApplyWrites()
        {
            string shared = TestFolders.NewSharedFolder("a.prn");
            TestFolders.WriteSetting("ScheduleSetting=Monthly", "StartingTime=07:05", "Weekly=Tuesday", "Monthly=5", "Every=3");

            var viewModel = new MainViewModel();

            Assert.Equal(shared, viewModel.SharedFolder);
            Assert.True(viewModel.IsMonthly);
            Assert.Equal(new TimeSpan(7, 5, 0), viewModel.StartingTime.Value.TimeOfDay);
            Assert.Equal(Weekday.Tue, viewModel.Weekday);
            Assert.Equal(5, viewModel.MonthlyDay);
            Assert.Equal(3, viewModel.Every);

            // Rearm clears the service's same-minute guard, and CurrentMinute leaves at least ten
            // seconds before the minute the service compares.
            TestFolders.Rearm();
            TestFolders.CurrentMinute();
            viewModel.IsEveryday = true;
            // Written as the current HH:mm, so the Everyday schedule is due when the service
            // starts.
            viewModel.StartingTime = DateTime.Now;
            // No service manager here, so the restart fails after the file is written.
            Assert.Equal(Resources.Messasge_CannotRestartService, viewModel.Apply());
            TestFolders.RunService(() => !File.Exists(Path.Combine(shared, "a.prn")));

            Assert.False(File.Exists(Path.Combine(shared, "a.prn")));
        }

        [Fact]
        public void ApplyWritesTheValuesAsTheServiceReadsThem()
        {
            TestFolders.WriteSetting();
            var viewModel = new MainViewModel
            {
                IsPeriod = true,
                StartingTime = new DateTime(2026, 1, 1, 7, 5, 0),
                Weekday = Weekday.Wed,
                MonthlyDay = 5,
                Every = 6,
            };

            viewModel.Apply();

            Assert.Equal(new[] { "[Section]", "ScheduleSetting=Period", "StartingTime=07:05", "Weekly=Wednesday", "Monthly=5", "Every=6" },
                File.ReadAllLines(TestFolders.SettingFile));
        }

        [Fact]
        public void ApplyReportsASettingFileThatCannotBeWritten()
        {
            // A folder at the setting file's path makes the write throw, so Apply returns
            // CannotSave.
            File.Delete(TestFolders.SettingFile);
            Directory.CreateDirectory(TestFolders.SettingFile);
            try
            {
                Assert.Equal(Resources.Message_CannotSave, new MainViewModel().Apply());
            }
            finally
            {
                Directory.Delete(TestFolders.SettingFile);
            }
        }
    }
}
