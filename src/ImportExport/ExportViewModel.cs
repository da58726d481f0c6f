/*
 * Drives an export screen. After Initialize binds it to a FileImportExport model, the user picks a
 * target file, and that file's extension selects a serializer. The Data list is turned into a
 * DataTable through the model's mappings and culture. Whenever the data, file name, serializer,
 * mappings or model change, GeneratePreview serializes the data again in memory and shows the
 * text, or shows a placeholder for formats that are not text. ExportCommand is enabled only while
 * Data holds rows, and it hands the list to the model's Export.
 */
using LORRIVEX.Framework.Serialization;
using LORRIVEX.Framework.Serialization.FileActions;
using LORRIVEX.Logging;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Input;

namespace LORRIVEX.Framework.UI.ViewModels.ImportExport
{
    public class ExportViewModel<T> : ImportExportViewModelBase<T> where T : new()
    {
        #region fields

        private RelayCommand _chooseFileCommand;
        /// <summary>
        /// Rows to export. This is null until the Data setter is used, and both CanExport and
        /// GeneratePreview treat null as nothing to export.
        /// </summary>
        private List<T> _data;
        private RelayCommand _exportCommand;
        /// <summary>
        /// Wrappers over the model's mappings, null until Initialize. Their order defines each
        /// MappingIndex.
        /// </summary>
        private ObservableCollection<ExportMappingViewModel> _mappings;
        private string _preview;

        #endregion

        #region properties

        public ExportViewModel()
        {

        }


        /// <summary>
        /// Gets the choose output file command.
        /// </summary>
        public ICommand ChooseFileCommand
        {
            get
            {
                if (_chooseFileCommand == null)
                {
                    // Created on first access and cached, so every binding gets the same command.
                    _chooseFileCommand = new RelayCommand(
                        (param) => ChooseFile(),
                        (param) => CanChooseFile());
                }
                return _chooseFileCommand;
            }
        }

        /// <summary>
        /// Gets or sets the data to export.
        /// </summary>
        public virtual List<T> Data
        {
            get { return _data; }
            set
            {
                // Initialize must already have run before a non-null list is assigned, because
                // GeneratePreview then reads _fileImportExport. The preview is rebuilt before
                // listeners on Data are told.
                _data = value;
                GeneratePreview();
                OnPropertyChanged("Data");
            }
        }

        /// <summary>
        /// Gets the export command to start the export..
        /// </summary>
        public ICommand ExportCommand
        {
            get
            {
                if (_exportCommand == null)
                {
                    _exportCommand = new RelayCommand(
                        (param) => Export(),
                        (param) => CanExport());
                }
                return _exportCommand;
            }
        }

        /// <summary>
        /// Gets the list of export field mappings for the given model type.
        /// </summary>
        public ObservableCollection<ExportMappingViewModel> Mappings
        {
            get { return _mappings; }
        }

        /// <summary>
        /// Gets the preview of the export file contents.
        /// </summary>
        public string Preview
        {
            get { return _preview; }
            private set
            {
                _preview = value;
                OnPropertyChanged("Preview");
            }
        }


        #endregion

        #region methods

        protected override void GeneratePreview()
        {
            if (Data != null)
            {
                // Only a text serializer exposes an Encoding that turns the bytes back into a
                // string, so other formats get a placeholder.
                if (_fileImportExport.Serializer is ITextSerializer)
                {
                    using (MemoryStream ms = new MemoryStream())
                    {
                        // Serializes into memory rather than to FileName, so a preview never
                        // writes the output file. Columns follow the model's current mappings and
                        // culture.
                        _fileImportExport.Serializer.Serialize(ms, Data.ToDataTable<T>(_fileImportExport.Mappings.ToList(), _fileImportExport.CultureInfo), _fileImportExport.CultureInfo);
                        Preview = ((ITextSerializer)_fileImportExport.Serializer).Encoding.GetString(ms.ToArray());
                    }
                }
                else
                {
                    Preview = "(preview is not available for the chosen format)";
                }
            }
            else
            {
                Preview = "(no data available)";
            }
        }

        /// <summary>
        /// base.Initialize must run first. It stores the model and creates _postActions with the
        /// null-object entry, which InitPostActions appends to and may fall back on. Export adds
        /// one choice to that list: a date-time suffix.
        /// </summary>
        public override void Initialize(FileImportExport<T> model)
        {
            base.Initialize(model);

            List<FileActionViewModel> actions = new List<FileActionViewModel>();
            actions.Add(new FileActionViewModel(new DateTimeSuffixFileAction()));

            _mappings = new ObservableCollection<ExportMappingViewModel>(model.Mappings.Select(m => new ExportMappingViewModel(m)));
            // Subscribed after filling, so only later adds, removes or moves trigger renumbering.
            _mappings.CollectionChanged += Mappings_CollectionChanged;
            InitPostActions(actions);

        }

        /// <summary>
        /// Sets each MappingIndex to the item's position. For example, moving the third of three
        /// mappings to the front gives it 0 and shifts the other two to 1 and 2.
        /// </summary>
        private void Mappings_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            int i = 0;
            foreach (var mapping in _mappings)
            {
                mapping.MappingIndex = i;
                i++;
            }
        }

        private bool CanChooseFile()
        {
            return true;
        }

        /// <summary>
        /// Drives ExportCommand's enabled state: it is false for null or empty Data.
        /// </summary>
        private bool CanExport()
        {
            return Data != null && Data.Count > 0;
        }

        /// <summary>
        /// Any exception from the dialog or from choosing a serializer is logged and swallowed, so
        /// FileName may already be set while Serializer is not.
        /// </summary>
        private void ChooseFile()
        {
            try
            {
                var fileDialog = new Microsoft.Win32.SaveFileDialog();
                fileDialog.RestoreDirectory = true;
                fileDialog.Filter = "Comma separated values|*.csv|Excel Workbook|*.xlsx";

                if (fileDialog.ShowDialog() == true)
                {
                    // Passes through the base OnPropertyChanged override, which rebuilds the
                    // preview.
                    FileName = fileDialog.FileName;

                    // auto select most suitable serializer
                    var serializer = AvailableSerializers
                        .Where(s => s.FileExtension == Path.GetExtension(FileName).ToLowerInvariant().Replace(".", ""))
                        .FirstOrDefault();

                    // Serializers are matched on the extension in lower case without the dot, so
                    // "Report.XLSX" yields "xlsx". With no match, the first available serializer
                    // is used, which Initialize adds as a CsvSerializer.
                    if (serializer == null)
                    {
                        serializer = AvailableSerializers.FirstOrDefault();
                    }

                    // Goes through the base setter, which detaches the old serializer's change
                    // handler and attaches one to the new serializer.
                    Serializer = serializer;
                }
            }
            catch (Exception ex)
            {
                ApplicationLogger.LogError("", ex);
            }
        }

        /// <summary>
        /// Export uses the file name, serializer, mappings, culture and post action the model
        /// already holds.
        /// </summary>
        private void Export()
        {
            _fileImportExport.Export(this.Data);
        }

        #endregion
    }
}
