/*
 * Writes through Logger and StaticLogger and checks the shared log file for the resulting lines,
 * checks how each ELogLevel maps to a log4net level, and checks that LogCleaner removes only old
 * .log files from a directory. The logging tests all read the same file, which collects output
 * from every test and run, so each test tags its messages with a fresh GUID and searches for that
 * instead of comparing the whole file.
 */
using System;
using System.IO;
using log4net.Core;
using log4netManager;
using log4netManager.Config;
using log4netManager.Utils;
using Xunit;

namespace log4netManager.Tests
{
    public class LoggerTests
    {
        static string LogFile => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "logs", "log4netManager.log");

        static string ReadLog()
        {
            // Logging keeps the file open for writing, so the read has to share read, write and
            // delete access to be able to open it.
            using (var s = new FileStream(LogFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                return new StreamReader(s).ReadToEnd();
        }

        [Theory]
        [InlineData(null, "LocalLogger")]
        [InlineData("GivenLogger", "GivenLogger")]
        public void Logger_writes_every_level_to_the_configured_file(string name, string expectedName)
        {
            // A null name makes the logger log under LocalLogger, as the first case expects.
            var logger = new Logger(name);
            var mark = Guid.NewGuid().ToString("N");
            logger.Debug("d " + mark);
            logger.Info("i {0}", mark);
            logger.Warn("w " + mark);
            logger.Error("e " + mark);
            logger.Fatal("f " + mark);

            var log = ReadLog();
            // Level names are padded to five characters ("INFO ", "WARN ") before the logger name
            // and " - "; Info's format argument is substituted, so its line ends in the mark too.
            foreach (var line in new[] { "DEBUG " + expectedName + " - d ", "INFO  " + expectedName + " - i ", "WARN  " + expectedName + " - w ",
                                         "ERROR " + expectedName + " - e ", "FATAL " + expectedName + " - f " })
                Assert.Contains(line + mark, log);
        }

        [Fact]
        public void A_level_turned_off_writes_nothing()
        {
            var logger = new Logger("OffLogger");
            ((log4net.Repository.Hierarchy.Logger)logger.LogInstance.Logger).Level = Log4netConvertor.ConvertLogLevelToLevel(ELogLevel.Off);
            var mark = Guid.NewGuid().ToString("N");
            logger.Debug(mark);
            logger.Error(mark);
            logger.Fatal(mark);

            Assert.False(logger.IsErrorEnabled);
            Assert.DoesNotContain(mark, ReadLog());
        }

        [Fact]
        public void StaticLogger_writes_through_the_same_configuration()
        {
            var mark = Guid.NewGuid().ToString("N");
            StaticLogger.Info("static {0}", mark);
            StaticLogger.Error(mark);

            var log = ReadLog();
            // StaticLogger writes under its own name, StaticLogger, into the same file.
            Assert.Contains("INFO  StaticLogger - static " + mark, log);
            Assert.Contains("ERROR StaticLogger - " + mark, log);
        }

        [Theory]
        [InlineData(ELogLevel.Off, "OFF")]
        [InlineData(ELogLevel.Fatal, "FATAL")]
        [InlineData(ELogLevel.Error, "ERROR")]
        [InlineData(ELogLevel.Warn, "WARN")]
        [InlineData(ELogLevel.Info, "INFO")]
        [InlineData(ELogLevel.Debug, "DEBUG")]
        [InlineData(ELogLevel.All, "ALL")]
        public void Log4netConvertor_maps_each_level(ELogLevel level, string expected)
        {
            Assert.Equal(expected, Log4netConvertor.ConvertLogLevelToLevel(level).Name);
        }

        /// <summary>
        /// Day case: keeping 3 days, a 5-day-old file goes and a 1-day-old one stays. Month case:
        /// keeping 2 months, a 90-day-old file goes and a 20-day-old one stays.
        /// </summary>
        [Theory]
        [InlineData(LogCleaner.EKeepDateType.Day, 3, -5, -1)]
        [InlineData(LogCleaner.EKeepDateType.Month, 2, -90, -20)]
        public void LogCleaner_deletes_files_older_than_the_kept_period(LogCleaner.EKeepDateType type, int keep, int oldDays, int newDays)
        {
            // A unique temporary directory keeps the cleaner away from any real logs.
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
            var oldFile = Path.Combine(dir, "old.log");
            var newFile = Path.Combine(dir, "new.log");
            // Backdated like the old log yet expected to survive, showing that only .log files are
            // subject to deletion.
            var otherFile = Path.Combine(dir, "app.config");
            File.WriteAllText(oldFile, "old");
            File.WriteAllText(newFile, "new");
            File.WriteAllText(otherFile, "not a log");
            // Mono on Linux reports the earlier of the change and write times as the creation time: set both.
            foreach (var (file, days) in new[] { (oldFile, oldDays), (newFile, newDays), (otherFile, oldDays) })
            {
                File.SetCreationTime(file, DateTime.Now.AddDays(days));
                File.SetLastWriteTime(file, DateTime.Now.AddDays(days));
            }

            LogCleaner.DeleteOldLogFiles(dir, keep, type);

            Assert.False(File.Exists(oldFile));
            Assert.True(File.Exists(newFile));
            Assert.True(File.Exists(otherFile));
            Directory.Delete(dir, true);
        }
    }
}
