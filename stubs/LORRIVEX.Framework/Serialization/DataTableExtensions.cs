using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace LORRIVEX.Framework.Serialization
{
    public static class DataTableExtensions
    {
        /// <summary>
        /// One text column per active mapping, in MappingIndex order, headed by its column name,
        /// and one row per item.
        /// </summary>
        public static DataTable ToDataTable<T>(this List<T> data, List<Mapping> mappings, CultureInfo culture)
        {
            var table = new DataTable();
            List<Mapping> active = mappings.Where(m => m.IsActive).OrderBy(m => m.MappingIndex).ToList();
            foreach (Mapping mapping in active)
            {
                table.Columns.Add(mapping.DataTableColumnName, typeof(string));
            }
            foreach (T item in data)
            {
                table.Rows.Add(active.Select(m => (object)m.Converter.ConvertToString(m.Field.GetValue(item), culture)).ToArray());
            }
            return table;
        }
    }
}
