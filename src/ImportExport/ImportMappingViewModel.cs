/*
 * Presents one Mapping on an import screen. Column name and default value pass straight through to
 * the mapping. The mapping's own change notifications are raised again under the same property
 * names, so bound views stay current. It also holds the owning ImportViewModel.
 */
using LORRIVEX.Framework.Serialization;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace LORRIVEX.Framework.UI.ViewModels.ImportExport
{
    public class ImportMappingViewModel<T> : ViewModelBase where T : new()
    {
        private ImportViewModel<T> _parentImportViewModel;
        private Mapping _mapping;

        public ImportMappingViewModel(Mapping mapping, ImportViewModel<T> parentImportViewModel)
        {
            _mapping = mapping;
            _parentImportViewModel = parentImportViewModel;
            _mapping.PropertyChanged += Mapping_PropertyChanged;
        }

        public ImportViewModel<T> ParentImportViewModel
        {
            get { return _parentImportViewModel; }
        }

        void Mapping_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged(e.PropertyName);
        }

        public string DataTableColumnName
        {
            get { return _mapping.DataTableColumnName; }
            set
            {
                // Writing back the same text changes nothing and raises no notification.
                if (_mapping.DataTableColumnName != value)
                {
                    _mapping.DataTableColumnName = value;
                    OnPropertyChanged("DataTableColumnName");
                }
            }
        }

        public string FieldName
        {
            // Read-only here, and it needs the mapping's Field to be set.
            get { return _mapping.Field.Name; }
        }

        public string DefaultValue
        {
            get { return _mapping.DefaultValue; }
            set
            {
                _mapping.DefaultValue = value;
                OnPropertyChanged("DefaultValue");
            }
        }
    }
}
