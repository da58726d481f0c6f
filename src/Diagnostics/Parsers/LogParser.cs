namespace LORRIVEX.Framework.UI.ViewModels.Diagnostics.Parsers
{
    public class LogParser
    {
    }
}
