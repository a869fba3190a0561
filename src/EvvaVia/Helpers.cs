using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace EvvaVia
{
    /// <summary>
    /// Labels of the result text and the diagram.
    /// </summary>
    public static class Constant
    {
        public const string Code = " load(s) not passed ";
        public const string Comment = " load(s) to see comments ";
        public const string PxUnit = "Axial force P";
        public const string MzUnit = "Moment M";
        public const string DesignSlenderRatio = "Slenderness ratio: ";
    }

    /// <summary>
    /// Captions of the export and print outputs for each unit system.
    /// </summary>
    public static class UIText
    {
        public const string MenuExport = "Export";
        public const string MenuExportMetric = "Export (metric)";
        public const string MenuExportText = "Results";
        public const string MenuExportEnglishWidthText = "Results, English units";
        public const string MenuExportMetricText = "Results, metric units";
        public const string MenuExportMetricWidthText = "Results, metric units";
        public const string MenuPrint = "Print";
        public const string MenuPrintWidth = "Print";
        public const string MenuPrintMetric = "Print (metric)";
        public const string MenuPrintMetricWidth = "Print (metric)";
        public const string MenuPrintTableTitle = "Results";
        public const string MenuPrintTableTitleWidth = "Results";
        public const string MenuPrintTableTitleMetric = "Results (metric)";
        public const string MenuPrintTableTitleMetricWidth = "Results (metric)";
        public const string PriceMeterExportReport = "Section Report";
    }

    public static class DBHelper
    {
        /// <summary>
        /// An empty table with the one text column that the designer table fills.
        /// </summary>
        public static DataTable GetTableColumn()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Item");
            return table;
        }
    }

    /// <summary>
    /// The program ships one language, so there is nothing to change on a form.
    /// </summary>
    public static class LocalizationPropertyPageHelper
    {
        public static void ChangeLanguage(Form form)
        {
        }
    }

    /// <summary>
    /// Writes the settings file (one value a line) and the loads file (a header line of column
    /// names, then one tab-separated row a line, numbers in the invariant culture).
    /// </summary>
    public static class SettingsFileWriter
    {
        public static void WriteLines(string[] lines, string file)
        {
            File.WriteAllLines(file, lines);
        }

        public static void WriteTable(DataTable table, string file)
        {
            List<string> lines = new List<string>();
            List<string> names = new List<string>();
            foreach (DataColumn column in table.Columns)
            {
                names.Add(column.ColumnName);
            }
            lines.Add(string.Join("\t", names));
            foreach (DataRow row in table.Rows)
            {
                lines.Add(string.Join("\t", Array.ConvertAll(row.ItemArray, v => Convert.ToString(v, CultureInfo.InvariantCulture))));
            }
            File.WriteAllLines(file, lines);
        }
    }

    /// <summary>
    /// Reads what SettingsFileWriter writes.
    /// </summary>
    public static class SettingsFileReader
    {
        public static string[] ReadLines(string file)
        {
            return File.ReadAllLines(file);
        }

        public static DataTable ReadTable(string file)
        {
            string[] lines = File.ReadAllLines(file);
            DataTable table = new DataTable();
            foreach (string name in lines[0].Split('\t'))
            {
                table.Columns.Add(name);
            }
            for (int i = 1; i < lines.Length; i++)
            {
                table.Rows.Add(lines[i].Split('\t'));
            }
            return table;
        }
    }
}
