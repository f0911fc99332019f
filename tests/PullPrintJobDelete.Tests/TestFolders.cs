using JobDeleteService;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

// The service keeps its state in static fields, one service a process: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PullPrintJobDelete.Tests
{
    /// <summary>
    /// Lets a test start and stop the service as its host does.
    /// </summary>
    internal class TestService : ServiceDeleteJob
    {
        public void StartService()
        {
            OnStart(new string[0]);
        }

        public void StopService()
        {
            OnStop();
        }
    }

    /// <summary>
    /// PROGRAMDATA at a temporary folder that holds setup.ini, setting.ini and Service.log, and a
    /// new shared folder for each test.
    /// </summary>
    internal static class TestFolders
    {
        public static readonly string ProgramData = Path.Combine(Path.GetTempPath(), "PullPrintJobDelete.Tests." + Guid.NewGuid().ToString("N"));

        public static readonly string SettingFolder = Path.Combine(ProgramData, "Fabrikam", "PrtDrv", "PullPrinting", "JobDeleteTool");

        public static readonly string SettingFile = Path.Combine(SettingFolder, "setting.ini");

        public static readonly string LogFile = Path.Combine(SettingFolder, "Service.log");

        static TestFolders()
        {
            // Before ServiceDeleteJob's static fields read it.
            Environment.SetEnvironmentVariable("PROGRAMDATA", ProgramData);
            Directory.CreateDirectory(SettingFolder);
        }

        /// <summary>
        /// Names sharedFolder in setup.ini; an empty name leaves SharedFolderPath empty.
        /// </summary>
        public static void WriteSetup(string sharedFolder)
        {
            File.WriteAllText(Path.Combine(ProgramData, "Fabrikam", "PrtDrv", "PullPrinting", "setup.ini"), "[PATH]\nSharedFolderPath=" + sharedFolder + "\n");
        }

        public static void WriteSetting(params string[] keyValues)
        {
            File.WriteAllLines(SettingFile, new[] { "[Section]" }.Concat(keyValues));
        }

        /// <summary>
        /// A new shared folder, named in setup.ini, holding the given files (subfolders made).
        /// </summary>
        public static string NewSharedFolder(params string[] files)
        {
            string folder = Path.Combine(ProgramData, "shared" + Guid.NewGuid().ToString("N"));
            foreach (string file in files)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(folder, file)));
                File.WriteAllText(Path.Combine(folder, file), "job");
            }
            Directory.CreateDirectory(folder);
            WriteSetup(folder);
            return folder;
        }

        public static string[] LogLines()
        {
            return File.Exists(LogFile) ? File.ReadAllLines(LogFile) : new string[0];
        }

        /// <summary>
        /// The current minute as the service compares it, with at least ten seconds of it left.
        /// </summary>
        public static string CurrentMinute()
        {
            while (DateTime.Now.Second >= 50)
            {
                Thread.Sleep(200);
            }
            return DateTime.Now.ToString("HH:mm");
        }

        /// <summary>
        /// Lets the service poll outside the start minute, which re-arms its same-minute guard.
        /// </summary>
        public static void Rearm()
        {
            WriteSetting("ScheduleSetting=Everyday", "StartingTime=" + DateTime.Now.AddHours(12).ToString("HH:mm"));
            RunService(null);
        }

        /// <summary>
        /// Starts the service on the current files, polls until done (or half a second when none
        /// is given; five at most), and stops it. Returns the lines it logged.
        /// </summary>
        public static string[] RunService(Func<bool> done)
        {
            int logged = LogLines().Length;
            var service = new TestService();
            service.StartService();
            var watch = Stopwatch.StartNew();
            while (done == null ? watch.ElapsedMilliseconds < 500 : !done() && watch.ElapsedMilliseconds < 5000)
            {
                Thread.Sleep(20);
            }
            service.StopService();
            // The polling thread ends at its next check.
            Thread.Sleep(200);
            return LogLines().Skip(logged).ToArray();
        }
    }
}
