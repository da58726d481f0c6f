/*
 * Adds a ForEach to any sequence, running an action on each item in enumeration order.
 */
using System;
using System.Collections.Generic;
using LORRIVEX.Framework.UI.ViewModels.Diagnostics.Parsers;
using LORRIVEX.Framework.UI.ViewModels.Diagnostics.Entities;

namespace LORRIVEX.Framework.UI.ViewModels.Diagnostics.Helpers
{
    internal static class Extensions
    {
        public static void ForEach<T>(this IEnumerable<T> ie, Action<T> action)
        {
            foreach (var i in ie)
            {
                // An exception from the action ends the loop early.
                action(i);
            }
        }
        
    }

}
