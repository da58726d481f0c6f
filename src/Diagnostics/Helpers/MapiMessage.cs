using System.Runtime.InteropServices;

namespace LORRIVEX.Framework.UI.ViewModels.Diagnostics.Helpers
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    internal class MapiMessage
    {
    }
}
