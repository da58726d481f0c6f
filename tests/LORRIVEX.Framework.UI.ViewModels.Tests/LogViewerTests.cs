/*
 * Exercises LogViewModel and EntryDetailViewModel against real files in the temporary folder. The
 * first test points the static ApplicationLogger at its own file and restores the previous path in
 * finally. It writes entries, then checks parsing, message formatting with exception descriptions,
 * live monitoring through DocumentChanged, and that closing the tab ends monitoring. The other
 * tests cover a missing file, saving and zipping a collection defined in XML, manual loading
 * through AddDocument, and the detail view's conversions. Unzip and deserialize are enabled only
 * in expert mode, and only for messages of the matching kind.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using LORRIVEX.Framework.UI.ViewModels.Diagnostics;
using LORRIVEX.Framework.UI.ViewModels.Diagnostics.Entities;
using LORRIVEX.Framework.UI.ViewModels.Diagnostics.EventHandlers;
using LORRIVEX.Framework.UI.ViewModels.Diagnostics.Helpers;
using LORRIVEX.Framework.UI.ViewModels.Diagnostics.Parsers;
using LORRIVEX.Logging;
using Xunit;

namespace LORRIVEX.Framework.UI.ViewModels.Tests
{
    public class LogViewerTests : TempFolderTest
    {
        [Fact]
        public void ALogFileIsParsedMonitoredAndClosed()
        {
            string log = Path.Combine(Folder, "application.log");
            string previousLog = ApplicationLogger.LogFilePath;
            ApplicationLogger.LogFilePath = log;
            try
            {
                // The lower bound is set one second back. The first entry's date must lie between
                // it and the time of the check.
                DateTime start = DateTime.Now.AddSeconds(-1);
                ApplicationLogger.LogWarning("Disk space is low");
                try
                {
                    int zero = 0;
                    // Dividing by a variable that holds zero throws DivideByZeroException at run
                    // time, so the error entry carries a real stack trace that includes this test
                    // method's name.
                    Console.WriteLine(1 / zero);
                }
                catch (Exception ex)
                {
                    ApplicationLogger.LogError("Calculation failed", ex);
                }

                // The second constructor argument formats each message, here by adding "[app] ".
                // ResolveExceptions adds the description line found by ExceptionHelper.
                var viewer = new LogViewModel(new Dictionary<FileInfo, string>(), m => "[app] " + m) { ResolveExceptions = true };
                List<LogEntry> entries = viewer.AddSelectedFile("tab1", new FileInfo(log), LogParser.DefaultPattern);
                Assert.Equal(2, entries.Count);
                Assert.Equal("WARN", entries[0].Level);
                Assert.Equal(typeof(ApplicationLogger).FullName, entries[0].Logger);
                Assert.InRange(entries[0].Date, start, DateTime.Now);
                Assert.Equal("[app] Disk space is low", entries[0].Message);
                Assert.Equal("ERROR", entries[1].Level);
                // The error message is the formatted text, then a newline, then the exception text
                // with its stack trace.
                Assert.StartsWith("[app] Calculation failed" + Environment.NewLine + "System.DivideByZeroException", entries[1].Message);
                Assert.Contains(nameof(ALogFileIsParsedMonitoredAndClosed), entries[1].Message);
                Assert.Contains(Environment.NewLine + "1013: ", entries[1].Message);
                Assert.Equal(log, viewer.SelectedFiles["tab1"].FullName);

                // A BlockingCollection lets the test wait for a change event with a timeout, since
                // the event may arrive after the write returns.
                var changes = new BlockingCollection<DocumentChangedEventArgs>();
                viewer.DocumentChanged += (s, e) => changes.Add(e);
                viewer.EnableMonitoring("tab1", true);
                ApplicationLogger.LogWarning("Backup finished");
                Assert.True(changes.TryTake(out DocumentChangedEventArgs change, TimeSpan.FromSeconds(10)));
                Assert.Equal("tab1", change.TabPageIdentifier);
                // The event carries only the newly written entry, not the whole file again.
                Assert.Equal("[app] Backup finished", change.Entries.Single().Message);

                viewer.CloseFile("tab1");
                Assert.Empty(viewer.SelectedFiles);
                ApplicationLogger.LogWarning("After closing");
                // After CloseFile, no change event arrives within two seconds, even though the
                // logger writes another entry.
                Assert.False(changes.TryTake(out change, TimeSpan.FromSeconds(2)));
            }
            finally
            {
                ApplicationLogger.LogFilePath = previousLog;
            }
        }

        [Fact]
        public void ALogFileThatCantBeReadIsNotKeptOpen()
        {
            var viewer = new LogViewModel(null);
            var file = new FileInfo(Path.Combine(Folder, "later.log"));
            // Adding a missing file throws, and the tab is not kept in SelectedFiles, so the same
            // tab id can be used again once the file exists.
            Assert.Throws<FileNotFoundException>(() => viewer.AddSelectedFile("tab-missing", file, LogParser.DefaultPattern));
            Assert.Empty(viewer.SelectedFiles);

            // A line in the default pattern: date and time with milliseconds, thread in brackets,
            // level, logger, a dash, then the message.
            File.WriteAllText(file.FullName, "2026-12-13 10:00:00,000 [1] INFO Service - Started" + Environment.NewLine);
            Assert.Equal("Started", viewer.AddSelectedFile("tab-missing", file, LogParser.DefaultPattern).Single().Message);
            viewer.CloseFile("tab-missing");
        }

        [Fact]
        public void ACollectionsFilesAreSavedAndZipped()
        {
            string logs = Path.Combine(Folder, "logs");
            Directory.CreateDirectory(logs);
            File.WriteAllText(Path.Combine(logs, "old.log"), "old");
            File.SetLastWriteTime(Path.Combine(logs, "old.log"), DateTime.Now.AddHours(-2));
            File.WriteAllText(Path.Combine(logs, "new.log"), "new");
            File.WriteAllText(Path.Combine(logs, "notes.txt"), "notes");
            // The "Logs" path uses a %VAR% reference that is expanded from this environment
            // variable. Its *.log wildcard leaves notes.txt out.
            Environment.SetEnvironmentVariable("LOGVIEWER_TEST_LOGS", logs);
            string collections = Path.Combine(Folder, "collections.xml");
            File.WriteAllText(collections, "<Collections><Collection Name=\"Logs\"><Path>%LOGVIEWER_TEST_LOGS%/*.log</Path></Collection><Collection Name=\"Notes\"><Path>" + logs + "/notes.txt</Path></Collection></Collections>");

            // A 600-second range keeps only files written in the last ten minutes. old.log was
            // stamped two hours back, so it falls outside the range.
            var viewer = new LogViewModel(null) { CollectionsFile = collections, TempFilesFolder = Folder, RangeInSeconds = 600 };
            Assert.Equal(new[] { "Logs", "Notes" }, viewer.GetCollections());
            viewer.SelectedCollection = "Logs";

            // With the flags true and false, both .log files are copied, no zip is checked, and
            // nothing is reported as sent.
            Assert.True(viewer.SaveCollectionFiles(Path.Combine(Folder, "all"), true, false, out bool sent));
            Assert.Equal(new[] { "new.log", "old.log" }, Directory.GetFiles(Path.Combine(Folder, "all")).Select(Path.GetFileName).OrderBy(n => n));
            Assert.False(sent);

            // With the flags false and true, only the file inside the range is copied, and a Logs_
            // zip holding just that file appears in TempFilesFolder.
            Assert.True(viewer.SaveCollectionFiles(Path.Combine(Folder, "recent"), false, true, out sent));
            Assert.Equal(new[] { "new.log" }, Directory.GetFiles(Path.Combine(Folder, "recent")).Select(Path.GetFileName));
            Assert.False(sent);
            using (ZipArchive zip = ZipFile.OpenRead(Directory.GetFiles(Folder, "Logs_*.zip").Single()))
            {
                Assert.Equal("new.log", zip.Entries.Single().Name);
            }
        }

        [Fact]
        public void LoadingAFileManuallyAsksForATab()
        {
            var viewer = new LogViewModel(null);
            AddDocumentEventArgs added = null;
            viewer.AddDocument += (s, e) => added = e;
            // The file does not exist; the test only checks that the event carries the file and
            // the default pattern.
            viewer.LoadFileManually(Path.Combine(Folder, "other.log"));
            Assert.Equal(Path.Combine(Folder, "other.log"), added.File.FullName);
            Assert.Equal(LogParser.DefaultPattern, added.PatternType);
        }

        /// <summary>
        /// The nested object and the array make the depth and array options of the serialized
        /// rendering visible.
        /// </summary>
        [Serializable]
        public class Order
        {
            public string Customer;
            public int[] Quantities;
            public Address ShipTo { get; set; }
        }

        [Serializable]
        public class Address
        {
            public string City;
        }

        [Fact]
        public void EntryDetailsUnzipAndRenderSerializedMessages()
        {
            string zipped;
            using (var stream = new MemoryStream())
            {
                using (var gzip = new GZipStream(stream, CompressionMode.Compress))
                {
                    byte[] text = Encoding.UTF8.GetBytes("<order id=\"7\"/>");
                    gzip.Write(text, 0, text.Length);
                }
                // The gzip stream is disposed before ToArray, because it writes its final block
                // and footer only when closed.
                zipped = Convert.ToBase64String(stream.ToArray());
            }
            string serialized;
            using (var stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, new Order { Customer = "Anna", Quantities = new[] { 3, 5 }, ShipTo = new Address { City = "Bern" } });
                serialized = Convert.ToBase64String(stream.ToArray());
            }

            var detail = new EntryDetailViewModel { Entry = new LogEntry { Message = zipped } };
            var raised = new List<string>();
            detail.PropertyChanged += (s, e) => raised.Add(e.PropertyName);
            // Even a zipped message cannot be unzipped until expert mode is on.
            Assert.False(detail.EnableUnzip);
            detail.ExpertMode = true;
            Assert.Contains("EnableUnzip", raised);
            Assert.Contains("EnableDeserialize", raised);
            Assert.True(detail.EnableUnzip);
            Assert.False(detail.EnableDeserialize);
            // Depth 1 renders the top-level members only. Depth 2 adds City inside ShipTo, and the
            // true flag at depth 2 also lists the array elements [0] and [1].
            detail.ConvertText(ConversionType.Zipped, 1, false);
            Assert.Equal("<order id=\"7\"/>", detail.ConvertedText);

            raised.Clear();
            detail.Entry = new LogEntry { Message = serialized };
            // Setting Entry raises Entry first, then both enable flags, in that order.
            Assert.Equal(new[] { "Entry", "EnableUnzip", "EnableDeserialize" }, raised);
            Assert.True(detail.EnableDeserialize);
            Assert.False(detail.EnableUnzip);
            detail.ConvertText(ConversionType.Serialized, 1, true);
            Assert.Equal(string.Join(Environment.NewLine, "Order", "  Customer = Anna", "  Quantities = Int32[]", "  ShipTo = Address"), detail.ConvertedText);
            detail.ConvertText(ConversionType.Serialized, 2, false);
            Assert.Equal(string.Join(Environment.NewLine, "Order", "  Customer = Anna", "  Quantities = Int32[]", "  ShipTo = Address", "    City = Bern"), detail.ConvertedText);
            detail.ConvertText(ConversionType.Serialized, 2, true);
            Assert.Equal(string.Join(Environment.NewLine, "Order", "  Customer = Anna", "  Quantities = Int32[]", "    [0] = 3", "    [1] = 5", "  ShipTo = Address", "    City = Bern"), detail.ConvertedText);

            detail.Entry = new LogEntry { Message = "plain text" };
            // A plain message enables neither conversion.
            Assert.False(detail.EnableUnzip || detail.EnableDeserialize);
        }
    }
}
