using System.Drawing;
using System.Windows.Forms;

namespace EvvaVia
{
    /// <summary>
    /// The modal "busy" window shown while the analysis runs. It has no close box: the program
    /// closes it when the calculation ends.
    /// </summary>
    public class FrmTips : Form
    {
        private const string Busy = "Calculating, please wait\u2026";
        private Label lblMessage;

        public FrmTips()
        {
            lblMessage = new Label();
            SuspendLayout();
            lblMessage.Dock = DockStyle.Fill;
            lblMessage.TextAlign = ContentAlignment.MiddleCenter;
            lblMessage.Text = Busy;
            ClientSize = new Size(280, 80);
            Controls.Add(lblMessage);
            ControlBox = false;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Analysis";
            UseWaitCursor = true;
            ResumeLayout(false);
        }

        /// <summary>
        /// Shows the busy message at once.
        /// </summary>
        public void BusyMessage()
        {
            lblMessage.Text = Busy;
            lblMessage.Refresh();
        }
    }
}
