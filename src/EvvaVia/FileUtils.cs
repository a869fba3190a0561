using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

using PSPMCalc;

namespace EvvaVia
{
    /// <summary>
    /// Reading the saved load table back into load cases.
    /// </summary>
    public static class FileUtils
    {
        /// <summary>
        /// Turns a loaded table into load cases and gives the form a fresh LoadsTable of them. The
        /// columns are read by the names Pu, Mu, Mu_x, Mu_y, or else by position; text cells are
        /// read in the invariant culture and empty ones count as 0. A null table gives no loads.
        /// </summary>
        public static List<LoadInput> ImportLoads(FrmLoads form, DataTable table)
        {
            List<LoadInput> loads = new List<LoadInput>();
            if (table != null)
            {
                foreach (DataRow row in table.Rows)
                {
                    if (row.RowState == DataRowState.Deleted) continue;
                    loads.Add(new LoadInput(Cell(row, "Pu", 0), Cell(row, "Mu", 1),
                        Cell(row, "Mu_x", 2), Cell(row, "Mu_y", 3)));
                }
            }
            if (form != null)
            {
                form.LoadsTable = FrmLoads.CreateTable(loads);
            }
            return loads;
        }

        private static double Cell(DataRow row, string column, int index)
        {
            object value = null;
            if (row.Table.Columns.Contains(column))
            {
                value = row[column];
            }
            else if (index < row.Table.Columns.Count)
            {
                value = row[index];
            }
            if (value == null || value == DBNull.Value || value.ToString().Trim() == "")
            {
                return 0;
            }
            return Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }
    }
}
