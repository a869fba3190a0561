/*
 * Event handlers and helpers for the main form. Picking an entry in the unit drop-down applies one
 * unit system to both CAD controls and copies the entry's text onto the drop-down button.
 * InitializeCommandMenu keeps a map from each unit system to that same entry text. The mouse
 * handler shows the cursor position in the status bar in cadControl2's units. ConfirmExit decides
 * whether the form may close, and BuildLoadResultTable turns the calculation output into a
 * DataTable for the documentation report.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using EvvaViadll;//EvvaVia API
using EvvaViadll.UI;//EvvaVia 控件API
using System.Data;
using ZedGraph;
using PSPMCalc;

namespace EvvaVia
{
    //系统主窗口类
    public partial class FrmMain : System.Windows.Forms.Form
    {
        private void ShowCursorCoordinates(object sender, MouseEventArgs e)
        {
            // The mouse position is in cadControl2's client space, so it is converted through
            // UnitTrans into cadControl2's unit system before display.
            MapPoint mp = CADapp.UnitTrans(cadControl2, e.Location);
            // The pattern groups thousands and keeps at most two decimals, so a rounded 12345.678
            // would show as "12,345.68".
            statusLabel.Text = String.Format("( {0:#,###.##} , {1:#,###.##} )", RoundNumber(mp.X), RoundNumber(mp.Y));
        }

        /// <summary>
        /// Nothing happens when the mouse leaves the control, so the status label keeps the last
        /// coordinates shown.
        /// </summary>
        private void OnCadMouseLeave(object sender, EventArgs e)
        {
        }

        private void InitializeCommandMenu()
        {
            // Clearing first means each call rebuilds the map instead of adding to entries left
            // from an earlier call.
            this.commandMenuMap.Clear();
            this.commandMenuMap.Add(UnitSystem.MM_KN, this.textToolItem.Text);
            this.commandMenuMap.Add(UnitSystem.M_KN, this.dimensionToolItem.Text);
            this.commandMenuMap.Add(UnitSystem.M_N, this.polylineToolItem.Text);
            this.commandMenuMap.Add(UnitSystem.M_LbF, this.rectangleToolItem.Text);
            this.commandMenuMap.Add(UnitSystem.Ft_LbF, this.lineToolItem.Text);
            this.commandMenuMap.Add(UnitSystem.Ft_kip, this.arcToolItem.Text);
            this.commandMenuMap.Add(UnitSystem.In_LbF, this.selectToolItem.Text);
            this.commandMenuMap.Add(UnitSystem.In_N, this.moveToolItem.Text);
            // UnitSystem.None has no menu item, so it maps to the fixed text "None".
            this.commandMenuMap.Add(UnitSystem.None, "None");
        }

        /// <summary>
        /// Each unit-item handler sets the same system on both CAD controls, so the two views keep
        /// working in one unit system.
        /// </summary>
        private void SelectToolClick(object sender, EventArgs e)
        {
            CADapp.SetUnitSys(cadControl1, UnitSystem.In_LbF);
            CADapp.SetUnitSys(cadControl2, UnitSystem.In_LbF);
            // The button shows the same text that InitializeCommandMenu stores for In_LbF, so the
            // button and the map agree.
            toolDropDownButton.Text = selectToolItem.Text;
        }

        private void MoveToolClick(object sender, EventArgs e)
        {
            CADapp.SetUnitSys(cadControl1, UnitSystem.In_N);
            CADapp.SetUnitSys(cadControl2, UnitSystem.In_N);
            toolDropDownButton.Text = moveToolItem.Text;
        }

        private void LineToolClick(object sender, EventArgs e)
        {
            CADapp.SetUnitSys(cadControl1, UnitSystem.Ft_LbF);
            CADapp.SetUnitSys(cadControl2, UnitSystem.Ft_LbF);
            toolDropDownButton.Text = lineToolItem.Text;
        }

        private void ArcToolClick(object sender, EventArgs e)
        {
            CADapp.SetUnitSys(cadControl1, UnitSystem.Ft_kip);
            CADapp.SetUnitSys(cadControl2, UnitSystem.Ft_kip);
            toolDropDownButton.Text = arcToolItem.Text;
        }

        private void PolylineToolClick(object sender, EventArgs e)
        {
            CADapp.SetUnitSys(cadControl1, UnitSystem.M_N);
            CADapp.SetUnitSys(cadControl2, UnitSystem.M_N);
            toolDropDownButton.Text = polylineToolItem.Text;
        }

        private void RectangleToolClick(object sender, EventArgs e)
        {
            CADapp.SetUnitSys(cadControl1, UnitSystem.M_LbF);
            CADapp.SetUnitSys(cadControl2, UnitSystem.M_LbF);
            toolDropDownButton.Text = rectangleToolItem.Text;
        }

        private void TextToolClick(object sender, EventArgs e)
        {
            CADapp.SetUnitSys(cadControl1, UnitSystem.MM_KN);
            CADapp.SetUnitSys(cadControl2, UnitSystem.MM_KN);
            toolDropDownButton.Text = textToolItem.Text;
        }

        private void DimensionToolClick(object sender, EventArgs e)
        {
            CADapp.SetUnitSys(cadControl1, UnitSystem.M_KN);
            CADapp.SetUnitSys(cadControl2, UnitSystem.M_KN);
            toolDropDownButton.Text = dimensionToolItem.Text;
        }

        private void OnToolShortcutKeyDown(object sender, KeyEventArgs e)
        {
            // F3 switches only cadControl1 to the Help tool. Other keys are ignored.
            if (e.KeyCode == Keys.F3)
            {
                cadControl1.SetCurrentTool(CurrentTool.Help);
            }
        }

        /// <summary>
        /// Returns false when the user picks Cancel, or Yes and the save is cancelled or fails.
        /// Yes returns true once saved. No returns true without saving. When confirmExit is false,
        /// no prompt is shown and the method returns true.
        /// </summary>
        private bool ConfirmExit()
        {
            //如果数据已经修改，则提示保存修改或退出
            if (confirmExit)
            {
                DialogResult result = MessageBox.Show("数据已经被修改，是否保存?", "保存对话框", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Information);
                if (result == DialogResult.Cancel)
                {
                    // Cancel keeps the form open and skips the save.
                    return false;
                }
                else if (result == DialogResult.Yes)
                {
                    //保存操作
                    SaveFile();
                    // A cancelled or failed save leaves confirmExit set.
                    return !confirmExit;
                }
            }
            // Reached when the user picks No, or when confirmExit is false and no prompt was
            // shown.
            return true;
        }

        //DataTable for Documentation Report Out
        private DataTable BuildLoadResultTable()
        {
            // Any exception while building the table makes the method return null, so callers must
            // handle a null table.
            try
            {
                //Initialize DataTable Structure
                DataTable Dt = new DataTable();
                // Columns added by name alone get the default string type, so every value stored
                // below is kept as text.
                DataColumn c0 = Dt.Columns.Add("轴力Pu");
                DataColumn c1 = Dt.Columns.Add("弯矩Mu");
                DataColumn c2 = Dt.Columns.Add("计算标志");
                DataColumn c3 = Dt.Columns.Add("名义弯矩Mn");
                DataColumn c4 = Dt.Columns.Add("弯矩比");
                DataColumn c5 = Dt.Columns.Add("轴弯比");
                //End Initialize DataTable

                //Process Data
                if (Output != null)
                {
                    // The same index reads loads and loadResults, so loadResults needs at least as
                    // many entries as loads. A shorter list throws, and the catch turns that into
                    // null.
                    for (int cnt = Output.loads.Count, ii = 0; ii < cnt; ii++)
                    {
                        DataRow r = Dt.NewRow();
                        r[0] = Output.loads[ii].Pu;
                        r[1] = Output.loads[ii].Mu;
                        r[2] = Output.loadResults[ii].status;
                        r[3] = Output.loadResults[ii].result.moment.mx.ToString();
                        // Stores nominal moment divided by the applied moment. For example, mx =
                        // 150 and Mu = 100 give 1.5.
                        r[4] = Output.loadResults[ii].result.moment.mx / Output.loads[ii].Mu;
                        r[5] = Output.loadResults[ii].cdRatio;
                        Dt.Rows.Add(r);
                    }
                }
                else
                {
                    // With no output, one blank row is added so the report still gets a table with
                    // one row.
                    Dt.Rows.Add(Dt.NewRow());
                }//if
                //End Process Data
                return Dt;
            }//try
            //return null if exceptions happen in data reconstruct
            catch
            {
                // Every column and row built before the failure is dropped.
                return null;
            }
        }
    }
}
