namespace Lanlabex.PullPrintJobDelete.Lib
{
    /// <summary>
    /// Days of the week, Sunday first.
    /// </summary>
    public enum Weekday
    {
        Sun,
        Mon,
        Tue,
        Wed,
        Thu,
        Fri,
        Sat
    }
}
