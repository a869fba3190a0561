/*
 * Shows a dialog where the user picks an analysis method and views or edits three resistance
 * factors held in an InputResistanceFactors object. LoadD copies that object into the controls and
 * keeps their text as a snapshot in originalValues. CalculateMethodChanged parses and range-checks
 * the text boxes, writes them back into the object, and flags BuddyForm when the text differs from
 * the snapshot. UpdateFactorsState runs on a method change, filling defaults from PSPMCalc.Analyze
 * for any method other than the combo box's third item and setting which boxes are enabled.
 * Nothing loads until BuddyForm is set, and OK closes only after validation passes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Singletons;

namespace EvvaVia
{
    /// <summary>
    /// Contains the user interface code for the 'Resistance Factors' dialog.
    /// </summary>
    public class FrmResistanceFactors : FrmBaseDialog
    {
        #region UI Component Declarations

        /// <summary>
        /// Holds the designer-created components for Dispose; InitializeComponent never assigns it,
        /// so Dispose skips it while it stays null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Panel pnlTopList;
        private ComboBox cboAnalysisMethod;
        private Label lblAnalysisMethod;
        private TextBox txtResistanceFactorBearing;
        private Label lblResistanceFactorBearing;
        private Label lblResistanceFactorUplift;
        private TextBox txtResistanceFactorUplift;
        private Label lblResistanceFactorSkinFriction;
        private TextBox txtResistanceFactorSkinFriction;
        private Button btnCancel;
        private Button btnOK;

        #endregion

        #region Constructor(s)

        /// <summary>
        /// Initializes a new instance of the FrmResistanceFactors class.
        /// </summary>
        public FrmResistanceFactors()
        {
            InitializeComponent();
            // Setting SelectedIndex raises SelectedIndexChanged, which runs UpdateFactorsState; if
            // BuddyForm is not yet set, that method returns before touching the text boxes.
            cboAnalysisMethod.SelectedIndex = CoordinateScale.GetInt32(3776);
        }

        #endregion
        #region Public Methods. Init(). InputResistanceFactors

        /// <summary>
        /// Initialization method required to correctly initialize the Form class.
        /// </summary>
        public void Init()
        {
            //--- This initializes the class attached to the variable InputResistanceFactors.
            InputResistanceFactors = new InputResistanceFactors(ResourceStrings.GetString(4792), CoordinateScale.GetDouble(3216), CoordinateScale.GetDouble(3224), CoordinateScale.GetDouble(3232));

            // Reloads the controls from the new object. If BuddyForm is still null, LoadD only
            // clears the two value lists, and the controls stay unchanged until BuddyForm is
            // assigned.
            LoadD();
        }


        /// <summary>
        /// Gets or sets the <see cref="InputResistanceFactors"/> object
        /// used to house the inputs for the resistance factors.
        /// </summary>
        public InputResistanceFactors InputResistanceFactors {
            // Replacing the object here does not refresh the controls, so call LoadD afterwards to
            // show its values.
            get { return myInputResistanceFactors; }
            set { myInputResistanceFactors = value; }
        }

        #endregion
        #region Public Method. BuddyForm

        /// <summary>
        /// Gets or sets the buddy form, which in this case is <see cref="FrmMain"/>.
        /// </summary>
        public override FrmMain BuddyForm {
            get { return base.BuddyForm; }
            set {
                // The base value must be stored first, because LoadD and UpdateFactorsState both
                // return early while BuddyForm is null.
                base.BuddyForm = value;
                // LoadD puts the stored method into the combo box before UpdateFactorsState reads
                // that text to decide which text boxes are enabled; reversing the calls would base
                // the enabled state on the old selection.
                LoadD();
                UpdateFactorsState();
            }
        }

        #endregion
        #region Private Method. ResistanceList()

        /// <summary>
        /// Builds resistance list.
        /// </summary>
        /// <returns>List of strings containing the resistance factors.</returns>
        List<string> ResistanceList() {
            // DataChanged compares the snapshot and the current list by position, so both lists
            // must be built here in this fixed order: skin friction, uplift, bearing, then method.
            var ResList = new List<string>();
            ResList.Add(txtResistanceFactorSkinFriction.Text.Trim());
            ResList.Add(txtResistanceFactorUplift.Text.Trim());
            ResList.Add(txtResistanceFactorBearing.Text.Trim());
            ResList.Add(cboAnalysisMethod.Text.Trim());
            return ResList;
        }
        #endregion
        #region Private Method. DataChanged()

        /// <summary>
        /// Determines if the data has been changed since it was loaded.
        /// </summary>
        /// <returns>Returns if list items have changed.</returns>
        private bool DataChanged()
        {
            try
            {
                // Walks both lists by index, using a looked-up start and step, and returns at the
                // first position whose strings differ.
                int i = CoordinateScale.GetInt32(3240);
                while (i < originalValues.Count)
                {
                    // If currentValues is shorter than originalValues, indexing it throws and the
                    // catch below supplies the result.
                    if (originalValues[i] != currentValues[i]) return CoordinateScale.GetInt32(3244) != 0;
                    i += CoordinateScale.GetInt32(3248);
                }
                return CoordinateScale.GetInt32(3252) != 0;
            }
            catch { return CoordinateScale.GetInt32(3256) != 0; }
        }
        #endregion
        #region Public Method. LoadD()

        /// <summary>
        /// Loads the user interface.
        /// </summary>
        public void LoadD()
        {
            //--- First, clear the stored value lists.
            originalValues.Clear(); currentValues.Clear();
            // Without a buddy form there is no RoundNumberStr to format the numbers, so the lists
            // stay empty and the controls stay untouched.
            if (BuddyForm != null)
            {
                //--- Loads the current analysis method to the UI.
                string s = myInputResistanceFactors.AnalysisMethod;

                //--- Check the selected analysis method.
                cboAnalysisMethod.Text = s;
                // Any method other than the third combo box item shows the PSPMCalc.Analyze
                // defaults instead of the values stored in the object.
                if (s != ResourceStrings.GetString(4805))
                {
                    //--- Use the default factors of the selected method.
                    double r = PSPMCalc.Analyze.phiTensionConcrete();
                    double x = PSPMCalc.Analyze.phiCompSteel();
                    // Only the uplift default depends on the selected method; the bearing and skin
                    // friction defaults come from calls that take no arguments.
                    double y = PSPMCalc.Analyze.phiCutoff(s);
                    txtResistanceFactorBearing.Text = BuddyForm.RoundNumberStr(r);
                    txtResistanceFactorSkinFriction.Text = BuddyForm.RoundNumberStr(x);
                    txtResistanceFactorUplift.Text = BuddyForm.RoundNumberStr(y);
                }
                else
                {
                    //--- Otherwise use the input factors.
                    txtResistanceFactorBearing.Text = BuddyForm.RoundNumberStr(myInputResistanceFactors.BearingFactor);
                    txtResistanceFactorSkinFriction.Text = BuddyForm.RoundNumberStr(myInputResistanceFactors.SkinFrictionFactor);
                    txtResistanceFactorUplift.Text = BuddyForm.RoundNumberStr(myInputResistanceFactors.UpliftFactor);
                }

                //--- Stores the loaded values.
                originalValues = ResistanceList();
                // Taking the snapshot first means that, when CalculateMethodChanged refreshes
                // currentValues, both lists hold the same strings. Its range checks can still show
                // a message box while the dialog loads, and on success it writes the shown values
                // into the object.
                bool xxx = CalculateMethodChanged();


            }

        }
        #endregion
        #region Private Method. CalculateMethodChanged()

        /// <summary>
        /// Validates the resistance factors and stores them in the input object.
        /// </summary>
        /// <returns>The result of the validation.</returns>

        private bool CalculateMethodChanged()
        {
            try
            {
                //--- Refresh the list of current values.
                if (originalValues.Count > CoordinateScale.GetInt32(3260)) currentValues = ResistanceList();

                //--- Reads the values from the controls.
                string s = cboAnalysisMethod.Text;
                // A text box holding a non-numeric or blank value makes double.Parse throw, which
                // the catch turns into the failure result without showing a message.
                double r = double.Parse(txtResistanceFactorBearing.Text);
                double x = double.Parse(txtResistanceFactorSkinFriction.Text);
                double y = double.Parse(txtResistanceFactorUplift.Text);

                //--- Check that each resistance factor is in range.
                if (r <= CoordinateScale.GetDouble(3264) || r > CoordinateScale.GetDouble(3272))
                {
                    // The warning is built from a resource prefix, the lowercased label of the
                    // offending field and a resource suffix, then formatted with two looked-up
                    // integers.
                    DialogResult p = MessageBox.Show(string.Format(ResourceStrings.GetString(4826) + lblResistanceFactorBearing.Text.ToLower() + ResourceStrings.GetString(4849), CoordinateScale.GetInt32(3280), CoordinateScale.GetInt32(3284)),
                            ResourceStrings.GetString(1161), (MessageBoxButtons)CoordinateScale.GetInt32(3288), (MessageBoxIcon)CoordinateScale.GetInt32(3292));
                    // Returning here leaves the object unchanged, because the checks all run
                    // before any field is written.
                    return CoordinateScale.GetInt32(3296) != 0;

                }
                if (x <= CoordinateScale.GetDouble(3300) || x > CoordinateScale.GetDouble(3308))
                {
                    DialogResult p = MessageBox.Show(string.Format(ResourceStrings.GetString(4826) + lblResistanceFactorSkinFriction.Text.ToLower() + ResourceStrings.GetString(4849), CoordinateScale.GetInt32(3316), CoordinateScale.GetInt32(3320)),
                            ResourceStrings.GetString(1161), (MessageBoxButtons)CoordinateScale.GetInt32(3324), (MessageBoxIcon)CoordinateScale.GetInt32(3328));
                    return CoordinateScale.GetInt32(3332) != 0;
                }

                if (y <= CoordinateScale.GetDouble(3336) || y > CoordinateScale.GetDouble(3344))
                {
                    DialogResult p = MessageBox.Show(string.Format(ResourceStrings.GetString(4826) + lblResistanceFactorUplift.Text.ToLower() + ResourceStrings.GetString(4849), CoordinateScale.GetInt32(3352), CoordinateScale.GetInt32(3356)),
                            ResourceStrings.GetString(1161), (MessageBoxButtons)CoordinateScale.GetInt32(3360), (MessageBoxIcon)CoordinateScale.GetInt32(3364));
                    return CoordinateScale.GetInt32(3368) != 0;
                }
                //--- Update the input object.
                myInputResistanceFactors.AnalysisMethod = s;
                myInputResistanceFactors.BearingFactor = r;
                myInputResistanceFactors.SkinFrictionFactor = x;
                myInputResistanceFactors.UpliftFactor = y;

                // The buddy form is flagged only when some control text differs from the text
                // captured at load, so pressing OK with no edits leaves the flag as it was.
                if (DataChanged()) BuddyForm.IsShapesOrInputInfoChanged = CoordinateScale.GetInt32(3372) != 0;
                return CoordinateScale.GetInt32(3376) != 0;
            }
            catch
            {
                //--- A factor could not be read.
                return CoordinateScale.GetInt32(3380) != 0;
            }
        }
        #endregion
        #region Protected Method. OnLoad()

        /// <summary>
        /// Overriden method that performs local processing when the form is loaded.
        /// </summary>
        /// <param name="e">Contains the event data.</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            LoadD();
        }
        #endregion
        #region Private Method. btnOK_Click()

        /// <summary>
        /// Event routine automatically fired by clicking the OK button.
        /// </summary>
        /// <param name="sender">Contains the object details for the control automatically fired the event.</param>
        /// <param name="e">Contains the event data.</param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (txtResistanceFactorSkinFriction.Text.Trim() == "" ||
                txtResistanceFactorUplift.Text.Trim() == "" ||
                txtResistanceFactorBearing.Text.Trim() == "")
            {
                // Blank fields are caught here with their own message, before
                // CalculateMethodChanged runs.
                DialogResult p = MessageBox.Show(ResourceStrings.GetString(1098), ResourceStrings.GetString(1161),
                    (MessageBoxButtons)CoordinateScale.GetInt32(3384), (MessageBoxIcon)CoordinateScale.GetInt32(3388));
                return;
            }
            // The dialog stays open when validation fails, so the user can correct the field named
            // in the warning.
            if (CalculateMethodChanged()) Close();
        }
        #endregion
        #region Private Method. btnCancel_Click()

        /// <summary>
        /// Event routine automatically fired by clicking the cancel button.
        /// </summary>
        /// <param name="sender">Contains the object details for the control automatically fired the event.</param>
        /// <param name="e">Contains the event data.</param>
        private void btnCancel_Click(object sender, EventArgs e)
        { Close(); }
        #endregion
        #region Private Method. UpdateFactorsState()

        /// <summary>
        /// Fills the factors for the selected analysis method and sets the state of the text boxes.
        /// </summary>
        private void UpdateFactorsState()
        {
            try
            {
                // This is also reached from the constructor's SelectedIndex assignment, before any
                // buddy form is set.
                if (BuddyForm == null) return;

                // The text is trimmed before the comparison, whereas LoadD compares the stored
                // method untrimmed.
                string s = cboAnalysisMethod.Text.Trim();
                if (s != ResourceStrings.GetString(4805))
                {
                    //--- Use the default factors of the selected method.
                    double r = PSPMCalc.Analyze.phiTensionConcrete();
                    double x = PSPMCalc.Analyze.phiCompSteel();
                    // If PSPMCalc.Analyze throws for the selected method, the catch below still
                    // sets the enabled state of all three boxes.
                    double y = PSPMCalc.Analyze.phiCutoff(s);
                    txtResistanceFactorBearing.Text = BuddyForm.RoundNumberStr(r);
                    txtResistanceFactorSkinFriction.Text = BuddyForm.RoundNumberStr(x);
                    txtResistanceFactorUplift.Text = BuddyForm.RoundNumberStr(y);
                    txtResistanceFactorSkinFriction.Enabled = CoordinateScale.GetInt32(3392) != 0;
                    txtResistanceFactorUplift.Enabled = CoordinateScale.GetInt32(3396) != 0;
                    txtResistanceFactorBearing.Enabled = CoordinateScale.GetInt32(3400) != 0;
                }
                else
                {
                    // For the third combo box item the boxes keep whatever values they hold, and
                    // only their enabled state changes.
                    txtResistanceFactorSkinFriction.Enabled = CoordinateScale.GetInt32(3404) != 0;
                    txtResistanceFactorUplift.Enabled = CoordinateScale.GetInt32(3408) != 0;
                    txtResistanceFactorBearing.Enabled = CoordinateScale.GetInt32(3412) != 0;
                }
            }
            catch
            {
                txtResistanceFactorSkinFriction.Enabled = CoordinateScale.GetInt32(3416) != 0;
                txtResistanceFactorUplift.Enabled = CoordinateScale.GetInt32(3420) != 0;
                txtResistanceFactorBearing.Enabled = CoordinateScale.GetInt32(3424) != 0;
            }
        }
        #endregion
        #region Private Method. cboAnalysisMethod_SelectedIndexChanged()

        /// <summary>
        /// Fires when the analysis method changes and updates the factors.
        /// </summary>
        /// <param name="sender">Contains the object details for the control automatically fired the event.</param>
        /// <param name="e">Contains the event data.</param>
        private void cboAnalysisMethod_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateFactorsState();
        }
        #endregion
        #region Private Method. Dispose()

        /// <summary>
        /// Correctly disposes the necessary objects.
        /// </summary>
        /// <param name="disposing">True to release managed resources.</param>

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Frees designer components when called through Dispose(); on the finalizer path
                // only the base class cleans up.
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Private Method. InitializeComponent()

        /// <summary>
        /// This method initializes all of the user interface components required to
        /// conduct the specific detailed task.
        /// </summary>
        private void InitializeComponent()
        {
            pnlTopList = new Panel();
            cboAnalysisMethod = new ComboBox();
            lblAnalysisMethod = new Label();
            txtResistanceFactorBearing = new TextBox();
            lblResistanceFactorBearing = new Label();
            lblResistanceFactorUplift = new Label();
            txtResistanceFactorUplift = new TextBox();
            lblResistanceFactorSkinFriction = new Label();
            txtResistanceFactorSkinFriction = new TextBox();
            btnCancel = new Button();
            btnOK = new Button();
            pnlTopList.SuspendLayout();
            SuspendLayout();
            pnlTopList.BorderStyle = (BorderStyle)CoordinateScale.GetInt32(3428);
            pnlTopList.Controls.Add(cboAnalysisMethod);
            pnlTopList.Location = new Point(CoordinateScale.GetInt32(3432), CoordinateScale.GetInt32(3436));
            pnlTopList.Name = ResourceStrings.GetString(4908);
            pnlTopList.Size = new Size(CoordinateScale.GetInt32(3440), CoordinateScale.GetInt32(3444));
            pnlTopList.TabIndex = CoordinateScale.GetInt32(3448);
            cboAnalysisMethod.Dock = (DockStyle)CoordinateScale.GetInt32(3452);
            cboAnalysisMethod.DropDownStyle = (ComboBoxStyle)CoordinateScale.GetInt32(3456);
            cboAnalysisMethod.FormattingEnabled = CoordinateScale.GetInt32(3460) != 0;
            cboAnalysisMethod.Items.AddRange(new object[] { ResourceStrings.GetString(4792), ResourceStrings.GetString(4921), ResourceStrings.GetString(4805) });
            cboAnalysisMethod.Location = new Point(CoordinateScale.GetInt32(3480), CoordinateScale.GetInt32(3484));
            cboAnalysisMethod.Name = ResourceStrings.GetString(4932);
            cboAnalysisMethod.Size = new Size(CoordinateScale.GetInt32(3488), CoordinateScale.GetInt32(3492));
            cboAnalysisMethod.TabIndex = CoordinateScale.GetInt32(3496);
            cboAnalysisMethod.SelectedIndexChanged += new EventHandler(cboAnalysisMethod_SelectedIndexChanged);
            lblAnalysisMethod.AutoSize = CoordinateScale.GetInt32(3500) != 0;
            lblAnalysisMethod.Location = new Point(CoordinateScale.GetInt32(3504), CoordinateScale.GetInt32(3508));
            lblAnalysisMethod.Name = ResourceStrings.GetString(548);
            lblAnalysisMethod.Size = new Size(CoordinateScale.GetInt32(3512), CoordinateScale.GetInt32(3516));
            lblAnalysisMethod.TabIndex = CoordinateScale.GetInt32(3520);
            lblAnalysisMethod.Text = ResourceStrings.GetString(4969);
            txtResistanceFactorBearing.BorderStyle = (BorderStyle)CoordinateScale.GetInt32(3524);
            txtResistanceFactorBearing.Location = new Point(CoordinateScale.GetInt32(3528), CoordinateScale.GetInt32(3532));
            txtResistanceFactorBearing.Name = ResourceStrings.GetString(5002);
            txtResistanceFactorBearing.Size = new Size(CoordinateScale.GetInt32(3536), CoordinateScale.GetInt32(3540));
            txtResistanceFactorBearing.TabIndex = CoordinateScale.GetInt32(3544);
            lblResistanceFactorBearing.AutoSize = CoordinateScale.GetInt32(3548) != 0;
            lblResistanceFactorBearing.Location = new Point(CoordinateScale.GetInt32(3552), CoordinateScale.GetInt32(3556));
            lblResistanceFactorBearing.Name = ResourceStrings.GetString(5023);
            lblResistanceFactorBearing.Size = new Size(CoordinateScale.GetInt32(3560), CoordinateScale.GetInt32(3564));
            lblResistanceFactorBearing.TabIndex = CoordinateScale.GetInt32(3568);
            lblResistanceFactorBearing.Text = ResourceStrings.GetString(5044);
            lblResistanceFactorUplift.AutoSize = CoordinateScale.GetInt32(3572) != 0;
            lblResistanceFactorUplift.Location = new Point(CoordinateScale.GetInt32(3576), CoordinateScale.GetInt32(3580));
            lblResistanceFactorUplift.Name = ResourceStrings.GetString(103);
            lblResistanceFactorUplift.Size = new Size(CoordinateScale.GetInt32(3584), CoordinateScale.GetInt32(3588));
            lblResistanceFactorUplift.TabIndex = CoordinateScale.GetInt32(3592);
            lblResistanceFactorUplift.Text = ResourceStrings.GetString(5097);
            txtResistanceFactorUplift.BorderStyle = (BorderStyle)CoordinateScale.GetInt32(3596);
            txtResistanceFactorUplift.Location = new Point(CoordinateScale.GetInt32(3600), CoordinateScale.GetInt32(3604));
            txtResistanceFactorUplift.Name = ResourceStrings.GetString(5146);
            txtResistanceFactorUplift.Size = new Size(CoordinateScale.GetInt32(3608), CoordinateScale.GetInt32(3612));
            txtResistanceFactorUplift.TabIndex = CoordinateScale.GetInt32(3616);
            lblResistanceFactorSkinFriction.AutoSize = CoordinateScale.GetInt32(3620) != 0;
            lblResistanceFactorSkinFriction.Location = new Point(CoordinateScale.GetInt32(3624), CoordinateScale.GetInt32(3628));
            lblResistanceFactorSkinFriction.Name = ResourceStrings.GetString(1458);
            lblResistanceFactorSkinFriction.Size = new Size(CoordinateScale.GetInt32(3632), CoordinateScale.GetInt32(3636));
            lblResistanceFactorSkinFriction.TabIndex = CoordinateScale.GetInt32(3640);
            lblResistanceFactorSkinFriction.Text = ResourceStrings.GetString(5165);
            txtResistanceFactorSkinFriction.BorderStyle = (BorderStyle)CoordinateScale.GetInt32(3644);
            txtResistanceFactorSkinFriction.Location = new Point(CoordinateScale.GetInt32(3648), CoordinateScale.GetInt32(3652));
            txtResistanceFactorSkinFriction.Name = ResourceStrings.GetString(5226);
            txtResistanceFactorSkinFriction.Size = new Size(CoordinateScale.GetInt32(3656), CoordinateScale.GetInt32(3660));
            txtResistanceFactorSkinFriction.TabIndex = CoordinateScale.GetInt32(3664);
            btnCancel.Anchor = (AnchorStyles)CoordinateScale.GetInt32(3668);
            btnCancel.Location = new Point(CoordinateScale.GetInt32(3672), CoordinateScale.GetInt32(3676));
            btnCancel.Name = ResourceStrings.GetString(1670);
            btnCancel.Size = new Size(CoordinateScale.GetInt32(3680), CoordinateScale.GetInt32(3684));
            btnCancel.TabIndex = CoordinateScale.GetInt32(3688);
            btnCancel.Text = ResourceStrings.GetString(156);
            btnCancel.UseVisualStyleBackColor = CoordinateScale.GetInt32(3692) != 0;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            btnOK.Anchor = (AnchorStyles)CoordinateScale.GetInt32(3696);
            btnOK.Location = new Point(CoordinateScale.GetInt32(3700), CoordinateScale.GetInt32(3704));
            btnOK.Name = ResourceStrings.GetString(1689);
            btnOK.Size = new Size(CoordinateScale.GetInt32(3708), CoordinateScale.GetInt32(3712));
            btnOK.TabIndex = CoordinateScale.GetInt32(3716);
            btnOK.Text = ResourceStrings.GetString(190);
            btnOK.UseVisualStyleBackColor = CoordinateScale.GetInt32(3720) != 0;
            btnOK.Click += new EventHandler(btnOK_Click);
            AutoScaleDimensions = new SizeF(CoordinateScale.GetSingle(3724), CoordinateScale.GetSingle(3728));
            AutoScaleMode = (AutoScaleMode)CoordinateScale.GetInt32(3732);
            ClientSize = new Size(CoordinateScale.GetInt32(3736), CoordinateScale.GetInt32(3740));
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            Controls.Add(lblResistanceFactorSkinFriction);
            Controls.Add(txtResistanceFactorSkinFriction);
            Controls.Add(lblResistanceFactorUplift);
            Controls.Add(txtResistanceFactorUplift);
            Controls.Add(lblResistanceFactorBearing);
            Controls.Add(txtResistanceFactorBearing);
            Controls.Add(pnlTopList);
            Controls.Add(lblAnalysisMethod);
            Name = ResourceStrings.GetString(5255);
            Text = ResourceStrings.GetString(5296);
            pnlTopList.ResumeLayout(CoordinateScale.GetInt32(3744) != 0);
            ResumeLayout(CoordinateScale.GetInt32(3748) != 0);
            PerformLayout();
        }
        #endregion
        #region Private Members
            /// <summary>
            /// The field is created up front so LoadD and CalculateMethodChanged have an object
            /// even if Init is never called; its factors are the first method's defaults, as
            /// LoadD shows them.
            /// </summary>
            InputResistanceFactors myInputResistanceFactors
            = new InputResistanceFactors(ResourceStrings.GetString(4792), PSPMCalc.Analyze.phiTensionConcrete(), PSPMCalc.Analyze.phiCompSteel(), PSPMCalc.Analyze.phiCutoff(ResourceStrings.GetString(4792)));
            /// <summary>
            /// The text of the four controls as captured at the end of LoadD; DataChanged uses it
            /// as the baseline.
            /// </summary>
            List<string> originalValues = new List<string>();
            /// <summary>
            /// The same four strings, refreshed by each CalculateMethodChanged call, in the order
            /// used for the baseline.
            /// </summary>
            List<string> currentValues = new List<string>();
        #endregion

    }
}
