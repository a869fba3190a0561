/*
 * Takes each input dialog from a FrmMain field, types into its controls by reflection and calls
 * its OK handler directly. It then builds the analysis input through FrmMain's private
 * BuildPspmInput and checks the stored values. Field, Invoke and ModalAnswer come from the
 * AnalysisTests helpers. The tests read a ModalAnswer's Message as the text of the message box the
 * handler showed, and expect null where OK went through. Refused input leaves PSPMInput at its
 * defaults; for example, fc stays 0.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EvvaVia;
using EvvaVia.Tests.Program;
using static EvvaVia.Tests.Program.AnalysisTests;
using PSPMCalc;
using Xunit;

namespace EvvaVia.Tests.Dialogs
{
    /// <summary>
    /// Each input dialog of FrmMain: a value typed into its controls and taken by its OK handler
    /// is the value BuildPspmInput puts into PSPMInput.
    /// </summary>
    public class DialogTests
    {
        /// <summary>
        /// Reaches the dialogs' private fields and their OK handlers.
        /// </summary>
        private const BindingFlags Instance = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>
        /// The text in densityTextBox comes back as fc and the text in materialNameTextBox as
        /// concStrain. aveStress is checked as 0.85 x 40 = 34, and beta1 as Analyze.Beta1 of the
        /// same strength.
        /// </summary>
        [Fact]
        public void MaterialOkStoresTheStrengthWithItsAutomaticValues()
        {
            using (FrmMain main = new FrmMain())
            {
                Form dialog = (Form)Field(main, "materialForm");
                ((TextBox)Field(dialog, "densityTextBox")).Text = "40";
                ((TextBox)Field(dialog, "materialNameTextBox")).Text = "0.003";
                // This calls the named handler method; it does not click the button.
                Click(dialog, "viewOKButton_Click");

                PSPMInput input = (PSPMInput)Invoke(main, "BuildPspmInput");
                Assert.Equal(40, input.fc);
                Assert.Equal(34, input.aveStress, 3);
                Assert.Equal(Analyze.Beta1(40), input.beta1);
                Assert.Equal(0.003, input.concStrain);
            }
        }

        /// <summary>
        /// With only densityTextBox filled, OK is refused because a field is empty. With f'c 200,
        /// above the 100 limit named in the message, it is refused for range. fc stays 0 both
        /// times, so neither value reaches the main window.
        /// </summary>
        [Fact]
        public void MaterialOkRefusesAnEmptyField()
        {
            using (FrmMain main = new FrmMain())
            using (ModalAnswer answer = new ModalAnswer(null, null))
            {
                Form dialog = (Form)Field(main, "materialForm");
                ((TextBox)Field(dialog, "densityTextBox")).Text = "0.5";
                Click(dialog, "viewOKButton_Click");

                Assert.Equal("Please input all values.", answer.Message);
                Assert.Equal(0, ((PSPMInput)Invoke(main, "BuildPspmInput")).fc);

                ((TextBox)Field(dialog, "densityTextBox")).Text = "200";
                ((TextBox)Field(dialog, "materialNameTextBox")).Text = "0.003";
                Click(dialog, "viewOKButton_Click");

                Assert.Equal("Please input f'c in the range 0.00000 - 100.", answer.Message);
                Assert.Equal(0, ((PSPMInput)Invoke(main, "BuildPspmInput")).fc);
            }
        }

        /// <summary>
        /// The stress-value radio with 150 typed turns on inputSecPrestress with sectionPrestress
        /// 150, and the standard-curve radio sets use_built_in_strand.
        /// </summary>
        [Fact]
        public void StrandOkStoresThePrestressValueAndTheStandardCurveChoice()
        {
            using (FrmMain main = new FrmMain())
            {
                // Opening fills the dialog; the four radio buttons stay unchecked: their states
                // are hidden.
                Form dialog = (Form)Field(main, "strandForm");
                dialog.GetType().GetMethod("FillTable", Instance).Invoke(dialog, null);
                ((RadioButton)Field(dialog, "m_rdbStressValue")).Checked = true;
                ((RadioButton)Field(dialog, "m_rdbStandardCurve")).Checked = true;
                ((TextBox)Field(dialog, "m_txtStressValue")).Text = "150";
                Click(dialog, "m_btnOk_Click");

                PSPMInput input = (PSPMInput)Invoke(main, "BuildPspmInput");
                Assert.True(input.inputSecPrestress);
                Assert.Equal(150, input.sectionPrestress);
                Assert.True(input.use_built_in_strand);
            }
        }

        /// <summary>
        /// OK on unchanged data leaves the main window's changed flag alone. The value a change
        /// writes is hidden (false here), so a write shows as the flag cleared.
        /// </summary>
        [Fact]
        public void StrandOkWithoutAChangeLeavesTheChangedFlag()
        {
            using (FrmMain main = new FrmMain())
            {
                Form dialog = (Form)Field(main, "strandForm");
                ((RadioButton)Field(dialog, "m_rdbStressValue")).Checked = true;
                ((RadioButton)Field(dialog, "m_rdbStandardCurve")).Checked = true;
                // Here FillTable runs after the radios are set, and use_built_in_strand still
                // comes out true.
                dialog.GetType().GetMethod("FillTable", Instance).Invoke(dialog, null);
                main.IsShapesOrInputInfoChanged = true;
                Click(dialog, "m_btnOk_Click");

                Assert.True(main.IsShapesOrInputInfoChanged);
                Assert.True(((PSPMInput)Invoke(main, "BuildPspmInput")).use_built_in_strand);
            }
        }

        /// <summary>
        /// The factor limits are hidden (0 to 0), so every factor is refused with the dialog's
        /// (hidden, so blank) message, and PSPMInput keeps PSPMCalc's default factors.
        /// </summary>
        [Fact]
        public void ResistanceFactorsOkRefusesTheFactorsAndKeepsTheDefaults()
        {
            using (FrmMain main = new FrmMain())
            using (ModalAnswer answer = new ModalAnswer(null, null))
            {
                Form dialog = (Form)Field(main, "resistanceFactorsForm");
                ((TextBox)Field(dialog, "txtResistanceFactorBearing")).Text = "0.9";
                ((TextBox)Field(dialog, "txtResistanceFactorSkinFriction")).Text = "0.7";
                ((TextBox)Field(dialog, "txtResistanceFactorUplift")).Text = "0.8";
                Click(dialog, "btnOK_Click");

                Assert.Equal("", answer.Message);
                PSPMInput input = (PSPMInput)Invoke(main, "BuildPspmInput");
                // Each expected value is read from Analyze itself, so the checks hold whatever the
                // defaults are.
                Assert.Equal(Analyze.phiTensionConcrete(), input.phi_Tension);
                Assert.Equal(Analyze.phiCompSteel(), input.phi_Comp);
                Assert.Equal(Analyze.phiCutoff(""), input.cutoff);
            }
        }

        [Fact]
        public void SlendernessOkStoresTheLengthFactorAndTheUnsupportedLength()
        {
            using (FrmMain main = new FrmMain())
            {
                Form dialog = (Form)Field(main, "slendernessForm");
                ((RadioButton)Field(dialog, "rbFromKL")).Checked = true;
                ((TextBox)Field(dialog, "txtFactor")).Text = "1.2";
                ((TextBox)Field(dialog, "txtLength")).Text = "144";
                // rbFromKL turns off input_slenderness_directly, and the factor 1.2 and the length
                // 144 are stored unchanged.
                Click(dialog, "btnOK_Click");

                PSPMInput input = (PSPMInput)Invoke(main, "BuildPspmInput");
                Assert.False(input.input_slenderness_directly);
                Assert.Equal(1.2, input.effective_length_factor);
                Assert.Equal(144, input.unsupported_length);
            }
        }

        [Fact]
        public void LoadsOkStoresTheGridRows()
        {
            using (FrmMain main = new FrmMain())
            using (ModalAnswer answer = new ModalAnswer(null, null))
            {
                FrmLoads dialog = (FrmLoads)Field(main, "loadsForm");
                DataGridView grid = (DataGridView)Field(dialog, "grid");
                // Shown while typing and hidden afterwards, as a user opens and closes it.
                dialog.Show();
                // Typing starts in the first cell of the first row.
                grid.CurrentCell = grid[0, 0];
                TypeRow(grid, "300", "500", "10", "20");
                TypeRow(grid, "400", "600", "30", "40");
                TypeRow(grid, "700", "800", "50", "60");
                Click(dialog, "btnOK_Click");
                dialog.Hide();

                // Null Message: no message box came up for these rows.
                Assert.Null(answer.Message);
                Assert.Equal(new[] { "300 500 10 20", "400 600 30 40", "700 800 50 60" },
                    ((PSPMInput)Invoke(main, "BuildPspmInput")).loads.Select(l => l.Pu + " " + l.Mu + " " + l.Mu_x + " " + l.Mu_y));
                dialog.Show();
                // Reopening shows the three stored rows in Pu, Mu, Mu_x, Mu_y order, plus the
                // empty new row, whose four null values join to three spaces.
                Assert.Equal(new[] { "300 500 10 20", "400 600 30 40", "700 800 50 60", "   " }, GridRows(grid));
                dialog.Hide();
            }
        }

        [Fact]
        public void LoadsGridRefusesANonNumberAndKeepsTheRows()
        {
            using (FrmMain main = new FrmMain())
            using (ModalAnswer answer = new ModalAnswer(null, null))
            {
                FrmLoads dialog = (FrmLoads)Field(main, "loadsForm");
                // One stored load, so once shown the grid has that row plus the empty new row. The
                // indexer takes the column first, so [1, 1] is the second column of that new row.
                dialog.Loads.Add(new LoadInput(300, 500, 10, 20));
                DataGridView grid = (DataGridView)Field(dialog, "grid");
                dialog.Show();
                grid.CurrentCell = grid[1, 1];
                grid.BeginEdit(true);
                grid.EditingControl.Text = "abc";
                Click(dialog, "btnOK_Click");

                // OK with "abc" in the cell shows the message and keeps the cell in edit mode. It
                // leaves both the grid rows and dialog.Loads as they were.
                Assert.Equal("Enter a number.", answer.Message);
                Assert.True(grid.IsCurrentCellInEditMode);
                Assert.Equal(new[] { "300 500 10 20", "   " }, GridRows(grid));
                Assert.Equal(300, Assert.Single(dialog.Loads).Pu);
                dialog.Hide();
            }
        }

        /// <summary>
        /// Types a row as a user does: a value in each cell, Tab between cells, Return at the end.
        /// </summary>
        private static void TypeRow(DataGridView grid, params string[] values)
        {
            for (int i = 0; i < values.Length; i++)
            {
                grid.BeginEdit(true);
                grid.EditingControl.Text = values[i];
                // 0x100 is the Windows key-down message. Tab follows each value but the last, and
                // Return follows the last.
                Message key = Message.Create(grid.EditingControl.Handle, 0x100, (IntPtr)(i < values.Length - 1 ? Keys.Tab : Keys.Return), IntPtr.Zero);
                // PreProcessMessage returns true only when the key was handled, so a key the grid
                // ignored fails the test.
                Assert.True(grid.EditingControl.PreProcessMessage(ref key));
            }
        }

        private static string[] GridRows(DataGridView grid)
        {
            // One string per row, with the cell values joined by spaces; an empty cell's null
            // Value joins as an empty string.
            return grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join(" ", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value))).ToArray();
        }

        private static void Click(Form dialog, string handler)
        {
            // Calls the named handler with the dialog as sender and EventArgs.Empty, as a Click
            // event would.
            dialog.GetType().GetMethod(handler, Instance).Invoke(dialog, new object[] { dialog, EventArgs.Empty });
        }
    }
}
