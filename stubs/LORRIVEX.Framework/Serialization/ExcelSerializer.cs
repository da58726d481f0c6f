using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using ClosedXML.Excel;

namespace LORRIVEX.Framework.Serialization
{
    /// <summary>
    /// Excel workbooks through ClosedXML: the table goes to the first worksheet, its first row
    /// naming the columns.
    /// </summary>
    public class ExcelSerializer : ISerializer
    {
        /// <summary>
        /// Never raised: the serializer has no settings that could change.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged { add { } remove { } }

        public string FileExtension { get { return "xlsx"; } }

        public void Serialize(Stream stream, DataTable table, CultureInfo culture)
        {
            using (var workbook = new XLWorkbook())
            {
                IXLWorksheet sheet = workbook.Worksheets.Add("Sheet1");
                for (int c = 0; c < table.Columns.Count; c++)
                {
                    sheet.Cell(1, c + 1).SetValue(table.Columns[c].ColumnName);
                    for (int r = 0; r < table.Rows.Count; r++)
                    {
                        sheet.Cell(r + 2, c + 1).SetValue(System.Convert.ToString(table.Rows[r][c], culture));
                    }
                }
                workbook.SaveAs(stream);
            }
        }

        public DataTable Deserialize(Stream stream)
        {
            var table = new DataTable();
            using (var workbook = new XLWorkbook(stream))
            {
                IXLRange range = workbook.Worksheet(1).RangeUsed();
                if (range == null)
                {
                    return table;
                }
                int columns = range.ColumnCount();
                foreach (IXLRangeRow row in range.Rows())
                {
                    string[] cells = Enumerable.Range(1, columns).Select(c => row.Cell(c).GetString()).ToArray();
                    if (table.Columns.Count == 0)
                    {
                        foreach (string name in cells)
                        {
                            table.Columns.Add(name, typeof(string));
                        }
                    }
                    else
                    {
                        table.Rows.Add(cells);
                    }
                }
            }
            return table;
        }
    }
}
