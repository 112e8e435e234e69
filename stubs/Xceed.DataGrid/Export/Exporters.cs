// Stand-in for the Xceed DataGrid for WPF, written for this project: writes a grid's rows, as
// it sorts and filters them, to a file: one line per item, a value per visible bound column, left
// to right, with the column titles (or field names) first when asked.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;

namespace Xceed.Wpf.DataGrid.Export
{
    public abstract class ExporterBase
    {
        protected ExporterBase(DataGridControl dataGridControl)
        {
            DataGridControl = dataGridControl;
            IncludeColumnHeaders = true;
        }

        public DataGridControl DataGridControl { get; private set; }

        public bool IncludeColumnHeaders { get; set; }

        /// <summary>Heads each column with its field name rather than its title.</summary>
        public bool UseFieldNamesInHeader { get; set; }

        public void Export(string fileName)
        {
            using (var stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                Export(stream);
        }

        public abstract void Export(Stream stream);

        internal IList<ColumnBase> ExportedColumns
        {
            get { return DataGridControl.Columns.VisibleColumns.Where(c => !(c is UnboundColumn)).ToList(); }
        }

        internal IEnumerable<object> ExportedItems
        {
            get { return DataGridControl.Items.Cast<object>().ToList(); }
        }

        internal string HeaderOf(ColumnBase column)
        {
            return UseFieldNamesInHeader ? column.FieldName : Convert.ToString(column.DisplayTitle, CultureInfo.CurrentCulture);
        }
    }

    /// <summary>Writes the rows as an Excel XML spreadsheet.</summary>
    public class ExcelExporter : ExporterBase
    {
        private const string SpreadsheetNamespace = "urn:schemas-microsoft-com:office:spreadsheet";

        public ExcelExporter(DataGridControl dataGridControl)
            : base(dataGridControl)
        {
        }

        public override void Export(Stream stream)
        {
            var columns = ExportedColumns;
            using (var writer = XmlWriter.Create(stream, new XmlWriterSettings { Encoding = new UTF8Encoding(false), Indent = true }))
            {
                writer.WriteStartDocument();
                writer.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
                writer.WriteStartElement("Workbook", SpreadsheetNamespace);
                writer.WriteAttributeString("xmlns", "ss", null, SpreadsheetNamespace);
                writer.WriteStartElement("Worksheet", SpreadsheetNamespace);
                writer.WriteAttributeString("Name", SpreadsheetNamespace, "Sheet1");
                writer.WriteStartElement("Table", SpreadsheetNamespace);

                if (IncludeColumnHeaders)
                    WriteRow(writer, columns.Select(c => (object)HeaderOf(c)));
                foreach (var item in ExportedItems)
                    WriteRow(writer, columns.Select(c => c.GetCellContent(item)));

                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndDocument();
            }
        }

        private static void WriteRow(XmlWriter writer, IEnumerable<object> values)
        {
            writer.WriteStartElement("Row", SpreadsheetNamespace);
            foreach (var value in values)
            {
                writer.WriteStartElement("Cell", SpreadsheetNamespace);
                writer.WriteStartElement("Data", SpreadsheetNamespace);
                bool number = value is sbyte || value is byte || value is short || value is ushort || value is int || value is uint
                           || value is long || value is ulong || value is float || value is double || value is decimal;
                writer.WriteAttributeString("Type", SpreadsheetNamespace, number ? "Number" : value is bool ? "Boolean" : "String");
                if (value is bool)
                    writer.WriteString((bool)value ? "1" : "0");
                else if (value is DateTime)
                    writer.WriteString(((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
                else
                    writer.WriteString(Convert.ToString(value, number ? CultureInfo.InvariantCulture : CultureInfo.CurrentCulture) ?? string.Empty);
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }
    }

    /// <summary>Writes the rows as comma-separated values, quoting where a value needs it.</summary>
    public class CsvExporter : ExporterBase
    {
        public CsvExporter(DataGridControl dataGridControl)
            : base(dataGridControl)
        {
        }

        public override void Export(Stream stream)
        {
            var columns = ExportedColumns;
            using (var writer = new StreamWriter(stream, new UTF8Encoding(true)))
            {
                if (IncludeColumnHeaders)
                    writer.WriteLine(string.Join(",", columns.Select(c => Quote(HeaderOf(c)))));
                foreach (var item in ExportedItems)
                    writer.WriteLine(string.Join(",", columns.Select(c => Quote(Format(c.GetCellContent(item))))));
            }
        }

        private static string Format(object value)
        {
            if (value is DateTime)
                return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            return Convert.ToString(value, CultureInfo.InvariantCulture) ?? string.Empty;
        }

        private static string Quote(string value)
        {
            if (value.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0)
                return value;
            return "\"" + value.Replace("\"", "\"\"") + "\"";
        }
    }
}
