/*
 * Maps each ELogLevel member onto the matching static log4net Level instance, so a setting
 * expressed in the library's own enum can be applied as a log4net threshold.
 */
using log4net.Core;
using log4netManager.Config;

namespace log4netManager.Utils
{
    public static class Log4netConvertor
    {
        public static Level ConvertLogLevelToLevel(ELogLevel lv)
        {
            switch (lv)
            {
                case ELogLevel.All:
                    return log4net.Core.Level.All;
                case ELogLevel.Debug:
                    return log4net.Core.Level.Debug;
                case ELogLevel.Error:
                    return log4net.Core.Level.Error;
                case ELogLevel.Fatal:
                    return log4net.Core.Level.Fatal;
                case ELogLevel.Info:
                    return log4net.Core.Level.Info;
                case ELogLevel.Warn:
                    return log4net.Core.Level.Warn;
                // Off and any value outside the enum, such as a cast (ELogLevel)99, fall through
                // to Level.Off rather than throwing.
                case ELogLevel.Off:
                default:
                    return log4net.Core.Level.Off;
            }
        }
    }
}
