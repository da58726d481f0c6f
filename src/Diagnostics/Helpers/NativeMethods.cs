/*
 * Declares a platform invoke of the Windows Simple MAPI library, so managed code can pass a mail
 * message to the system mail client.
 */
using System;
using System.Runtime.InteropServices;

namespace LORRIVEX.Framework.UI.ViewModels.Diagnostics.Helpers
{
    /// <summary>
    /// Containing external code snippets
    /// </summary>
    internal static class NativeMethods
    {
        /// <summary>
        /// The int result is a MAPI status code, where zero means success; flg carries the MAPI
        /// send flags.
        /// </summary>
        [DllImport("MAPI32.DLL")]
        internal static extern int MAPISendMail(IntPtr sess, IntPtr hwnd,
                    MapiMessage message, int flg, int rsv);
    }
}
