using System;
using System.IO;
using System.Threading;

namespace LORRIVEX.Logging
{
    /// <summary>
    /// Appends log lines to a file in the pattern
    /// <c>%date [%thread] %level %logger - %message</c>, an exception's text on the lines after.
    /// </summary>
    public static class ApplicationLogger
    {
        private static readonly object _sync = new object();

        /// <summary>
        /// The file the log lines are appended to.
        /// </summary>
        public static string LogFilePath { get; set; } = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs", "Application.log");

        public static void LogError(string message, Exception exception)
        {
            Write("ERROR", message + (exception == null ? string.Empty : Environment.NewLine + exception));
        }

        public static void LogWarning(string message)
        {
            Write("WARN", message);
        }

        private static void Write(string level, string message)
        {
            string line = string.Format("{0:yyyy-MM-dd HH:mm:ss,fff} [{1}] {2} {3} - {4}{5}", DateTime.Now,
                Thread.CurrentThread.ManagedThreadId, level, typeof(ApplicationLogger).FullName, message, Environment.NewLine);
            lock (_sync)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(LogFilePath)));
                File.AppendAllText(LogFilePath, line);
            }
        }
    }
}
