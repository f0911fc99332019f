/*
 * Holds the shared names used by ServiceDeleteJob: ini section and key names, schedule kinds, log
 * messages and the paths under the program data folder that locate its setup, setting and log
 * files.
 */
namespace JobDeleteService
{
    class Const
    {
        public const string Def = "";

        public const string Section = "Section";

        public const string Path = "PATH";

        public const string Everyday = "Everyday";

        public const string Weekly = "Weekly";

        public const string Monthly = "Monthly";

        public const string Every = "Every";

        public const string ScheduleSetting = "ScheduleSetting";

        public const string StartingTime = "StartingTime";

        public const string SharedFolder = "SharedFolderPath";

        public const string Period = "Period";

        /// <summary>
        /// Separator between the schedule day and the time in the packed deleteTime string, which
        /// delete splits again on its last occurrence.
        /// </summary>
        public const string Plus = "+";

        public const string PartOfSetupPath = @"\Fabrikam\PrtDrv\PullPrinting\setup.ini";

        public const string PartOfSettingPath = @"\Fabrikam\PrtDrv\PullPrinting\JobDeleteTool\setting.ini";

        public const string PartOfLogPath = @"\Fabrikam\PrtDrv\PullPrinting\JobDeleteTool\";

        public const string LogDeleteSuccess = "Delete print jobs";

        public const string LogDeleteFail = "Error: Failed to delete print jobs";

        public const string LogFileName = @"Service.log";

        /// <summary>
        /// One hour in milliseconds: 60 * 60 * 1000 = 3,600,000.
        /// </summary>
        public const int OneHour = 60 * 60 * 1000;
    }
}
