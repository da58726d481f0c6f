using System;

namespace LORRIVEX.Framework.UI.ViewModels.Diagnostics.Entities
{
    /// <summary>
    /// One entry of a log file.
    /// </summary>
    public class LogEntry
    {
        public DateTime Date { get; set; }

        public string Thread { get; set; }

        public string Level { get; set; }

        public string Logger { get; set; }

        public string Message { get; set; }
    }
}
