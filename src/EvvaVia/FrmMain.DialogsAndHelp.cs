/*
 * Handles the main form's menu and toolbar actions. It opens the modal settings dialogs held in
 * fields and plots a multi-step chart from a list the plot dialog leaves in its Tag. It also
 * resets the chart, exports the drawing to a file, paints row numbers in the grid and shows chart
 * coordinates under the cursor. It launches the user guide or report through external processes,
 * shows the about box and disposes the designer components.
 */
namespace EvvaVia
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using ZedGraph;
    using Singletons;

    public partial class FrmMain : Form
    {
        private void OpenResistanceFactors(object sender, EventArgs e)
        {
            // The field's form instance is shown rather than a new one, so whatever it holds stays
            // on that instance between openings.
            DialogResult dialog = resistanceFactorsForm.ShowDialog();
        }

        private void OpenLoads(object sender, EventArgs e)
        {
            DialogResult dialog = loadsForm.ShowDialog();
        }

        private void OpenStrand(object sender, EventArgs e)
        {
            DialogResult dialog = strandForm.ShowDialog();
        }

        private void OpenSlenderness(object sender, EventArgs e)
        {
            DialogResult dialog = slendernessForm.ShowDialog();
        }

        private void OpenPlotDiagram(object sender, EventArgs e)
        {
            // Tag is cleared first so a list left by an earlier opening is not plotted again when
            // the dialog closes without setting a new one.
            plotDiagramDialog.Tag = null;
            DialogResult dialog = plotDiagramDialog.ShowDialog();
            // Plotting depends only on the dialog leaving a List<double> in Tag; the returned
            // DialogResult is not checked.
            if (plotDiagramDialog.Tag is List<double> slenders)
            {
                ViewChartMultiSteps(slenders);
            }
        }

        private void ResetViewMenu(object sender, EventArgs e)
        {
            // Rebuilds the chart data from scratch, replacing any multi-step view drawn from the
            // plot dialog.
            BuildChartData();
        }

        private void OpenPlotDiagramButton(object sender, EventArgs e)
        {
            // Forwards to the menu handler so the toolbar path also gets the Tag reset.
            OpenPlotDiagram(sender, e);
        }

        private void ResetViewToolbar(object sender, EventArgs e)
        {
            BuildChartData();
        }

        private void OpenStrandButton(object sender, EventArgs e)
        {
            strandForm.ShowDialog();
        }

        private void OpenSlendernessButton(object sender, EventArgs e)
        {
            slendernessForm.ShowDialog();
        }

        private void SaveDrawingImage(object sender, EventArgs e)
        {
            try
            {
                // The default name is set again on every export, replacing whatever name the user
                // chose last time.
                exportDialog.FileName = "SavedCADImage_1_2025";
                if (exportDialog.ShowDialog() == DialogResult.OK)
                {
                    string fileName = exportDialog.FileName;
                    // The wait cursor stays on until the confirmation box is dismissed, because
                    // the cursor is reset only after it.
                    Cursor = Cursors.WaitCursor;
                    cadControl1.PrintToFile(fileName);
                    DialogResult res = MessageBox.Show(ResourceStrings.GetString(5608), ResourceStrings.GetString(5657), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    Cursor = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                // An exception from PrintToFile skips the reset in the try block, so the cursor is
                // restored here too.
                Cursor = Cursors.Default;
                DialogResult result = MessageBox.Show(ex.Message, ResourceStrings.GetString(1161), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void DrawRowNumber(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // A brush is created for each row paint and released in the finally block, even if
            // drawing throws.
            SolidBrush rowHeaderBrush = new SolidBrush(cellGrid.RowHeadersDefaultCellStyle.ForeColor);
            try
            {
                Graphics g = e.Graphics;
                // RowIndex is zero-based, so the first row (index 0) shows "1".
                int rowNum = e.RowIndex + 1;
                string strRowNum = rowNum.ToString();
                // Mono leaves the inherited row font unset; on .NET it is the grid's font.
                Font f1 = e.InheritedRowStyle.Font ?? cellGrid.Font;
                Rectangle b1 = e.RowBounds;
                Point p1 = b1.Location;
                // The text is offset 2 pixels right and 4 down from the top-left of the row
                // bounds.
                float pstrXPos = p1.X + 2;
                Rectangle b2 = e.RowBounds;
                Point p2 = b2.Location;
                float pstrYPos = p2.Y + 4;
                g.DrawString(strRowNum, f1, rowHeaderBrush, pstrXPos, pstrYPos);
            }
            finally
            {
                if (rowHeaderBrush != null)
                {
                    rowHeaderBrush.Dispose();
                }
            }
        }

        /// <summary>
        /// Returning false lets ZedGraph go on with its own handling of the move, so dragging still
        /// pans and zooms the chart.
        /// </summary>
        private bool OnGraphMouseMove(ZedGraphControl sender, MouseEventArgs e)
        {
            this.zoomStatusLabel.Visible = true;
            PointF point = new PointF(e.X, e.Y);
            // Finds the pane under the cursor; a point outside every pane clears the label.
            GraphPane graphPane = sender.MasterPane.FindPane(point);
            double num;
            double num2;
            if (graphPane != null)
            {
                // Converts pixels to axis values, shown to two decimals, e.g. "X: 12.50, Y: 3.00"
                // followed by a resource suffix.
                graphPane.ReverseTransform(point, out num, out num2);
                this.zoomStatusLabel.Text = "X: " + num.ToString("f2") + ", Y: " + num2.ToString("f2") + ResourceStrings.GetString(9928);
            }
            else
            {
                this.zoomStatusLabel.Text = string.Empty;
            }
            return false;
        }

        private void OpenUserGuide(object sender, EventArgs e)
        {
            try
            {
                string path = Path.GetDirectoryName(Application.ExecutablePath);
                string fileName = ResourceStrings.GetString(9931);
                // Joined by plain concatenation rather than Path.Combine, so any separator must
                // come from the resource strings.
                fileName = string.Concat(path, fileName, ResourceStrings.GetString(9966));
                System.Diagnostics.Process.Start(fileName);
            }
            catch (Exception ex)
            {
                DialogResult res = MessageBox.Show(ex.Message, ResourceStrings.GetString(1161), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void OpenReportFile(object sender, EventArgs e)
        {
            try
            {
                string path = Path.GetDirectoryName(Application.ExecutablePath);
                string fileName = Path.Combine(path, ResourceStrings.GetString(9975));
                // A missing report gets a message and an early return, and no process is started.
                if (!File.Exists(fileName))
                {
                    DialogResult res = MessageBox.Show(ResourceStrings.GetString(9990), ResourceStrings.GetString(1161), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                // The path is wrapped in quotes so a folder with spaces reaches the launched
                // program as one argument.
                System.Diagnostics.Process.Start(ResourceStrings.GetString(10039), "\"" + fileName + "\"");
            }
            catch (Exception ex)
            {
                DialogResult res = MessageBox.Show(ex.Message, ResourceStrings.GetString(1161), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void ShowAbout(object sender, EventArgs e)
        {
            // A new about form is made on each call and disposed after it closes, since closing a
            // modal form does not dispose it.
            FrmAbout dialog = new FrmAbout();
            DialogResult about = dialog.ShowDialog();
            dialog.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose; the base class then
            // disposes the form itself.
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
