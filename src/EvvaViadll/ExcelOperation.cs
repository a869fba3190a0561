using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;

namespace EvvaViadll
{
    /// <summary>
    /// Writes DataTables to an Excel workbook (.xls by that extension, else .xlsx): each table as
    /// a row of column names, then its rows.
    /// </summary>
    public class ExcelOperation
    {
        private readonly string fileName;

        public ExcelOperation(string fileName)
        {
            this.fileName = fileName;
        }

        /// <summary>One sheet per table, named by sheetNames.</summary>
        public void ExportTables(List<DataTable> tables, string[] sheetNames)
        {
            // A null sheetNames gives no names, so every sheet gets a generated one.
            Write(tables, null, new List<string>(sheetNames ?? new string[0]), false);
        }

        /// <summary>As NPOIExportExcel, with the tables' names in sheetNames.</summary>
        public void ExportExcel<T>(List<DataTable> tables, string title, List<T> sheetNames, bool singleSheet)
        {
            List<string> names = sheetNames == null ? new List<string>() : sheetNames.ConvertAll(n => Convert.ToString(n));
            Write(tables, title, names, singleSheet);
        }

        /// <summary>
        /// The title heads each sheet. With singleSheet the tables follow one another on one sheet,
        /// each under its header line; else each table gets a sheet named by its header.
        /// </summary>
        public void NPOIExportExcel(List<DataTable> tables, string title, List<string> headers, bool singleSheet)
        {
            Write(tables, title, headers ?? new List<string>(), singleSheet);
        }

        private void Write(List<DataTable> tables, string title, List<string> names, bool singleSheet)
        {
            IWorkbook book;
            // Only a case-insensitive ".xls" extension gives the old format. Any other extension,
            // or none, gets .xlsx.
            if (string.Equals(Path.GetExtension(fileName), ".xls", StringComparison.OrdinalIgnoreCase))
                book = new HSSFWorkbook();
            else
                book = new XSSFWorkbook();
            ISheet sheet = null;
            int row = 0;
            for (int i = 0; i < tables.Count; i++)
            {
                // Tables beyond the end of names get no name.
                string name = i < names.Count ? names[i] : null;
                if (sheet == null || !singleSheet)
                {
                    // In single-sheet mode the one sheet takes the first name, and each table's
                    // own name still heads it below.
                    sheet = book.CreateSheet(SheetName(book, singleSheet && names.Count > 0 ? names[0] : name));
                    row = 0;
                    if (!string.IsNullOrEmpty(title))
                    {
                        sheet.CreateRow(row).CreateCell(0).SetCellValue(title);
                        // The title row is followed by a blank row, so the first table starts at
                        // row 2.
                        row += 2;
                    }
                }
                if (singleSheet && !string.IsNullOrEmpty(name))
                    sheet.CreateRow(row++).CreateCell(0).SetCellValue(name);
                // A null table is skipped, though its name line is still written. The +1 leaves a
                // blank row between tables.
                if (tables[i] != null)
                    row = WriteTable(sheet, row, tables[i]) + 1;
            }
            // An empty table list still gives a file holding one sheet.
            if (book.NumberOfSheets == 0)
                book.CreateSheet("Sheet1");
            // FileMode.Create overwrites any existing file.
            using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                book.Write(stream);
        }

        private static string SheetName(IWorkbook book, string name)
        {
            // Generated names can collide with existing ones; the loop below makes them unique.
            string safe = string.IsNullOrEmpty(name) ? "Sheet" + (book.NumberOfSheets + 1) : WorkbookUtil.CreateSafeSheetName(name);
            string unique = safe;
            // A taken name gets " (2)", " (3)" and so on, with the base cut to keep 31 characters.
            // A 30-character name plus " (2)" keeps its first 27.
            for (int n = 2; book.GetSheet(unique) != null; n++)
            {
                string suffix = " (" + n + ")";
                unique = (safe.Length + suffix.Length > 31 ? safe.Substring(0, 31 - suffix.Length) : safe) + suffix;
            }
            return unique;
        }

        private static int WriteTable(ISheet sheet, int row, DataTable table)
        {
            IRow header = sheet.CreateRow(row++);
            for (int c = 0; c < table.Columns.Count; c++)
                header.CreateCell(c).SetCellValue(table.Columns[c].ColumnName);
            foreach (DataRow dataRow in table.Rows)
            {
                IRow r = sheet.CreateRow(row++);
                for (int c = 0; c < table.Columns.Count; c++)
                {
                    object value = dataRow[c];
                    ICell cell = r.CreateCell(c);
                    // A bool is written as a boolean and the listed numeric types as doubles. Null
                    // and DBNull leave the cell empty. Anything else, byte and unsigned types
                    // included, is written as text.
                    if (value is bool)
                        cell.SetCellValue((bool)value);
                    else if (value is double || value is float || value is decimal || value is int || value is long || value is short)
                        cell.SetCellValue(Convert.ToDouble(value));
                    else if (value != null && value != DBNull.Value)
                        cell.SetCellValue(Convert.ToString(value));
                }
            }
            // The row just after the last one written.
            return row;
        }
    }
}
