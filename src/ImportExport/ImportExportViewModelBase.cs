/*
 * Holds the state shared by import and export screens. It exposes a FileImportExport model's file
 * name, culture, serializer and post action as bindable properties that write straight through to
 * the model. Initialize must be called before those properties are used, since each of them
 * dereferences _fileImportExport. Initialize subscribes to change events on the model, on its
 * current serializer and on every mapping. Each of those events, like a FileName change, makes the
 * subclass rebuild its preview through GeneratePreview.
 */
using LORRIVEX.Framework.Serialization;
using LORRIVEX.Framework.Serialization.FileActions;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;

namespace LORRIVEX.Framework.UI.ViewModels.ImportExport
{
    public abstract class ImportExportViewModelBase<T> : ViewModelBase where T : new()
    {
        /// <summary>
        /// The model every property reads and writes; it is null until Initialize.
        /// </summary>
        protected FileImportExport<T> _fileImportExport;
        protected List<ISerializer> _availableSerializers;
        /// <summary>
        /// Choices for SelectedPostAction. After Initialize, the first entry is the null-object
        /// choice, meaning no action.
        /// </summary>
        protected List<FileActionViewModel> _postActions;
        protected FileActionViewModel _selectedPostAction;

        public ImportExportViewModelBase()
        {

        }

        /// <summary>
        /// Gets the available cultures
        /// </summary>
        public List<CultureInfo> AvailableCultures { get { return CultureInfo.GetCultures(CultureTypes.AllCultures).ToList(); } }

        /// <summary>
        /// Gets/Sets the culture info for en/decoding values in the file
        /// </summary>
        public CultureInfo CultureInfo
        {
            get { return _fileImportExport.CultureInfo; }
            set
            {
                _fileImportExport.CultureInfo = value;
                OnPropertyChanged("CultureInfo");
            }
        }

        /// <summary>
        /// Gets the available serializers as <see cref="ISerializer"/> for the different file formats
        /// </summary>
        public List<ISerializer> AvailableSerializers { get { return _availableSerializers; } }

        /// <summary>
        /// Gets or sets the filename as <see cref="string"/>
        /// </summary>
        [System.ComponentModel.DataAnnotations.Required]
        [LORRIVEX.Framework.Validation.ValidatableProperty]
        public string FileName
        {
            get { return _fileImportExport.FileName; }
            set
            {
                _fileImportExport.FileName = value;
                OnPropertyChanged("FileName");
            }
        }
        
        /// <summary>
        /// Gets the availbale post operations for the file
        /// </summary>
        public List<FileActionViewModel> PostActions { get { return _postActions; } }

        /// <summary>
        /// Gets or sets the selected post action for the file
        /// </summary>
        public FileActionViewModel SelectedPostAction
        {
            get { return _selectedPostAction; }
            set
            {
                // The model keeps only the selected action: its list is cleared first, and
                // choosing the null-object entry leaves it empty.
                _fileImportExport.PostActions.Clear();
                if (value.GetType() != typeof(NullObjectFileActionViewModel))
                    _fileImportExport.PostActions.Add(value.FileAction);
                _selectedPostAction = value;
                OnPropertyChanged("SelectedPostAction");
            }
        }

        /// <summary>
        /// Gets or sets the selected serializer as <see cref="ISerializer"/>
        /// </summary>
        public ISerializer Serializer
        {
            get { return _fileImportExport.Serializer; }
            set
            {
                // Assigning the same instance again is ignored, so no serializer gets the handler
                // twice. Detaching from the old serializer stops its changes from rebuilding this
                // preview.
                if (value != _fileImportExport.Serializer)
                {
                    if (_fileImportExport.Serializer != null)
                        _fileImportExport.Serializer.PropertyChanged -= Serializer_PropertyChanged;

                    _fileImportExport.Serializer = value;

                    if (value != null)
                        _fileImportExport.Serializer.PropertyChanged += Serializer_PropertyChanged;

                    OnPropertyChanged("Serializer");
                }
            }
        }

        public virtual void Initialize(FileImportExport<T> model)
        {
            // A model without mappings gets the defaults built for T before anything reads them.
            if (model.Mappings == null)
            {
                model.Mappings = Mapping.DefaultMappings<T>();
            }

            _fileImportExport = model;
            _fileImportExport.PropertyChanged += FileImportExport_PropertyChanged;

            // Order matters here: the CSV serializer comes first and serves as the default, both
            // here and in the export extension fallback.
            _availableSerializers = new List<ISerializer>();
            _availableSerializers.Add(new CsvSerializer());
            _availableSerializers.Add(new ExcelSerializer());

            // A serializer already set on the model is subscribed directly, because the setter
            // skips an unchanged value. Otherwise the setter assigns the first serializer and
            // subscribes to it.
            if (Serializer != null)
            {
                _fileImportExport.Serializer.PropertyChanged += Serializer_PropertyChanged;
            }
            else
            {
                Serializer = _availableSerializers.First();
            }

            // Handlers are attached to the mappings present at this point.
            foreach (var mapping in model.Mappings)
            {

                mapping.PropertyChanged += Mapping_PropertyChanged;
            }

            _postActions = new List<FileActionViewModel>();
            // Subclasses append their own actions afterwards through InitPostActions.
            _postActions.Add(new NullObjectFileActionViewModel());
        }

        /// <summary>
        /// Adds post actions.
        /// </summary>
        /// <param name="actions">The actions to add.</param>
        protected void InitPostActions(List<FileActionViewModel> actions)
        {

            foreach (var action in actions)
            {
                _postActions.Add(action);
            }
            // Restores the model's existing choice. The entry whose action has the same type as
            // the model's first post action is selected and given the model's instance, so its
            // configured settings are kept. Without a model action, the null-object entry is
            // selected. Fields are set directly, so no change notification is raised and the
            // model's list is left as it is.
            var selected = _fileImportExport.PostActions.FirstOrDefault();
            if (selected != null)
            {
                _selectedPostAction = _postActions.Where(p => p.FileAction != null && p.FileAction.GetType() == selected.GetType()).FirstOrDefault();
                _selectedPostAction.FileAction = selected;
            }
            else
            {
                _selectedPostAction = _postActions.First();
            }
        }

        protected abstract void GeneratePreview();
        
        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            // A new file name can change the preview, so the preview is rebuilt after listeners
            // are told.
            if (propertyName == "FileName")
            {
                GeneratePreview();
            }
        }

        private void FileImportExport_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any property change on the model rebuilds the preview.
            GeneratePreview();
        }

        private void Mapping_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any change to a mapping alters the columns, so the preview is rebuilt.
            GeneratePreview();
        }

        private void Serializer_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            GeneratePreview();
        }
    }
}
