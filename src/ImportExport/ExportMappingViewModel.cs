/*
 * Wraps one Mapping so an export column list can bind to it. It keeps no copy of the mapping's
 * values: each property reads or writes the wrapped Mapping directly and then raises a change
 * notice. Edits made here are therefore seen by anyone else holding the same Mapping object.
 * MappingField exposes DataTableColumnName under another name, and Field can only be read.
 */
using System.Reflection;
using LORRIVEX.Framework.Serialization;
using LORRIVEX.Framework.Serialization.Converters;

namespace LORRIVEX.Framework.UI.ViewModels.ImportExport
{
    public class ExportMappingViewModel : ViewModelBase
    {
        #region Private fields

        private bool _isChecked;
        private Mapping _mapping;

        #endregion
        
        #region Construction
        /// <summary>
        /// The mapping must not be null, since every property dereferences it.
        /// </summary>
        public ExportMappingViewModel(Mapping mapping)
        {
            this._mapping = mapping;
        }

        #endregion

        #region Public properties
        public bool IsActive
        {
            get { return _mapping.IsActive; }
            set
            {
                _mapping.IsActive = value;
                OnPropertyChanged("IsActive");
            }
        }

        public int SortIndex
        {
            get { return _mapping.SortIndex; }
            set
            {
                _mapping.SortIndex = value;
                OnPropertyChanged("SortIndex");
            }
        }

        /// <summary>
        /// Converter for values of the field 
        /// </summary>
        public FieldConverter Converter
        {
            get { return _mapping.Converter; }
            set
            {
                _mapping.Converter = value;
                OnPropertyChanged("Converter");
            }
        }

        public int MappingIndex
        {
            get { return _mapping.MappingIndex; }
            set
            {
                _mapping.MappingIndex = value;
                OnPropertyChanged("MappingIndex");
            }
        }

        /// <summary>
        /// Value is used if the file does not provide and value or can't convert the one provided
        /// </summary>
        public string DefaultValue
        {
            get { return _mapping.DefaultValue; }
            set
            {
                _mapping.DefaultValue = value;
                OnPropertyChanged("DefaultValue");
            }
        }

        public string MappingField
        {
            // The notice is raised as MappingField, not as DataTableColumnName, so bindings must
            // use this name.
            get { return _mapping.DataTableColumnName; }
            set
            {
                _mapping.DataTableColumnName = value;
                OnPropertyChanged("MappingField");
            }
        }
        /// <summary>
        /// Property to  map
        /// </summary>
        public PropertyInfo Field
        {
            // Has no setter: the mapped property comes only from the Mapping.
            get { return _mapping.Field; }
        }
        #endregion
    }
}
