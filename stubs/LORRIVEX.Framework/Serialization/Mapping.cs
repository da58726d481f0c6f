using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using LORRIVEX.Framework.Serialization.Converters;

namespace LORRIVEX.Framework.Serialization
{
    public class Mapping : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public PropertyInfo Field { get; set; }

        public string DataTableColumnName { get; set; }

        public int MappingIndex { get; set; }

        public int SortIndex { get; set; }

        public bool IsActive { get; set; }

        public FieldConverter Converter { get; set; }

        public string DefaultValue { get; set; }

        public static List<Mapping> DefaultMappings<T>()
        {
            throw new NotImplementedException();
        }
    }
}
