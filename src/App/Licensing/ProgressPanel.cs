/*
 * A disabled user control with a progress bar above a message label. The three-argument
 * constructor builds the controls, then clamps the value before assigning it to the bar.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace App.Licensing
{
    class ProgressPanel: UserControl
    {
        internal ProgressPanel()
        {
            InitializeComponent();
        }

        internal ProgressPanel(string message, int value, int maximum)
            : this()
        {
            // ProgressBar.Value throws outside Minimum..Maximum, so the value is clamped first:
            // with maximum 10, a value of 12 becomes 10 and -3 becomes 0.
            if (value > maximum)
            {
                value = maximum;
            }
            if (value < 0)
            {
                value = 0;
            }

            // Elements
            messageLabel.Text = message;
            progressBar.Minimum = 0;
            progressBar.Maximum = maximum;
            progressBar.Value = value;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            // Elements
            messageLabel = new Label();
            progressBar = new ProgressBar();

            // Interface
            SuspendLayout();

            // Label
            messageLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            messageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            messageLabel.Location = new System.Drawing.Point(3, 30);
            messageLabel.Name = "ò00000000000000000000000000000006";
            messageLabel.Size = new System.Drawing.Size(263, 26);
            messageLabel.TabIndex = 0;
            messageLabel.Text = "ó00000000000000000000000000000006";
            messageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // ProgressBar
            progressBar.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            progressBar.Location = new System.Drawing.Point(3, 3);
            progressBar.Name = "ò00000000000000000000000000000007";
            progressBar.Size = new System.Drawing.Size(263, 24);
            progressBar.TabIndex = 1;

            // This
            Controls.Add(progressBar);
            Controls.Add(messageLabel);
            Name = "ò00000000000000000000000000000019";
            Size = new System.Drawing.Size(271, 60);
            Enabled = false;

            // Interface
            ResumeLayout(false);
        }

        Label messageLabel;
        ProgressBar progressBar;
        IContainer components = null;

    }

}
