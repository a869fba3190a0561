using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvvaVia
{
    /// <summary>
    /// Grid settings of the drawing: spacing and snapping to the grid. FrmMain applies
    /// GridSetting to the canvas when btnOK is clicked.
    /// </summary>
    public class FrmGridSettings : Form
    {
        public Button btnOK;
        private Button btnCancel;
        private Label lblSpacing;
        private TextBox txtSpacing;
        private CheckBox chkSnap;
        private EvvaViadll.GridSetting gridSetting = new EvvaViadll.GridSetting();

        public FrmGridSettings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The settings last accepted with OK; each OK makes a new object.
        /// </summary>
        public EvvaViadll.GridSetting GridSetting
        {
            get { return gridSetting; }
        }

        /// <summary>
        /// When projectInfo is a GridSetting (the drawing's current one), a copy of it becomes
        /// GridSetting, so a refused OK re-applies what the drawing has. The dialog shows
        /// GridSetting; main becomes the owner.
        /// </summary>
        public void ShowInfo(object projectInfo, FrmMain main)
        {
            EvvaViadll.GridSetting current = projectInfo as EvvaViadll.GridSetting;
            if (current != null)
            {
                gridSetting = new EvvaViadll.GridSetting();
                gridSetting.Spacing = current.Spacing;
                gridSetting.SnapToGrid = current.SnapToGrid;
            }
            txtSpacing.Text = gridSetting.Spacing.ToString();
            chkSnap.Checked = gridSetting.SnapToGrid;
            Owner = main;
        }

        /// <summary>
        /// Runs before FrmMain's own handler on btnOK, which then reads GridSetting: a refused
        /// value leaves GridSetting as it was.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            double spacing;
            if (!double.TryParse(txtSpacing.Text.Trim(), out spacing) || spacing <= 0)
            {
                MessageBox.Show("Enter a grid spacing greater than zero.", Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            EvvaViadll.GridSetting accepted = new EvvaViadll.GridSetting();
            accepted.Spacing = spacing;
            accepted.SnapToGrid = chkSnap.Checked;
            gridSetting = accepted;
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            lblSpacing = new Label();
            txtSpacing = new TextBox();
            chkSnap = new CheckBox();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();
            lblSpacing.Text = "Grid spacing:";
            lblSpacing.Location = new Point(12, 15);
            lblSpacing.Size = new Size(100, 20);
            txtSpacing.Location = new Point(118, 12);
            txtSpacing.Size = new Size(100, 20);
            chkSnap.Text = "Snap to grid";
            chkSnap.Location = new Point(12, 42);
            chkSnap.Size = new Size(200, 22);
            btnOK.Text = "OK";
            btnOK.Location = new Point(62, 76);
            btnOK.Size = new Size(75, 25);
            btnOK.Click += btnOK_Click;
            btnCancel.Text = "Cancel";
            btnCancel.Location = new Point(143, 76);
            btnCancel.Size = new Size(75, 25);
            btnCancel.DialogResult = DialogResult.Cancel;
            ClientSize = new Size(230, 113);
            Controls.AddRange(new Control[] { lblSpacing, txtSpacing, chkSnap, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Grid Settings";
            ResumeLayout(false);
        }
    }
}
