/*
 * Runs as a Windows service that removes .prn print job files from a shared folder on a schedule
 * read from ini files. The shared folder path comes from setup.ini when the service object is
 * built, and OnStart reads the schedule from setting.ini, packs it into a "<day>+<time>" string
 * and starts a worker thread only if both are usable. The worker calls delete in a tight loop, and
 * delete compares the schedule with the clock and, on a match, calls DeletePrintJobs and records
 * the outcome through WriteLog. Static fields carry the running flag, the last-run minute and the
 * interval start across these calls, and OnStop ends the loop by clearing the running flag.
 */
using System;
using System.Linq;
using System.ServiceProcess;
using System.Text;
using System.Threading;
using System.Security.Principal;
using System.Security.AccessControl;
using System.Security.Cryptography;
using Microsoft.Win32;
using System.IO;
using System.Globalization;

namespace JobDeleteService
{
    public partial class ServiceDeleteJob : ServiceBase
    {
        #region 常
        /// <summary>
        /// 状態
        /// </summary>
        private static bool isRunning = true;

        /// <summary>
        /// Expanded separately by each path below, so all the files live under the machine-wide
        /// program data folder.
        /// </summary>
        private static string strProgramDataPath = @"%PROGRAMDATA%";

        /// <summary>
        /// Location of setup.ini, which supplies the shared folder path; it is static so the
        /// sharedFolder initializer can use it.
        /// </summary>
        private static string setupPath = Environment.ExpandEnvironmentVariables(strProgramDataPath) + Const.PartOfSetupPath;

        private static string logFolderPath = Environment.ExpandEnvironmentVariables(strProgramDataPath) + Const.PartOfLogPath;

        /// <summary>
        /// Full log file path; WriteLog appends to it and creates logFolderPath first when that
        /// folder is missing.
        /// </summary>
        private static string logPath = logFolderPath + Const.LogFileName;

        /// <summary>
        /// Location of setting.ini, which holds the schedule keys read in OnStart.
        /// </summary>
        private string settingPath = Environment.ExpandEnvironmentVariables(strProgramDataPath) + Const.PartOfSettingPath;

        /// <summary>
        /// Read once when the service object is constructed, from key SharedFolderPath in section
        /// PATH of setup.ini; OnStart keeps the service idle when it is null or empty.
        /// </summary>
        private string sharedFolder = ReadValueFromIniFile(Const.Path, Const.SharedFolder, Const.Def, setupPath);

        /// <summary>
        /// Packed schedule built by OnStart, such as "Everyday+09:30", "Monday+09:30", "15+09:30"
        /// or "Every+3", and parsed by delete on each poll.
        /// </summary>
        private string deleteTime = string.Empty;

        /// <summary>
        /// Minute of the last calendar run; while it is set, further matches in that same minute do
        /// not delete again.
        /// </summary>
        private static string deletedTime = string.Empty;

        /// <summary>
        /// Start of the current interval for the Every schedule; it is reset in OnStart and before
        /// each interval run.
        /// </summary>
        private static DateTime nowStart = DateTime.Now;
        #endregion
        //**********************************************************************
        /// <summary>
        /// constructor
        /// </summary>
        public ServiceDeleteJob()
        {
            InitializeComponent();
        }

        //**********************************************************************
        /// <summary>
        /// 下層層フォルダとファイルに権限を与えた
        /// </summary>
        public static void InheritDirectorySecurity(string directoryName)
        {
            // Any failure, such as a missing folder or lacking rights, is swallowed, so WriteLog
            // goes on even when the permissions stay unchanged.
            try
            {
                var di = new DirectoryInfo(directoryName);

                var security = Directory.GetAccessControl(directoryName);
                // Passing false turns inheritance from the parent folder back on, so the folder
                // picks up the parent's rules; the second argument only matters when protecting.
                security.SetAccessRuleProtection(false, true);
                di.SetAccessControl(security);
            }
            catch
            {

            }
        }

        //**********************************************************************
        /// <summary>
        /// 指定したフォルダに権限を与えた
        /// </summary>
        public static void SetDirectorySecurity(string directoryName)
        {
            try
            {
                const PropagationFlags inheritOnly = PropagationFlags.InheritOnly;
                var domainUsers = new SecurityIdentifier(WellKnownSidType.AccountDomainUsersSid, null);
                var directory = new DirectoryInfo(directoryName);
                var directorysecurity = Directory.GetAccessControl(directoryName);
                // Rules go to the user name of the process running the service, not to a fixed
                // account.
                var account = Environment.UserName;
                // Three full-control allow rules that differ only in inheritance flags, each
                // marked inherit-only; any failure in the method is ignored.
                directorysecurity.AddAccessRule(new FileSystemAccessRule(account, FileSystemRights.FullControl, InheritanceFlags.None, inheritOnly, AccessControlType.Allow));
                directorysecurity.AddAccessRule(new FileSystemAccessRule(account, FileSystemRights.FullControl, InheritanceFlags.ContainerInherit, inheritOnly, AccessControlType.Allow));
                directorysecurity.AddAccessRule(new FileSystemAccessRule(account, FileSystemRights.FullControl, InheritanceFlags.ObjectInherit, inheritOnly, AccessControlType.Allow));
                directory.SetAccessControl(directorysecurity);
            }
            catch
            {

            }
        }

        //**********************************************************************
        public static string ReadValueFromIniFile(string Section, string Key, string def, string filePath)
        {
            // The buffer holds 255 characters, so longer values are cut to fit; if the API call
            // throws, the method returns the buffer's current contents.
            var temp = new StringBuilder(255);
            try
            {
                // The API falls back to def when the section, key or file is missing; the
                // character count it returns is not used.
                NativeMethods.GetPrivateProfileString(Section, Key, def, temp, 255, filePath);
            }
            catch (Exception)
            {

            }
            return temp.ToString();
        }

        //**********************************************************************
        public static void DeletePrintJobs(string folder)
        {
            try
            {
                DirectoryInfo directory = new DirectoryInfo(folder);
                // Takes only this folder's own files matching *.prn; as with .NET GetFiles, a
                // three-letter extension pattern also matches longer extensions that begin with
                // prn.
                FileInfo[] fileinfo = directory.GetFiles("*.prn");
                foreach (FileInfo fi in fileinfo)
                {
                    try
                    {
                        // A delete that throws is skipped, and the remaining files are still
                        // tried.
                        new FileInfo(folder + "\\" + fi.Name).Delete();
                    }
                    catch
                    {
                        continue;
                    }
                }

                // Subfolders are handled after this folder's files; a failure in a subfolder's
                // recursion is caught here, so only errors listing the starting folder reach the
                // caller.
                string[] entries = Directory.GetFileSystemEntries(@folder);
                foreach (string s in entries)
                {
                    try
                    {
                        if (Directory.Exists(s))
                        {
                            DeletePrintJobs(s);
                        }
                    }
                    catch
                    {
                        continue;
                    }
                }
            }
            catch (Exception ex)
            {
                // Rethrows to delete, whose catch writes the failure log entry.
                throw ex;
            }

        }

        public static void WriteLog(string logInfo)
        {
            FileStream fStream = null;
            try
            {
                // On first use the log folder is created and its permissions adjusted before the
                // file is opened.
                if (!System.IO.Directory.Exists(logFolderPath))
                {
                    System.IO.Directory.CreateDirectory(logFolderPath);
                    // When logFolderPath is already a full path, Path.Combine returns it
                    // unchanged, so both calls target the log folder itself.
                    InheritDirectorySecurity(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), logFolderPath));
                    SetDirectorySecurity(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), logFolderPath));
                }

                // Append creates the file if it is absent; exceptions here are not caught and pass
                // to the caller.
                fStream = new FileStream(logPath, FileMode.Append);
                using (StreamWriter sw = new StreamWriter(fStream))
                {
                    // The StreamWriter now owns the stream and disposes it, so clearing the local
                    // stops the finally block from disposing it twice; the finally still closes
                    // the stream if the writer constructor throws.
                    fStream = null;
                    // Each entry is the local time in the current culture's default format, then a
                    // space and the message.
                    sw.WriteLine(DateTime.Now.ToString() + " " + logInfo);
                    sw.Flush();
                }
            }
            finally
            {
                if (fStream != null)
                {
                    fStream.Dispose();
                }
            }
        }

        //**********************************************************************
        private static void delete(string dir, string time)
        {
            try
            {
                // The time string is split on its last '+': "Monday+09:30" gives scheduleDay
                // "Monday" and startTime "09:30"; a value without '+' makes Substring throw and
                // ends in the catch below.
                var scheduleDay = time.Substring(0, time.LastIndexOf('+'));
                var startTime = time.Substring((time.LastIndexOf('+') + 1), (time.Length - (time.LastIndexOf('+') + 1)));
                var dow = DateTime.Now.DayOfWeek;
                // The day name is in English whatever the system culture, so the Weekly setting
                // must be spelled like "Monday".
                var day = new CultureInfo("en-us").DateTimeFormat.GetDayName(dow);
                var dayOfMonth = DateTime.Now.Day;
                // The day of the month has no leading zero, so the Monthly setting matches as "5",
                // not "05".
                var monthday = dayOfMonth.ToString();
                // Uses 24-hour hours and minutes; startTime must use the same form to match.
                var currentTime = DateTime.Now.ToString("HH:mm");
                // The branches are tried in this order, and a scheduleDay that matches none of
                // them does nothing on this poll.
                if (scheduleDay == Const.Everyday)
                {
                    // Runs only during the matching minute; the loop polls many times within it,
                    // so deletedTime blocks repeats until the minute passes and the else branch
                    // clears it.
                    if (currentTime.Equals(startTime))
                    {
                        if (string.IsNullOrEmpty(deletedTime))
                        {
                            deletedTime = currentTime;
                            DeletePrintJobs(dir);
                            WriteLog(Const.LogDeleteSuccess);
                        }
                    }
                    else
                    {
                        // Re-arms the schedule once the clock leaves the start minute, which
                        // allows the next day's run.
                        deletedTime = string.Empty;
                    }
                }
                else if (scheduleDay == day)
                {
                    // Same one-run-per-minute gating as the daily branch, but only on the named
                    // weekday.
                    if (currentTime.Equals(startTime))
                    {
                        if (string.IsNullOrEmpty(deletedTime))
                        {
                            deletedTime = currentTime;
                            DeletePrintJobs(dir);
                            WriteLog(Const.LogDeleteSuccess);
                        }
                    }
                    else
                    {
                        deletedTime = string.Empty;
                    }
                }
                else if (scheduleDay == monthday)
                {
                    // Same gating, on the day of the month given by the Monthly setting.
                    if (currentTime.Equals(startTime))
                    {
                        if (string.IsNullOrEmpty(deletedTime))
                        {
                            deletedTime = currentTime;
                            DeletePrintJobs(dir);
                            WriteLog(Const.LogDeleteSuccess);
                        }
                    }
                    else
                    {
                        deletedTime = string.Empty;
                    }
                }
                else if (scheduleDay == Const.Every)
                {
                    // Here startTime holds a number of hours; a non-numeric value throws and is
                    // logged as a failure.
                    var every = int.Parse(startTime);
                    // Hours become seconds: an Every value of 3 gives 3 * 60 * 60 = 10800 seconds
                    // since nowStart.
                    if (DateTime.Now - nowStart >= TimeSpan.FromSeconds((every * 60 * 60)))
                    {
                        // The interval restarts before deleting, so the next run is measured from
                        // this moment even if the deletion fails.
                        nowStart = DateTime.Now;
                        DeletePrintJobs(dir);
                        WriteLog(Const.LogDeleteSuccess);
                    }
                }
            }
            catch (Exception)
            {
                // A log that cannot be written is skipped, so deleteTask keeps polling.
                try
                {
                    WriteLog(Const.LogDeleteFail);
                }
                catch (Exception)
                {

                }
            }
        }

        /// <summary>
        /// Worker thread created by OnStart; deleteTask reads it to check that it is still alive.
        /// </summary>
        private Thread deleteThread;

        //**********************************************************************
        protected override void OnStart(string[] args)
        {
            // Exceptions are swallowed, so a failure before the thread starts leaves the service
            // started but idle.
            try
            {
                // Starting the interval here makes the first Every run happen one full interval
                // after the service starts.
                nowStart = DateTime.Now;
                isRunning = true;
                // Without a shared folder the thread is never started, but the service itself
                // still reports running.
                if (string.IsNullOrEmpty(sharedFolder))
                {
                    isRunning = false;
                }

                // ScheduleSetting in section "Section" of setting.ini chooses how deleteTime is
                // built; StartingTime gives the clock time for the three calendar kinds.
                switch (ReadValueFromIniFile(Const.Section, Const.ScheduleSetting, Const.Def, settingPath))
                {
                    case Const.Everyday:
                        deleteTime = Const.Everyday + Const.Plus + ReadValueFromIniFile(Const.Section, Const.StartingTime, Const.Def, settingPath);
                        break;
                    case Const.Weekly:
                        // For Weekly, Weekly=Monday and StartingTime=09:30 give "Monday+09:30".
                        deleteTime = ReadValueFromIniFile(Const.Section, Const.Weekly, Const.Def, settingPath) + Const.Plus + ReadValueFromIniFile(Const.Section, Const.StartingTime, Const.Def, settingPath);
                        break;
                    case Const.Monthly:
                        deleteTime = ReadValueFromIniFile(Const.Section, Const.Monthly, Const.Def, settingPath) + Const.Plus + ReadValueFromIniFile(Const.Section, Const.StartingTime, Const.Def, settingPath);
                        break;
                    case Const.Period:
                        // Period reads its hour count from key Every, so Every=3 gives "Every+3",
                        // which delete recognizes by the Every prefix.
                        deleteTime = Const.Every + Const.Plus + ReadValueFromIniFile(Const.Section, Const.Every, Const.Def, settingPath);
                        break;
                    default:
                        // Any other schedule kind leaves the service running without a worker
                        // thread.
                        isRunning = false;
                        break;
                }
                if (isRunning)
                {
                    deleteThread = new Thread(deleteTask);
                    deleteThread.Start();
                }
            }
            catch (Exception)
            {

            }
        }

        //**********************************************************************
        private void deleteTask()
        {
            try
            {
                // IsAlive is always true when checked from the thread itself, so the loop ends
                // only when OnStop clears isRunning, after the current delete call completes.
                while (deleteThread.IsAlive && isRunning)
                {
                    delete(sharedFolder, deleteTime);
                    // A one-millisecond pause, so the clock is checked many times each minute,
                    // which the minute-based schedules depend on.
                    Thread.Sleep(1);
                }
            }
            catch (Exception)
            {

            }
        }
        //**********************************************************************
        protected override void OnStop()
        {
            // Only signals the worker; OnStop returns without waiting for the thread to finish.
            isRunning = false;
        }
    }
}
