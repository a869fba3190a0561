/*
 * Turns toolbar and menu events into commands on two canvases: cadControl1, the editable drawing
 * on the first tab, and cadControl2, shown on the other tabs. The event handlers at the end
 * forward to private command methods. Zoom, select, pan and redraw act on whichever canvas the
 * selected tab shows, while drawing, undo/redo, delete and clipboard commands act on cadControl1
 * only. The file commands share the window title, which holds the current file path, and they
 * clear the confirmExit flag after each successful open or save. Copy, cut and paste share the
 * copiedShapes list, and file and print errors end in a warning message box.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using EvvaViadll;
using EvvaViadll.Shape;
using EvvaViadll.UI;
using PIGEO;
using System.Data;

using ZedGraph;

namespace EvvaVia
{
    public partial class FrmMain : Form
    {
        #region 事件-文件操作相关

        private void OpenFile()
        {
            try
            {
                // Opening always switches to the first tab, so the loaded file appears on
                // cadControl1.
                if (mainTabs.SelectedIndex != 0)
                {
                    mainTabs.SelectedIndex = 0;
                }

                // If ConfirmExit returns false, the open is abandoned before the file dialog is
                // shown.
                if (!ConfirmExit())
                    return;

                openProjectDialog.Filter = StringTable.GetString("PIDX126");
                if (openProjectDialog.ShowDialog() == DialogResult.OK)
                {
                    // Child forms are closed only after a file is picked, so cancelling the dialog
                    // leaves them open.
                    CloseChildForms();
                    string cFName = openProjectDialog.FileName;
                    cadControl1.OpenFile(cFName);
                    // If the loaded unit system has no entry in commandMenuMap, the units
                    // drop-down keeps its previous text.
                    if (commandMenuMap.ContainsKey(cadControl1.UnitSystem))
                    {
                        toolDropDownButton.Text = commandMenuMap[cadControl1.UnitSystem];
                    }
                    isDrawingEnabled = true;
                    confirmExit = false;
                    // The title now holds the full path, and SaveFile later reuses it as the save
                    // target.
                    this.Text = cFName;
                    RefreshState();
                }
            }
            catch (Exception ex)
            {
                // After a failed open the title no longer names a path, so SaveFile will ask for a
                // file name unless a file called Untitled exists.
                this.Text = "Untitled";
                DialogResult dResult = MessageBox.Show(ex.Message, StringTable.GetString("PIDX1"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void SaveFile()
        {
            try
            {
                // The title is used as the target only if it is non-empty and names an existing
                // file. For example, "Untitled" with no such file on disk makes SaveFile show the
                // dialog instead.
                bool bUseCurrentFile = true;
                if (string.IsNullOrEmpty(this.Text))
                {
                    bUseCurrentFile = false;
                }
                else if (!File.Exists(this.Text))
                {
                    bUseCurrentFile = false;
                }

                string cFName = "";
                if (bUseCurrentFile)
                {
                    cFName = this.Text;
                }
                else
                {
                    exportDialog.Filter = StringTable.GetString("PIDX126");
                    if (exportDialog.ShowDialog() == DialogResult.OK)
                    {
                        cFName = exportDialog.FileName;
                    }
                }

                // cFName stays empty when the dialog is cancelled, so nothing is written and
                // confirmExit keeps its value.
                if (!string.IsNullOrEmpty(cFName))
                {
                    // SaveInputs runs before the canvas writes the file, in the same order
                    // SaveFileAs uses.
                    SaveInputs();
                    cadControl1.SaveFile(cFName);
                    this.Text = cFName;
                    confirmExit = false;
                }
            }
            catch (Exception ex)
            {
                DialogResult dResult = MessageBox.Show(ex.Message, StringTable.GetString("PIDX1"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Unlike SaveFile, this always asks for a path even when the title names an existing file.
        /// On cancel nothing changes.
        /// </summary>
        private void SaveFileAs()
        {
            try
            {
                exportDialog.Filter = StringTable.GetString("PIDX126");
                if (exportDialog.ShowDialog() == DialogResult.OK)
                {
                    string cFName = exportDialog.FileName;
                    SaveInputs();
                    cadControl1.SaveFile(cFName);
                    this.Text = cFName;
                    confirmExit = false;
                }
            }
            catch (Exception ex)
            {
                DialogResult dResult = MessageBox.Show(ex.Message, StringTable.GetString("PIDX1"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #endregion

        #region 打印
        private void PrintDrawing()
        {
            try
            {
                // loadNames is cleared first so header lines from earlier prints don't pile up.
                // Four lines are then added in a fixed order.
                loadNames.Clear();
                string cFName = this.Text;
                string cTitle = "Untitled";
                if (File.Exists(cFName))
                {
                    FileInfo fileInfo = new FileInfo(cFName);
                    // The title is the file name without its extension. For example, Name
                    // "level1.evv" with Extension ".evv" gives Substring(0, 10 - 4) = "level1".
                    cTitle = fileInfo.Name.Substring(0, fileInfo.Name.Length - fileInfo.Extension.Length);
                }
                loadNames.Add("Floor plan");
                loadNames.Add(string.Concat("Units: ", toolDropDownButton.Text));
                loadNames.Add(string.Concat("Date: ", DateTime.Now.ToString()));
                loadNames.Add(string.Concat("Drawing: ", cTitle));

                // Only cadControl1 is bracketed by BeginPrint and EndPrint; printing cadControl2
                // from another tab uses no such bracketing.
                if (mainTabs.SelectedIndex == 0)
                {
                    cadControl1.BeginPrint();
                    this.printer.PrintCanvas(cadControl1, loadNames);
                    cadControl1.EndPrint();
                }
                else
                {
                    this.printer.PrintCanvas(cadControl2, loadNames);
                }
            }
            catch (Exception ex)
            {
                // EndPrint is still called so the canvas leaves print mode.
                cadControl1.EndPrint();
                DialogResult dResult = MessageBox.Show(ex.Message, StringTable.GetString("PIDX1"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region 工具栏-缩放-放大
        /// <summary>
        /// Each view command follows this pattern: tab index 0 goes to cadControl1, and any other
        /// index goes to cadControl2.
        /// </summary>
        private void ZoomIn()
        {
            if (mainTabs.SelectedIndex == 0)
            {
                cadControl1.ZoomIn();
                return;
            }
            cadControl2.ZoomIn();
        }
        #endregion

        #region 工具栏-缩放-缩小
        private void ZoomOut()
        {
            if (mainTabs.SelectedIndex == 0)
            {
                cadControl1.ZoomOut();
                return;
            }
            cadControl2.ZoomOut();
        }
        #endregion

        private void ZoomExtents()
        {
            if (mainTabs.SelectedIndex == 0)
            {
                cadControl1.ZoomExtents();
                return;
            }
            cadControl2.ZoomExtents();
        }

        private void ZoomPrevious()
        {
            if (mainTabs.SelectedIndex == 0)
            {
                cadControl1.ZoomPrevious();
                return;
            }
            cadControl2.ZoomPrevious();
        }

        #region 工具栏-编辑-选择模式
        private void SelectionMode()
        {
            if (mainTabs.SelectedIndex == 0)
            {
                cadControl1.CurrentTool = CurrentTool.Select;
                return;
            }
            cadControl2.CurrentTool = CurrentTool.Select;
        }
        #endregion

        #region 工具栏-缩放-移动画布
        private void MoveCanvas()
        {
            if (mainTabs.SelectedIndex == 0)
            {
                cadControl1.CurrentTool = CurrentTool.Pan;
                return;
            }
            cadControl2.CurrentTool = CurrentTool.Pan;
        }
        #endregion

        private void Redraw()
        {
            if (mainTabs.SelectedIndex == 0)
            {
                cadControl1.Redraw();
                return;
            }
            cadControl2.Redraw();
        }

        #region 快捷菜单-结束当前操作事件
        private void FinishCurrentOperation()
        {
            // This clears the current operation on cadControl1 only, whichever tab is shown.
            CadStatus.ClearCurrentState(cadControl1);
        }
        #endregion

        #region 撤消操作事件
        private void UndoOperation()
        {
            // Undo applies to cadControl1 and is followed by RefreshState, as after open, delete
            // and paste.
            EvvaViadll.CadStatus.Undo(cadControl1);
            RefreshState();
        }
        #endregion


        #region 重做操作事件
        private void RedoOperation()
        {
            // Redo mirrors UndoOperation: it acts on cadControl1 and then calls RefreshState.
            EvvaViadll.CadStatus.Redo(cadControl1);
            RefreshState();
        }
        #endregion

        private void DeleteSelection()
        {
            // Removes cadControl1's selected shapes and then calls RefreshState.
            CadStatus.DeleteSelection(cadControl1);
            RefreshState();
        }

        private void CopySelection()
        {
            // Each selected shape is replaced by its Clone() result, and the new list replaces the
            // previous copiedShapes. An empty selection yields an empty list, which clears the
            // clipboard.
            copiedShapes = cadControl1.GetSelection().ConvertAll(s => (CadShape)s.Clone());
        }

        private void CutSelection()
        {
            // Copy must run first, because it reads the current selection that DeleteSelection
            // then removes.
            CopySelection();
            DeleteSelection();
        }

        /// <summary>Adds clones of the copied shapes one grid step away, as one undoable edit.</summary>
        private void PasteSelection()
        {
            // copiedShapes is passed unchanged, so pasting again reuses the same copied list.
            cadControl1.PasteShapes(copiedShapes);
            RefreshState();
        }

        /// <summary>Turns snapping to the grid off and on; the View menu's Snap is checked while it is on.</summary>
        private void ToggleSnap()
        {
            // The setting is read, flipped and written back whole, so the other grid fields are
            // written back as they were read.
            GridSetting grid = CadCreateUtil.GetGridSetting(cadControl1);
            grid.SnapToGrid = !grid.SnapToGrid;
            cadControl1.SetSnapGridSettings(grid);
            snapToGridItem.Checked = grid.SnapToGrid;
        }

        #region 工具栏-绘图-线条
        private void DrawLine()
        {
            // Each drawing command sets the tool to Draw and then picks the shape type. These
            // commands target cadControl1 even when another tab is selected.
            cadControl1.CurrentTool = CurrentTool.Draw;
            cadControl1.CurrentShapeType = ShapeType.Line;
        }
        #endregion

        #region 工具栏-绘图-矩形
        private void DrawRectangle()
        {
            cadControl1.CurrentTool = CurrentTool.Draw;
            cadControl1.CurrentShapeType = ShapeType.Rectangle;
        }
        #endregion

        #region 工具栏-绘图-椭圆
        private void DrawCircle()
        {
            cadControl1.CurrentTool = CurrentTool.Draw;
            cadControl1.CurrentShapeType = ShapeType.Circle;
        }
        #endregion

        #region 工具栏-绘图-圆弧
        private void DrawArc()
        {
            cadControl1.CurrentTool = CurrentTool.Draw;
            cadControl1.CurrentShapeType = ShapeType.Arc;
        }
        #endregion

        #region 工具栏-绘图-圆角矩形
        private void DrawRoundRect()
        {
            cadControl1.CurrentTool = CurrentTool.Draw;
            cadControl1.CurrentShapeType = ShapeType.RoundRect;
        }
        #endregion

        #region 工具栏-绘图-多边形
        private void DrawPolygon()
        {
            cadControl1.CurrentTool = CurrentTool.Draw;
            // The polygon command maps to ShapeType.Polyline, not a separate polygon type.
            cadControl1.CurrentShapeType = ShapeType.Polyline;
        }
        #endregion

        #region 工具栏-柱子形状
        private void DrawPolygonColumn()
        {
            // The column commands follow the same pattern, using the Polyline_Column,
            // Rectangle_Column and Circle_Column shape types.
            cadControl1.CurrentTool = CurrentTool.Draw;
            cadControl1.CurrentShapeType = ShapeType.Polyline_Column;
        }

        private void DrawRectangleColumn()
        {
            cadControl1.CurrentTool = CurrentTool.Draw;
            cadControl1.CurrentShapeType = ShapeType.Rectangle_Column;
        }

        private void DrawCircleColumn()
        {
            cadControl1.CurrentTool = CurrentTool.Draw;
            cadControl1.CurrentShapeType = ShapeType.Circle_Column;
        }
        #endregion

        private void FrmMain_Load(object sender, EventArgs e)
        {
            // Loading the form starts a new project before any file command can run.
            NewProject();
        }

        // 此方法句柄为工具栏和菜单共用；
        private void cmdOpenFile_Event(object sender, EventArgs e)
        {
            OpenFile();
        }

        // 此方法句柄为工具栏和菜单共用；
        private void cmdSaveFile_Event(object sender, EventArgs e)
        {
            SaveFile();
        }

        // 此方法句柄为工具栏和菜单共用；
        private void cmdSaveAs_Event(object sender, EventArgs e)
        {
            SaveFileAs();
        }

        private void cmdPrint_Event(object sender, EventArgs e)
        {
            PrintDrawing();
        }

        private void cmdExit_Event(object sender, EventArgs e)
        {
            // Exit closes this form and then ends the application's message loop with
            // Application.Exit.
            this.Close();
            Application.Exit();
        }

        private void cmdZoomIn_Event(object sender, EventArgs e)
        {
            ZoomIn();
        }

        private void cmdZoomOut_Event(object sender, EventArgs e)
        {
            ZoomOut();
        }

        private void cmdZoomExtents_Event(object sender, EventArgs e)
        {
            ZoomExtents();
        }

        private void cmdZoomPrevious_Event(object sender, EventArgs e)
        {
            ZoomPrevious();
        }

        private void cmdSelection_Event(object sender, EventArgs e)
        {
            SelectionMode();
        }

        private void cmdMoveCanvas_Event(object sender, EventArgs e)
        {
            MoveCanvas();
        }

        private void cmdRedraw_Event(object sender, EventArgs e)
        {
            Redraw();
        }
    }

}
