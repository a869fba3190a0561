/*
 * Each test gets its own temporary folder, created in the constructor and deleted with its
 * contents in Dispose, because xUnit builds a new instance of the class for every test. Analysed
 * draws the section, sets the inputs and runs the analysis. Export then clicks a menu item while
 * ModalAnswer holds the file for the export dialog, and returns the message shown, with an empty
 * string meaning no message. Read, Rows and Row load a workbook and turn its rows into string
 * arrays, so each test compares cells as text against the chart, the output or the drawing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EvvaViadll;
using NPOI.SS.UserModel;
using PSPMCalc;
using Xunit;
using ZedGraph;

namespace EvvaVia.Tests.Program
{
    /// <summary>
    /// Each export, the print and the report through its menu item, the exports after an analysis,
    /// each file dialog answered with a temporary file and the message boxes closed by ModalAnswer;
    /// the workbooks read back with NPOI.
    /// </summary>
    public class ExportTests : IDisposable
    {
        /// <summary>
        /// A GUID in the name keeps the folders of different tests and runs apart.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "EvvaViaExport" + Guid.NewGuid().ToString("N"));

        public ExportTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            // The delete is recursive, so the files the test wrote go with the folder.
            Directory.Delete(folder, true);
        }

        [Fact]
        public void ChartDataWorkbookHoldsTheCurvesPoints()
        {
            using (FrmMain form = Analysed())
            {
                string file = Path.Combine(folder, "chart.xlsx");
                Assert.Equal("The chart data successful export!", Export(form, "exportCsvItem", file));

                ISheet sheet = Read(file).GetSheet("Prestressing Training");
                PointPairList curve = (PointPairList)((ZedGraphControl)AnalysisTests.Field(form, "chartControl")).GraphPane.CurveList[0].Points;
                Assert.Equal(new[] { "Axial force P", "Moment M" }, Row(sheet, 0).Take(2));
                // Row 0 is the header, so the last row index equals the point count.
                Assert.Equal(curve.Count, sheet.LastRowNum);
                // Cells are compared with the text of each double.
                Assert.Equal(curve.Select(p => p.X.ToString()), Enumerable.Range(1, curve.Count).Select(r => Row(sheet, r)[0]));
                Assert.Equal(curve.Select(p => p.Y.ToString()), Enumerable.Range(1, curve.Count).Select(r => Row(sheet, r)[1]));
                // A file that cannot be written shows the error.
                Assert.Contains("missing", Export(form, "exportCsvItem", Path.Combine(folder, "missing", "chart.xlsx")));
            }
        }

        [Fact]
        public void ResultsWorkbookHoldsTheLoadResults()
        {
            using (FrmMain form = Analysed())
            {
                string file = Path.Combine(folder, "results.xlsx");
                // This export shows no message when it succeeds.
                Assert.Equal(string.Empty, Export(form, "dataExportItem", file));

                PSPMOutput output = (PSPMOutput)AnalysisTests.Field(form, "Output");
                List<string[]> rows = Rows(Read(file).GetSheetAt(0));
                // A header row of six columns is followed by the three loads in input order, with
                // axial force in column 0 and status in column 2.
                Assert.Equal(6, rows[0].Length);
                Assert.Equal(output.loads.Select(l => l.Pu.ToString()), rows.Skip(1).Take(3).Select(r => r[0]));
                Assert.Equal(new[] { "OK", "NG", "AXIAL_FORCE_EXCEEDING_LIMIT" }, rows.Skip(1).Take(3).Select(r => r[2]));
                // Somewhere in the sheet a row holds the single cell Section.
                Assert.Contains(rows, r => r.SequenceEqual(new[] { "Section" }));
            }
        }

        [Fact]
        public void DrawingTablesWorkbookHoldsTheShapesAndStrands()
        {
            using (FrmMain form = Analysed())
            {
                string file = Path.Combine(folder, "tables.xlsx");
                Assert.Equal(string.Empty, Export(form, "exportPdfItem", file));

                IWorkbook book = Read(file);
                // 1 + 1 + 2 rows, the last two matching the two drawn shapes.
                Assert.Equal(1 + 1 + 2, book.GetSheet("Shapes").PhysicalNumberOfRows);
                List<string[]> strands = Rows(book.GetSheet("Strands"));
                Assert.Equal(new[] { "Section Report" }, strands[0]);
                Assert.Equal(new[] { "Name", "Area", "X", "Y" }, strands[2]);
                // Title in row 0, column header in row 2, then one strand per row from row 3; the
                // value in column 2 is rounded because the stored coordinates need not be whole
                // numbers.
                Assert.Equal(new[] { "70", "330", "70", "330" }, strands.Skip(3).Select(r => Math.Round(double.Parse(r[2])).ToString()));
                // The third sheet has a row ending with the first material value, 41.4, as the
                // form rounds it.
                Assert.Contains(Rows(book.GetSheetAt(2)), r => r.Length > 0 && r[0].EndsWith(":" + form.RoundNumberStr(41.4)));
            }
        }

        [Fact]
        public void DrawingImageHoldsTheDrawing()
        {
            using (FrmMain form = Analysed())
            {
                string file = Path.Combine(folder, "drawing.png");
                Assert.Equal(string.Empty, Export(form, "exportMenu", file));

                using (Bitmap image = new Bitmap(file))
                {
                    HashSet<int> colours = new HashSet<int>();
                    // Sampling every second pixel in each direction is enough to find more than
                    // one colour, which a blank image would not give.
                    for (int x = 0; x < image.Width; x += 2)
                        for (int y = 0; y < image.Height; y += 2)
                            colours.Add(image.GetPixel(x, y).ToArgb());
                    Assert.True(colours.Count > 1);
                }
            }
        }

        [Fact]
        public void PrintingReachesThePrintSystemAndRestoresTheView()
        {
            using (FrmMain form = new FrmMain())
            using (ModalAnswer answer = new ModalAnswer(null, null))
            {
                AnalysisTests.DrawSection(form, true);
                // The drawing tab is selected before printing.
                Assert.Equal(0, ((TabControl)AnalysisTests.Field(form, "mainTabs")).SelectedIndex);
                // The corner's screen position before printing, used to check that the view is put
                // back afterwards.
                PointF corner = form.cadControl1.MapToScreen(new MapPoint(400, 600));
                ((ToolStripMenuItem)AnalysisTests.Field(form, "printItem")).PerformClick();

                // Without a printer the print system refuses the page, and PrintDrawing shows its message.
                Assert.Equal(PrinterSettings.InstalledPrinters.Count == 0, answer.Message != null);
                Assert.Equal(corner, form.cadControl1.MapToScreen(new MapPoint(400, 600)));
                List<string> header = (List<string>)AnalysisTests.Field(form, "loadNames");
                // Entries 0 and 3 of the header that the print used.
                Assert.Equal(new[] { "Floor plan", "Drawing: Untitled" }, new[] { header[0], header[3] });
                if (PrinterSettings.InstalledPrinters.Count == 0)
                    Assert.Throws<InvalidPrinterException>(() => ((Printer)AnalysisTests.Field(form, "printer")).PrintCanvas(form.cadControl1, header));
            }
        }

        [Fact]
        public void ReportShowsTheProvidersTablesAndTheCurve()
        {
            using (FrmMain form = Analysed())
            {
                FrmReport report = (FrmReport)AnalysisTests.Field(form, "reportDialog");
                // Closing the report as soon as it is shown lets the report item's click return;
                // its controls are read afterwards.
                report.Shown += (s, e) => report.Close();
                ((ToolStripMenuItem)AnalysisTests.Field(form, "reportItem")).PerformClick();

                string text = ((TextBox)AnalysisTests.Field(report, "txtReport")).Text;
                Assert.Contains("AXIAL_FORCE_EXCEEDING_LIMIT", text);
                Assert.Contains("BarName", text);
                Assert.Contains(":" + form.RoundNumberStr(41.4), text);
                // The report chart must have as many points as the main chart's first curve.
                Assert.Equal(((ZedGraphControl)AnalysisTests.Field(form, "chartControl")).GraphPane.CurveList[0].Points.Count, report.Chart.GraphPane.CurveList[0].Points.Count);
            }
        }

        private static FrmMain Analysed()
        {
            // The caller disposes the form through its using block.
            FrmMain form = new FrmMain();
            AnalysisTests.DrawSection(form, true);
            AnalysisTests.SetInputs(form);
            ((ToolStripMenuItem)AnalysisTests.Field(form, "runAnalysisItem")).PerformClick();
            return form;
        }

        /// <summary>Clicks the menu item, answers its file dialog with the file; the message shown after.</summary>
        private static string Export(FrmMain form, string item, string file)
        {
            // The dialog and file go to ModalAnswer before the click, so the export's file dialog
            // is answered with this path.
            using (ModalAnswer answer = new ModalAnswer((FileDialog)AnalysisTests.Field(form, "exportDialog"), file))
            {
                ((ToolStripMenuItem)AnalysisTests.Field(form, item)).PerformClick();
                return answer.Message;
            }
        }

        private static IWorkbook Read(string file)
        {
            using (FileStream stream = File.OpenRead(file))
                return WorkbookFactory.Create(stream);
        }

        private static List<string[]> Rows(ISheet sheet)
        {
            // LastRowNum is a zero-based index, so adding 1 counts every row up to it.
            return Enumerable.Range(0, sheet.LastRowNum + 1).Select(r => Row(sheet, r)).ToList();
        }

        private static string[] Row(ISheet sheet, int r)
        {
            IRow row = sheet.GetRow(r);
            // A row that was never written comes back null and gives an empty array.
            return row == null ? new string[0] : row.Cells.Select(c => c.ToString()).ToArray();
        }
    }
}
