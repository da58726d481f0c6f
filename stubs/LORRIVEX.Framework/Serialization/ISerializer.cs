using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;

namespace LORRIVEX.Framework.Serialization
{
    public interface ISerializer : INotifyPropertyChanged
    {
        string FileExtension { get; }

        void Serialize(Stream stream, DataTable table, CultureInfo culture);

        DataTable Deserialize(Stream stream);
    }
}
