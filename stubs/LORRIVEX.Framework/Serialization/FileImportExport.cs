using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using LORRIVEX.Framework.Serialization.FileActions;
using LORRIVEX.Logging;

namespace LORRIVEX.Framework.Serialization
{
    /// <summary>
    /// Imports a flat file into objects of T and exports them into one, through the chosen
    /// serializer and the field mappings, and runs the post actions on the file afterwards.
    /// </summary>
    public class FileImportExport<T> : INotifyPropertyChanged where T : new()
    {
        private string _fileName;
        private CultureInfo _cultureInfo = CultureInfo.CurrentCulture;
        private ISerializer _serializer;
        private List<Mapping> _mappings;

        public event PropertyChangedEventHandler PropertyChanged;

        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; OnPropertyChanged("FileName"); }
        }

        public CultureInfo CultureInfo
        {
            get { return _cultureInfo; }
            set { _cultureInfo = value; OnPropertyChanged("CultureInfo"); }
        }

        public ISerializer Serializer
        {
            get { return _serializer; }
            set { _serializer = value; OnPropertyChanged("Serializer"); }
        }

        public List<Mapping> Mappings
        {
            get { return _mappings; }
            set { _mappings = value; OnPropertyChanged("Mappings"); }
        }

        public List<FileAction> PostActions { get; private set; } = new List<FileAction>();

        /// <summary>
        /// Reads the file, turns its rows into objects and then runs the post actions on it. Without
        /// throwOnError a failure is logged and what was read so far is returned.
        /// </summary>
        public List<T> Import(bool throwOnError)
        {
            var result = new List<T>();
            try
            {
                DataTable table;
                using (Stream stream = File.Open(FileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    table = Serializer.Deserialize(stream);
                }
                result = Import(table, throwOnError, -1);
                RunPostActions();
            }
            catch (Exception ex) when (!throwOnError)
            {
                ApplicationLogger.LogError("The file could not be imported: " + FileName, ex);
            }
            return result;
        }

        /// <summary>
        /// Turns up to maxRows rows (all with -1) into objects through the active mappings. An empty
        /// cell, or one that doesn't convert without throwOnError, takes the mapping's default value.
        /// </summary>
        public List<T> Import(DataTable table, bool throwOnError, int maxRows)
        {
            var mappings = Mappings.Where(m => m.IsActive && !string.IsNullOrEmpty(m.DataTableColumnName) && table.Columns.Contains(m.DataTableColumnName)).ToList();
            var result = new List<T>();
            foreach (DataRow row in table.Rows.Cast<DataRow>().Take(maxRows < 0 ? int.MaxValue : maxRows))
            {
                var item = new T();
                foreach (Mapping mapping in mappings)
                {
                    string text = Convert.ToString(row[mapping.DataTableColumnName], CultureInfo);
                    object value;
                    if (!TryConvert(mapping, text, throwOnError, out value) && !TryConvert(mapping, mapping.DefaultValue, throwOnError, out value))
                    {
                        continue;
                    }
                    mapping.Field.SetValue(item, value);
                }
                result.Add(item);
            }
            return result;
        }

        /// <summary>
        /// Writes the data into the file and then runs the post actions on it.
        /// </summary>
        public void Export(List<T> data)
        {
            using (Stream stream = File.Create(FileName))
            {
                Serializer.Serialize(stream, data.ToDataTable(Mappings, CultureInfo), CultureInfo);
            }
            RunPostActions();
        }

        private bool TryConvert(Mapping mapping, string text, bool throwOnError, out object value)
        {
            value = null;
            if (string.IsNullOrEmpty(text))
            {
                return false;
            }
            try
            {
                value = mapping.Converter.ConvertFromString(text, mapping.Field.PropertyType, CultureInfo);
                return true;
            }
            catch (Exception) when (!throwOnError)
            {
                return false;
            }
        }

        private void RunPostActions()
        {
            foreach (FileAction action in PostActions)
            {
                action.Execute(FileName);
            }
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
