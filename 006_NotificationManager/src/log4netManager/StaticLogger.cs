using System;

namespace log4netManager
{
    /// <summary>
    /// Static front for one shared BaseLogger. The static constructor creates it once, before first
    /// use. Every method checks the matching level flag first, then delegates to that logger.
    /// </summary>
    public static class StaticLogger
    {
        public static string LoggerName { get { return loggerName; } }
        /// <summary>
        /// Each flag is read from the wrapped logger on every call. Nothing is cached here.
        /// </summary>
        public static bool IsDebugEnabled { get { return logger.IsDebugEnabled; } }
        public static bool IsErrorEnabled { get { return logger.IsErrorEnabled; } }
        public static bool IsFatalEnabled { get { return logger.IsFatalEnabled; } }
        public static bool IsInfoEnabled { get { return logger.IsInfoEnabled; } }
        public static bool IsWarnEnabled { get { return logger.IsWarnEnabled; } }

        private const string loggerName = "StaticLogger";

        private static BaseLogger logger;
        private static Type type;

        /// <summary>
        /// static constructor
        /// </summary>
        static StaticLogger()
        {
            type = typeof(StaticLogger);
            // log4net returns the logger configured under "StaticLogger". If the config has no
            // such logger, it inherits the root logger's settings.
            logger = new BaseLogger(log4net.LogManager.GetLogger(loggerName), typeof(StaticLogger));
        }

        /// <summary>
        /// DEBUG 로깅
        /// </summary>
        /// <param name="message"></param>
        public static void Debug(object message)
        {
            // Returns before the wrapped logger is called when the level is disabled. The params
            // array is still built by the caller.
            if (IsDebugEnabled == false)
                return;

            logger.Debug(message);
        }

        /// <summary>
        /// DEBUG 포맷 로깅
        /// </summary>
        /// <param name="format"></param>
        public static void Debug(string format, params object[] args)
        {
            if (IsDebugEnabled == false)
                return;

            logger.Debug(format, args);
        }

        /// <summary>
        /// DEBUG 포맷 로깅
        /// </summary>
        /// <param name="format"></param>
        public static void Debug(Type type, string format, params object[] args)
        {
            if (IsDebugEnabled == false)
                return;

            // Here "type" is the parameter, which hides the static field of the same name.
            logger.Debug(type, format, args);
        }

        /// <summary>
        /// INFO 로깅
        /// </summary>
        /// <param name="message"></param>
        public static void Info(object message)
        {
            if (IsInfoEnabled == false)
                return;

            logger.Info(message);
        }

        /// <summary>
        /// INFO 포맷 로깅
        /// </summary>
        /// <param name="format"></param>
        public static void Info(string format, params object[] args)
        {
            if (IsInfoEnabled == false)
                return;

            logger.Info(format, args);
        }

        /// <summary>
        /// INFO 포맷 로깅
        /// </summary>
        /// <param name="format"></param>
        public static void Info(Type type, string format, params object[] args)
        {
            if (IsInfoEnabled == false)
                return;

            logger.Info(type, format, args);
        }

        /// <summary>
        /// Warn 로깅
        /// </summary>
        /// <param name="message"></param>
        public static void Warn(object message)
        {
            if (IsWarnEnabled == false)
                return;
            logger.Warn(message);
        }

        /// <summary>
        /// Warn 포맷 로깅
        /// </summary>
        /// <param name="format"></param>
        public static void Warn(string format, params object[] args)
        {
            if (IsWarnEnabled == false)
                return;

            logger.Warn(format, args);
        }

        /// <summary>
        /// Warn 포맷 로깅
        /// </summary>
        /// <param name="format"></param>
        public static void Warn(Type type, string format, params object[] args)
        {
            if (IsWarnEnabled == false)
                return;

            logger.Warn(type, format, args);
        }

        /// <summary>
        /// ERROR 로깅
        /// </summary>
        /// <param name="message"></param>
        public static void Error(object message)
        {
            if (IsErrorEnabled == false)
                return;
            logger.Error(message);
        }

        /// <summary>
        /// ERROR 포맷 로깅
        /// </summary>
        /// <param name="format"></param>
        public static void Error(string format, params object[] args)
        {
            if (IsErrorEnabled == false)
                return;

            logger.Error(format, args);
        }

        /// <summary>
        /// ERROR 포맷 로깅
        /// </summary>
        /// <param name="format"></param>
        public static void Error(Type type, string format, params object[] args)
        {
            if (IsErrorEnabled == false)
                return;

            logger.Error(type, format, args);
        }

        /// <summary>
        /// Fatal 로깅
        /// </summary>
        /// <param name="message"></param>
        public static void Fatal(object message)
        {
            if (IsFatalEnabled == false)
                return;

            logger.Fatal(message);
        }

        /// <summary>
        /// Fatal 포맷 로깅
        /// </summary>
        /// <param name="format"></param>
        public static void Fatal(string format, params object[] args)
        {
            if (IsFatalEnabled == false)
                return;
            logger.Fatal(format, args);
        }

        /// <summary>
        /// Fatal 포맷 로깅
        /// </summary>
        /// <param name="format"></param>
        public static void Fatal(Type type, string format, params object[] args)
        {
            if (IsFatalEnabled == false)
                return;
            logger.Fatal(type, format, args);
        }

        /// <summary>
        /// FatalEx 포맷 로깅
        /// </summary>
        /// <param name="format"></param>
        public static void FatalEx(Exception ex, string format, params object[] args)
        {
            // ex must not be null. The format line would already be written before ex.Message
            // throws.
            if (IsFatalEnabled == false)
                return;
            logger.Fatal(format, args);
            // Written as a second, separate Fatal entry rather than appended to the first. The
            // exception object itself is not passed, only its Message and StackTrace.
            logger.Fatal("[ExceptionInfo]\nMessage: {0}\nStackTrace:{1}", ex.Message, ex.StackTrace);
        }

        /// <summary>
        /// Fatal 포맷 로깅
        /// </summary>
        /// <param name="format"></param>
        public static void FatalEx(Type type, Exception ex, string format, params object[] args)
        {
            if (IsFatalEnabled == false)
                return;
            // The same two-entry layout as the overload above, with the caller's type passed to
            // both entries.
            logger.Fatal(type, format, args);
            logger.Fatal(type, "[ExceptionInfo]\nMessage: {0}\nStackTrace:{1}", ex.Message, ex.StackTrace);
        }
    }
}
