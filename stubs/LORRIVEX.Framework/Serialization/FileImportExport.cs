using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using LORRIVEX.Framework.Serialization.FileActions;

namespace LORRIVEX.Framework.Serialization
{
    public class FileImportExport<T> : INotifyPropertyChanged where T : new()
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public string FileName { get; set; }

        public CultureInfo CultureInfo { get; set; }

        public ISerializer Serializer { get; set; }

        public List<Mapping> Mappings { get; set; }

        public List<FileAction> PostActions { get; set; } = new List<FileAction>();

        public List<T> Import(bool throwOnError)
        {
            throw new NotImplementedException();
        }

        public List<T> Import(DataTable table, bool throwOnError, int maxRows)
        {
            throw new NotImplementedException();
        }

        public void Export(List<T> data)
        {
            throw new NotImplementedException();
        }
    }
}
