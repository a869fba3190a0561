/*
 * Keeps the calculator's inputs between sessions in a Settings folder beside the executable.
 * Scalar inputs go one value per line in settings.ini, and the load table goes in Loadings.ini.
 * LoadInputs reads the lines in a fixed order into the resistance-factor, material, strand and
 * slenderness inputs of the child forms, then replaces the loads list with rows imported from the
 * table. The save helpers create the folder when needed and show any error in a message box, while
 * the load helpers return null instead of throwing. On closing, the form asks for confirmation,
 * cleans up both CAD controls and deletes the folder held in filePath.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;

using PSPMCalc;

namespace EvvaVia
{
    /// <summary>
    /// Main form.
    /// </summary>
    public partial class FrmMain : Form
    {

        #region Private Methods
        private void LoadInputs()
        {
            // LoadLinesFromFile returns null when the Settings folder or file can't be read: the
            // inputs then stay as they are. An older file with fewer than 19 lines throws on the
            // first missing index.
            List<string> fields = LoadLinesFromFile();
            if (fields == null)
                return;
            // index advances once per read, so each value's position in the file is fixed by the
            // order of the assignments below. Positions 0–3 are resistance factors, 4–9 material,
            // 10–14 strand and 15–18 slenderness, and one missing line shifts every later field.
            int index = 0;

            InputResistanceFactors resistanceFactors = resistanceFactorsForm.InputResistanceFactors;
            resistanceFactors.confinement = fields[index++];
            InputResistanceFactors resistanceFactors1 = resistanceFactorsForm.InputResistanceFactors;
            resistanceFactors1.phi_Tension = Convert.ToDouble(fields[index++]);
            InputResistanceFactors resistanceFactors2 = resistanceFactorsForm.InputResistanceFactors;
            resistanceFactors2.phi_Comp = Convert.ToDouble(fields[index++]);
            InputResistanceFactors resistanceFactors3 = resistanceFactorsForm.InputResistanceFactors;
            resistanceFactors3.cutoff = Convert.ToDouble(fields[index++]);

            InputMaterial inputMaterial = materialForm.InputMaterial;
            inputMaterial.Fc = Convert.ToDouble(fields[index++]);
            InputMaterial inputMaterial1 = materialForm.InputMaterial;
            inputMaterial1.AveStress = Convert.ToDouble(fields[index++]);
            InputMaterial inputMaterial2 = materialForm.InputMaterial;
            inputMaterial2.Beta1 = Convert.ToDouble(fields[index++]);
            InputMaterial inputMaterial3 = materialForm.InputMaterial;
            inputMaterial3.ConcStrain = Convert.ToDouble(fields[index++]);
            InputMaterial inputMaterial4 = materialForm.InputMaterial;
            inputMaterial4.IsAutoAveStress = Convert.ToBoolean(fields[index++]);
            InputMaterial inputMaterial5 = materialForm.InputMaterial;
            inputMaterial5.IsAutoBeta1 = Convert.ToBoolean(fields[index++]);

            InputStrand inputStrand = strandForm.InputStrand;
            inputStrand.inputSecPrestress = Convert.ToBoolean(fields[index++]);
            InputStrand inputStrand1 = strandForm.InputStrand;
            inputStrand1.sectionPrestress = Convert.ToDouble(fields[index++]);
            InputStrand inputStrand2 = strandForm.InputStrand;
            // The whole strain-stress curve is stored on this one line and turned into points by
            // ParsePoints.
            inputStrand2.strainStress = ParsePoints(fields[index++]);
            InputStrand inputStrand3 = strandForm.InputStrand;
            inputStrand3.strandStrain = Convert.ToDouble(fields[index++]);
            InputStrand inputStrand4 = strandForm.InputStrand;
            inputStrand4.use_built_in_strand = Convert.ToBoolean(fields[index++]);

            InputSlenderness inputSlenderness = slendernessForm.Input;
            inputSlenderness.unsupported_length = Convert.ToDouble(fields[index++]);
            InputSlenderness inputSlenderness1 = slendernessForm.Input;
            inputSlenderness1.effective_length_factor = Convert.ToDouble(fields[index++]);
            InputSlenderness inputSlenderness2 = slendernessForm.Input;
            inputSlenderness2.input_slenderness_directly = Convert.ToBoolean(fields[index++]);
            InputSlenderness inputSlenderness3 = slendernessForm.Input;
            inputSlenderness3.directSlenderness = Convert.ToDouble(fields[index++]);

            // The load table is read separately and may be null when the folder is missing or the
            // read fails. It is passed on as is to FileUtils.ImportLoads.
            DataTable dataTable = LoadTableFromFile();
            // Clearing first makes the file's loads replace the current ones rather than add to
            // them. If the import yields null or no rows, the list stays empty.
            loadsForm.Loads.Clear();
            List<LoadInput> loadInputs = FileUtils.ImportLoads(loadsForm, dataTable);
            if (loadInputs != null && loadInputs.Count > 0)
            {
                loadsForm.Loads.AddRange(loadInputs.ToArray());
            }
        }

        /// <summary>
        /// Writes one entry per line to Settings\settings.ini beside the executable, creating the
        /// folder first. An I/O error is shown to the user.
        /// </summary>
        private void SaveLinesToFile(List<string> ListString)
        {
            try
            {
                // The folder is resolved from this form's assembly location, not the current
                // working directory, so settings follow the executable.
                string path = Path.Combine(Path.GetDirectoryName(this.GetType().Assembly.Location), "Settings");
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                string file = Path.Combine(Path.GetDirectoryName(this.GetType().Assembly.Location), "Settings\\settings.ini");
                // The array copy is what the writer receives, so later changes to ListString do
                // not affect what is written.
                SettingsFileWriter.WriteLines(ListString.ToArray(), file);
            }
            catch (Exception ex)
            {
                // The failure is only reported, and the caller continues as though the save had
                // happened.
                DialogResult dResult = MessageBox.Show(ex.Message, StringTable.GetString("PIDX1"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Same folder as the settings; the load table goes to Settings\Loadings.ini. Errors are
        /// shown to the user.
        /// </summary>
        private void SaveTableToFile(System.Data.DataTable dt)
        {
            try
            {
                string path = Path.Combine(Path.GetDirectoryName(this.GetType().Assembly.Location), "Settings");
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                string file = Path.Combine(Path.GetDirectoryName(this.GetType().Assembly.Location), "Settings\\Loadings.ini");
                // Writes the whole DataTable in one call, with the same folder handling and error
                // reporting as the settings lines.
                SettingsFileWriter.WriteTable(dt, file);
            }
            catch (Exception ex)
            {
                DialogResult dResult = MessageBox.Show(ex.Message, StringTable.GetString("PIDX1"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Returns null when the folder is missing or any exception occurs. When the reader yields
        /// null or no lines it returns an empty list, which LoadInputs indexes like any short file.
        /// </summary>
        private List<string> LoadLinesFromFile()
        {
            try
            {
                string path = Path.Combine(Path.GetDirectoryName(this.GetType().Assembly.Location), "Settings");
                if (!Directory.Exists(path))
                {
                    return null;
                }
                string file = Path.Combine(Path.GetDirectoryName(this.GetType().Assembly.Location), "Settings\\settings.ini");
                string[] ListString = SettingsFileReader.ReadLines(file);
                List<string> dt = new List<string>();
                // Guards AddRange against a null result from the reader.
                if (ListString != null && ListString.Length > 0)
                    dt.AddRange(ListString);
                return dt;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Returns whatever ReadTable produces, or null on a missing folder or any exception, so
        /// the caller must handle null.
        /// </summary>
        private System.Data.DataTable LoadTableFromFile()
        {
            try
            {
                string path = Path.Combine(Path.GetDirectoryName(this.GetType().Assembly.Location), "Settings");
                if (!Directory.Exists(path))
                {
                    return null;
                }
                string file = Path.Combine(Path.GetDirectoryName(this.GetType().Assembly.Location), "Settings\\Loadings.ini");
                System.Data.DataTable dt = SettingsFileReader.ReadTable(file);
                return dt;
            }
            catch
            {
                return null;
            }
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// On Closing
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(CancelEventArgs e)
        {
            // The base call runs the Closing handlers before the prompt, so the user is asked even
            // if a handler already set Cancel.
            base.OnClosing(e);
            try
            {
                if (!ConfirmExit())
                {
                    // Declining keeps the form open and skips all cleanup below.
                    e.Cancel = true;
                    return;
                }
                // Both CAD controls are cleaned up only after the exit is confirmed.
                cadControl1.Cleanup();
                cadControl2.Cleanup();
                // An empty filePath means there is no working folder. Otherwise the folder is
                // deleted recursively with all its contents, and the empty catch lets the close go
                // ahead if that fails.
                if (this.filePath != "")
                {
                    if (Directory.Exists(this.filePath))
                    {
                        Directory.Delete(this.filePath, true);
                    }
                }
            }
            catch { }
        }
        #endregion
    }
}
