using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;

namespace LORRIVEX.Framework.Serialization
{
    public class CsvSerializer : ITextSerializer
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public string FileExtension { get { return "csv"; } }

        public Encoding Encoding { get; set; }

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
