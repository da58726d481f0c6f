using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace LORRIVEX.Framework.Serialization
{
    /// <summary>
    /// Comma separated values as RFC 4180 writes them: the first record names the columns, and a
    /// field that holds the separator, a quote or a line break is quoted, its quotes doubled.
    /// </summary>
    public class CsvSerializer : ITextSerializer
    {
        private string _separator = ",";
        private Encoding _encoding = new UTF8Encoding(false);

        public event PropertyChangedEventHandler PropertyChanged;

        public string FileExtension { get { return "csv"; } }

        public string Separator
        {
            get { return _separator; }
            set { _separator = value; OnPropertyChanged("Separator"); }
        }

        public Encoding Encoding
        {
            get { return _encoding; }
            set { _encoding = value; OnPropertyChanged("Encoding"); }
        }

        public void Serialize(Stream stream, DataTable table, CultureInfo culture)
        {
            using (var writer = new StreamWriter(stream, Encoding, 4096, true))
            {
                writer.NewLine = "\r\n";
                writer.WriteLine(string.Join(Separator, table.Columns.Cast<DataColumn>().Select(c => Quote(c.ColumnName))));
                foreach (DataRow row in table.Rows)
                {
                    writer.WriteLine(string.Join(Separator, row.ItemArray.Select(v => Quote(Convert.ToString(v, culture)))));
                }
            }
        }

        public DataTable Deserialize(Stream stream)
        {
            string text;
            using (var reader = new StreamReader(stream, Encoding, true, 4096, true))
            {
                text = reader.ReadToEnd();
            }
            var table = new DataTable();
            List<List<string>> records = Parse(text);
            if (records.Count == 0)
            {
                return table;
            }
            foreach (string name in records[0])
            {
                table.Columns.Add(name, typeof(string));
            }
            foreach (List<string> record in records.Skip(1))
            {
                table.Rows.Add(record.Take(table.Columns.Count).ToArray<object>());
            }
            return table;
        }

        private string Quote(string field)
        {
            if (field.Contains(Separator) || field.IndexOfAny(new[] { '"', '\r', '\n' }) >= 0)
            {
                return "\"" + field.Replace("\"", "\"\"") + "\"";
            }
            return field;
        }

        private List<List<string>> Parse(string text)
        {
            var records = new List<List<string>>();
            var record = new List<string>();
            var field = new StringBuilder();
            bool quoted = false;
            int i = 0;
            while (i < text.Length)
            {
                char c = text[i];
                if (quoted)
                {
                    if (c == '"' && i + 1 < text.Length && text[i + 1] == '"')
                    {
                        field.Append('"');
                        i++;
                    }
                    else if (c == '"')
                    {
                        quoted = false;
                    }
                    else
                    {
                        field.Append(c);
                    }
                }
                else if (c == '"')
                {
                    quoted = true;
                }
                else if (string.CompareOrdinal(text, i, Separator, 0, Separator.Length) == 0)
                {
                    record.Add(field.ToString());
                    field.Clear();
                    i += Separator.Length - 1;
                }
                else if (c == '\r' || c == '\n')
                {
                    record.Add(field.ToString());
                    field.Clear();
                    records.Add(record);
                    record = new List<string>();
                    if (c == '\r' && i + 1 < text.Length && text[i + 1] == '\n')
                    {
                        i++;
                    }
                }
                else
                {
                    field.Append(c);
                }
                i++;
            }
            if (field.Length > 0 || record.Count > 0)
            {
                record.Add(field.ToString());
                records.Add(record);
            }
            return records;
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
