using LORRIVEX.Logging;

namespace LORRIVEX.Framework.UI.ViewModels.Diagnostics
{
    /// <summary>
    /// Delegate representing a method that converts the passed log entry message into something readable
    /// </summary>
    /// <param name="message">The message.</param>
    /// <returns>converted message of log entry</returns>
    public delegate string CustomMessageParserDelegate(string message);
}
