/*
 * Declares the contract for a log viewer view model that holds opened files, default files,
 * collection choices and deserialization options, and raises AddDocument and DocumentChanged
 * events. AddSelectedFile, EnableMonitoring and CloseFile all take a tabPageIdentifier string, and
 * SelectedFiles maps string keys to FileInfo values.
 */
using LORRIVEX.Framework.UI.ViewModels.Diagnostics.EventHandlers;
using LORRIVEX.Framework.UI.ViewModels.Interfaces;
using LORRIVEX.Framework.Validation;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;

namespace LORRIVEX.Framework.UI.ViewModels.Diagnostics.Interfaces
{
  public interface ILogViewModel : IViewModel, INotifyPropertyChanged, ILoadableViewModel, IValidatable
  {
    #region Events

    event AddDocumentEventHandler AddDocument;

    event DocumentChangedEventHandler DocumentChanged;

    #endregion Events

    #region Public properties

    bool EnableOpenDefaultFiles { get; set; }

    bool EnableSaveToPackage { get; set; }

    bool EnableOpenLocations { get; set; }

    bool EnableShowConfigFiles { get; set; }

    bool ExpertMode { get; set; }

    bool DeserializeShowArrays { get; set; }

    bool AutoUnzipDeserialize { get; set; }

    bool ResolveExceptions { get; set; }

    string ExpertModePassword { get; set; }

    string TempFilesFolder { get; set; }

    string CollectionsFile { get; set; }

    string SelectedCollection { get; set; }

    int DeserializeLevels { get; set; }

    int RangeInSeconds { get; set; }

    /// <summary>
    /// Get-only, so callers cannot swap the dictionary, but nothing here stops them changing its
    /// entries.
    /// </summary>
    Dictionary<string, FileInfo> SelectedFiles { get; }

    /// <summary>
    /// DefaultFiles is keyed the other way round, from FileInfo to string.
    /// </summary>
    Dictionary<FileInfo, string> DefaultFiles { get; }

    #endregion Public properties

    #region Public methods

    List<string> GetCollections();

    List<Entities.LogEntry> AddSelectedFile(string tabPageIdentifier, FileInfo file, string patternType);

    void EnableMonitoring(string tabPageIdentifier, bool enable);

    void CloseFile(string tabPageIdentifier);

    /// <summary>
    /// The bool return and the zippedAndSent out parameter are separate results, so a caller must
    /// read both.
    /// </summary>
    bool SaveCollectionFiles(string outputDirectory, bool allFiles, bool zipAndSend, out bool zippedAndSent);

    void OpenLocations();

    void ShowConfigFiles();

    void LoadFileManually(string path);

    #endregion Public methods
  }
}
