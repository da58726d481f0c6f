using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

namespace LORRIVEX.Framework.Serialization
{
    public static class DataTableExtensions
    {
        public static DataTable ToDataTable<T>(this List<T> data, List<Mapping> mappings, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
