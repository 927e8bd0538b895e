using System;

namespace log4netManager
{
    public sealed class Logger : BaseLogger
    {
        private string m_loggerName = "LocalLogger"; //config에 있는 logger name 정의해서 할 것.

        /// <summary>
        /// Logger Instance
        /// </summary>
        /// <param name="loggerName"></param>
        public Logger(string loggerName = null)
            :base()
        {
            // A null or empty name keeps the default "LocalLogger".
            if (!String.IsNullOrEmpty(loggerName))
                this.m_loggerName = loggerName;

            this.m_type = typeof(Logger);

            // Runs last, after the logger name and m_type are set.
            this.SetLogConfig(this.m_loggerName);
        }
    }
}
