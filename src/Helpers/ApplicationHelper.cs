/*
 * Lets any caller ask for a restart by raising ApplicationRestartEvent, and does nothing when no
 * handler is attached.
 */
using System;

namespace LORRIVEX.Framework.UI.ViewModels.Helpers
{
    public static class ApplicationHelper
    {
        public static event Action ApplicationRestartEvent;

        public static void RestartApplication()
        {
            if(ApplicationRestartEvent != null)
            {
                ApplicationRestartEvent();
            }
        }
    }
}
