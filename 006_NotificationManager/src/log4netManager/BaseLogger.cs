using log4net.Appender;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace log4netManager
{
    /// <summary>
    /// Wraps a log4net ILog. Every level method does nothing until a logger is set, or while its
    /// level is disabled.
    /// </summary>
    public class BaseLogger
    {
        /// <summary>
        /// Resolved against the executing assembly's directory, not the working directory.
        /// </summary>
        private string m_configPath = "log4netManagerConfig.xml";

        /// <summary>
        /// log4net Instance
        /// </summary>
        protected log4net.ILog m_log = null;

        /// <summary>
        /// log4net Instance Getter
        /// </summary>
        public log4net.ILog LogInstance { get { return m_log; } }

        /// <summary>
        /// Default parameter type
        /// </summary>
        protected Type m_type = typeof(BaseLogger);

        /// <summary>
        /// 초기화
        /// 실행 어셈블리 경로의 config xml로 init 수행.
        /// </summary>
        public BaseLogger()
        {
            System.IO.FileInfo curDirFile;
            try
            {
                var executePath = new System.IO.FileInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).DirectoryName;
                var combineExecutePath = System.IO.Path.Combine(executePath, this.m_configPath);
                curDirFile = new System.IO.FileInfo(combineExecutePath);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            if (curDirFile != null)
            {
                // This reconfigures the whole log4net repository, so every new BaseLogger reloads
                // the shared configuration.
                log4net.Config.XmlConfigurator.Configure(curDirFile);
            }
            else
            {
                throw new NullReferenceException("Xml is broken.");
            }
        }

        /// <summary>
        /// this() runs first, so the repository is configured before DeleteLogs looks for its
        /// appenders.
        /// </summary>
        public BaseLogger(log4net.ILog logger, Type type)
            : this()
        {
            this.m_log = logger;
            this.m_type = type;

            this.DeleteLogs();
        }

        /// <summary>
        /// Check Logger Instance
        /// </summary>
        /// <returns></returns>
        private bool CheckInstance()
        {
            // A null logger makes every Is*Enabled false, so all level methods except Fatal(Type,
            // object) silently drop their messages.
            return (m_log != null) ? true : false;
        }

        protected void SetLogConfig(string loggerName)
        {
            // Fetches the logger with this name from the configured repository, and creates it if
            // none exists.
            this.m_log = log4net.LogManager.GetLogger(loggerName);

            this.DeleteLogs();
        }

        /// <summary>
        /// DEBUG 로그그 에러 허용
        /// </summary>
        public bool IsDebugEnabled
        {
            get
            {
                return CheckInstance() ? m_log.IsDebugEnabled : false;
            }
        }

        /// <summary>
        /// ERROR 로그 에러 허용
        /// </summary>
        public bool IsErrorEnabled
        {
            get
            {
                return CheckInstance() ? m_log.IsErrorEnabled : false;
            }
        }

        /// <summary>
        /// FATAL 로그 에러 허용
        /// </summary>
        public bool IsFatalEnabled
        {
            get
            {
                return CheckInstance() ? m_log.IsFatalEnabled : false;
            }
        }

        /// <summary>
        /// INFO 로그 에러 허용
        /// </summary>
        public bool IsInfoEnabled
        {
            get
            {
                return CheckInstance() ? m_log.IsInfoEnabled : false;
            }
        }

        /// <summary>
        /// Warn 로그 에러 허용
        /// </summary>
        public bool IsWarnEnabled
        {
            get
            {
                return CheckInstance() ? m_log.IsWarnEnabled : false;
            }
        }

        /// <summary>
        /// DEBUG 로깅
        /// </summary>
        /// <param name="message"></param>
        public void Debug(object message)
        {
            if (IsDebugEnabled == false)
                return;
            Debug(m_type, message);
        }

        /// <summary>
        /// DEBUG 로깅 with raw stacktrace
        /// </summary>
        /// <param name="message"></param>
        public void Debug(Type type, object message)
        {
            if (IsDebugEnabled == false)
                return;
            // type is log4net's stack boundary. Location info reports the frame that called into
            // this type, so passing the wrapper type reports its caller.
            m_log.Logger.Log(type, log4net.Core.Level.Debug, message, null);
        }

        /// <summary>
        /// DEBUG 로깅
        /// </summary>
        /// <param name="format"></param>
        public void Debug(string format, params object[] args)
        {
            if (IsDebugEnabled == false)
                return;
            // The enabled check comes first, so a disabled level costs no formatting.
            Debug(m_type, string.Format(format, args));
        }

        /// <summary>
        /// DEBUG 포맷 로깅
        /// </summary>
        /// <param name="format"></param>
        public void Debug(Type type, string format, params object[] args)
        {
            if (IsDebugEnabled == false)
                return;
            // The object cast selects Debug(Type, object). Without it a string argument binds to
            // this same format overload, which would call itself forever.
            Debug(type, (object)string.Format(format, args));
        }

        /// <summary>
        /// INFO 로깅
        /// </summary>
        /// <param name="message"></param>
        public void Info(object message)
        {
            if (IsInfoEnabled == false)
                return;
            Info(m_type, message);
        }

        /// <summary>
        /// INFO 로깅 with raw stacktrace
        /// </summary>
        /// <param name="type"></param>
        /// <param name="message"></param>
        public void Info(Type type, object message)
        {
            if (IsInfoEnabled == false)
                return;
            m_log.Logger.Log(type, log4net.Core.Level.Info, message, null);
        }

        /// <summary>
        /// INFO 로깅
        /// </summary>
        /// <param name="format"></param>
        public void Info(string format, params object[] args)
        {
            if (IsInfoEnabled == false)
                return;
            Info(m_type, string.Format(format, args));
        }

        /// <summary>
        /// INFO 포맷 로깅
        /// </summary>
        /// <param name="format"></param>
        public void Info(Type type, string format, params object[] args)
        {
            if (IsInfoEnabled == false)
                return;
            Info(type, (object)string.Format(format, args));
        }

        /// <summary>
        /// Warn 로깅
        /// </summary>
        /// <param name="message"></param>
        public void Warn(object message)
        {
            if (IsWarnEnabled == false)
                return;
            Warn(m_type, message);
        }

        /// <summary>
        /// Warn 로깅 with raw stacktrace
        /// </summary>
        /// <param name="message"></param>
        public void Warn(Type type, object message)
        {
            if (IsWarnEnabled == false)
                return;
            m_log.Logger.Log(type, log4net.Core.Level.Warn, message, null);
        }

        /// <summary>
        /// Warn 로깅
        /// </summary>
        /// <param name="format"></param>
        public void Warn(string format, params object[] args)
        {
            if (IsWarnEnabled == false)
                return;
            Warn(m_type, string.Format(format, args));
        }

        /// <summary>
        /// Warn 포맷 로깅
        /// </summary>
        /// <param name="format"></param>
        public void Warn(Type type, string format, params object[] args)
        {
            if (IsWarnEnabled == false)
                return;
            Warn(type, (object)string.Format(format, args));
        }

        /// <summary>
        /// ERROR 로깅
        /// </summary>
        /// <param name="message"></param>
        public void Error(object message)
        {
            if (IsErrorEnabled == false)
                return;
            Error(m_type, message);
        }

        /// <summary>
        /// ERROR 로깅 with raw stacktrace
        /// </summary>
        /// <param name="message"></param>
        public void Error(Type type, object message)
        {
            if (IsErrorEnabled == false)
                return;
            m_log.Logger.Log(type, log4net.Core.Level.Error, message, null);
        }

        /// <summary>
        /// ERROR 로깅
        /// </summary>
        /// <param name="format"></param>
        public void Error(string format, params object[] args)
        {
            if (IsErrorEnabled == false)
                return;
            Error(m_type, string.Format(format, args));
        }

        /// <summary>
        /// ERROR 포맷 로깅
        /// </summary>
        /// <param name="format"></param>
        public void Error(Type type, string format, params object[] args)
        {
            if (IsErrorEnabled == false)
                return;
            Error(type, (object)string.Format(format, args));
        }

        /// <summary>
        /// Fatal 로깅
        /// </summary>
        /// <param name="message"></param>
        public void Fatal(Type type, object message)
        {
            m_log.Logger.Log(type, log4net.Core.Level.Fatal, message, null);
        }

        /// <summary>
        /// Fatal 로깅
        /// </summary>
        /// <param name="message"></param>
        public void Fatal(object message)
        {
            if (IsFatalEnabled == false)
                return;
            Fatal(m_type, message);
        }

        /// <summary>
        /// Fatal 로깅
        /// </summary>
        /// <param name="format"></param>
        public void Fatal(string format, params object[] args)
        {
            if (IsFatalEnabled == false)
                return;
            Fatal(m_type, string.Format(format, args));
        }

        /// <summary>
        /// Fatal 포맷 로깅
        /// </summary>
        /// <param name="format"></param>
        public void Fatal(Type type, string format, params object[] args)
        {
            if (IsFatalEnabled == false)
                return;
            Fatal(type, (object)string.Format(format, args));
        }



        /// <summary>
        /// 로그 파일 자동 삭제
        /// </summary>
        public void DeleteLogs()
        {
            //레포지토리로부터 모든 리스트 빼옴
            var allAppenders = log4net.LogManager.GetRepository().GetAppenders();

            //Appdendar가 RollingFileAppender에 타입 캐스팅이 가능한건만 fileAppenders에 넣음.
            var fileAppenders = allAppenders.OfType<RollingFileAppender>();

            // Covers every rolling file appender in the repository, not only this logger's.
            foreach (RollingFileAppender fileAppender in fileAppenders)
            {
                //Count와 data기준이 다를 때
                if (fileAppender.RollingStyle != RollingFileAppender.RollingMode.Date && fileAppender.RollingStyle != RollingFileAppender.RollingMode.Composite)
                {
                    // Only Date and Composite rolling styles are cleaned here. Every other style
                    // is skipped.
                    continue;
                }

                //설정이 0이면
                if (fileAppender.MaxSizeRollBackups <= 0)
                {
                    // MaxSizeRollBackups is reused as the number of days to keep. Zero or a
                    // negative value turns the cleanup off.
                    continue;
                }

                // Each cleanup runs on a pool thread and is not awaited, so construction returns
                // before old files are gone.
                Task.Factory.StartNew(_DeleteLogs, fileAppender);
            }
        }

        private void _DeleteLogs(object arg)
        {
            var fileAppender = arg as RollingFileAppender;

            // Old logs are looked for in the directory of the appender's current file.
            var dPath = System.IO.Path.GetDirectoryName(fileAppender.File);

            // Any cleanup failure is discarded, so the logger still works when old files cannot be
            // removed.
            try
            {
                //try to delete logs
                Utils.LogCleaner.DeleteOldLogFiles(dPath, fileAppender.MaxSizeRollBackups, Utils.LogCleaner.EKeepDateType.Day);
            }
            catch (Exception ex)
            {
            }
        }
    }
}
