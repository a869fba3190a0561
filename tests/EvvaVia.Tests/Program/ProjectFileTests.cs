/*
 * Runs the main form through its save, new and open commands and checks what survives them. The
 * first test saves a drawn section with its inputs and loads, clears it with new, reopens the
 * file, and compares drawing, input values, loads and analysis rows. The second opens a file that
 * is not a project and expects a message with the drawing left in place. The third checks the
 * title after save then new, and the prompt that new shows once a shape has been added. Each modal
 * window is answered by a polling timer that must be started before the command that opens it.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EvvaViadll;
using PSPMCalc;
using Xunit;

namespace EvvaVia.Tests.Program
{
    public class ProjectFileTests
    {
        [Fact]
        public void SavedProjectOpensWithTheSameDrawingInputsLoadsAndResult()
        {
            // GetTempFileName creates an empty file; the finally block deletes it even when an
            // assertion fails.
            string path = Path.GetTempFileName();
            try
            {
                using (FrmMain form = new FrmMain())
                {
                    AnalysisTests.DrawSection(form, true);
                    AnalysisTests.SetInputs(form);
                    FrmLoads loads = (FrmLoads)AnalysisTests.Field(form, "loadsForm");
                    loads.RefreshByCriteria();
                    // The analysis rows are taken before saving so that the last assertion can
                    // require the reopened project to produce identical rows.
                    string[] before = Analyse(form);
                    MCShapesInput drawing = form.cadControl1.GetMCShapesInput();

                    // The title is set to the temp path before SaveFile; after reopening, the
                    // title is expected to equal this path again.
                    form.Text = path;
                    AnalysisTests.Invoke(form, "SaveFile");
                    AnalysisTests.Invoke(form, "NewProject");
                    // New must empty both shapes and loads here, otherwise the later equalities
                    // would pass without the file being read.
                    Assert.Empty(form.cadControl1.Shapes);
                    Assert.Empty(loads.Loads);
                    // OpenFile blocks inside the dialog's modal loop, so the helper's timer,
                    // ticking in that loop, fills in the path and clicks Open; disposing it stops
                    // the polling.
                    using (new ModalAnswer((FileDialog)AnalysisTests.Field(form, "openProjectDialog"), path))
                    {
                        AnalysisTests.Invoke(form, "OpenFile");
                    }

                    Assert.Equal(path, form.Text);
                    MCShapesInput opened = form.cadControl1.GetMCShapesInput();
                    // Each shape becomes a string such as "False:0,0;400,0;400,600", so void
                    // flags, vertex order and every coordinate must all match.
                    Assert.Equal(drawing.shapes.Select(s => s.isVoid + ":" + string.Join(";", s.vertices.Select(v => v.X + "," + v.Y))),
                        opened.shapes.Select(s => s.isVoid + ":" + string.Join(";", s.vertices.Select(v => v.X + "," + v.Y))));
                    Assert.Equal(drawing.bars.Select(b => b.x + "," + b.y + "," + b.barArea), opened.bars.Select(b => b.x + "," + b.y + "," + b.barArea));
                    Assert.Equal(41.4, ((FrmMaterial)AnalysisTests.Field(form, "materialForm")).InputMaterial.Fc);
                    Assert.Equal(-0.006, ((FrmStrand)AnalysisTests.Field(form, "strandForm")).InputStrand.strandStrain);
                    Assert.Equal(0.70, ((FrmResistanceFactors)AnalysisTests.Field(form, "resistanceFactorsForm")).InputResistanceFactors.cutoff);
                    Assert.True(((FrmSlenderness)AnalysisTests.Field(form, "slendernessForm")).Input.input_slenderness_directly);
                    // Loads are compared in order by their Mu values.
                    Assert.Equal(new[] { 1e7, 1e10, 1e6 }, loads.Loads.Select(l => l.Mu));
                    Assert.Equal(before, Analyse(form));
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void OpeningAFileThatIsNotAProjectShowsTheMessage()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "not a drawing");
            try
            {
                using (FrmMain form = new FrmMain())
                {
                    AnalysisTests.DrawSection(form, true);
                    using (ModalAnswer answer = new ModalAnswer((FileDialog)AnalysisTests.Field(form, "openProjectDialog"), path))
                    {
                        AnalysisTests.Invoke(form, "OpenFile");
                        // A non-empty Message shows that a message box opened and was closed by
                        // the helper.
                        Assert.False(string.IsNullOrEmpty(answer.Message));
                    }
                    Assert.Equal("Untitled", form.Text);
                    // The shape count is unchanged, so the failed open kept the existing drawing.
                    Assert.Equal(6, form.cadControl1.Shapes.Count);
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void NewAfterSaveIsUntitledAndAnAddedShapeMakesNewAsk()
        {
            string path = Path.GetTempFileName();
            try
            {
                using (FrmMain form = new FrmMain())
                {
                    AnalysisTests.DrawSection(form, false);
                    form.Text = path;
                    ((ToolStripMenuItem)AnalysisTests.Field(form, "saveProjectItem")).PerformClick();
                    ToolStripMenuItem newItem = (ToolStripMenuItem)AnalysisTests.Field(form, "newProjectItem");
                    // No helper is running yet, so a prompt here would block the test; reaching
                    // the next line shows that new after a save asks nothing.
                    newItem.PerformClick();
                    Assert.Equal("Untitled", form.Text);

                    // Dragging adds one shape, which is what makes the next new ask.
                    AnalysisTests.Drag(form, form.cadControl1, new MapPoint(0, 0), new MapPoint(400, 600));
                    // With a null dialog the helper only closes message boxes and keeps their
                    // text.
                    using (ModalAnswer answer = new ModalAnswer(null, null))
                    {
                        newItem.PerformClick();
                        Assert.False(string.IsNullOrEmpty(answer.Message));
                    }
                    // Yes, then Cancel in the save dialog: nothing was saved, so the drawing stays.
                    using (Timer answer = new Timer { Interval = 200 })
                    {
                        // The first tick finds the prompt and clicks Yes; the save dialog that
                        // follows has no Yes button, so a later tick closes it as a cancel.
                        answer.Tick += (s, e) =>
                        {
                            Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => !(f is FrmMain));
                            Button yes = top == null ? null : top.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "Yes");
                            if (yes != null)
                                yes.PerformClick();
                            else if (top != null)
                                top.Close();
                        };
                        answer.Start();
                        newItem.PerformClick();
                    }
                    Assert.Single(form.cadControl1.Shapes);
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        private static string[] Analyse(FrmMain form)
        {
            ((ToolStripMenuItem)AnalysisTests.Field(form, "runAnalysisItem")).PerformClick();
            DataTable table = (DataTable)((DataGridView)AnalysisTests.Field(form, "cellGrid")).DataSource;
            // Each row becomes the Pass text, a space, and the ratio, for example "Yes 0.5"; the
            // cast requires the Pass column to hold strings.
            return table.Rows.Cast<DataRow>().Select(r => (string)r["Pass"] + " " + r["C/D Ratio"]).ToArray();
        }
    }
}
