/*
 * Drives the main window through its own toolbar items and through the canvas's protected mouse
 * handlers, reached by reflection, and then checks what the canvas hands to the analysis. Most
 * tests first call DrawSection, which shows the form and draws an outline, a void inside it and
 * four strands, so their expectations rest on those coordinates. The Mouse helper turns map
 * coordinates into rounded screen pixels, so each step depends on the view's current zoom and pan.
 * Box and Coordinates build their strings in the current culture on both sides of each comparison,
 * so those comparisons match under any culture.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using EvvaVia;
using EvvaViadll;
using EvvaViadll.Property;
using EvvaViadll.Shape;
using EvvaViadll.UI;
using PIGEO;
using Xunit;

namespace EvvaVia.Tests.Canvas
{
    /// <summary>
    /// Draws through FrmMain's commands and the canvas's mouse handlers, in the default unit
    /// system (mm, 10 mm grid snap): a 400 x 600 outline, a 100 x 200 void and four strands.
    /// </summary>
    public class CanvasTests
    {
        /// <summary>
        /// Covers private fields, such as the toolbar items and the canvas menu, and the protected
        /// OnMouse handlers declared on Control.
        /// </summary>
        private const BindingFlags Instance = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>
        /// The six adds are the outline, the void and the four strands. The single property change
        /// is the "Is void" value set through the grid, which also leaves the void filled white.
        /// </summary>
        [Fact]
        public void DrawnSectionReachesGetMCShapesInput()
        {
            using (FrmMain form = new FrmMain())
            {
                CadControl cad = form.cadControl1;
                int added = 0, changed = 0;
                cad.ShapeAdd += () => added++;
                cad.PropertyGridControl.PropertyChanged += () => changed++;
                DrawSection(form);

                MCShapesInput input = cad.GetMCShapesInput();
                Assert.Equal(6, added);
                Assert.Equal(1, changed);
                Assert.Equal(new[] { false, true }, input.shapes.Select(s => s.isVoid));
                Assert.Equal(Box(0, 0, 400, 600), Coordinates(input.shapes.First().vertices));
                // The void was dragged from (150, 200) to (250, 400), so Box expects the corners
                // 150,200 then 250,200 then 250,400 then 150,400.
                Assert.Equal(Box(150, 200, 250, 400), Coordinates(input.shapes.Last().vertices));
                Assert.Equal(Color.White, cad.Shapes[1].FillColor);
                Assert.Equal(new[] { "50,50", "350,50", "50,550", "350,550" }, input.bars.Select(b => b.x + "," + b.y));
                Assert.All(input.bars, b => Assert.Equal(140, b.barArea, 6));

                // The property view's vertex list keeps a decimal point under a decimal-comma culture.
                CultureInfo culture = Thread.CurrentThread.CurrentCulture;
                try
                {
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                    // The void is 100 wide, so centring it at x 200.5 puts its left and right
                    // edges at 150.5 and 250.5, while y stays 200 to 400; that gives the expected
                    // start of the vertex list.
                    cad.Shapes[1].SetCenterPointUnit(new MapPoint(200.5, 300));
                    Assert.StartsWith("150.5,200,250.5,200,", new ShapeProperties { BindingShape = cad.Shapes[1] }.OutputData()["Vertices"]);
                }
                finally
                {
                    // Restored in finally so that a failed assertion does not leave the
                    // decimal-comma culture on the thread.
                    Thread.CurrentThread.CurrentCulture = culture;
                }
            }
        }

        /// <summary>
        /// The void is the second shape. Deleting it leaves only the solid outline, undo brings it
        /// back at the same corners, and redo removes it again while the four strands stay.
        /// </summary>
        [Fact]
        public void DeleteUndoRedoThroughTheEditCommands()
        {
            using (FrmMain form = new FrmMain())
            {
                CadControl cad = form.cadControl1;
                DrawSection(form);
                // A click inside the void selects the smallest closed shape around the point.
                Click(form, "selectButton");
                // A press and a release at one point, with no move between them.
                Mouse(cad, "OnMouseDown", MouseButtons.Left, new MapPoint(200, 300));
                Mouse(cad, "OnMouseUp", MouseButtons.Left, new MapPoint(200, 300));
                Assert.Equal("Shape 2", cad.GetSelection().Single().Name);
                // The click focuses the canvas itself, so its Delete and Escape keys work.
                Assert.True(cad.Focused);

                Click(form, "deleteItem");
                Assert.Equal(new[] { false }, cad.GetMCShapesInput().shapes.Select(s => s.isVoid));
                Click(form, "undoButton");
                CadShapeInput restored = cad.GetMCShapesInput().shapes.Last();
                Assert.True(restored.isVoid);
                Assert.Equal(Box(150, 200, 250, 400), Coordinates(restored.vertices));
                Click(form, "redoItem");
                Assert.Single(cad.GetMCShapesInput().shapes);
                Assert.Equal(4, cad.GetMCShapesInput().bars.Count());
            }
        }

        [Fact]
        public void ViewCommandsAndStatusBarCoordinates()
        {
            using (FrmMain form = new FrmMain())
            {
                CadControl cad = form.cadControl1;
                DrawSection(form);
                MapPoint corner = new MapPoint(400, 600);
                // Screen position of the far corner (400, 600), kept to show whether later view
                // commands move the drawing.
                PointF before = cad.MapToScreen(corner);

                Click(form, "zoomInButton");
                Assert.NotEqual(before, cad.MapToScreen(corner));
                Click(form, "cascadeItem");
                // cascadeItem puts the mapping back exactly, so the corner lands on the same
                // screen point as before the zoom.
                Assert.Equal(before, cad.MapToScreen(corner));

                // Zoom extents centres the drawing in the view left of the property grid.
                Click(form, "zoomFitButton");
                PointF centre = cad.MapToScreen(new MapPoint(200, 300));
                // Both checks are to zero decimals, that is, to the nearest pixel.
                Assert.Equal((cad.Width - cad.PropertyGridControl.Width) / 2.0, centre.X, 0);
                Assert.Equal(cad.Height / 2.0, centre.Y, 0);

                // Pan: the corner dragged onto the screen point of (430, 580) stays there, nothing is drawn.
                Click(form, "tileItem");
                PointF target = cad.MapToScreen(new MapPoint(430, 580));
                Drag(cad, MouseButtons.Left, corner, new MapPoint(430, 580));
                PointF moved = cad.MapToScreen(corner);
                // Mouse rounds each screen point to whole pixels, so the dragged corner can land
                // slightly off the target; the two offsets together may come to at most one pixel.
                Assert.InRange(Math.Abs(moved.X - target.X) + Math.Abs(moved.Y - target.Y), 0, 1);
                // Still six shapes: the drag moved the view and added nothing.
                Assert.Equal(6, cad.Shapes.Count);

                // Show Grid repaints the canvas at once.
                int invalidated = 0;
                cad.Invalidated += (s, e) => invalidated++;
                Click(form, "showGridItem");
                Assert.True(cad.ShowGrid);
                Assert.NotEqual(0, invalidated);
                Click(form, "arrangeIconsItem");

                Mouse(cad, "OnMouseMove", MouseButtons.None, new MapPoint(250, 400));
                // 250 and 400 are multiples of the 10 mm grid, so the snapped position in the
                // status bar is exactly (250, 400).
                Assert.Equal("( 250 , 400 )", ((ToolStripItem)typeof(FrmMain).GetField("statusLabel", Instance).GetValue(form)).Text);
                // The result view shows both coordinates too (unsnapped, to two decimals).
                Mouse(form.cadControl2, "OnMouseMove", MouseButtons.None, new MapPoint(250, 400));
                Assert.Matches(@"^\( 250[.\d]* , 400[.\d]* \)$", ((ToolStripItem)typeof(FrmMain).GetField("statusLabel", Instance).GetValue(form)).Text);
            }
        }

        /// <summary>
        /// Shapes are compared by name, void flag and vertex strings, and strands by name, area and
        /// position. The last check then shows that no shape object of the drawing is shared with
        /// the result view.
        /// </summary>
        [Fact]
        public void ResetAllCopiesTheDrawingToTheResultView()
        {
            using (FrmMain form = new FrmMain())
            {
                DrawSection(form);
                EDB.resetAll(form.cadControl2);
                MCShapesInput drawn = form.cadControl1.GetMCShapesInput(), copied = form.cadControl2.GetMCShapesInput();
                Assert.Equal(drawn.shapes.Select(s => s.shapeName + s.isVoid + string.Join(" ", Coordinates(s.vertices))),
                    copied.shapes.Select(s => s.shapeName + s.isVoid + string.Join(" ", Coordinates(s.vertices))));
                Assert.Equal(drawn.bars.Select(b => b.barName + b.barArea + b.x + b.y), copied.bars.Select(b => b.barName + b.barArea + b.x + b.y));
                // Copies: later edits of the drawing leave the analysed section alone.
                Assert.Empty(form.cadControl2.Shapes.Intersect(form.cadControl1.Shapes));
            }
        }

        /// <summary>
        /// The circle is dragged from its centre at the origin to a point 200 away. It becomes 36
        /// vertices, each checked to nine decimals to lie 200 from the origin.
        /// </summary>
        [Fact]
        public void CircleAndPolygonOutlineCommands()
        {
            using (FrmMain form = new FrmMain())
            {
                CadControl cad = form.cadControl1;
                form.Show();
                Click(form, "drawCircleButton");
                Drag(cad, MouseButtons.Left, new MapPoint(0, 0), new MapPoint(200, 0));
                Click(form, "drawLineButton");
                // A double click on the last point finishes the polygon (its point comes twice).
                foreach (MapPoint p in new[] { new MapPoint(300, 0), new MapPoint(600, 0), new MapPoint(600, 300) })
                {
                    Mouse(cad, "OnMouseDown", MouseButtons.Left, p);
                    Mouse(cad, "OnMouseUp", MouseButtons.Left, p);
                }
                Mouse(cad, "OnMouseDown", MouseButtons.Left, new MapPoint(600, 300));
                // Only three vertices come out, so the point sent twice is kept once.
                Mouse(cad, "OnMouseDoubleClick", MouseButtons.Left, new MapPoint(600, 300));

                CadShapeInput[] shapes = cad.GetMCShapesInput().shapes.ToArray();
                Assert.Equal(36, shapes[0].vertices.Count());
                Assert.All(shapes[0].vertices, p => Assert.Equal(200, Math.Sqrt(p.X * p.X + p.Y * p.Y), 9));
                Assert.Equal(new[] { "300,0", "600,0", "600,300" }, Coordinates(shapes[1].vertices));
                // Every shape drawn here is a main shape, and the grid shows the properties of the
                // polygon, the last shape drawn.
                Assert.True(cad.Shapes.All(s => s.IsMain));
                Assert.IsType<IrregularPolygonProperties>(cad.PropertyGridControl.propertyGrid1.SelectedObject);
            }
        }

        /// <summary>
        /// Draws the 400 x 600 outline with drawRectButton and the 100 x 200 void with
        /// dimensionButton, then marks the second shape as a void. It then adds four strands of
        /// area 140, each 50 in from a corner: 400 - 350 = 50 and 600 - 550 = 50.
        /// </summary>
        private static void DrawSection(FrmMain form)
        {
            CadControl cad = form.cadControl1;
            form.Show();
            Click(form, "drawRectButton");
            Drag(cad, MouseButtons.Left, new MapPoint(0, 0), new MapPoint(400, 600));
            Click(form, "dimensionButton");
            Drag(cad, MouseButtons.Left, new MapPoint(150, 200), new MapPoint(250, 400));
            // SetGridValue requires the grid to hold ShapeProperties, so this call has to come
            // while the grid still shows the shape just drawn.
            SetGridValue(cad, "Is void", EVoid.Yes);
            foreach (MapPoint p in new[] { new MapPoint(50, 50), new MapPoint(350, 50), new MapPoint(50, 550), new MapPoint(350, 550) })
                AddStrand(cad, p, "140");
        }

        private static string[] Box(double x1, double y1, double x2, double y2)
        {
            // Corners in the order (x1, y1), (x2, y1), (x2, y2), (x1, y2), each written as "x,y"
            // in the current culture.
            return new[] { x1 + "," + y1, x2 + "," + y1, x2 + "," + y2, x1 + "," + y2 };
        }

        private static string[] Coordinates(IEnumerable<MapPoint> points)
        {
            // Uses the same "x,y" form as Box, so a shape's vertex list compares element by
            // element, in order.
            return points.Select(p => p.X + "," + p.Y).ToArray();
        }

        private static void Click(FrmMain form, string field)
        {
            ((ToolStripItem)typeof(FrmMain).GetField(field, Instance).GetValue(form)).PerformClick();
        }

        private static void Mouse(CadControl cad, string handler, MouseButtons button, MapPoint at)
        {
            // The mapping uses the current zoom and pan, and the rounding to whole pixels is why
            // later checks allow a pixel of slack.
            Point p = Point.Round(cad.MapToScreen(at));
            // The handlers are protected members of Control, so reflection calls them directly,
            // with one click and no wheel delta, instead of sending real window messages.
            typeof(Control).GetMethod(handler, Instance).Invoke(cad, new object[] { new MouseEventArgs(button, 1, p.X, p.Y, 0) });
        }

        private static void Drag(CadControl cad, MouseButtons button, MapPoint from, MapPoint to)
        {
            // There is only one move, straight to the end point, between the press and the
            // release.
            Mouse(cad, "OnMouseDown", button, from);
            Mouse(cad, "OnMouseMove", button, to);
            Mouse(cad, "OnMouseUp", button, to);
        }

        /// <summary>What the grid does when the user picks a value: sets it on the grid item.</summary>
        private static void SetGridValue(CadControl cad, string label, object value)
        {
            // The grid starts from its selected entry; the loop climbs to the root entry so that a
            // label anywhere in the tree can be found.
            PropertyGrid grid = cad.PropertyGridControl.propertyGrid1;
            Assert.IsAssignableFrom<ShapeProperties>(grid.SelectedObject);
            GridItem root = grid.SelectedGridItem;
            while (root.Parent != null)
                root = root.Parent;
            // Single fails the test if no label matches, or if more than one does.
            GridItem item = All(root).Single(i => i.Label == label);
            object[] args = { value, null };
            // SetValue(object, out string) is found on the grid item's runtime type. Its out
            // argument lands in args[1], and the test requires the call to return true.
            Assert.True((bool)item.GetType().GetMethod("SetValue", new[] { typeof(object), typeof(string).MakeByRefType() }).Invoke(item, args));
        }

        private static IEnumerable<GridItem> All(GridItem item)
        {
            // Preorder: the item itself, then each child's subtree in the grid's order.
            return new[] { item }.Concat(item.GridItems.Cast<GridItem>().SelectMany(All));
        }

        /// <summary>A right click opens the canvas's menu; its "Add strand..." asks the area, answered here.</summary>
        private static void AddStrand(CadControl cad, MapPoint at, string area)
        {
            Mouse(cad, "OnMouseDown", MouseButtons.Right, at);
            Mouse(cad, "OnMouseUp", MouseButtons.Right, at);
            // The test takes the first item of this menu as "Add strand...".
            ContextMenuStrip menu = (ContextMenuStrip)typeof(CadControl).GetField("menu", Instance).GetValue(cad);
            // PerformClick below opens the dialog modally and returns only once it closes. The
            // answer therefore comes from Application.Idle, which fires while the dialog's message
            // loop is idle.
            EventHandler answer = (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Add strand");
                // Idle can fire before the dialog is open. In that case nothing is done, and the
                // next idle tries again.
                if (dialog == null)
                    return;
                dialog.Controls.OfType<TextBox>().Single().Text = area;
                // Setting DialogResult on a modal form closes it, which lets PerformClick return.
                dialog.DialogResult = DialogResult.OK;
            };
            Application.Idle += answer;
            try
            {
                menu.Items[0].PerformClick();
            }
            finally
            {
                // Unhooked in finally so that no later dialog is answered by this handler.
                Application.Idle -= answer;
            }
        }
    }
}
