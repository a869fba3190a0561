/*
 * Runs the analysis on a background worker while a modal tips dialog holds the form, then
 * refreshes and shows the results; it also maps click handlers to shared actions and drives two
 * file exports. StartAnalysis checks the CAD setup, clears calculationEnabled, starts a
 * BackgroundWorker whose DoWork fills analyzer and lastOutput, and blocks in ShowDialog until the
 * dialog is closed by OnCalculationCompleted or by its own Shown handler. Only when the worker
 * left calculationEnabled true are results refreshed. The plain and Menu-named handlers mostly
 * call the same helpers, and both exports share exportDialog and restore the cursor on every path.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using EvvaViadll;
using EvvaViadll.UI;
using PSPMCalc;

namespace EvvaVia
{
    public partial class FrmMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// DoWork handler, run on the worker thread. calculationEnabled was cleared before the
        /// worker started, so it stays false when Run throws or returns null, and StartAnalysis
        /// then skips the results.
        /// </summary>
        private void CalculateInBackground(object sender, DoWorkEventArgs e)
        {
            try
            {
                // A new Analyze is built from pspmInput on each run, replacing the previous
                // analyzer and lastOutput fields.
                analyzer = new Analyze(pspmInput);
                lastOutput = analyzer.Run();
                if (lastOutput != null)
                {
                    calculationEnabled = true;
                }
            }
            catch (Exception err)
            {
                DialogResult dres = MessageBox.Show(err.Message);
                ResetState();
            }
        }

        /// <summary>
        /// Raised back on the UI thread while ShowDialog runs its message loop. If the dialog is
        /// not yet visible, nothing happens here and the Shown handler in StartAnalysis closes it
        /// instead.
        /// </summary>
        private void OnCalculationCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (tipsDialog != null)
            {
                if (tipsDialog.Visible)
                    tipsDialog.Close();
            }
        }

        /// <summary>
        /// Order matters: checks first, then the worker, then the blocking dialog, and only after
        /// the dialog closes is calculationEnabled read to decide whether results are refreshed.
        /// </summary>
        private void StartAnalysis()
        {
            try
            {
                // A failed check returns before any worker or dialog exists, leaving
                // calculationEnabled and the previous results untouched.
                bool ok = ValidateCadSetup();
                if (!ok)
                    return;
                ok = InitializeCadView();
                if (!ok)
                    return;
                // Cleared before the worker starts so a true left over from an earlier run cannot
                // let a failed run refresh results.
                calculationEnabled = false;
                // A fresh dialog per run; RefreshCadView also uses this field, so it needs a
                // dialog created here first.
                tipsDialog = new FrmTips();
                BackgroundWorker worker = new BackgroundWorker();
                worker.WorkerReportsProgress = false;
                worker.WorkerSupportsCancellation = false;
                worker.DoWork += new DoWorkEventHandler(CalculateInBackground);
                worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnCalculationCompleted);
                // The worker is new, so it is not busy and the run starts here, before the dialog
                // is shown.
                if (!worker.IsBusy)
                    worker.RunWorkerAsync();
                // OnCalculationCompleted closes the dialog once it is visible; if the worker ends
                // before the dialog is shown, the dialog closes itself as soon as it appears.
                tipsDialog.Shown += (s, e) => { if (!worker.IsBusy) tipsDialog.Close(); };
                // Blocks this method, not the message loop, so the completed event can still reach
                // OnCalculationCompleted.
                DialogResult dres = tipsDialog.ShowDialog();
                // Reached only after the dialog has closed. calculationEnabled was set on the
                // worker thread and is true only when the analysis returned a non-null result
                // without throwing.
                if (!calculationEnabled)
                    return;
                // RefreshResults' success flag is passed to ShowResultsTab, which decides what to
                // show.
                ok = RefreshResults();
                ShowResultsTab(ok);
            }
            catch (Exception err)
            {
                // An error in the checks, the dialog or the refresh shows its message and resets
                // the form state.
                DialogResult dres = MessageBox.Show(err.Message);
                ResetState();
            }
        }

        /// <summary>
        /// Checks the drawing, validates the CAD input, runs RunCalculation2 and moves to the
        /// results or parameter tab, with a wait cursor and busy tips dialog meanwhile. tipsDialog
        /// must already exist.
        /// </summary>
        private void RefreshCadView()
        {
            try
            {
                // The nested checks stop the build only when all three counts are below their
                // minimums; for example, too few shapes but enough walls lets the run go on.
                if (cadControl1.Shapes.Count < PSPMInput.minVertrices)
                {
                    if (cadControl1.Walls.Count < PSPMInput.minWall)
                    {
                        if (cadControl1.Lines.Count < PSPMInput.minLines)
                        {
                            DialogResult dres = MessageBox.Show("Try again without deleting vertices or walls!", "Critical Build Error",
                              MessageBoxButtons.OK,
                              MessageBoxIcon.Error);
                            ResetState();
                            return;
                        }
                    }
                }
                // Switching to the arrow tool ends any drawing operation in progress before
                // validation.
                cadControl1.CurrentTool = CurrentTool.Arrow;
                this.Cursor = Cursors.WaitCursor;
                tipsDialog.BusyMessage();

                DateTime t0 = DateTime.Now;
                // A failed validation restores the cursor and closes the dialog without a message
                // box.
                if (!cadControl1.ValidateInput())
                {
                    this.Cursor = Cursors.Arrow;
                    tipsDialog.Close();
                    return;
                }
                // t0 to t1 spans ValidateInput only; t0 is then restarted so the second span
                // covers the calculation alone.
                DateTime t1 = DateTime.Now;
                TimeSpan elapsedSpan1 = t1.Subtract(t0);
                int rounded1 = NameTranslator.MilliSecondsRounded(ref elapsedSpan1);
                string elapsedTime1 = NameTranslator.TextWithMilliseconds(ref rounded1);
                t0 = DateTime.Now;

                // The enum values are used as tab indices, so MenuInput order must match the tab
                // order in mainTabs.
                if (RunCalculation2())
                {
                    mainTabs.SelectedIndex = (int)PSPMOutput.MenuInput.RESULTS;
                }
                else
                {
                    mainTabs.SelectedIndex = (int)PSPMOutput.MenuInput.PARAMETER;
                }
                DateTime t2 = DateTime.Now;
                TimeSpan elapsedSpan2 = t2.Subtract(t0);
                int rounded2 = NameTranslator.MilliSecondsRounded(ref elapsedSpan2);
                string elapsedTime2 = NameTranslator.TextWithMilliseconds(ref rounded2);

                this.Cursor = Cursors.Arrow;
                tipsDialog.Close();
            }
            catch (Exception err)
            {
                // Cursor and dialog are restored before the message box, so the error is not shown
                // behind a busy dialog.
                this.Cursor = Cursors.Arrow;
                tipsDialog.Close();
                DialogResult dres = MessageBox.Show(err.Message, NameTranslator.OBInfo[1161],
                  MessageBoxButtons.OK,
                  MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The toolbar-style handlers from here on mostly forward to shared actions that the
        /// Menu-named handlers below also call, so changing an action changes both routes.
        /// </summary>
        private void OnNewDrawingClick(object sender, System.EventArgs e)
        {
            NewProject();
        }

        private void OnOpenDrawingClick(object sender, System.EventArgs e)
        {
            OpenFile();
        }

        private void OnSaveDrawingClick(object sender, System.EventArgs e)
        {
            SaveFile();
        }

        private void OnPrintClick(object sender, System.EventArgs e)
        {
            PrintDrawing();
        }

        private void OnUndoClick(object sender, System.EventArgs e)
        {
            UndoOperation();
        }

        private void OnRedoClick(object sender, System.EventArgs e)
        {
            RedoOperation();
        }

        private void OnCutClick(object sender, System.EventArgs e)
        {
            CutSelection();
        }

        private void OnCopyClick(object sender, System.EventArgs e)
        {
            CopySelection();
        }

        private void OnPasteClick(object sender, System.EventArgs e)
        {
            PasteSelection();
        }

        private void OnDeleteClick(object sender, System.EventArgs e)
        {
            DeleteSelection();
        }

        private void OnZoomInClick(object sender, System.EventArgs e)
        {
            ZoomIn();
        }

        private void OnZoomOutClick(object sender, System.EventArgs e)
        {
            ZoomOut();
        }

        private void OnZoomExtentsClick(object sender, System.EventArgs e)
        {
            ZoomExtents();
        }

        private void OnPanClick(object sender, System.EventArgs e)
        {
            MoveCanvas();
        }

        private void OnSnapToggleClick(object sender, System.EventArgs e)
        {
            ToggleSnap();
        }

        private void OnGridToggleClick(object sender, System.EventArgs e)
        {
            // Toggles, unlike OnGridVisibleChanged, which always sets the grid on.
            cadControl1.ShowGrid = !cadControl1.ShowGrid;
        }

        private void OnGridVisibleChanged(object sender, System.EventArgs e)
        {
            // Sets rather than toggles, so every firing of this event leaves the grid shown
            // whatever its previous state.
            cadControl1.ShowGrid = true;
        }

        private void OnRefreshViewClick(object sender, System.EventArgs e)
        {
            cadControl1.Refresh();
        }

        private void OnAnalyzeClick(object sender, System.EventArgs e)
        {
            StartAnalysis();
        }

        private void OnMaterialsClick(object sender, System.EventArgs e)
        {
            // Forwards to the menu handler so both routes open the same shared form instance.
            OnMaterialMenuClick(sender, e);
        }

        private void OnResistanceFactorsClick(object sender, System.EventArgs e)
        {
            OnResistanceFactorsMenuClick(sender, e);
        }

        private void OnReportClick(object sender, System.EventArgs e)
        {
            OnReportMenuClick(sender, e);
        }

        private void OnNewDrawingMenuClick(object sender, System.EventArgs e)
        {
            NewProject();
        }

        private void OnOpenDrawingMenuClick(object sender, System.EventArgs e)
        {
            OpenFile();
        }

        private void OnSaveDrawingMenuClick(object sender, System.EventArgs e)
        {
            SaveFile();
        }

        private void OnPrintMenuClick(object sender, System.EventArgs e)
        {
            PrintDrawing();
        }

        private void OnUndoMenuClick(object sender, System.EventArgs e)
        {
            UndoOperation();
        }

        private void OnRedoMenuClick(object sender, System.EventArgs e)
        {
            RedoOperation();
        }

        private void OnCutMenuClick(object sender, System.EventArgs e)
        {
            CutSelection();
        }

        private void OnCopyMenuClick(object sender, System.EventArgs e)
        {
            CopySelection();
        }

        private void OnPasteMenuClick(object sender, System.EventArgs e)
        {
            PasteSelection();
        }

        private void OnResistanceFactorsMenuClick(object sender, System.EventArgs e)
        {
            // Shows the shared form modally; the dialog result is not used here, so any effect
            // comes from the form itself.
            DialogResult dres = resistanceFactorsForm.ShowDialog();
        }

        private void OnMaterialMenuClick(object sender, System.EventArgs e)
        {
            DialogResult dres = materialForm.ShowDialog();
        }

        private void OnLoadsMenuClick(object sender, System.EventArgs e)
        {
            DialogResult dres = loadsForm.ShowDialog();
        }

        /// <summary>
        /// Returns the distinct row indices of the selected cells, in first-seen order, not cell
        /// values. Cells in rows 3, 3 and 5 give [3, 5]; an empty selection gives an empty list.
        /// </summary>
        private List<int> CollectDistinctCellValues()
        {
            List<int> erroredRows = new List<int>();
            foreach (DataGridViewCell errored_cell in cellGrid.SelectedCells)
            {
                // Contains is a linear scan, so the cost grows with the square of the selection
                // size.
                if (!erroredRows.Contains(errored_cell.RowIndex))
                    erroredRows.Add(errored_cell.RowIndex);
            }
            return erroredRows;
        }

        private void OnExportResultsClick(object sender, System.EventArgs e)
        {
            try
            {
                exportDialog.Title = NameTranslator.OBInfo[5475];
                // Cancelling the file dialog does nothing and leaves the cursor unchanged.
                if (exportDialog.ShowDialog() == DialogResult.OK)
                {
                    string file = exportDialog.FileName;
                    this.Cursor = Cursors.WaitCursor;
                    // A false return means the export did not finish. The success message is shown
                    // only on true, and the cursor is reset on every path.
                    if (ExportResultsWorkbook(file))
                    {
                        // The cursor is reset before the message box so it does not stay as a wait
                        // cursor while the box is open.
                        Cursor = Cursors.Arrow;
                        DialogResult dres = MessageBox.Show(NameTranslator.OBInfo[5608], NameTranslator.OBInfo[5657],
                          MessageBoxButtons.OK,
                          MessageBoxIcon.Information);
                    }
                    else
                    {
                        Cursor = Cursors.Arrow;
                    }
                }
            }
            catch (Exception err)
            {
                // Any exception, including one from the file dialog, restores the cursor and shows
                // the error text.
                Cursor = Cursors.Arrow;
                DialogResult dres = MessageBox.Show(err.Message, NameTranslator.OBInfo[1161],
                  MessageBoxButtons.OK,
                  MessageBoxIcon.Error);
            }
        }

        private void OnExportDrawingTablesClick(object sender, System.EventArgs e)
        {
            try
            {
                // Uses the same title and file dialog as the results export, so the last chosen
                // path carries over between the two.
                exportDialog.Title = NameTranslator.OBInfo[5475];
                if (exportDialog.ShowDialog() == DialogResult.OK)
                {
                    string file = exportDialog.FileName;
                    this.Cursor = Cursors.WaitCursor;
                    // Unlike the results export, there is no success flag. Any return counts as
                    // success, and only an exception shows the error box.
                    ExportDrawingTables(file);
                    Cursor = Cursors.Arrow;
                    DialogResult dres = MessageBox.Show(NameTranslator.OBInfo[5608], NameTranslator.OBInfo[5657],
                      MessageBoxButtons.OK,
                      MessageBoxIcon.Information);
                }
            }
            catch (Exception err)
            {
                this.Cursor = Cursors.Arrow;
                DialogResult dres = MessageBox.Show(err.Message, NameTranslator.OBInfo[1161],
                  MessageBoxButtons.OK,
                  MessageBoxIcon.Error);
            }
        }

        private void OnMaterialToolClick(object sender, System.EventArgs e)
        {
            // Same action as OnMaterialMenuClick, showing the shared material form.
            DialogResult dres = materialForm.ShowDialog();
        }
    }
}
