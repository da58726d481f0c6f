using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;

namespace LORRIVEX.Framework.Serialization
{
    public class ExcelSerializer : ISerializer
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public string FileExtension { get { return "xlsx"; } }

        public void Serialize(Stream stream, DataTable table, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        public DataTable Deserialize(Stream stream)
        {
            throw new NotImplementedException();
        }
    }
}
