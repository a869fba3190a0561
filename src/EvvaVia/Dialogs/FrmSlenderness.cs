/*
 * Edits an InputSlenderness through two radio options. Each opening copies Input into the
 * controls, and the radio buttons enable only the boxes of the chosen option. OK parses those
 * boxes and writes all four fields back together. Input can be replaced through its setter; the
 * next opening then shows the new object.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvvaVia
{
    /// <summary>
    /// Slenderness dialog: the slenderness ratio entered directly, or the effective length factor
    /// K and the unsupported length Lu. OK stores the fields into Input.
    /// </summary>
    public class FrmSlenderness : Form
    {
        private RadioButton rbDirect;
        private RadioButton rbFromKL;
        private Label lblSlenderness;
        private Label lblFactor;
        private Label lblLength;
        private TextBox txtSlenderness;
        private TextBox txtFactor;
        private TextBox txtLength;
        private Button btnOK;
        private Button btnCancel;

        public FrmSlenderness()
        {
            Input = new InputSlenderness();
            InitializeComponent();
        }

        /// <summary>
        /// The slenderness input, with the PSPMInput names.
        /// </summary>
        public InputSlenderness Input { get; set; }

        /// <summary>
        /// Each time the dialog opens it shows the values held in Input.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible)
            {
                rbDirect.Checked = Input.input_slenderness_directly;
                rbFromKL.Checked = !Input.input_slenderness_directly;
                txtSlenderness.Text = Input.directSlenderness.ToString();
                txtFactor.Text = Input.effective_length_factor.ToString();
                txtLength.Text = Input.unsupported_length.ToString();
                // Setting Checked to the value it already has raises no CheckedChanged, so the
                // enabled states are set here directly.
                UpdateState(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Wired to both radio buttons' CheckedChanged; only one can be checked at a time because
        /// both sit directly on the form.
        /// </summary>
        private void UpdateState(object sender, EventArgs e)
        {
            txtSlenderness.Enabled = rbDirect.Checked;
            txtFactor.Enabled = rbFromKL.Checked;
            txtLength.Enabled = rbFromKL.Checked;
        }

        /// <summary>
        /// Only the fields of the chosen option are read; an empty or non-numeric one is refused
        /// and Input keeps its values.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Starting from the stored values keeps the other option's numbers: with the direct
            // option, K and Lu are written back unchanged.
            double slenderness = Input.directSlenderness;
            double factor = Input.effective_length_factor;
            double length = Input.unsupported_length;
            if (rbDirect.Checked)
            {
                if (!ReadNumber(txtSlenderness, lblSlenderness, out slenderness)) return;
            }
            else
            {
                if (!ReadNumber(txtFactor, lblFactor, out factor)) return;
                // Lu is read only after K parsed, so a refused K stops before Lu is checked.
                if (!ReadNumber(txtLength, lblLength, out length)) return;
            }
            // The option flag is stored as well, so the next opening checks the same radio button
            // again.
            Input.input_slenderness_directly = rbDirect.Checked;
            Input.directSlenderness = slenderness;
            Input.effective_length_factor = factor;
            Input.unsupported_length = length;
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Parses in the current culture and leaves value at 0 on failure. The warning names the
        /// field by its label without the colon, e.g. "Enter a number for Unsupported length Lu",
        /// and focus moves to the box.
        /// </summary>
        private bool ReadNumber(TextBox box, Label label, out double value)
        {
            if (double.TryParse(box.Text.Trim(), out value)) return true;
            MessageBox.Show("Enter a number for " + label.Text.TrimEnd(':'), Text,
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
            box.Focus();
            return false;
        }

        private void InitializeComponent()
        {
            rbDirect = new RadioButton();
            rbFromKL = new RadioButton();
            lblSlenderness = new Label();
            lblFactor = new Label();
            lblLength = new Label();
            txtSlenderness = new TextBox();
            txtFactor = new TextBox();
            txtLength = new TextBox();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();
            rbDirect.Text = "Enter slenderness directly";
            rbDirect.Location = new Point(12, 12);
            rbDirect.Size = new Size(300, 22);
            rbDirect.CheckedChanged += UpdateState;
            lblSlenderness.Text = "Slenderness ratio KL/r:";
            lblSlenderness.Location = new Point(32, 40);
            lblSlenderness.Size = new Size(170, 20);
            txtSlenderness.Location = new Point(210, 38);
            txtSlenderness.Size = new Size(100, 20);
            rbFromKL.Text = "From K and Lu";
            rbFromKL.Location = new Point(12, 70);
            rbFromKL.Size = new Size(300, 22);
            rbFromKL.CheckedChanged += UpdateState;
            lblFactor.Text = "Effective length factor K:";
            lblFactor.Location = new Point(32, 98);
            lblFactor.Size = new Size(170, 20);
            txtFactor.Location = new Point(210, 96);
            txtFactor.Size = new Size(100, 20);
            lblLength.Text = "Unsupported length Lu:";
            lblLength.Location = new Point(32, 126);
            lblLength.Size = new Size(170, 20);
            txtLength.Location = new Point(210, 124);
            txtLength.Size = new Size(100, 20);
            btnOK.Text = "OK";
            btnOK.Location = new Point(154, 162);
            btnOK.Size = new Size(75, 25);
            btnOK.Click += btnOK_Click;
            btnCancel.Text = "Cancel";
            btnCancel.Location = new Point(235, 162);
            btnCancel.Size = new Size(75, 25);
            btnCancel.DialogResult = DialogResult.Cancel;
            ClientSize = new Size(324, 199);
            Controls.AddRange(new Control[] { rbDirect, lblSlenderness, txtSlenderness, rbFromKL,
                lblFactor, txtFactor, lblLength, txtLength, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Slenderness";
            ResumeLayout(false);
        }
    }
}
