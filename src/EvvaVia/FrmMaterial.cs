/*
 * Lets the user view and edit four values of an InputMaterial: f'c, average stress, beta1 and
 * concrete strain. The text boxes showing them carry names that differ from their labels. On load,
 * LoadD converts the stresses from SI into the owner form's unit system and selects Calculate or
 * Direct Input for average stress and beta1. In Calculate mode those two are derived from f'c
 * through Analyze, their boxes are locked, and typing in f'c derives them again. LoadD then
 * snapshots the shown state. OK checks for blanks and ranges, converts the stresses back to SI,
 * writes the values and modes into the material, and flags the owner form as changed when the
 * snapshot differs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EvvaViadll;
using PSPMCalc;
using PMPropertySuitePS;
using EvvaVia;


namespace EvvaVia
{
	/// <summary>
    /// Class FrmMaterial
	/// </summary>
    public class FrmMaterial : FrmBaseDialog
    {
        /// <summary>
        /// Nothing in this file assigns this container, so Dispose finds it null and disposes
        /// nothing through it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label viewMaterialNameLabel;
        private System.Windows.Forms.TextBox materialNameTextBox;
        private System.Windows.Forms.Label viewHeatConductivityLabel;
        private System.Windows.Forms.TextBox heatConductivityTextBox;
        private System.Windows.Forms.Label viewSpficHeatCapacityLabel;
        private System.Windows.Forms.TextBox specificHeatCapacityTextBox;
        private System.Windows.Forms.Label viewDensityLabel;
        private System.Windows.Forms.TextBox densityTextBox;
        private System.Windows.Forms.Button viewOKButton;
        private System.Windows.Forms.Button viewRestoreToDefaultButton;
        private System.Windows.Forms.Panel viewTbrPanel;
        private System.Windows.Forms.RadioButton viewThermalRadioButton;
        private System.Windows.Forms.RadioButton viewTbrRadioButton;
        private System.Windows.Forms.Panel viewVaporRPanel;
        private System.Windows.Forms.RadioButton viewVaporRRadioButton;
        private System.Windows.Forms.RadioButton viewVaporResisRadioButton;
        /// <summary>
        /// Set only inside LoadD when BuddyForm is present. Until then every StressConverter call
        /// in this form uses default(UnitSystem).
        /// </summary>
        private UnitSystem systemUnit = default(UnitSystem);
        /// <summary>
        /// Limits are paired with fields by position, not by name: DENSITY is used for f'c,
        /// SPECIFIC_HEAT_CAPACITY for average stress, UVALUE for beta1 and HEAT_CONDUCTIVITY for
        /// concrete strain.
        /// </summary>
        readonly double HEAT_CONDUCTIVITY_MIN_DEFAULT = 0;
        readonly double HEAT_CONDUCTIVITY_MAX_DEFAULT = 0.646;
        readonly double SPECIFIC_HEAT_CAPACITY_MIN_DEFAULT = 0;
        readonly double SPECIFIC_HEAT_CAPACITY_MAX_DEFAULT = 2200;
        readonly double DENSITY_MIN_DEFAULT = 0;
        readonly double DENSITY_MAX_DEFAULT = 100;
        readonly double UVALUE_MIN_DEFAULT = 0;
        readonly double UVALUE_MAX_DEFAULT = 4.3868;
        /// <summary>
        /// Holds the material being edited. LoadD reads from it, and only a fully valid OK press
        /// writes into it.
        /// </summary>
        InputMaterial inputMaterialOrg = new InputMaterial(0, 0, 0, 0);
        /// <summary>
        /// Snapshot of the displayed state taken at the end of LoadD. It stays empty when BuddyForm
        /// is null or LoadD fails early.
        /// </summary>
        private List<string> mListOriginData = new List<string>();
        /// <summary>
        /// Current state, captured by isCheckRangeVal just before validation and compared with the
        /// snapshot by isSameData.
        /// </summary>
        private List<string> mListNowData = new List<string>();

		/// <summary>
		/// FrmMaterial constructor
		/// </summary>
		public FrmMaterial()
		{
			// The designer sets both Calculate buttons to Checked before their CheckedChanged
			// handlers are attached, so nothing is derived or locked at construction.
			InitializeComponent();
		}
        /// <summary>
        /// Release the used resources
        /// </summary>
        /// <param name="disposing">
        /// true  -> release the managed and unmanaged resources
        /// false -> only release the unmanaged resources
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Only a disposing call from managed code should touch other managed objects, so the
            // component container is skipped on the finalizer path.
            if(disposing)
            {
                if(components != null)
                    components.Dispose();
            }
            // The base class runs last so it can release the form's own handle and controls after
            // this class's resources.
            base.Dispose(disposing);
        }

		/// <summary>
		/// Creates all components in FrmMaterial
		/// </summary>
		#region UsedWindowFormsDesignerCode
		private void InitializeComponent()
		{
            this.viewMaterialNameLabel = new System.Windows.Forms.Label();
            this.materialNameTextBox = new System.Windows.Forms.TextBox();
            this.viewHeatConductivityLabel = new System.Windows.Forms.Label();
            this.heatConductivityTextBox = new System.Windows.Forms.TextBox();
            this.viewSpficHeatCapacityLabel = new System.Windows.Forms.Label();
            this.specificHeatCapacityTextBox = new System.Windows.Forms.TextBox();
            this.viewDensityLabel = new System.Windows.Forms.Label();
            this.densityTextBox = new System.Windows.Forms.TextBox();
            this.viewOKButton = new System.Windows.Forms.Button();
            this.viewRestoreToDefaultButton = new System.Windows.Forms.Button();
            this.viewTbrPanel = new System.Windows.Forms.Panel();
            this.viewThermalRadioButton = new System.Windows.Forms.RadioButton();
            this.viewTbrRadioButton = new System.Windows.Forms.RadioButton();
            this.viewVaporRPanel = new System.Windows.Forms.Panel();
            this.viewVaporRRadioButton = new System.Windows.Forms.RadioButton();
            this.viewVaporResisRadioButton = new System.Windows.Forms.RadioButton();
            this.viewTbrPanel.SuspendLayout();
            this.viewVaporRPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // viewMaterialNameLabel
            // 
            this.viewMaterialNameLabel.AutoSize = true;
            this.viewMaterialNameLabel.Location = new System.Drawing.Point(7, 20);
            this.viewMaterialNameLabel.Name = "viewMaterialNameLabel";
            this.viewMaterialNameLabel.Size = new System.Drawing.Size(97, 12);
            this.viewMaterialNameLabel.TabIndex = 0;
            this.viewMaterialNameLabel.Text = "Concrete Strain";
            // 
            // materialNameTextBox
            // 
            this.materialNameTextBox.BorderStyle = BorderStyle.FixedSingle;
            this.materialNameTextBox.Location = new System.Drawing.Point(124, 16);
            this.materialNameTextBox.Name = "materialNameTextBox";
            this.materialNameTextBox.Size = new System.Drawing.Size(296, 19);
            this.materialNameTextBox.TabIndex = 1;
            // 
            // viewHeatConductivityLabel
            // 
            this.viewHeatConductivityLabel.AutoSize = true;
            this.viewHeatConductivityLabel.Location = new System.Drawing.Point(7, 50);
            this.viewHeatConductivityLabel.Name = "viewHeatConductivityLabel";
            this.viewHeatConductivityLabel.Size = new System.Drawing.Size(109, 12);
            this.viewHeatConductivityLabel.TabIndex = 2;
            this.viewHeatConductivityLabel.Text = "Average Stress";
            // 
            // heatConductivityTextBox
            // 
            this.heatConductivityTextBox.BorderStyle = BorderStyle.FixedSingle;
            this.heatConductivityTextBox.Location = new System.Drawing.Point(124, 46);
            this.heatConductivityTextBox.Name = "heatConductivityTextBox";
            this.heatConductivityTextBox.Size = new System.Drawing.Size(151, 19);
            this.heatConductivityTextBox.TabIndex = 3;
            // 
            // viewSpficHeatCapacityLabel
            // 
            this.viewSpficHeatCapacityLabel.AutoSize = true;
            this.viewSpficHeatCapacityLabel.Location = new System.Drawing.Point(7, 79);
            this.viewSpficHeatCapacityLabel.Name = "viewSpficHeatCapacityLabel";
            this.viewSpficHeatCapacityLabel.Size = new System.Drawing.Size(119, 12);
            this.viewSpficHeatCapacityLabel.TabIndex = 4;
            this.viewSpficHeatCapacityLabel.Text = "Beta1";
            // 
            // specificHeatCapacityTextBox
            // 
            this.specificHeatCapacityTextBox.BorderStyle = BorderStyle.FixedSingle;
            this.specificHeatCapacityTextBox.Location = new System.Drawing.Point(124, 75);
            this.specificHeatCapacityTextBox.Name = "specificHeatCapacityTextBox";
            this.specificHeatCapacityTextBox.Size = new System.Drawing.Size(151, 19);
            this.specificHeatCapacityTextBox.TabIndex = 5;
            // 
            // viewDensityLabel
            // 
            this.viewDensityLabel.AutoSize = true;
            this.viewDensityLabel.Location = new System.Drawing.Point(7, 108);
            this.viewDensityLabel.Name = "viewDensityLabel";
            this.viewDensityLabel.Size = new System.Drawing.Size(48, 12);
            this.viewDensityLabel.TabIndex = 6;
            this.viewDensityLabel.Text = "f'c";
            // 
            // densityTextBox
            // 
            this.densityTextBox.BorderStyle = BorderStyle.FixedSingle;
            this.densityTextBox.Location = new System.Drawing.Point(124, 104);
            this.densityTextBox.Name = "densityTextBox";
            this.densityTextBox.Size = new System.Drawing.Size(151, 19);
            this.densityTextBox.TabIndex = 7;
            this.densityTextBox.TextChanged += new System.EventHandler(this.densityTextBox_TextChanged);
            // 
            // viewOKButton
            // 
            this.viewOKButton.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.viewOKButton.Location = new System.Drawing.Point(281, 288);
            this.viewOKButton.Name = "viewOKButton";
            this.viewOKButton.Size = new System.Drawing.Size(64, 24);
            this.viewOKButton.TabIndex = 14;
            this.viewOKButton.Text = "OK";
            this.viewOKButton.UseVisualStyleBackColor = true;
            this.viewOKButton.Click += new System.EventHandler(this.viewOKButton_Click); 
            // 
            // viewRestoreToDefaultButton
            // 
            this.viewRestoreToDefaultButton.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.viewRestoreToDefaultButton.Location = new System.Drawing.Point(333, 288);
            this.viewRestoreToDefaultButton.Name = "viewRestoreToDefaultButton";
            this.viewRestoreToDefaultButton.Size = new System.Drawing.Size(103, 24);
            this.viewRestoreToDefaultButton.TabIndex = 15;
            this.viewRestoreToDefaultButton.Text = "Restore To Default";
            this.viewRestoreToDefaultButton.UseVisualStyleBackColor = true;
            this.viewRestoreToDefaultButton.Click += new System.EventHandler(this.viewRestoreToDefaultButton_Click); 
            // 
            // viewTbrPanel
            // 
            this.viewTbrPanel.Controls.Add(this.viewThermalRadioButton);
            this.viewTbrPanel.Controls.Add(this.viewTbrRadioButton);
            this.viewTbrPanel.Location = new System.Drawing.Point(8, 139);
            this.viewTbrPanel.Name = "viewTbrPanel";
            this.viewTbrPanel.Size = new System.Drawing.Size(278, 72);
            this.viewTbrPanel.TabIndex = 16;
            // 
            // viewThermalRadioButton
            // 
            this.viewThermalRadioButton.AutoSize = true;
            this.viewThermalRadioButton.Location = new System.Drawing.Point(4, 40);
            this.viewThermalRadioButton.Name = "viewThermalRadioButton";
            this.viewThermalRadioButton.Size = new System.Drawing.Size(217, 16);
            this.viewThermalRadioButton.TabIndex = 16;
            this.viewThermalRadioButton.Text = "Direct Input";
            this.viewThermalRadioButton.UseVisualStyleBackColor = true;
            this.viewThermalRadioButton.CheckedChanged += new EventHandler(this.viewThermalRadioButton_CheckedChanged); 
            // 
            // viewTbrRadioButton
            // 
            this.viewTbrRadioButton.AutoSize = true;
            this.viewTbrRadioButton.Checked = true;
            this.viewTbrRadioButton.Location = new System.Drawing.Point(4, 12);
            this.viewTbrRadioButton.Name = "viewTbrRadioButton";
            this.viewTbrRadioButton.Size = new System.Drawing.Size(233, 16);
            this.viewTbrRadioButton.TabIndex = 15;
            this.viewTbrRadioButton.TabStop = true;
            this.viewTbrRadioButton.Text = "Calculate";
            this.viewTbrRadioButton.UseVisualStyleBackColor = true;
            this.viewTbrRadioButton.CheckedChanged += new EventHandler(this.viewTbrRadioButton_CheckedChanged); 
            // 
            // viewVaporRPanel
            // 
            this.viewVaporRPanel.Controls.Add(this.viewVaporRRadioButton);
            this.viewVaporRPanel.Controls.Add(this.viewVaporResisRadioButton);
            this.viewVaporRPanel.Location = new System.Drawing.Point(8, 211);
            this.viewVaporRPanel.Name = "viewVaporRPanel";
            this.viewVaporRPanel.Size = new System.Drawing.Size(278, 72);
            this.viewVaporRPanel.TabIndex = 17;
            // 
            // viewVaporRRadioButton
            // 
            this.viewVaporRRadioButton.AutoSize = true;
            this.viewVaporRRadioButton.Location = new System.Drawing.Point(4, 40);
            this.viewVaporRRadioButton.Name = "viewVaporRRadioButton";
            this.viewVaporRRadioButton.Size = new System.Drawing.Size(213, 16);
            this.viewVaporRRadioButton.TabIndex = 16;
            this.viewVaporRRadioButton.Text = "Direct Input";
            this.viewVaporRRadioButton.UseVisualStyleBackColor = true;
            this.viewVaporRRadioButton.CheckedChanged += new EventHandler(this.viewVaporRRadioButton_CheckedChanged); 
            // 
            // viewVaporResisRadioButton
            // 
            this.viewVaporResisRadioButton.AutoSize = true;
            this.viewVaporResisRadioButton.Checked = true;
            this.viewVaporResisRadioButton.Location = new System.Drawing.Point(4, 12);
            this.viewVaporResisRadioButton.Name = "viewVaporResisRadioButton";
            this.viewVaporResisRadioButton.Size = new System.Drawing.Size(272, 16);
            this.viewVaporResisRadioButton.TabIndex = 15;
            this.viewVaporResisRadioButton.TabStop = true;
            this.viewVaporResisRadioButton.Text = "Calculate";
            this.viewVaporResisRadioButton.UseVisualStyleBackColor = true;
            this.viewVaporResisRadioButton.CheckedChanged += new EventHandler(this.viewVaporResisRadioButton_CheckedChanged); 
            // 
            // FrmMaterial
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(463, 316);
            this.Controls.Add(this.viewVaporRPanel);
            this.Controls.Add(this.viewTbrPanel);
            this.Controls.Add(this.viewRestoreToDefaultButton);
            this.Controls.Add(this.viewOKButton);
            this.Controls.Add(this.viewHeatConductivityLabel);
            this.Controls.Add(this.heatConductivityTextBox);
            this.Controls.Add(this.viewSpficHeatCapacityLabel);
            this.Controls.Add(this.specificHeatCapacityTextBox);
            this.Controls.Add(this.viewDensityLabel);
            this.Controls.Add(this.densityTextBox);
            this.Controls.Add(this.viewMaterialNameLabel);
            this.Controls.Add(this.materialNameTextBox);
            this.Name = "FrmMaterial";
            this.Text = "Material";
            this.viewTbrPanel.ResumeLayout(false);
            this.viewTbrPanel.PerformLayout();
            this.viewVaporRPanel.ResumeLayout(false);
            this.viewVaporRPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

		/// <summary>
		/// Resets the input material
		/// </summary>
        public void Init()
        {
            // Discards any material set earlier, so LoadD shows zeros until the InputMaterial
            // property is assigned.
            this.inputMaterialOrg = new InputMaterial(0, 0, 0, 0);
            // Applies the translated texts again, because Init can be called on a form that is
            // already built.
            LocalizationPropertyPageHelper.ChangeLanguage(this);
        }

        /// <summary>
        /// The setter replaces the object that LoadD displays and that a successful OK writes into.
        /// The getter hands back that same field.
        /// </summary>
        public InputMaterial InputMaterial
        {
            set
            {
                this.inputMaterialOrg = value;
            }
            get
            {
                return this.inputMaterialOrg;
            }
        }

        /// <summary>
        /// Besides storing the owner form, which supplies the unit system, number formatting and
        /// the change flag, the setter reapplies the localized texts.
        /// </summary>
        public override FrmMain BuddyForm
        {
            set
            {
                // Stored first so that ChangeLanguage runs with the new owner form in place.
                base.BuddyForm = value;
                LocalizationPropertyPageHelper.ChangeLanguage(this);
            }
            get
            {
                return base.BuddyForm;
            }
        }

        /// <summary>
        /// Localization and loading run after the base OnLoad, so the controls exist and the Load
        /// event has been raised before they are filled.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            LocalizationPropertyPageHelper.ChangeLanguage(this);
            LoadD();
        }

		/// <summary>
		/// Sets variables defined in FrmMaterial
		/// </summary>
        public void LoadD()
        {
            // Any exception is swallowed. The boxes may then be partly filled and the snapshot not
            // taken, which makes isSameData report no change.
            try
            {
                // Clears the values left by an earlier showing of this form instance, so an old
                // snapshot is never compared with new text.
                mListOriginData.Clear();
                mListNowData.Clear();
                // Without an owner form there is no unit system or formatter. Nothing is shown,
                // and the empty snapshot means OK never sets the change flag.
                if(BuddyForm != null)
                {
                    // Setting Checked fires the CheckedChanged handlers. These run before
                    // systemUnit is read below, so any derived value they fill in is computed
                    // again by setOrgData and setVaporData further down.
                    if(inputMaterialOrg.IsAutoAveStress)
                        viewTbrRadioButton.Checked = true;
                    else
                        viewThermalRadioButton.Checked = true;
                    // Beta1 gets its own Calculate or Direct Input choice, independent of the
                    // average stress mode chosen above.
                    if(inputMaterialOrg.IsAutoBeta1)
                        viewVaporResisRadioButton.Checked = true;
                    else
                        viewVaporRRadioButton.Checked = true;
                    // Stored values are in SI. This converter turns them into the user's unit
                    // system for display, and isCheckRangeVal converts them back.
                    systemUnit = BuddyForm.Unit;
                    // Only f'c and average stress pass through this converter. Beta1 and concrete
                    // strain are shown exactly as stored.
                    Converter<double, double> convert = StressConverter(UnitSystem.SI, systemUnit);
                    double heatCP = convert(this.inputMaterialOrg.Fc);
                    double capacityP = convert(this.inputMaterialOrg.AveStress);
                    double warmErrorDegree = inputMaterialOrg.Beta1;
                    double warmVaporDegree = inputMaterialOrg.ConcStrain;
                    // f'c goes to densityTextBox and concrete strain to materialNameTextBox.
                    // setDataList and isCheckRangeVal rely on this same mapping.
                    densityTextBox.Text = BuddyForm.RoundNumberStr(heatCP);
                    heatConductivityTextBox.Text = BuddyForm.RoundNumberStr(capacityP);
                    specificHeatCapacityTextBox.Text = BuddyForm.RoundNumberStr(warmErrorDegree);
                    materialNameTextBox.Text = BuddyForm.RoundNumberStr(warmVaporDegree);
                    // Derived fields must be filled before the snapshot below, or the baseline
                    // would differ from what is shown and every save would count as a change.
                    setOrgData();
                    // Both calls are needed even when neither radio button changed. Assigning
                    // Checked its current value raises no CheckedChanged, so in the designer's
                    // default Calculate state the derived boxes would otherwise stay enabled and
                    // not computed.
                    setVaporData();
                    // This is the baseline for isSameData. It is taken after the text boxes and
                    // radio buttons reach their loaded state.
                    mListOriginData = setDataList();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The order of entries must stay the same for every call, because isSameData compares the
        /// lists by index.
        /// </summary>
        private List<string> setDataList()
        {
            // Index 0 is average stress, 1 beta1, 2 concrete strain, 3 f'c, 4 the average stress
            // mode and 5 the beta1 mode.
            List<string> listResult = new List<string>();
            listResult.Add(heatConductivityTextBox.Text.Trim());
            listResult.Add(specificHeatCapacityTextBox.Text.Trim());
            listResult.Add(materialNameTextBox.Text.Trim());
            listResult.Add(densityTextBox.Text.Trim());
            bool blnTmp1 = viewTbrRadioButton.Checked;
            // bool.ToString yields "True" or "False", so a mode switch shows up as a string
            // difference like any edited value.
            listResult.Add(blnTmp1.ToString());
            bool blnTmp2 = viewVaporResisRadioButton.Checked;
            listResult.Add(blnTmp2.ToString());
            return listResult;
        }

        /// <summary>
        /// Returns true when every snapshot entry equals the current one. With an empty snapshot
        /// the loop does not run and the result is true.
        /// </summary>
        private bool isSameData()
        {
            try
            {
                // Only the baseline's length is walked. If the current list is shorter, the index
                // throws and the catch reports the data as changed.
                for(int i = 0; i < mListOriginData.Count; i++)
                {
                    // The comparison is on text, not value. Typing "30.0" where the snapshot holds
                    // "30" counts as a change.
                    if(mListOriginData[i] != mListNowData[i])
                    {
                        return false;
                    }
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns true only when all four values pass. Only then does it write them into the
        /// material and possibly flag the project as changed. On any warning or exception the
        /// material is left untouched.
        /// </summary>
        private bool isCheckRangeVal()
        {
            try
            {
                // Before LoadD has taken a baseline, the current list is not refreshed, so no
                // change can be detected.
                if(0 < mListOriginData.Count)
                {
                    // Captured before validation, so a later press compares against the text as it
                    // was at that press.
                    mListNowData = setDataList();
                }
                // This converts from display units back to SI. It is applied only after all range
                // checks have passed.
                Converter<double, double> convertTmp = StressConverter(systemUnit, UnitSystem.SI);
                double val1 = Common.StrToZReal(densityTextBox.Text);
                double val2 = Common.StrToZReal(heatConductivityTextBox.Text);
                double val3 = Common.StrToZReal(specificHeatCapacityTextBox.Text);
                double val4 = Common.StrToZReal(materialNameTextBox.Text);
                // The limits are kept in SI and converted to display units so they can be compared
                // with the typed values. Beta1 and the concrete strain have no unit: their limits
                // are used unconverted.
                Converter<double, double> convert = StressConverter(UnitSystem.SI, systemUnit);
                // Example: in SI, f'c must satisfy 0 < f'c <= 100 and average stress 0 < value <=
                // 2200, after conversion to the user's units.
                double valMin1 = convert(DENSITY_MIN_DEFAULT);
                double valMax1 = convert(DENSITY_MAX_DEFAULT);
                double valMin2 = convert(SPECIFIC_HEAT_CAPACITY_MIN_DEFAULT);
                double valMax2 = convert(SPECIFIC_HEAT_CAPACITY_MAX_DEFAULT);
                // Example: beta1 of 0.85 passes and 4.3868 passes, but 0 or 4.4 fails. Concrete
                // strain must satisfy 0 < value <= 0.646.
                double valMin3 = UVALUE_MIN_DEFAULT;
                double valMax3 = UVALUE_MAX_DEFAULT;
                double valMin4 = HEAT_CONDUCTIVITY_MIN_DEFAULT;
                double valMax4 = HEAT_CONDUCTIVITY_MAX_DEFAULT;

                // The lower bound is exclusive and the upper bound is inclusive. A value equal to
                // the minimum, such as 0, is rejected. A value equal to the maximum is accepted.
                if(val1 <= valMin1 || val1 > valMax1)
                {
                    // The checks run in order f'c, average stress, beta1, strain, so only the
                    // first failing field is reported per press.
                    DialogResult result;
                    result = MessageBox.Show(string.Format("Please input f'c in the range {0} - {1}.", strValueInRange(valMin1), strValueInRange(valMax1)), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                if(val2 <= valMin2 || val2 > valMax2)
                {
                    DialogResult result;
                    result = MessageBox.Show(string.Format("Please input the average stress in the range {0} - {1}.", strValueInRange(valMin2), strValueInRange(valMax2)), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                if(val3 <= valMin3 || val3 > valMax3)
                {
                    DialogResult result;
                    result = MessageBox.Show(string.Format("Please input beta1 in the range {0} - {1}.", strValueInRange(valMin3), strValueInRange(valMax3)), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                if(val4 <= valMin4 || val4 > valMax4)
                {
                    DialogResult result;
                    result = MessageBox.Show(string.Format("Please input the concrete strain in the range {0} - {1}.", strValueInRange(valMin4), strValueInRange(valMax4)), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                //Reconversion of unit system.
                val1 = convertTmp(val1);
                // Only the two stresses are converted back. Beta1 and concrete strain are stored
                // as typed.
                val2 = convertTmp(val2);
                this.inputMaterialOrg.Fc = val1;
                this.inputMaterialOrg.AveStress = val2;
                this.inputMaterialOrg.Beta1 = val3;
                this.inputMaterialOrg.ConcStrain = val4;
                // Storing the radio states lets the next LoadD restore the same Calculate or
                // Direct Input choices.
                this.inputMaterialOrg.IsAutoAveStress = viewTbrRadioButton.Checked;
                this.inputMaterialOrg.IsAutoBeta1 = viewVaporResisRadioButton.Checked;
                // Only clears IsCompare. Saving unchanged data leaves it as it was, so an earlier
                // change flag is never reset here.
                if(!isSameData())
                {
                    // Signals the owner form that project input has changed.
                    this.BuddyForm.IsShapesOrInputInfoChanged = true;
                }

                return true;
            }
            catch
            {
                // An exception gives no message. The dialog stays open and the material is not
                // updated.
                return false;
            }
        }

        /// <summary>
        /// Formats a limit for the warning text. Values with magnitude above 0.01 are rounded to 3
        /// places, for example 0.646 gives "0.646". Smaller values use five fixed decimals, for
        /// example 0.005 gives "0.00500" and 0 gives "0.00000".
        /// </summary>
        private static string strValueInRange(double val)
        {
            // The magnitude is tested, so a negative limit such as -0.5 also takes the rounded
            // branch.
            if(Math.Abs(val) > 0.01)
            {
                double tmpVal = Common.RoundPointDigit(val, 3);
                return tmpVal.ToString();
            }
            else
            {
                return val.ToString("0.00000");
            }
        }

        /// <summary>
        /// Flow: blank check, then isCheckRangeVal, which validates, writes and flags. The dialog
        /// closes only if that chain succeeds.
        /// </summary>
        private void viewOKButton_Click(System.Object senderObj, System.EventArgs eventObj)
        {
            // Blank fields are reported before the range checks, so the user gets one combined
            // message instead of a range warning for the first empty field.
            if(heatConductivityTextBox.Text.Trim() == "" || specificHeatCapacityTextBox.Text.Trim() == "" || materialNameTextBox.Text.Trim() == "" || densityTextBox.Text.Trim() == "")
            {
                DialogResult result;
                result = MessageBox.Show("Please input all values.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // On a false result the dialog stays open with the user's text intact so it can be
            // corrected.
            if(isCheckRangeVal())
            {
                this.Close();
            }
        }

        /// <summary>
        /// Closes without calling isCheckRangeVal, so nothing typed is written back to the
        /// material.
        /// </summary>
        private void viewRestoreToDefaultButton_Click(System.Object senderObj, System.EventArgs eventObj)
        {
            this.Close();
        }

        /// <summary>
        /// CheckedChanged fires on both checking and unchecking. setOrgData reads the current
        /// Checked state, so it handles either direction.
        /// </summary>
        private void viewTbrRadioButton_CheckedChanged(object senderObj, EventArgs eventObj)
        {
            setOrgData();
        }

        /// <summary>
        /// When this button becomes checked, the Calculate button's unchecking also runs
        /// setVaporData, which unlocks the same box.
        /// </summary>
        private void viewVaporRRadioButton_CheckedChanged(object senderObj, EventArgs eventObj)
        {
            specificHeatCapacityTextBox.Enabled = true;
        }

        /// <summary>
        /// Example: with Calculate on, f'c text "30" is converted to SI and passed to
        /// Analyze.aveStress. The result is converted back and written into the average stress box.
        /// </summary>
        private void setOrgData()
        {
            try
            {
                // In Calculate mode the field is derived and locked. In Direct Input mode it is
                // unlocked and keeps its current text.
                if(viewTbrRadioButton.Checked)
                {
                    // Without an owner form there is no formatter, so the box is only locked and
                    // its text stays as it is.
                    if(BuddyForm != null)
                    {
                        // The density text is in display units. It is converted to SI for the
                        // calculation, and the result is converted back to display units before it
                        // is shown.
                        Converter<double, double> convert = StressConverter(systemUnit, UnitSystem.SI);
                        double heatCTmp = convert(Common.StrToZReal(densityTextBox.Text));
                        double calTmp = Analyze.aveStress(heatCTmp);
                        Converter<double, double> convertTmp = StressConverter(UnitSystem.SI, systemUnit);
                        calTmp = convertTmp(calTmp);
                        heatConductivityTextBox.Text = BuddyForm.RoundNumberStr(calTmp);
                    }
                    heatConductivityTextBox.Enabled = false;
                }
                else
                {
                    heatConductivityTextBox.Enabled = true;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Handles beta1 the same way setOrgData handles average stress, driven by the beta1 radio
        /// pair and also taking f'c as input.
        /// </summary>
        private void setVaporData()
        {
            try
            {
                if(viewVaporResisRadioButton.Checked)
                {
                    if(BuddyForm != null)
                    {
                        Converter<double, double> convert = StressConverter(systemUnit, UnitSystem.SI);
                        double heatCTmp = convert(Common.StrToZReal(densityTextBox.Text));
                        // The result is shown as returned, with no conversion back to display
                        // units.
                        double calTmp = Analyze.Beta1(heatCTmp);
                        specificHeatCapacityTextBox.Text = BuddyForm.RoundNumberStr(calTmp);
                    }
                    specificHeatCapacityTextBox.Enabled = false;
                }
                else
                {
                    specificHeatCapacityTextBox.Enabled = true;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Pairs with viewTbrRadioButton_CheckedChanged. Either one firing on a switch to Direct
        /// Input unlocks the average stress box.
        /// </summary>
        private void viewThermalRadioButton_CheckedChanged(object senderObj, EventArgs eventObj)
        {
            heatConductivityTextBox.Enabled = true;
        }

        /// <summary>
        /// Runs on both check and uncheck. setVaporData chooses lock or unlock from the current
        /// state.
        /// </summary>
        private void viewVaporResisRadioButton_CheckedChanged(object senderObj, EventArgs eventObj)
        {
            setVaporData();
        }

        /// <summary>
        /// Every keystroke recomputes both derived fields. A text that cannot be converted or
        /// calculated is swallowed by their catch blocks, leaving the fields unchanged.
        /// </summary>
        private void densityTextBox_TextChanged(object senderObj, EventArgs eventObj)
        {
            // The two derived values each depend only on f'c, so their order does not matter.
            setOrgData();
            setVaporData();
        }
    }
}
