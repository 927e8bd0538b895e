/*
 * Library-independent log levels, from Off through increasing verbosity to All.
 */
namespace log4netManager.Config
{
    /// <summary>
    /// 로그 레벨
    /// </summary>
    public enum ELogLevel
    {
        Off,
        Fatal,
        Error,
        Warn,
        Info,
        Debug,
        All
    }
}
