/*
 * Keeps one OpenedFile per tab identifier, in both _openedFiles and SelectedFiles, from
 * AddSelectedFile until CloseFile. AddSelectedFile reads the whole file, parses it through
 * LogParser and the message rewriting in Parse, and subscribes to the file's change event; each
 * change rereads the file, parses only the lines past the stored count, appends them and raises
 * DocumentChanged. LoadFileManually only raises AddDocument, leaving the view to make a tab and
 * call AddSelectedFile. The collections file is loaded anew on each use, and the selected
 * collection's paths feed SaveCollectionFiles, which copies them, and optionally zips the copies
 * and hands the zip to Simple MAPI.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Linq;
using LORRIVEX.Framework.UI.ViewModels.Diagnostics.Entities;
using LORRIVEX.Framework.UI.ViewModels.Diagnostics.EventHandlers;
using LORRIVEX.Framework.UI.ViewModels.Diagnostics.Helpers;
using LORRIVEX.Framework.UI.ViewModels.Diagnostics.Interfaces;
using LORRIVEX.Framework.UI.ViewModels.Diagnostics.Parsers;
using LORRIVEX.Logging;

namespace LORRIVEX.Framework.UI.ViewModels.Diagnostics
{
    /// <summary>
    /// The log viewer: opens log files under tab identifiers, parses them, follows their growth,
    /// and packs the files of a named collection to save or mail them.
    /// </summary>
    public class LogViewModel : ViewModelBase, ILogViewModel
    {
        /// <summary>
        /// Combined in SendMail so the mail program may ask for a logon and shows its compose
        /// dialog, since the message names no recipient.
        /// </summary>
        private const int MAPI_LOGON_UI = 0x1;
        private const int MAPI_DIALOG = 0x8;

        private readonly CustomMessageParserDelegate _customMessageParser;
        /// <summary>
        /// Keyed by tab identifier, like SelectedFiles; Dictionary.Add throws on a duplicate
        /// identifier.
        /// </summary>
        private readonly Dictionary<string, OpenedFile> _openedFiles = new Dictionary<string, OpenedFile>();
        private bool _enableOpenDefaultFiles = true;
        private bool _enableSaveToPackage = true;
        private bool _enableOpenLocations = true;
        private bool _enableShowConfigFiles = true;
        private bool _expertMode;
        private bool _deserializeShowArrays;
        private bool _autoUnzipDeserialize;
        private bool _resolveExceptions;
        private string _expertModePassword;
        private string _tempFilesFolder = Path.GetTempPath();
        private string _collectionsFile;
        private string _selectedCollection;
        /// <summary>
        /// Depth limit passed to EntryDetailHelper.ConvertText when messages are deserialized.
        /// </summary>
        private int _deserializeLevels = 3;
        /// <summary>
        /// 3600 seconds, one hour: the window SaveCollectionFiles keeps when not copying all files.
        /// </summary>
        private int _rangeInSeconds = 3600;

        /// <param name="defaultFiles">The files offered by default, each with its pattern type.</param>
        /// <param name="customMessageParser">Rewrites every parsed message, when given.</param>
        public LogViewModel(Dictionary<FileInfo, string> defaultFiles, CustomMessageParserDelegate customMessageParser = null)
        {
            // A null argument becomes an empty dictionary, so the lookup in LoadFileManually needs
            // no null check.
            DefaultFiles = defaultFiles ?? new Dictionary<FileInfo, string>();
            SelectedFiles = new Dictionary<string, FileInfo>();
            _customMessageParser = customMessageParser;
        }

        public event AddDocumentEventHandler AddDocument;

        /// <summary>
        /// Raised on the file watcher's thread with the entries appended to a monitored file.
        /// </summary>
        public event DocumentChangedEventHandler DocumentChanged;

        public bool EnableOpenDefaultFiles
        {
            get { return _enableOpenDefaultFiles; }
            set { _enableOpenDefaultFiles = value; OnPropertyChanged("EnableOpenDefaultFiles"); }
        }

        public bool EnableSaveToPackage
        {
            get { return _enableSaveToPackage; }
            set { _enableSaveToPackage = value; OnPropertyChanged("EnableSaveToPackage"); }
        }

        public bool EnableOpenLocations
        {
            get { return _enableOpenLocations; }
            set { _enableOpenLocations = value; OnPropertyChanged("EnableOpenLocations"); }
        }

        public bool EnableShowConfigFiles
        {
            get { return _enableShowConfigFiles; }
            set { _enableShowConfigFiles = value; OnPropertyChanged("EnableShowConfigFiles"); }
        }

        public bool ExpertMode
        {
            get { return _expertMode; }
            set { _expertMode = value; OnPropertyChanged("ExpertMode"); }
        }

        public bool DeserializeShowArrays
        {
            get { return _deserializeShowArrays; }
            set { _deserializeShowArrays = value; OnPropertyChanged("DeserializeShowArrays"); }
        }

        /// <summary>
        /// Parse reads this and the two deserialize settings for each entry, so a change affects
        /// only entries parsed afterwards, not those already shown.
        /// </summary>
        public bool AutoUnzipDeserialize
        {
            get { return _autoUnzipDeserialize; }
            set { _autoUnzipDeserialize = value; OnPropertyChanged("AutoUnzipDeserialize"); }
        }

        public bool ResolveExceptions
        {
            get { return _resolveExceptions; }
            set { _resolveExceptions = value; OnPropertyChanged("ResolveExceptions"); }
        }

        public string ExpertModePassword
        {
            get { return _expertModePassword; }
            set { _expertModePassword = value; OnPropertyChanged("ExpertModePassword"); }
        }

        public string TempFilesFolder
        {
            get { return _tempFilesFolder; }
            set { _tempFilesFolder = value; OnPropertyChanged("TempFilesFolder"); }
        }

        public string CollectionsFile
        {
            get { return _collectionsFile; }
            set { _collectionsFile = value; OnPropertyChanged("CollectionsFile"); }
        }

        public string SelectedCollection
        {
            get { return _selectedCollection; }
            set { _selectedCollection = value; OnPropertyChanged("SelectedCollection"); }
        }

        public int DeserializeLevels
        {
            get { return _deserializeLevels; }
            set { _deserializeLevels = value; OnPropertyChanged("DeserializeLevels"); }
        }

        /// <summary>
        /// Read when SaveCollectionFiles runs, not when it is set.
        /// </summary>
        public int RangeInSeconds
        {
            get { return _rangeInSeconds; }
            set { _rangeInSeconds = value; OnPropertyChanged("RangeInSeconds"); }
        }

        public Dictionary<string, FileInfo> SelectedFiles { get; private set; }

        public Dictionary<FileInfo, string> DefaultFiles { get; private set; }

        /// <summary>
        /// The names of the collections in CollectionsFile: an XML file of
        /// &lt;Collection Name="..."&gt; elements, each holding &lt;Path&gt; elements.
        /// </summary>
        public List<string> GetCollections()
        {
            // A Collection without a Name attribute gives a null name here, since the string cast
            // of a missing attribute is null.
            return Collections().Select(c => (string)c.Attribute("Name")).ToList();
        }

        public List<LogEntry> AddSelectedFile(string tabPageIdentifier, FileInfo file, string patternType)
        {
            // The file is read before anything is registered, so an unreadable file throws and
            // leaves no trace; the line count marks where the first change handler resumes.
            List<string> lines = ReadLines(file);
            var openedFile = new OpenedFile(tabPageIdentifier, file) { PatternType = patternType, CurrentLines = lines.Count, Entries = Parse(lines, patternType) };
            // A duplicate tab identifier throws here, before SelectedFiles or the change handler
            // are touched.
            _openedFiles.Add(tabPageIdentifier, openedFile);
            SelectedFiles.Add(tabPageIdentifier, file);
            openedFile.FileChanged += OpenedFile_FileChanged;
            return openedFile.Entries;
        }

        public void EnableMonitoring(string tabPageIdentifier, bool enable)
        {
            // A tab that isn't open throws KeyNotFoundException here, whereas CloseFile ignores
            // it.
            _openedFiles[tabPageIdentifier].EnableWatcher(enable);
        }

        public void CloseFile(string tabPageIdentifier)
        {
            OpenedFile openedFile;
            if (_openedFiles.TryGetValue(tabPageIdentifier, out openedFile))
            {
                // Unsubscribed before Dispose, so this view model no longer handles the file's
                // changes.
                openedFile.FileChanged -= OpenedFile_FileChanged;
                openedFile.Dispose();
                _openedFiles.Remove(tabPageIdentifier);
                SelectedFiles.Remove(tabPageIdentifier);
            }
        }

        /// <summary>
        /// Copies the selected collection's files into outputDirectory: all of them, or only those
        /// written in the last RangeInSeconds seconds. With zipAndSend the copies are zipped into
        /// TempFilesFolder and the zip is handed to the mail program through MAPI.
        /// </summary>
        public bool SaveCollectionFiles(string outputDirectory, bool allFiles, bool zipAndSend, out bool zippedAndSent)
        {
            zippedAndSent = false;
            try
            {
                // Taken once, so every file is measured against the same moment: with
                // RangeInSeconds 3600 at 14:00, files last written at 13:00 or later are kept.
                DateTime since = DateTime.Now.AddSeconds(-RangeInSeconds);
                // First in CollectionFiles throws when no collection has the selected name, which
                // the catch below turns into false.
                List<string> files = CollectionFiles().Where(f => allFiles || File.GetLastWriteTime(f) >= since).ToList();
                Directory.CreateDirectory(outputDirectory);
                var copies = new List<string>();
                foreach (string file in files)
                {
                    // Files are flattened into one folder by name, so two sources with the same
                    // file name overwrite each other there, the later one winning; existing files
                    // are replaced too.
                    string copy = Path.Combine(outputDirectory, Path.GetFileName(file));
                    File.Copy(file, copy, true);
                    copies.Add(copy);
                }
                if (zipAndSend)
                {
                    // The name is the collection name plus the current time, such as
                    // Server_20240101_120000.zip; Create mode fails if that file already exists.
                    string zip = Path.Combine(TempFilesFolder, SelectedCollection + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".zip");
                    // The archive is disposed before SendMail, so the zip on disk is complete when
                    // the mail program opens it.
                    using (ZipArchive archive = ZipFile.Open(zip, ZipArchiveMode.Create))
                    {
                        copies.ForEach(c => archive.CreateEntryFromFile(c, Path.GetFileName(c)));
                    }
                    // A failed mail hand-off still returns true: the copies were made, and
                    // zippedAndSent alone carries the mail result.
                    zippedAndSent = SendMail(zip);
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any failure in reading the collection, copying or zipping is logged and gives
                // false; copies already made stay in outputDirectory.
                ApplicationLogger.LogError("The files of the collection " + SelectedCollection + " could not be saved.", ex);
                return false;
            }
        }

        public void OpenLocations()
        {
            // Each distinct folder of the open files is started once, which the shell opens as a
            // folder window.
            SelectedFiles.Values.Select(f => f.DirectoryName).Distinct().ForEach(folder => Process.Start(folder));
        }

        public void ShowConfigFiles()
        {
            // Opens the running application's configuration file with the program associated with
            // its extension.
            Process.Start(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
        }

        /// <summary>
        /// Raises AddDocument, so that the view makes a tab and calls AddSelectedFile. A default
        /// file keeps its pattern type; any other file is read with the default pattern.
        /// </summary>
        public void LoadFileManually(string path)
        {
            var file = new FileInfo(path);
            // Compared by full path, so a relative path to a default file still gets its pattern
            // type; no match, or a null value, falls back to DefaultPattern.
            string patternType = DefaultFiles.Where(d => d.Key.FullName == file.FullName).Select(d => d.Value).FirstOrDefault() ?? LogParser.DefaultPattern;
            // Without a subscriber nothing is opened.
            AddDocument?.Invoke(this, new AddDocumentEventArgs(file, patternType));
        }

        private void OpenedFile_FileChanged(object sender, EventArgs e)
        {
            var openedFile = (OpenedFile)sender;
            List<LogEntry> entries;
            // Locking on the OpenedFile makes handlers for the same file run one at a time, so
            // CurrentLines and Entries are updated together.
            lock (openedFile)
            {
                List<string> lines = ReadLines(openedFile.File);
                // A file that shrank was replaced, so it is read again from its start.
                int known = lines.Count < openedFile.CurrentLines ? 0 : openedFile.CurrentLines;
                openedFile.CurrentLines = lines.Count;
                entries = Parse(lines.Skip(known), openedFile.PatternType);
                openedFile.Entries.AddRange(entries);
            }
            // Raised outside the lock and only when something new was parsed.
            if (entries.Count > 0)
            {
                DocumentChanged?.Invoke(this, new DocumentChangedEventArgs(openedFile.TabPageIdentifier, entries));
            }
        }

        private List<LogEntry> Parse(IEnumerable<string> lines, string patternType)
        {
            // A new parser is built on each call, so the pattern is compiled into a regex every
            // time.
            List<LogEntry> entries = new LogParser(patternType).Parse(lines);
            foreach (LogEntry entry in entries)
            {
                if (_customMessageParser != null)
                {
                    // The custom parser runs first, so the unzip and deserialize checks see its
                    // output rather than the raw text.
                    entry.Message = _customMessageParser(entry.Message);
                }
                // A message is checked for GZip first, and the converted text replaces the Base64
                // message.
                if (AutoUnzipDeserialize && EntryDetailHelper.Instance.MessageIsZipped(entry.Message))
                {
                    entry.Message = EntryDetailHelper.Instance.ConvertText(entry.Message, ConversionType.Zipped, DeserializeLevels, DeserializeShowArrays);
                }
                else if (AutoUnzipDeserialize && EntryDetailHelper.Instance.MessageIsBinarySerialized(entry.Message))
                {
                    entry.Message = EntryDetailHelper.Instance.ConvertText(entry.Message, ConversionType.Serialized, DeserializeLevels, DeserializeShowArrays);
                }
                string description, link;
                // ExceptionHelper decides whether a description applies; if it does, the
                // description and link go on two new lines after the message.
                if (ResolveExceptions && ExceptionHelper.Instance.AppendExceptionDescription(entry.Message, out description, out link))
                {
                    entry.Message += Environment.NewLine + description + Environment.NewLine + link;
                }
            }
            return entries;
        }

        /// <summary>
        /// Reads the file while its writer may still hold it open.
        /// </summary>
        private static List<string> ReadLines(FileInfo file)
        {
            var lines = new List<string>();
            // FileShare.ReadWrite and Delete let the writer keep appending, or rename or delete
            // the file, while it is read here.
            using (var reader = new StreamReader(new FileStream(file.FullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete)))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    lines.Add(line);
                }
            }
            return lines;
        }

        /// <summary>
        /// The files of the selected collection: each path with its environment variables expanded
        /// and its wildcards resolved.
        /// </summary>
        private IEnumerable<string> CollectionFiles()
        {
            // Throws InvalidOperationException when no collection has the selected name, including
            // when SelectedCollection is null.
            XElement collection = Collections().First(c => (string)c.Attribute("Name") == SelectedCollection);
            // A path such as %APPDATA%\App\*.log is expanded, then split into the folder and the
            // pattern *.log; Distinct drops files matched by more than one path.
            return collection.Elements("Path")
                .Select(p => Environment.ExpandEnvironmentVariables(p.Value.Trim()))
                .SelectMany(p => MatchingFiles(Path.GetDirectoryName(p), Path.GetFileName(p)))
                .Distinct();
        }

        /// <summary>
        /// The files of the folder, "." when none is named, that match the wildcard pattern. The
        /// full path is taken of the folder alone, since .NET Framework refuses wildcards there.
        /// </summary>
        private static IEnumerable<string> MatchingFiles(string folder, string pattern)
        {
            // A relative folder resolves against the current directory, and a missing folder gives
            // no files instead of an exception.
            folder = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
            return Directory.Exists(folder) ? Directory.GetFiles(folder, pattern) : new string[0];
        }

        /// <summary>
        /// The &lt;Collection&gt; elements of CollectionsFile.
        /// </summary>
        private IEnumerable<XElement> Collections()
        {
            // A missing, null or malformed CollectionsFile throws here; callers see edits to it
            // without reopening anything.
            return XDocument.Load(CollectionsFile).Root.Elements("Collection");
        }

        /// <summary>
        /// Hands the file to the mail program through Simple MAPI; a failure is logged.
        /// </summary>
        private static bool SendMail(string file)
        {
            IntPtr files = IntPtr.Zero;
            try
            {
                var fileDesc = new MapiFileDesc { path = file, name = Path.GetFileName(file) };
                // MapiMessage refers to its files through an IntPtr, so the descriptor is copied
                // into unmanaged memory for the call.
                files = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(MapiFileDesc)));
                Marshal.StructureToPtr(fileDesc, files, false);
                var message = new MapiMessage { subject = Path.GetFileName(file), fileCount = 1, files = files };
                // MAPISendMail returns 0 on success; the two null handles let it use the default
                // session and no parent window.
                return NativeMethods.MAPISendMail(IntPtr.Zero, IntPtr.Zero, message, MAPI_LOGON_UI | MAPI_DIALOG, 0) == 0;
            }
            catch (Exception ex)
            {
                ApplicationLogger.LogError("The file could not be handed to the mail program: " + file, ex);
                return false;
            }
            finally
            {
                if (files != IntPtr.Zero)
                {
                    // DestroyStructure frees the unmanaged strings StructureToPtr made for path
                    // and name, and FreeHGlobal then frees the block itself.
                    Marshal.DestroyStructure(files, typeof(MapiFileDesc));
                    Marshal.FreeHGlobal(files);
                }
            }
        }
    }
}
