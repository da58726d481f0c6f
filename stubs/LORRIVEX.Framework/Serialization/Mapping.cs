using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using LORRIVEX.Framework.Serialization.Converters;

namespace LORRIVEX.Framework.Serialization
{
    /// <summary>
    /// Maps a field of the imported or exported type to a column of the file.
    /// </summary>
    public class Mapping : INotifyPropertyChanged
    {
        private string _dataTableColumnName = string.Empty;
        private int _mappingIndex = -1;
        private int _sortIndex;
        private bool _isActive;
        private FieldConverter _converter = new FieldConverter();
        private string _defaultValue;

        public event PropertyChangedEventHandler PropertyChanged;

        public PropertyInfo Field { get; set; }

        /// <summary>
        /// The file's column, "" for none.
        /// </summary>
        public string DataTableColumnName
        {
            get { return _dataTableColumnName; }
            set { Set(ref _dataTableColumnName, value, "DataTableColumnName"); }
        }

        /// <summary>
        /// The column's position in an exported file, -1 for none.
        /// </summary>
        public int MappingIndex
        {
            get { return _mappingIndex; }
            set { Set(ref _mappingIndex, value, "MappingIndex"); }
        }

        public int SortIndex
        {
            get { return _sortIndex; }
            set { Set(ref _sortIndex, value, "SortIndex"); }
        }

        public bool IsActive
        {
            get { return _isActive; }
            set { Set(ref _isActive, value, "IsActive"); }
        }

        public FieldConverter Converter
        {
            get { return _converter; }
            set { Set(ref _converter, value, "Converter"); }
        }

        /// <summary>
        /// Taken when the cell is empty or doesn't convert.
        /// </summary>
        public string DefaultValue
        {
            get { return _defaultValue; }
            set { Set(ref _defaultValue, value, "DefaultValue"); }
        }

        /// <summary>
        /// One active mapping per public writable property of T, named after it, in order.
        /// </summary>
        public static List<Mapping> DefaultMappings<T>()
        {
            return typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanWrite && p.GetIndexParameters().Length == 0)
                .Select((p, i) => new Mapping { Field = p, DataTableColumnName = p.Name, MappingIndex = i, SortIndex = i, IsActive = true })
                .ToList();
        }

        private void Set<TValue>(ref TValue field, TValue value, string propertyName)
        {
            if (!EqualityComparer<TValue>.Default.Equals(field, value))
            {
                field = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
