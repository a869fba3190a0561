using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ZedGraph;

namespace EvvaVia
{
    /// <summary>
    /// Report window: a read-only text of result tables, one after another, above the chart.
    /// </summary>
    public class FrmReport : Form
    {
        private TextBox txtReport;

        /// <summary>The report's chart, drawn by FrmMain.LoadReportChartData.</summary>
        public readonly ZedGraphControl Chart = new ZedGraphControl();

        public FrmReport()
        {
            txtReport = new TextBox();
            SuspendLayout();
            txtReport.Dock = DockStyle.Fill;
            txtReport.Multiline = true;
            txtReport.ReadOnly = true;
            txtReport.ScrollBars = ScrollBars.Both;
            txtReport.WordWrap = false;
            txtReport.Font = new Font(FontFamily.GenericMonospace, 9F);
            ClientSize = new Size(640, 480);
            Controls.Add(txtReport);
            Chart.Dock = DockStyle.Bottom;
            Chart.Height = 240;
            Controls.Add(Chart);
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Report";
            ResumeLayout(false);
        }

        /// <summary>
        /// Puts the tables into the report text, each under its name, as its rows in padded columns;
        /// FrmMain's report tables carry their header row as their first row. The window itself is
        /// opened with ShowDialog.
        /// </summary>
        public void ShowReport(List<DataTable> tables)
        {
            StringBuilder text = new StringBuilder();
            foreach (DataTable table in tables ?? new List<DataTable>())
            {
                if (table == null) continue;
                List<string[]> lines = new List<string[]>();
                int columns = table.Columns.Count;
                foreach (DataRow row in table.Rows)
                {
                    if (row.RowState == DataRowState.Deleted) continue;
                    string[] cells = new string[columns];
                    for (int c = 0; c < cells.Length; c++) cells[c] = row[c].ToString();
                    lines.Add(cells);
                }
                int[] widths = new int[columns];
                foreach (string[] line in lines)
                {
                    for (int c = 0; c < line.Length; c++) widths[c] = System.Math.Max(widths[c], line[c].Length);
                }
                if (text.Length > 0) text.AppendLine();
                if (table.TableName != "") text.AppendLine(table.TableName);
                foreach (string[] line in lines)
                {
                    for (int c = 0; c < line.Length; c++) text.Append(line[c].PadRight(widths[c] + 2));
                    text.AppendLine();
                }
            }
            txtReport.Text = text.ToString();
            txtReport.Select(0, 0);
        }
    }
}
