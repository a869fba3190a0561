/*
 * Drives the main window end to end. DrawSection draws two rectangles through the canvas's mouse
 * handlers and adds strands, SetInputs writes material, strand, factor, slenderness and load
 * values straight onto the dialogs' objects, and then the analysis menu item is clicked. The tests
 * compare the chart, the results grid and the label with a direct Analyze run on the input the
 * form built, and check that a section without strands reaches the library's exception. Field and
 * Invoke reach private members by reflection, and they and the drawing helpers are shared with the
 * other window tests.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EvvaViadll;
using EvvaViadll.UI;
using PSPMCalc;
using Xunit;
using ZedGraph;

namespace EvvaVia.Tests.Program
{
    public class AnalysisTests
    {
        /// <summary>
        /// Covers both public and non-public instance members, so private fields and protected
        /// handlers are found.
        /// </summary>
        private const BindingFlags Instance = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        [Fact]
        public void AnalysisItemShowsTheCurveTheLoadChecksAndTheLabel()
        {
            using (FrmMain form = new FrmMain())
            {
                DrawSection(form, true);
                SetInputs(form);

                ((ToolStripMenuItem)Field(form, "runAnalysisItem")).PerformClick();

                PSPMInput input = (PSPMInput)Field(form, "pspmInput");
                // A second, direct run on the form's own input is the reference for what the
                // window shows.
                PSPMOutput expected = new Analyze(input).Run();
                Assert.Equal(2, input.shapes.Count);
                Assert.Equal(4, input.bars.Count);
                // 400 × 600 less the 100 × 200 void.
                Assert.Equal(240000 - 20000, expected.area, 6);

                GraphPane pane = ((ZedGraphControl)Field(form, "chartControl")).GraphPane;
                // The first curve plus three more, as many as the loads.
                Assert.Equal(1 + 3, pane.CurveList.Count);
                // The first curve's X values must be the axial values of the uniaxial results, in
                // the same order.
                Assert.Equal(expected.uniaxialResults.Select(s => s.axial), Enumerable.Range(0, pane.CurveList[0].Points.Count).Select(i => pane.CurveList[0].Points[i].X));

                DataTable table = (DataTable)((DataGridView)Field(form, "cellGrid")).DataSource;
                Assert.Equal(new[] { "OK", "NG", "AXIAL_FORCE_EXCEEDING_LIMIT" }, table.Rows.Cast<DataRow>().Select(r => (string)r["Pass"]).ToArray());
                Assert.Equal(expected.loadResults.Select(r => r.status.ToString()), table.Rows.Cast<DataRow>().Select(r => (string)r["Pass"]));
                Assert.NotNull(form.dgvGenaral.DataSource);

                System.Windows.Forms.Label label = (System.Windows.Forms.Label)Field(form, "resultsLabel");
                // Two of the three rows are not OK; the label is expected in red with text
                // beginning with 2.
                Assert.Equal(Color.Red, label.ForeColor);
                Assert.StartsWith("2", label.Text);

                // Declining to abandon an unfinished drawing keeps the results.
                Invoke(form, "DrawRectangleColumn");
                // ModalAnswer handles the question this click raises, and afterwards the grid's
                // data source must be the very same table object.
                using (new ModalAnswer(null, null))
                    ((ToolStripMenuItem)Field(form, "runAnalysisItem")).PerformClick();
                Assert.Same(table, ((DataGridView)Field(form, "cellGrid")).DataSource);
            }
        }

        [Fact]
        public void SectionWithoutStrandReachesTheLibraryError()
        {
            using (FrmMain form = new FrmMain())
            {
                DrawSection(form, false);
                SetInputs(form);

                // The form accepts the strandless drawing (true) and leaves pspmInput with no
                // bars; the exception comes from the Analyze constructor.
                Assert.True((bool)Invoke(form, "InitializeCadView"));
                PSPMInput input = (PSPMInput)Field(form, "pspmInput");
                Assert.Empty(input.bars);
                Assert.Throws<ArgumentOutOfRangeException>(() => new Analyze(input));
            }
        }

        /// <summary>
        /// A 400 x 600 rectangle with a 100 x 200 void, drawn through the canvas's mouse handlers,
        /// and four strands of 98.7 mm².
        /// </summary>
        internal static void DrawSection(FrmMain form, bool withStrands)
        {
            CadControl canvas = form.cadControl1;
            // The form is shown and zoomed first, so that MapToScreen converts against the
            // canvas's real size and view.
            form.Show();
            canvas.ZoomExtents();
            Drag(form, canvas, new MapPoint(0, 0), new MapPoint(400, 600));
            Drag(form, canvas, new MapPoint(150, 200), new MapPoint(250, 400));
            // The second rectangle becomes the void.
            canvas.Shapes[1].IsVoid = true;
            if (withStrands)
            {
                foreach (MapPoint p in new[] { new MapPoint(70, 70), new MapPoint(330, 70), new MapPoint(70, 530), new MapPoint(330, 530) })
                {
                    canvas.AddBar(p, 98.7);
                }
            }
        }

        internal static void Drag(FrmMain form, CadControl canvas, MapPoint from, MapPoint to)
        {
            // Each drag starts the rectangle command, so every press and release pair draws one
            // rectangle from corner to corner.
            Invoke(form, "DrawRectangleColumn");
            Mouse(canvas, "OnMouseDown", canvas.MapToScreen(from));
            Mouse(canvas, "OnMouseUp", canvas.MapToScreen(to));
        }

        private static void Mouse(CadControl canvas, string handler, PointF at)
        {
            // Screen coordinates are rounded to whole pixels, so the map point that is hit can
            // differ slightly from the one asked for.
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, (int)Math.Round(at.X), (int)Math.Round(at.Y), 0);
            // The protected handler is called directly by reflection instead of sending real mouse
            // input.
            typeof(CadControl).GetMethod(handler, Instance).Invoke(canvas, new object[] { e });
        }

        /// <summary>
        /// Material, strand curve (196500 MPa × strain up to 1860 MPa), factors, slenderness and
        /// three loads, in N and mm, set on the dialogs' input objects.
        /// </summary>
        internal static void SetInputs(FrmMain form)
        {
            // The second value is 0.85 × 41.4 = 35.19.
            InputMaterial material = new InputMaterial(41.4, 0.85 * 41.4, 0.75, 0.003);
            ((FrmMaterial)Field(form, "materialForm")).InputMaterial = material;
            InputStrand strand = ((FrmStrand)Field(form, "strandForm")).InputStrand;
            strand.inputSecPrestress = false;
            strand.use_built_in_strand = false;
            strand.strandStrain = -0.006;
            // Thirteen points with stress 589.5 × i: 1768.5 at i = 3, and capped at 1860 from i =
            // 4 on.
            strand.strainStress = Enumerable.Range(0, 13).Select(i => new TPoint(0.003 * i, Math.Min(196500 * 0.003 * i, 1860))).ToList();
            ((FrmResistanceFactors)Field(form, "resistanceFactorsForm")).InputResistanceFactors = new InputResistanceFactors("tied", 0.85, 0.65, 0.70);
            InputSlenderness slenderness = ((EvvaVia.FrmSlenderness)Field(form, "slendernessForm")).Input;
            slenderness.input_slenderness_directly = true;
            slenderness.directSlenderness = 0;
            FrmLoads loads = (FrmLoads)Field(form, "loadsForm");
            // The list is cleared first, so that only these three loads are analysed, in this
            // order, which the tests' status rows depend on.
            loads.Loads.Clear();
            loads.Loads.Add(new LoadInput(1e6, 1e7, 0, 0));
            loads.Loads.Add(new LoadInput(1e6, 1e10, 0, 0));
            loads.Loads.Add(new LoadInput(1e8, 1e6, 0, 0));
        }

        internal static object Field(object target, string name)
        {
            // GetField returns null for an unknown name, so a wrong name fails here with a
            // NullReferenceException.
            return target.GetType().GetField(name, Instance).GetValue(target);
        }

        internal static object Invoke(object target, string name)
        {
            // Type.EmptyTypes selects the parameterless overload only.
            return target.GetType().GetMethod(name, Instance, null, Type.EmptyTypes, null).Invoke(target, null);
        }
    }
}
