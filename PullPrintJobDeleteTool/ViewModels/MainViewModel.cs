/*
 * Loads the shared folder path from setup.ini and the deletion schedule from setting.ini under
 * PROGRAMDATA, turning missing or unreadable values into defaults. The four Is properties are
 * views of the single ScheduleSetting string, so a checked radio button and the value written come
 * from the same field. Apply rewrites setting.ini and then restarts the service. It stops at the
 * first step that fails and returns the matching resource message instead of throwing.
 */
using JobDeleteService;
using Lanlabex.PullPrintJobDelete.Lib;
using PullPrintJobDeleteTool.Properties;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using ServiceConst = JobDeleteService.Const;

namespace PullPrintJobDeleteTool.ViewModels
{
    /// <summary>
    /// The main window's data: the shared folder of setup.ini and the schedule of setting.ini,
    /// the files the service reads when it starts.
    /// </summary>
    public class MainViewModel
    {
        /// <summary>
        /// The name ProjectInstaller gives the service.
        /// </summary>
        private const string ServiceName = "Fabrikam Pull Print Job Delete Tool Service";

        /// <summary>
        /// Expanded once, when the view model is built; a later change to PROGRAMDATA is not seen,
        /// so the tests set it first.
        /// </summary>
        private readonly string programDataPath = Environment.ExpandEnvironmentVariables(@"%PROGRAMDATA%");

        //**********************************************************************
        /// <summary>
        /// constructor: reads the current settings
        /// </summary>
        public MainViewModel()
        {
            // Shown only: Apply never writes it back, so setup.ini keeps whatever it names.
            SharedFolder = ServiceDeleteJob.ReadValueFromIniFile(ServiceConst.Path, ServiceConst.SharedFolder, ServiceConst.Def, programDataPath + ServiceConst.PartOfSetupPath);

            ScheduleSetting = ReadSetting(ServiceConst.ScheduleSetting);
            // Any other text, such as a missing key or Yearly, is shown as Everyday, and the next
            // Apply writes Everyday over it.
            if (!new[] { ServiceConst.Weekly, ServiceConst.Monthly, ServiceConst.Period }.Contains(ScheduleSetting))
            {
                ScheduleSetting = ServiceConst.Everyday;
            }

            DateTime time;
            // Only an exact 24-hour HH:mm parses: 07:05 gives today at 07:05, while 7:05 or an
            // empty value gives today at midnight.
            StartingTime = DateTime.TryParseExact(ReadSetting(ServiceConst.StartingTime), "HH:mm", CultureInfo.InvariantCulture, DateTimeStyles.None, out time) ? time : DateTime.Today;
            string weekly = ReadSetting(ServiceConst.Weekly);
            // Matched by stored day name, so Tuesday gives Weekday.Tue; no match yields the
            // default pair, whose key is Sun.
            Weekday = SchedulInfo.WeekdayDictionary.FirstOrDefault(p => p.Value == weekly).Key;
            int number;
            // Unparsable text falls back to 1; parsed numbers get no range check, so Monthly=40 or
            // Every=0 stays as read.
            MonthlyDay = int.TryParse(ReadSetting(ServiceConst.Monthly), out number) ? number : 1;
            Every = int.TryParse(ReadSetting(ServiceConst.Every), out number) ? number : 1;
        }

        #region Properties
        public string SharedFolder { get; }

        /// <summary>
        /// Everyday, Weekly, Monthly or Period.
        /// </summary>
        public string ScheduleSetting { get; set; }

        /// <summary>
        /// Each setter acts only on true, so unchecking a radio button leaves the schedule
        /// unchanged until another is checked.
        /// </summary>
        public bool IsEveryday
        {
            get { return ScheduleSetting == ServiceConst.Everyday; }
            set { if (value) ScheduleSetting = ServiceConst.Everyday; }
        }

        public bool IsWeekly
        {
            get { return ScheduleSetting == ServiceConst.Weekly; }
            set { if (value) ScheduleSetting = ServiceConst.Weekly; }
        }

        public bool IsMonthly
        {
            get { return ScheduleSetting == ServiceConst.Monthly; }
            set { if (value) ScheduleSetting = ServiceConst.Monthly; }
        }

        public bool IsPeriod
        {
            get { return ScheduleSetting == ServiceConst.Period; }
            set { if (value) ScheduleSetting = ServiceConst.Period; }
        }

        /// <summary>
        /// Time of day of the Everyday, Weekly and Monthly runs.
        /// </summary>
        public DateTime? StartingTime { get; set; }

        public Weekday Weekday { get; set; }

        public int MonthlyDay { get; set; }

        public IEnumerable<int> Days { get; } = Enumerable.Range(1, 31);

        /// <summary>
        /// Hours between the Period runs.
        /// </summary>
        public int Every { get; set; }
        #endregion

        //**********************************************************************
        /// <summary>
        /// Writes the schedule to setting.ini and restarts the service so that it reads it.
        /// Returns the message for the user.
        /// </summary>
        public string Apply()
        {
            try
            {
                // Any failure here or in the write is reported as a save failure.
                Directory.CreateDirectory(programDataPath + ServiceConst.PartOfLogPath);
                // Replaces the whole file in invariant culture. For example, Period, 07:05, Wed, 5
                // and 6 give the lines ScheduleSetting=Period, StartingTime=07:05,
                // Weekly=Wednesday, Monthly=5 and Every=6. A null StartingTime writes an empty
                // value, which the constructor reads back as midnight.
                File.WriteAllLines(programDataPath + ServiceConst.PartOfSettingPath, new[]
                {
                    "[" + ServiceConst.Section + "]",
                    ServiceConst.ScheduleSetting + "=" + ScheduleSetting,
                    ServiceConst.StartingTime + "=" + StartingTime?.ToString("HH:mm", CultureInfo.InvariantCulture),
                    ServiceConst.Weekly + "=" + SchedulInfo.WeekdayDictionary[Weekday],
                    ServiceConst.Monthly + "=" + MonthlyDay.ToString(CultureInfo.InvariantCulture),
                    ServiceConst.Every + "=" + Every.ToString(CultureInfo.InvariantCulture),
                });
            }
            catch (Exception)
            {
                // The restart is skipped, so the service keeps its old settings.
                return Resources.Message_CannotSave;
            }

            try
            {
                // setting.ini is already written when this fails. A missing service, a stop that
                // is unfinished after 30 seconds, or a refused start all return the restart
                // message.
                using (var service = new ServiceController(ServiceName))
                {
                    if (service.Status != ServiceControllerStatus.Stopped)
                    {
                        service.Stop();
                        service.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(30));
                    }
                    service.Start();
                }
            }
            catch (Exception)
            {
                return Resources.Messasge_CannotRestartService;
            }
            return Resources.Message_Success;
        }

        //**********************************************************************
        private string ReadSetting(string key)
        {
            // Reads one key from the setting section, passing ServiceConst.Def as the default.
            return ServiceDeleteJob.ReadValueFromIniFile(ServiceConst.Section, key, ServiceConst.Def, programDataPath + ServiceConst.PartOfSettingPath);
        }
    }
}
