/*
 * Builds report tables for the form and handles tab switching and new-project resets. The table
 * helpers put a row of column names at the top of the data, so the header travels as an ordinary
 * first row, and PrepareReportBarData uses the same layout for bars taken from cadControl2's
 * shapes. Tab changes and NewProject share the isCalculated and Output state: entering tab 1 after
 * a calculation resets it and sends the user back to tab 0, while NewProject hides the child
 * forms, gives them fresh inputs and clears the flags.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;

namespace EvvaVia
{
    public partial class FrmMain : Form
    {
        /// <summary>
        /// Changes the passed table in place and returns the same instance, with a row holding each
        /// column name (passed through ReplaceWSWithString) inserted at index 0. A null table
        /// throws here, unlike GetDtWithColumnHeaderN.
        /// </summary>
        public DataTable GetDtWithColumnHeader(DataTable old)
        {
            DataRow row = old.NewRow();
            int i = 0;
            foreach (DataColumn column in old.Columns)
            {
                row[i++] = EvvaViadll.Common.Command.ReplaceWSWithString(column.ColumnName);
            }
            old.Rows.InsertAt(row, 0);
            return old;
        }

        /// <summary>
        /// Leaves the source table untouched and builds a copy whose first row is the converted
        /// column names, followed by every source row in order; null input returns null.
        /// </summary>
        public DataTable GetDtWithColumnHeaderN(DataTable old)
        {
            if (old == null)
                return null;
            DataTable back = new DataTable();
            foreach (DataColumn column in old.Columns)
            {
                // Columns.Add with only a name creates a string column, so every column of the
                // copy is typed as string whatever the source column type was.
                back.Columns.Add(column.ColumnName);
            }
            DataRow row = back.NewRow();
            int i = 0;
            foreach (DataColumn column in old.Columns)
            {
                row[i++] = EvvaViadll.Common.Command.ReplaceWSWithString(column.ColumnName);
            }
            back.Rows.Add(row);
            foreach (DataRow item in old.Rows)
            {
                // ItemArray copies values by position, which lines up because back has the same
                // column count and order as old.
                back.Rows.Add(item.ItemArray);
            }
            return back;
        }

        /// <summary>
        /// Returns a five-column table whose first row repeats the column names, then one row per
        /// bar with its name, mapped origin coordinates, area and diameter.
        /// </summary>
        public DataTable PrepareReportBarData()
        {
            DataTable tbBar = new DataTable();
            DataColumn dcName = tbBar.Columns.Add("BarName");
            DataColumn dcBarX = tbBar.Columns.Add("OrgX");
            DataColumn dcBarY = tbBar.Columns.Add("OrgY");
            DataColumn dcLocation = tbBar.Columns.Add("Location");
            DataColumn dcBarPoint = tbBar.Columns.Add("BarPoint");
            
            DataRow dr = tbBar.NewRow();
            dr[0] = tbBar.Columns[0].ColumnName;
            dr[1] = tbBar.Columns[1].ColumnName;
            dr[2] = tbBar.Columns[2].ColumnName;
            dr[3] = tbBar.Columns[3].ColumnName;
            dr[4] = tbBar.Columns[4].ColumnName;
            tbBar.Rows.Add(dr);

            List<EvvaViadll.Shape.CadSingleBar> lst = new List<EvvaViadll.Shape.CadSingleBar>();
            foreach (EvvaViadll.Shape.CadShape shape in cadControl2.PlotCtrl.DrawCommand.ListShapes)
            {
                if (shape is EvvaViadll.Shape.CadSingleBar)
                    lst.Add(shape as EvvaViadll.Shape.CadSingleBar);
            }
            // With no bars drawn, a clone of the SingleBar held by DrawCommand is reported
            // instead, so the table always has at least one data row after the header.
            if (lst.Count < 1)
            {
                lst.Add(((EvvaViadll.Shape.CadSingleBar)cadControl2.PlotCtrl.DrawCommand.SingleBar.Clone()));
            }
            foreach (EvvaViadll.Shape.CadSingleBar bar in lst)
            {
                dr = tbBar.NewRow();
                {
                    dr[0] = bar.NameSeq;
                    PointF center = bar.Center;
                    // The bar center goes through MapCtrl.TransPoint, and the resulting OrgX and
                    // OrgY are stored as text in the next two columns.
                    EvvaViadll.MapPoint mp = cadControl2.PlotCtrl.MapCtrl.TransPoint(center);
                    var dOrgX = mp.OrgX;
                    
                    dr[1] = dOrgX.ToString();
                    var dOrgY = mp.OrgY;
                    dr[2] = dOrgY.ToString();
                    double factor = cadControl2.PlotCtrl.ModelUnitsPerPixel;
                    RectangleF bounds = bar.Bounds;
                    // Area of a circle from the bounds width as diameter, scaled by ModelUnitsPerPixel:
                    // factor 1, width 20 gives radius 10 and about 314.16.
                    var dBarArea = RoundNumber(Math.Pow(factor * bounds.Width / 2.0, 2.0) * Math.PI);
                    // The diameter is taken from the bar as it stands, without the
                    // ModelUnitsPerPixel factor applied to the area.
                    var dBarDiameter = RoundNumber(bar.Diameter);
                    // The column headed Location receives the area and BarPoint receives the
                    // diameter.
                    dr[3] = dBarArea;
                    dr[4] = dBarDiameter;
                }
                tbBar.Rows.Add(dr);
            }

            return tbBar;
        }

        /// <summary>
        /// Toggles the status labels by tab: tab 0 shows them, while tab 1 hides them along with
        /// the property grid and checks for an earlier calculation.
        /// </summary>
        private void MainTabSelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.mainTabs.SelectedIndex == 0)
            {
                // Tab 0 is refused while there is no property grid and drawing is disabled;
                // setting SelectedIndex to 1 raises this handler again for tab 1 before the
                // message appears, and the checks below then also take the tab 1 branch.
                if (this.cadControl2.PropertyGridControl == null && !isDrawingEnabled)
                {
                    this.mainTabs.SelectedIndex = 1;
                    DialogResult r = MessageBox.Show("OpenResISettingsForm", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            if (this.mainTabs.SelectedIndex == 0)
            {
                this.mainStatusLabel.Visible = true;
                this.statusLabel.Visible = true;
                return;
            }
            if (this.mainTabs.SelectedIndex == 1)
            {
                this.mainStatusLabel.Visible = false;
                this.statusLabel.Visible = false;
                // The tab 0 check above sends the user here when PropertyGridControl is null.
                if (this.cadControl2.PropertyGridControl != null)
                    this.cadControl2.PropertyGridControl.Visible = false;
                ShowPspmWarning();
            }
        }

        /// <summary>
        /// Acts only when Output exists and isCalculated is set: calls ResetState, informs the
        /// user, clears isCalculated and returns to tab 0, which raises MainTabSelectedIndexChanged
        /// again and shows the status labels.
        /// </summary>
        void ShowPspmWarning()
        {
            if(Output!=null)
            {
                if(isCalculated)
                {
                    ResetState();
                    DialogResult r = MessageBox.Show("InputReChanged", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    isCalculated = false;
                    this.mainTabs.SelectedIndex = 0;
                }
            }    
        }

        /// <summary>
        /// Hides the five child forms instead of closing them, so NewProject can reuse the same
        /// instances and assign them new inputs, then calls ResetState.
        /// </summary>
        void CloseChildForms()
        {
            this.resistanceFactorsForm.Hide();
            this.materialForm.Hide();
            this.loadsForm.Hide();
            this.strandForm.Hide();
            this.slendernessForm.Hide();
            ResetState();
        }

        /// <summary>
        /// Starts a new project unless ConfirmExit returns false; any exception is shown in a
        /// warning box instead of propagating.
        /// </summary>
        void NewProject()
        {
            try
            {
                // Switching to tab 0 first runs MainTabSelectedIndexChanged before the
                // confirmation prompt.
                if(mainTabs.SelectedIndex != 0)
                {
                    this.mainTabs.SelectedIndex = 0;
                }
                if (!ConfirmExit())
                {
                    return;
                }
                CloseChildForms();
                // A new project starts from a new drawing, empty inputs and no loads.
                this.cadControl1.SetPlotParameter(this, "CheckRes");
                this.materialForm.InputMaterial = new InputMaterial(0, 0, 0, 0);
                this.strandForm.InputStrand = new InputStrand();
                this.resistanceFactorsForm.InputResistanceFactors = new InputResistanceFactors(string.Empty, PSPMCalc.Analyze.phiTensionConcrete(), PSPMCalc.Analyze.phiCompSteel(), PSPMCalc.Analyze.phiCutoff(string.Empty));
                this.slendernessForm.Input = new InputSlenderness();
                // Clear empties the list loadsForm already holds rather than replacing it, and
                // RefreshByCriteria is then called on that form.
                this.loadsForm.Loads.Clear();
                this.loadsForm.RefreshByCriteria();
                        // The drop-down text changes only when the current unit system has an
                        // entry in commandMenuMap; otherwise it keeps its previous text.
                        if (commandMenuMap.ContainsKey(cadControl1.PlotCtrl.DrawCommand.UnitSystem))
                        {
                            this.toolDropDownButton.Text = commandMenuMap[cadControl1.PlotCtrl.DrawCommand.UnitSystem];
                        }
                confirmExit = false;
                // With isCalculated cleared, ShowPspmWarning does nothing until a new calculation
                // sets it again.
                isCalculated = false;
                // No file is open now, so the next SaveFile asks for a name.
                this.Text = "Untitled";
                RefreshState();
            }
            catch (Exception ex)
            {
                DialogResult dResult = MessageBox.Show(ex.Message, StringTable.GetString("PIDX1"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
