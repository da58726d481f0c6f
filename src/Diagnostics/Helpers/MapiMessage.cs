using System;
using System.Runtime.InteropServices;

namespace LORRIVEX.Framework.UI.ViewModels.Diagnostics.Helpers
{
    /// <summary>
    /// The message that Simple MAPI's MAPISendMail takes; recips and files point to arrays of
    /// recipient and file descriptors.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    internal class MapiMessage
    {
        public int reserved;
        public string subject;
        public string noteText;
        public string messageType;
        public string dateReceived;
        public string conversationID;
        public int flags;
        public IntPtr originator;
        public int recipCount;
        public IntPtr recips;
        public int fileCount;
        public IntPtr files;
    }

    /// <summary>
    /// A file attached to a <see cref="MapiMessage"/>.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    internal class MapiFileDesc
    {
        public int reserved;
        public int flags;
        public int position = -1;
        public string path;
        public string name;
        public IntPtr type;
    }
}
