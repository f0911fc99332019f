namespace PullPrintJobDeleteTool
{
    /// <summary>
    /// Windows locale IDs of the languages the tool is shown in.
    /// </summary>
    class Const
    {
        /// <summary>
        /// Chinese (Simplified): China, Singapore.
        /// </summary>
        public static readonly int[] LCID_CHN = { 0x0804, 0x1004 };

        /// <summary>
        /// French: France, Belgium, Canada, Switzerland, Luxembourg, Monaco.
        /// </summary>
        public static readonly int[] LCID_FRA = { 0x040C, 0x080C, 0x0C0C, 0x100C, 0x140C, 0x180C };

        /// <summary>
        /// German: Germany, Switzerland, Austria, Luxembourg, Liechtenstein.
        /// </summary>
        public static readonly int[] LCID_GER = { 0x0407, 0x0807, 0x0C07, 0x1007, 0x1407 };

        /// <summary>
        /// Italian: Italy, Switzerland.
        /// </summary>
        public static readonly int[] LCID_ITA = { 0x0410, 0x0810 };

        public static readonly int[] LCID_JPN = { 0x0411 };

        /// <summary>
        /// Portuguese (Brazil).
        /// </summary>
        public static readonly int[] LCID_PTB = { 0x0416 };

        /// <summary>
        /// Spanish: Spain (traditional and modern sort), Mexico, and Spanish-speaking America.
        /// </summary>
        public static readonly int[] LCID_SPA = { 0x040A, 0x0C0A, 0x080A, 0x100A, 0x140A, 0x180A, 0x1C0A, 0x200A, 0x240A, 0x280A, 0x2C0A, 0x300A, 0x340A, 0x380A, 0x3C0A, 0x400A, 0x440A, 0x480A, 0x4C0A, 0x500A, 0x540A };

        /// <summary>
        /// English: United States, United Kingdom, Australia, Canada, New Zealand, Ireland.
        /// </summary>
        public static readonly int[] LCID_US = { 0x0409, 0x0809, 0x0C09, 0x1009, 0x1409, 0x1809 };
    }
}
