/*
 * Holds a shared, read-only-property lookup from Weekday values to fixed English day names;
 * instances carry no state of their own.
 */
using Lanlabex.PullPrintJobDelete.Lib;
using System.Collections.Generic;

namespace PullPrintJobDeleteTool
{
    public class SchedulInfo
    {

        #region Declare

        /// <summary>
        /// Seven literal entries, Sunday through Saturday, not the localized week_ resource
        /// strings.
        /// </summary>
        public static Dictionary<Weekday, string> WeekdayDictionary { get; } = new Dictionary<Weekday, string>() {
            { Weekday.Sun ,"Sunday" },{ Weekday.Mon , "Monday" },{ Weekday.Tue,"Tuesday" },
            { Weekday.Wed ,"Wednesday" },{ Weekday.Thu , "Thursday" } ,{ Weekday.Fri, "Friday" },{ Weekday.Sat , "Saturday" },
        };

        #endregion


        public SchedulInfo()
        {

        }
 
    }
}
