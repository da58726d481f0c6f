/*
 * Drives the import and export view models end to end against files in the per-test folder that
 * TempFolderTest provides. ArticleImport keeps the list that the import command produces, so tests
 * can read what would be handed on. The import tests cover CSV quoting, column mapping, default
 * values, reset and auto-map, a post action that renames the source file, and Excel input. The
 * export test covers column reordering, the CSV preview, and the files each serializer and post
 * action writes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using LORRIVEX.Framework.Serialization;
using LORRIVEX.Framework.Serialization.FileActions;
using LORRIVEX.Framework.UI.ViewModels.ImportExport;
using Xunit;

namespace LORRIVEX.Framework.UI.ViewModels.Tests
{
    public class ImportExportTests : TempFolderTest
    {
        public class Article
        {
            public string Name { get; set; }
            public int Quantity { get; set; }
            public decimal Price { get; set; }
        }

        /// <summary>
        /// The view model calls Import when ImportCommand runs; copying ImportedData into a public
        /// field lets the tests inspect the result afterwards.
        /// </summary>
        private class ArticleImport : ImportViewModel<Article>
        {
            public List<Article> Imported;

            protected override void Import()
            {
                Imported = ImportedData;
            }
        }

        /// <summary>
        /// Each import gets a fresh FileImportExport and the invariant culture, so "1.5" and "0.25"
        /// parse with a dot whatever the machine's culture.
        /// </summary>
        private ArticleImport NewImport()
        {
            var import = new ArticleImport();
            import.Initialize(new FileImportExport<Article>());
            import.CultureInfo = CultureInfo.InvariantCulture;
            return import;
        }

        [Fact]
        public void ImportACsvFile()
        {
            string file = Path.Combine(Folder, "articles.csv");
            // The content tests CSV rules. Headers differ in case from the property names, one
            // quoted field holds a comma, a doubled quote inside quotes becomes a single quote,
            // and "many" cannot parse as an int.
            File.WriteAllText(file, "name,QUANTITY,Price,Comment\r\nCable,3,1.5,\"red, 2 m\"\r\nScrew,many,0.25,\"said \"\"hi\"\"\"\r\n");
            ArticleImport import = NewImport();
            import.Mappings.Single(m => m.FieldName == "Quantity").DefaultValue = "1";

            import.FileName = file;
            // The column choices start with an empty entry meaning "not mapped". Setting FileName
            // reads the file and maps it at once, so ImportedData is already filled.
            Assert.Equal(new[] { "", "name", "QUANTITY", "Price", "Comment" }, import.AvailableColumns);
            Assert.Equal("said \"hi\"", import.FileContent.Rows[1]["Comment"]);
            Assert.Equal(1.5m, import.ImportedData[0].Price);

            import.ResetMappingsCommand.Execute(null);
            // Reset sets every mapping to the empty column and drops the converted data.
            Assert.All(import.Mappings, m => Assert.Equal("", m.DataTableColumnName));
            Assert.Null(import.ImportedData);

            import.AutoMapCommand.Execute(null);
            // Auto-map matches the header "QUANTITY" to the Quantity property regardless of case.
            Assert.Equal("QUANTITY", import.Mappings.Single(m => m.FieldName == "Quantity").DataTableColumnName);
            Assert.Equal("Cable", import.ImportedData[0].Name);
            import.SelectedPostAction = import.PostActions.Single(a => a.FileAction is SuffixFileAction);
            import.ImportCommand.Execute(null);
            Assert.Equal(new[] { "Cable", "Screw" }, import.Imported.Select(a => a.Name));
            // "many" cannot be parsed, so Screw takes the default value "1" set on the Quantity
            // mapping: 3 and 1.
            Assert.Equal(new[] { 3, 1 }, import.Imported.Select(a => a.Quantity));
            Assert.False(File.Exists(file));
            // The suffix post action moves the source file to a name with "_processed" added
            // before the extension.
            Assert.True(File.Exists(Path.Combine(Folder, "articles_processed.csv")));

            import.FileName = Path.Combine(Folder, "missing.csv");
            // A missing file yields an empty table and only the empty column choice, without
            // throwing.
            Assert.Empty(import.FileContent.Columns);
            Assert.Equal(new[] { "" }, import.AvailableColumns);
        }

        [Fact]
        public void ImportAnExcelFile()
        {
            var table = new DataTable();
            table.Columns.Add("Name");
            table.Columns.Add("Quantity");
            table.Rows.Add("Cable", "3");
            table.Rows.Add("Screw", "");
            string file = Path.Combine(Folder, "articles.xlsx");
            using (Stream stream = File.Create(file))
            {
                new ExcelSerializer().Serialize(stream, table, CultureInfo.InvariantCulture);
            }

            ArticleImport import = NewImport();
            import.Serializer = import.AvailableSerializers.OfType<ExcelSerializer>().Single();
            import.FileName = file;
            import.ImportCommand.Execute(null);
            Assert.Equal(new[] { "Cable", "Screw" }, import.Imported.Select(a => a.Name));
            // The empty cell becomes 0, because this import sets no default value on the Quantity
            // mapping.
            Assert.Equal(new[] { 3, 0 }, import.Imported.Select(a => a.Quantity));
        }

        [Fact]
        public void ExportAsCsvAndExcel()
        {
            var export = new ExportViewModel<Article>();
            export.Initialize(new FileImportExport<Article>());
            export.CultureInfo = CultureInfo.InvariantCulture;
            // With no data and no file name, the export command cannot run.
            Assert.False(export.ExportCommand.CanExecute(null));

            export.Data = new List<Article> { new Article { Name = "Cable, red", Quantity = 3, Price = 1.5m } };
            // The preview quotes a value that contains a comma and writes the decimal with a dot
            // under the invariant culture.
            Assert.Equal("Name,Quantity,Price\r\n\"Cable, red\",3,1.5\r\n", export.Preview);
            export.Mappings.Move(2, 0);
            // After the last mapping moves to the front, MappingIndex is renumbered 0, 1, 2 to
            // follow the new order, and the preview columns follow it.
            Assert.Equal(new[] { 0, 1, 2 }, export.Mappings.Select(m => m.MappingIndex));
            Assert.Equal("Price,Name,Quantity\r\n1.5,\"Cable, red\",3\r\n", export.Preview);

            string csv = Path.Combine(Folder, "export.csv");
            export.FileName = csv;
            Assert.True(export.ExportCommand.CanExecute(null));
            export.ExportCommand.Execute(null);
            // The written CSV is identical to the preview text.
            Assert.Equal(export.Preview, File.ReadAllText(csv));

            string xlsx = Path.Combine(Folder, "export.xlsx");
            export.Serializer = export.AvailableSerializers.OfType<ExcelSerializer>().Single();
            export.FileName = xlsx;
            export.ExportCommand.Execute(null);
            using (Stream stream = File.OpenRead(xlsx))
            {
                DataTable read = new ExcelSerializer().Deserialize(stream);
                Assert.Equal(new[] { "Price", "Name", "Quantity" }, read.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
                // Read back from Excel, the values are strings, in the reordered column order.
                Assert.Equal(new object[] { "1.5", "Cable, red", "3" }, read.Rows[0].ItemArray);
            }

            export.SelectedPostAction = export.PostActions.Single(a => a.FileAction is DateTimeSuffixFileAction);
            export.FileName = Path.Combine(Folder, "stamped.xlsx");
            export.ExportCommand.Execute(null);
            // With the date-time suffix action, nothing remains at the given name; exactly one
            // "stamped_" file with a suffix exists instead.
            Assert.False(File.Exists(export.FileName));
            Assert.Single(Directory.GetFiles(Folder, "stamped_*.xlsx"));
        }
    }
}
