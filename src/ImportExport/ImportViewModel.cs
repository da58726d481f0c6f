/*
 * Drives a file import: the user picks a file, the file is read into a DataTable, and mapping rows
 * bind file columns to properties of T. GeneratePreview reloads the file named by FileName and
 * stores a preview result in ImportedData. Initialize triggers it, as does a FileName change
 * passing through the OnPropertyChanged override, and the end of AutoMap. The
 * _isGeneratePreviewActive flag stops previews while mappings are reset or filled in bulk.
 * Initialize must run before the commands are used, since it creates Mappings and the first
 * FileContent; subclasses supply the final Import step.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using LORRIVEX.Framework.Entities;
using LORRIVEX.Framework.Exceptions;
using LORRIVEX.Framework.Extensions;
using LORRIVEX.Framework.Resources;
using LORRIVEX.Framework.Serialization;
using LORRIVEX.Logging;
using System.Collections.ObjectModel;
using LORRIVEX.Framework.Serialization.FileActions;

namespace LORRIVEX.Framework.UI.ViewModels.ImportExport
{
    public abstract class ImportViewModel<T> : ImportExportViewModelBase<T> where T : new()
    {
        #region Local fields
        private string _tooltip;
        private RelayCommand _autoMapCommand;
        private List<string> _availableColumns;
        private RelayCommand _chooseFileCommand;
        private DataTable _fileContent;
        private RelayCommand _importCommand;
        private List<T> _importedData;
        /// <summary>
        /// While false, GeneratePreview does nothing, so preview requests that arrive during the
        /// mapping loops of AutoMap and ResetMappings are skipped.
        /// </summary>
        private bool _isGeneratePreviewActive = true;
        private RelayCommand _resetMappingsCommand;

        #endregion

        #region Construction
        public ImportViewModel()
        {
        }
        #endregion

        #region Command implementation
        public override void Initialize(FileImportExport<T> model)
        {
            base.Initialize(model);
            // A new collection on each call, so calling Initialize again drops the earlier
            // wrappers; each wrapper also receives this view model.
            Mappings = new ObservableCollection<ImportMappingViewModel<T>>();
            foreach (Mapping m in model.Mappings)
            {
                Mappings.Add(new ImportMappingViewModel<T>(m, this));
            }

            // Post-import actions offered, in this order: suffix, prefix, date-time suffix and
            // delete.
            List<FileActionViewModel> actions = new List<FileActionViewModel>();
            actions.Add(new FileActionViewModel(new SuffixFileAction()));
            actions.Add(new FileActionViewModel(new PrefixFileAction()));
            actions.Add(new FileActionViewModel(new DateTimeSuffixFileAction()));
            actions.Add(new FileActionViewModel(new DeleteFileAction()));
          
            InitPostActions(actions);
            // Builds the first preview, which also fills FileContent and AvailableColumns.
            GeneratePreview();
        }

        public ICommand AutoMapCommand
        {
            get
            {
                if (_autoMapCommand == null)
                {
                    // Each command is created on first read and then reused.
                    _autoMapCommand = new RelayCommand(param => this.AutoMap(), param => CanAutoMap());
                }
                return _autoMapCommand;
            }
        }

        public List<string> AvailableColumns
        {
            get { return _availableColumns; }
            private set
            {
                _availableColumns = value;
                OnPropertyChanged("AvailableColumns");
            }
        }

        public ICommand ChooseFileCommand
        {
            get
            {
                if (_chooseFileCommand == null)
                {
                    _chooseFileCommand = new RelayCommand(param => this.ChooseFile(), param => CanChooseFile());
                }
                return _chooseFileCommand;
            }
        }

        public DataTable FileContent
        {
            get { return _fileContent; }
            set
            {
                _fileContent = value;
                OnPropertyChanged("FileContent");
            }
        }


        public ICommand ImportCommand
        {
            get
            {
                if (_importCommand == null)
                {
                    _importCommand = new RelayCommand(delegate { ExecuteImport(); }
                    , delegate(object param)
                    {
                        return this.CanImport();
                    }
                    );
                }
                return _importCommand;
            }
        }
        public List<T> ImportedData
        {
            get { return _importedData; }
            set
            {
                _importedData = value;
                OnPropertyChanged("ImportedData");
            }
        }


        public ObservableCollection<ImportMappingViewModel<T>> Mappings { get; private set; }

        public ICommand ResetMappingsCommand
        {
            get
            {
                if (_resetMappingsCommand == null)
                {
                    _resetMappingsCommand = new RelayCommand(param => this.ResetMappings(), param => CanResetMappings());
                }
                return _resetMappingsCommand;
            }
        }

        #endregion
        #region Public methods
        public void AutoMap()
        {
            // ResetMappings clears every mapping and ImportedData and ends by setting the flag
            // back to true, so the flag is turned off again right after.
            ResetMappings();
            _isGeneratePreviewActive = false;
            foreach (DataColumn column in this.FileContent.Columns)
            {
                // Column and field names are compared case-insensitively and the first match is
                // taken. For example, a column "customername" fills the mapping whose Field is
                // CustomerName. Columns with no matching field are skipped, and if two columns
                // match the same field, the later column wins.
                Mapping mapping = _fileImportExport.Mappings.Where(m => m.Field.Name.ToLowerInvariant() == column.ColumnName.ToLowerInvariant()).FirstOrDefault();
                if (mapping != null)
                {
                    mapping.DataTableColumnName = column.ColumnName;
                }
            }

            _isGeneratePreviewActive = true;
            this.GeneratePreview();
        }

        /// <summary>
        /// Loads file and generate preview dependent on configuration
        /// </summary>
        protected override void GeneratePreview()
        {
            if (_isGeneratePreviewActive)
            {
                IsLoading = true;
                LoadingMessage = LocalizableStrings.importexport_showpreview;
                LoadFile();

                ImportedData = _fileImportExport.Import(FileContent, false, -1);

                IsLoading = false;
            }
        }

        protected override void OnPropertyChanged(bool CausesDataModification, [CallerMemberName]string propertyName = null)
        {
            base.OnPropertyChanged(CausesDataModification, propertyName);

            // A new file name reloads the file and refreshes the preview, unless the flag has
            // suspended previews.
            if (propertyName == "FileName")
            {
                this.GeneratePreview();
            }
        }
        #endregion
        #region Private methods
        private bool CanAutoMap()
        {
            return true;
        }

        private bool CanChooseFile()
        {
            return true;
        }

        /// <summary>
        /// Action can be executed
        /// </summary>
        protected virtual bool CanImport()
        {
            return true;
        }

        private bool CanResetMappings()
        {
            return true;
        }

        private void ChooseFile()
        {
            try
            {
                Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog();
                //Set default value and filter for the OpenFileDialog
                dialog.FileName = FileName;
                dialog.Filter = "Comma separated values|*.csv|Text with tab|*.tab|Plain text|*.txt|All files|*.*";

                //Show Openfiledialog
                if (dialog.ShowDialog().GetValueOrDefault(false))
                {
                    // Reached only when ShowDialog returns true; false or null leaves FileName
                    // unchanged.
                    FileName = dialog.FileName;
                }
            }
            catch (Exception ex)
            {
                // Dialog errors are logged and not rethrown, so FileName keeps its old value.
                ApplicationLogger.LogError("", ex);
            }
        }

        private void ExecuteImport()
        {
            // Runs the model's full import first, then hands over to the subclass's Import, which
            // can read the result from ImportedData.
            ImportedData = _fileImportExport.Import(false);
            Import();
        }
      
        private void LoadFile()
        {
            try
            {
                // The file is opened read-only with FileShare.Read, so other readers are allowed,
                // and the stream is closed once deserializing ends.
                using (Stream destinationStream = System.IO.File.Open(FileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    FileContent = Serializer.Deserialize(destinationStream);
                }

            }
            catch
            {
                // Any failure, including a missing or empty FileName, yields an empty table
                // instead of an exception, so the preview runs on no columns.
                FileContent = new DataTable();
            }

            List<string> columns = FileContent.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToList();
            // The empty first entry matches the empty DataTableColumnName that ResetMappings
            // writes, so a field with no column can still be shown and chosen; for columns A and B
            // the list is "", A, B.
            columns.Insert(0, "");
            AvailableColumns = columns;
        }


        private void ResetMappings()
        {
            _isGeneratePreviewActive = false;
            foreach (Mapping mapping in _fileImportExport.Mappings)
            {
                mapping.DataTableColumnName = "";
                mapping.MappingIndex = -1;
            }
            _isGeneratePreviewActive = true;

            // Clears the preview without rebuilding it; AutoMap rebuilds it afterwards, but a
            // direct reset does not.
            ImportedData = null;
        }

        protected abstract void Import();

        #endregion
    }
}
