/*
 * Gathers the shapes drawn on cadControl2 and the values held by the material, resistance factor,
 * strand, slenderness and loads forms into one PSPMInput for the calculation. It also holds
 * form-level state: the unit system, the changed flag that arms confirmExit, the opened file path
 * shown in the title, and a per-session work folder. Unit changes convert output data and rebuild
 * charts only once a chart control exists. Helpers map cursor positions to drawing coordinates and
 * format numbers for the status bar and tables.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using EvvaViadll;
using EvvaViadll.Shape;
using EvvaViadll.UI;
using PSPMCalc;
namespace EvvaVia
{
    public partial class FrmMain : Form
    {
        #region input generate
        /// <summary>
        /// Returns null if any step throws, so callers must check for null before calculating. The
        /// unit system is set to KipInch whatever the unitSystem field holds, and building the
        /// input also updates slendernessEnteredDirectly.
        /// </summary>
        PSPMInput BuildPspmInput()
        {
            PSPMInput input = null;
            try
            {
                input = new PSPMInput();
                MCShapesInput mcInput = cadControl2.GetMCShapesInput();
                input.unitSystem = UnitSystem.KipInch.ToString();

                input.bars = new List<BarInput>();
                input.bars.Clear();
                foreach (var v in mcInput.bars)
                {
                    // Bars and shapes are converted into new objects so edits on the canvas after this call do
                    // not change an input already handed to the calculation.
                    input.bars.Add(OutputDataBridge.Convert(v));
                }

                input.shapes = new List<ShapeInput>();
                input.shapes.Clear();
                foreach (var n in mcInput.shapes)
                {
                    input.shapes.Add(OutputDataBridge.Convert(n));
                }

                input.fc = materialForm.InputMaterial.Fc;
                input.aveStress = materialForm.InputMaterial.AveStress;
                input.beta1 = materialForm.InputMaterial.Beta1;
                input.concStrain = materialForm.InputMaterial.ConcStrain;
                input.confinement = resistanceFactorsForm.InputResistanceFactors.confinement;

                input.phi_Tension = resistanceFactorsForm.InputResistanceFactors.phi_Tension;
                input.phi_Comp = resistanceFactorsForm.InputResistanceFactors.phi_Comp;
                input.cutoff = resistanceFactorsForm.InputResistanceFactors.cutoff;

                input.inputSecPrestress = strandForm.InputStrand.inputSecPrestress;
                input.sectionPrestress = strandForm.InputStrand.sectionPrestress;
                input.strandStrain = strandForm.InputStrand.strandStrain;
                input.use_built_in_strand = strandForm.InputStrand.use_built_in_strand;
                input.strainStress = strandForm.InputStrand.strainStress;

                input.input_slenderness_directly = slendernessForm.Input.input_slenderness_directly;
                input.directSlenderness = slendernessForm.Input.directSlenderness;
                input.effective_length_factor = slendernessForm.Input.effective_length_factor;
                input.unsupported_length = slendernessForm.Input.unsupported_length;
                // The flag tells the General table to leave out the effective length factor and
                // unsupported length rows when the slenderness is entered directly.
                slendernessEnteredDirectly = input.input_slenderness_directly;

                // The loads list is not created here, unlike bars and shapes, so this relies on
                // PSPMInput providing one; if it were null, Clear would throw, the catch would run
                // and the method would return null.
                input.loads.Clear();
                foreach (var d in loadsForm.Loads)
                {
                    // Each load is copied into a new LoadInput holding Pu, Mu, Mu_x and Mu_y.
                    input.loads.Add(new LoadInput(d.Pu, d.Mu, d.Mu_x, d.Mu_y));
                }
            }
            catch
            {
                input = null;
            }
            return input;
        }
        #endregion

        public UnitSystem Unit
        {
            get
            {
                return unitSystem;
            }
            set
            {
                unitSystem = value;
            }
        }

        /// <summary>
        /// Changes the unit without converting output data or rebuilding charts, unlike
        /// ChangeUnitSystem, and syncs the snap-to-grid menu check with cadControl1's grid setting.
        /// </summary>
        private void SetUnitSilently(UnitSystem oldUnit, UnitSystem newUnit)
        {
            unitSystem = newUnit;
            snapToGridItem.Checked = CadCreateUtil.GetGridSetting(cadControl1).SnapToGrid;
        }

        private void ChangeUnitSystem(UnitSystem oldUnit, UnitSystem newUnit)
        {
            unitSystem = newUnit;
            if (chartControl != null)
            {
                // Output data is converted from KipInch to the new unit, with both passed as their
                // integer enum values in string form, so the conversion does not depend on
                // oldUnit.
                RefreshOutPutDataUnitChanged(Convert.ToString(Convert.ToInt32(UnitSystem.KipInch)), Convert.ToString(Convert.ToInt32(newUnit)));
                // In report mode only the slenderness curves are replotted, and the chart data is
                // not rebuilt.
                if (isReportMode)
                {
                    PlotSlenderCurves();
                    return;
                }
                BuildChartData();
            }
        }

        /// <summary>
        /// Reads and writes isCalculated. Setting it to true sets confirmExit and redraws when tab
        /// index 3 is selected; setting it to false leaves confirmExit as it was.
        /// </summary>
        public bool IsShapesOrInputInfoChanged
        {
            get
            {
                return isCalculated;
            }
            set
            {
                isCalculated = value;
                if (isCalculated)
                {
                    confirmExit = true;
                    if (this.mainTabs.SelectedIndex == 3)
                    {
                        this.Redraw();
                    }
                }
            }
        }


        public string CadFolderPath
        {
            get { return cadFolderPath; }
            set { cadFolderPath = value; }
        }
        /// <summary>
        /// The setter also retitles the window with the file name minus its extension, so a path
        /// ending in Col1.sec shows Col1, or "None" when no file exists at that path.
        /// </summary>
        public string OpenedFilePath
        {
            get { return lastExportPath; }
            set
            {
                lastExportPath = value;
                var org = lastExportPath;
                var sectionName = "None";
                if (File.Exists(org))
                {
                    FileInfo fi = new FileInfo(org);
                    sectionName = fi.Name.Substring(0, fi.Name.Length - fi.Extension.Length);
                }
                
                this.Text = string.Format("截面与配筋设计 - {0}", sectionName);
            }
        }
        
        /// <summary>
        /// Runs only when Output is set. recentFiles is refilled with the ToString text of each
        /// shape, and cadShapes then refers to cadControl2's own collection.
        /// </summary>
        private void RebuildShapeNames()
        {
            if (Output != null)
            {
                this.recentFiles.Clear();
                cadShapes.Clear();
                cadShapes = cadControl2.Shapes;
                foreach (var st in cadShapes)
                {
                    this.recentFiles.Add(st.ToString());
                }
            }
        }

        private void RefreshView(bool fitView)
        {
            cadControl1.RefreshCad(fitView);
        }

        private void ShowCoordinates(PointF pt)
        {
            // Converts a screen point into the drawing's coordinate system before formatting it
            // for the status bar.
            MapPoint wcsPoint = cadControl1.MapPointToOCS(pt);
            statusLabel.Text = string.Format("( {0} , {1} )", RoundNumberStr(wcsPoint.X), RoundNumberStr(wcsPoint.Y));
        }

        private void ApplyGridSettings(object sender, EventArgs e)
        {
            cadControl1.SetSnapGridSettings(gridSettingsForm.GridSetting);
            snapToGridItem.Checked = gridSettingsForm.GridSetting.SnapToGrid;
        }

        private void ApplySnapSettings(object sender, EventArgs e)
        {
            cadControl1.SetSnapSettings(snapSettingsForm.SnapSettings);
        }

        /// <summary>
        /// Tab 1 is selected while drawing is still disabled, then drawing is enabled before
        /// returning to tab 0. The flags are reset at the end so a freshly loaded form is not
        /// treated as changed.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            mainTabs.SelectedIndex = 1;
            isDrawingEnabled = true;
            mainTabs.SelectedIndex = 0;
            cadControl2.Font = new Font(DefaultFont.FontFamily, 9f, FontStyle.Regular);
            cadControl2.ShowCoordinateSystem = true;
            cadControl2.ShowGrid = true;
            moveShapesDialog.Owner = this;
            isCalculated = false;
            confirmExit = false;
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
        }

        /// <summary>
        /// Uses the second logical drive if there is more than one, otherwise the first, and falls
        /// back to C:\ when none are reported. The session folder is CadTemp under that drive, in a
        /// subfolder named after the first dash-separated group of a new GUID (8 hex characters).
        /// </summary>
        private void CreateSessionFolder()
        {
            string workFolder = "";
            try
            {
                string[] drives = Directory.GetLogicalDrives();
                string drive = "C:\\";
                if (drives != null)
                {
                    if (drives.Length > 1)
                    {
                        drive = drives[1];
                    }
                    else if (drives.Length > 0)
                    {
                        drive = drives[0];
                    }
                }
                string folderName = "CadTemp";
                Guid guid = Guid.NewGuid();
                string[] guidParts = guid.ToString().Split(new char[] { '-' }, StringSplitOptions.None);
                string sessionFolder = string.Concat(new string[] { drive, "\\", folderName, "\\", guidParts[0], "\\" });
                workFolder = string.Concat(drive, "\\", folderName);
                // An existing folder with the same name is deleted along with its contents, so
                // each session starts empty.
                if (Directory.Exists(sessionFolder))
                {
                    Directory.Delete(sessionFolder, true);
                }
                Directory.CreateDirectory(sessionFolder);
                this.CadFolderPath = sessionFolder;
            }
            catch
            {
                this.CadFolderPath = "";
            }
            cadControl1.WorkFolder = this.CadFolderPath;
            filePath = workFolder;
        }

        /// <summary>
        /// Values with magnitude at least 0.001 are rounded to three decimals, so 12.34567 gives
        /// "12.346". Smaller values, including zero, use three-decimal scientific form, so
        /// 0.0004567 gives "4.567E-004".
        /// </summary>
        public string RoundNumberStr(double x)
        {
            if (Math.Abs(x) >= 0.001)
            {
                double rounded = Math.Round(x, 3);
                return rounded.ToString();
            }
            return x.ToString("E3");
        }

        /// <summary>
        /// Round-trips through RoundNumberStr, so a tiny value keeps four significant digits
        /// instead of rounding to 0. Both formatting and parsing use the current culture.
        /// </summary>
        public double RoundNumber(double x)
        {
            string text = RoundNumberStr(x);
            return double.Parse(text);
        }

        private void OnCadMouseMove(object sender, MouseEventArgs e)
        {
            MapPoint mapPoint = cadControl1.MapPointToOCS(e.Location);
            statusLabel.Text = string.Format("( {0} , {1} )", RoundNumberStr(mapPoint.X), RoundNumberStr(mapPoint.Y));
            // RefreshState runs on every mouse move over the canvas, not just on clicks.
            RefreshState();
        }

        /// <summary>
        /// Works like RoundNumberStr but at two decimals, and its comparison is strict: exactly
        /// 0.01 gives "1.00E-002", while 0.012 gives "0.01".
        /// </summary>
        public string ValidateNum(double value)
        {
            if (Math.Abs(value) > 0.01)
            {
                double rounded = Math.Round(value, 2);
                return rounded.ToString();
            }
            return value.ToString("E2");
        }
    }
}
