/*
 * Exercises the window's commands after the section is drawn: the unit item, the diagram dialog,
 * the move and rotate dialog, footprint snapping and the edit menu. Modal dialogs are answered
 * from inside their own Shown or VisibleChanged events, so the click that opens a dialog returns
 * once the event code has pressed OK. Click fills a dialog's text boxes and calls its OK handler
 * directly, and the shared helpers come from AnalysisTests through the static import.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EvvaViadll;
using EvvaViadll.UI;
using Xunit;
using ZedGraph;
using static EvvaVia.Tests.Program.AnalysisTests;

namespace EvvaVia.Tests.Program
{
    public class CommandTests
    {
        [Fact]
        public void UnitItemReachesBothCanvasesAndTheCaption()
        {
            using (FrmMain form = new FrmMain())
            {
                DrawSection(form, true);
                SetInputs(form);
                ((ToolStripMenuItem)Field(form, "runAnalysisItem")).PerformClick();

                ToolStripMenuItem item = (ToolStripMenuItem)Field(form, "dimensionToolItem");
                // The analysis has already run, so the unit change is checked against results that
                // are already on screen.
                item.PerformClick();

                Assert.Equal(UnitSystem.M_KN, form.cadControl1.UnitSystem);
                Assert.Equal(UnitSystem.M_KN, form.cadControl2.UnitSystem);
                Assert.Equal(item.Text, ((ToolStripDropDownButton)Field(form, "toolDropDownButton")).Text);
                // The four analysis curves must still be there after the unit change.
                Assert.Equal(1 + 3, ((ZedGraphControl)Field(form, "chartControl")).GraphPane.CurveList.Count);
            }
        }

        [Fact]
        public void ThreeSlendernessValuesGiveThreeCurves()
        {
            using (FrmMain form = new FrmMain())
            {
                DrawSection(form, true);
                SetInputs(form);
                ((ToolStripMenuItem)Field(form, "runAnalysisItem")).PerformClick();
                Form dialog = (Form)Field(form, "plotDiagramDialog");
                // Shown fires while the dialog is already modal, so this handler fills it in and
                // closes it with OK before the view item's click returns.
                dialog.Shown += (s, e) =>
                {
                    ((TextBox)Field(dialog, "txtStart")).Text = "0";
                    ((TextBox)Field(dialog, "txtU22")).Text = "20";
                    ((TextBox)Field(dialog, "txt_U23")).Text = "2";
                    ((Button)Field(dialog, "btnOK")).PerformClick();
                };

                ((ToolStripMenuItem)Field(form, "viewResultsItem")).PerformClick();

                // The four analysis curves give way to three.
                Assert.Equal(3, ((ZedGraphControl)Field(form, "chartControl")).GraphPane.CurveList.Count);
            }
        }

        [Fact]
        public void MoveAndRotateDialogTransformTheDrawnRectangle()
        {
            using (FrmMain form = new FrmMain())
            {
                // The selection is the last drawn rectangle, 150..250 x 200..400.
                DrawSection(form, false);
                Form dialog = (Form)Field(form, "moveShapesDialog");
                Action answer = null;
                // BeginInvoke posts the answer so it runs once the dialog is visible and its
                // message loop is going. The lambda reads the answer variable only when it fires,
                // so each later assignment replaces the answer that runs.
                dialog.VisibleChanged += (s, e) => { if (dialog.Visible) dialog.BeginInvoke(answer); };

                // Moves by 100 in x and 50 in y, so 150..250 x 200..400 becomes 250..350 x
                // 250..450.
                answer = () => Click(dialog, "OKTrans_Click", "txtDistance1", "100", "txtDistance3", "50", "txtTransCount", "1");
                ((ToolStripButton)Field(form, "moveButton")).PerformClick();
                answer = () => Click(dialog, "OKRotation_Click", "txtDistance7", "0", "txtDistance8", "0", "txtAngle", "90", "txtRotationCount", "1");
                ((ToolStripButton)Field(form, "rotateButton")).PerformClick();

                // Moved to 250..350 x 250..450, then (x, y) -> (-y, x).
                double[] expected = { -250, 250, -250, 350, -450, 350, -450, 250 };
                // The first corner (250, 250) becomes (-250, 250), (350, 250) becomes (-250, 350),
                // and so on round the rectangle; rounding to six places absorbs the sine and
                // cosine error.
                Assert.Equal(expected, form.cadControl1.Shapes[1].GetMapPoint().SelectMany(p => new[] { Math.Round(p.X, 6), Math.Round(p.Y, 6) }));
            }
        }

        [Fact]
        public void FootprintSnapMovesAClickOntoTheCorner()
        {
            using (FrmMain form = new FrmMain())
            {
                DrawSection(form, false);
                // A click 3 px from the corner, more than half a grid step (10) away from it once
                // zoomed out: the grid takes it elsewhere, the footprint snap onto the corner.
                CadControl canvas = form.cadControl1;
                canvas.ZoomOut();
                PointF corner = canvas.MapToScreen(new MapPoint(400, 600));
                // Three px right and three px up on screen, since screen y grows downward.
                MapPoint near = canvas.MapPointToOCS(new PointF((float)Math.Round(corner.X) + 3, (float)Math.Round(corner.Y) - 3));
                Form dialog = (Form)Field(form, "snapSettingsForm");
                dialog.Shown += (s, e) =>
                {
                    ((RadioButton)Field(dialog, "rbtFootprint")).Checked = true;
                    ((Button)Field(dialog, "btnOK")).PerformClick();
                };

                // This first drag happens before the footprint snap is set, so its start point is
                // not the corner.
                Drag(form, canvas, near, new MapPoint(800, 900));
                MapPoint before = canvas.Shapes[2].GetMapPoint()[0];
                ((ToolStripMenuItem)Field(form, "undoItem")).PerformClick();
                ((ToolStripMenuItem)Field(form, "snapSettingsItem")).PerformClick();
                // Undo removed the first try and the settings click switched on the footprint
                // snap, so the same drag now starts on (400, 600) and is again Shapes[2].
                Drag(form, canvas, near, new MapPoint(800, 900));

                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                Assert.NotEqual(400, before.X);
                Assert.Equal(new[] { 400.0, 600.0 }, new[] { canvas.Shapes[2].GetMapPoint()[0].X, canvas.Shapes[2].GetMapPoint()[0].Y });
            }
        }

        [Fact]
        public void EditMenuCopiesPastesCutsAndUndoes()
        {
            using (FrmMain form = new FrmMain())
            {
                // The selection is the last drawn rectangle, 150..250 x 200..400 (a void); the grid step is 10.
                DrawSection(form, false);
                CadControl canvas = form.cadControl1;
                // The shape count after each item, with * where the item marked the drawing changed.
                string[] counts = new[] { "copyItem", "pasteItem", "cutItem", "pasteItem", "undoItem" }.Select(item =>
                {
                    // The flag is reset before each item, so each star belongs to that item alone.
                    form.IsShapesOrInputInfoChanged = false;
                    ((ToolStripMenuItem)Field(form, item)).PerformClick();
                    return canvas.Shapes.Count + (form.IsShapesOrInputInfoChanged ? "*" : "");
                }).ToArray();

                // Copy changes nothing, each paste adds a shape, cut removes the selected
                // original, and undo takes back the second paste.
                Assert.Equal(new[] { "2", "3*", "2*", "3*", "2*" }, counts);
                // The cut took the original; what is left is the first paste, one grid step away.
                Assert.Equal(new double[] { 160, 210, 260, 210, 260, 410, 160, 410 }, canvas.Shapes[1].GetMapPoint().SelectMany(p => new[] { p.X, p.Y }));
                // The pasted copy keeps the void flag of the rectangle it was copied from.
                Assert.True(canvas.Shapes[1].IsVoid);
            }
        }

        /// <summary>Types the texts into the dialog's text boxes, then runs its OK handler.</summary>
        private static void Click(object dialog, string handler, params string[] fieldsAndTexts)
        {
            // Names and texts come in pairs, so an odd count throws on the missing text.
            for (int i = 0; i < fieldsAndTexts.Length; i += 2)
            {
                ((TextBox)Field(dialog, fieldsAndTexts[i])).Text = fieldsAndTexts[i + 1];
            }
            // The OK handler runs with a null sender and empty arguments, without going through
            // the button.
            dialog.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new object[] { null, EventArgs.Empty });
        }
    }
}
