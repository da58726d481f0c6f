/*
 * Checks two behaviours of NotificationItemViewModel: how a list longer than its cap is cut and
 * described by a note, and how selecting a linked item exposes details and launches the link. The
 * second test takes its folder from TempFolderTest and writes a shell script there, so it needs a
 * shell and chmod on the machine.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using LORRIVEX.Framework.Messaging;
using LORRIVEX.Framework.Resources;
using Xunit;

namespace LORRIVEX.Framework.UI.ViewModels.Tests
{
    public class NotificationItemViewModelTests : TempFolderTest
    {
        /// <summary>
        /// Numbers the descriptions from 1, so a call with count gives a list of exactly that
        /// length for the cap checks.
        /// </summary>
        private static List<NotificationItem> Items(int count)
        {
            return Enumerable.Range(1, count).Select(i => new NotificationItem { Description = "Notification " + i }).ToList();
        }

        [Fact]
        public void ListsLongerThanTheCapAreCutWithANote()
        {
            // 150 items against a cap of 100 keep 100, and the note is formatted with 50, the
            // number of items left out (150 - 100).
            var notifications = new NotificationItemViewModel(Items(150), 100);
            Assert.Equal(100, notifications.Notifications.Count);
            Assert.Equal(string.Format(LocalizableStrings.notification_maxamounttext, 50), notifications.MaxItemsText);
            Assert.True(notifications.MaxItemsTextVisible);

            // One item over the cap is the boundary: 100 are kept and the note reports 1.
            var oneTooMany = new NotificationItemViewModel(Items(101), 100);
            Assert.Equal(100, oneTooMany.Notifications.Count);
            Assert.Equal(string.Format(LocalizableStrings.notification_maxamounttext, 1), oneTooMany.MaxItemsText);

            // A list exactly at the cap loses nothing, so no note is shown.
            var full = new NotificationItemViewModel(Items(100), 100);
            Assert.Equal(100, full.Notifications.Count);
            Assert.False(full.MaxItemsTextVisible);
        }

        [Fact]
        public void ASelectedNotificationShowsDetailsAndOpensItsLink()
        {
            string script = Path.Combine(Folder, "open.sh");
            string marker = Path.Combine(Folder, "opened.txt");
            // The script only writes a marker file, so running it can be seen from the test.
            File.WriteAllText(script, "#!/bin/sh\necho opened > '" + marker + "'\n");
            Process.Start("chmod", "+x " + script).WaitForExit();

            var item = new NotificationItem { Description = "An update is available", Link = new NotificationLink { LinkTarget = script, NotificationLinkType = NotificationLink.LinkType.FileFolder } };
            // The linked item sits second, behind an empty one, so the selection must pick it
            // rather than the first item. No cap is passed here.
            var notifications = new NotificationItemViewModel(new List<NotificationItem> { new NotificationItem(), item });
            notifications.SelectedNotification = item;
            Assert.True(notifications.ShowDetails);
            Assert.True(notifications.SelectedNotificationHasLink);

            notifications.OpenLink();
            // The test does not expect the launched script to have finished when OpenLink returns.
            // It polls up to 100 times at 100 ms, about 10 seconds, for the marker.
            for (int i = 0; i < 100 && !File.Exists(marker); i++)
            {
                Thread.Sleep(100);
            }
            Assert.True(File.Exists(marker));
        }
    }
}
