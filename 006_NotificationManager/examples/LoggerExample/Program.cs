using System;
using System.IO;
using log4netManager;

// A few lines that log through log4netManager.Logger, then print what the log file received.
class Program
{
    static void Main()
    {
        var logger = new Logger();
        logger.Info("LoggerExample started at {0}", DateTime.Now);
        logger.Warn("a warning");
        logger.Error("an error");

        var file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "logs", "log4netManager.log");
        using (var s = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            Console.Write(new StreamReader(s).ReadToEnd());
    }
}
