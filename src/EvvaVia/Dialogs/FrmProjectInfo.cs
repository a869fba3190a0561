/*
 * Lays out four labelled text boxes and an OK button directly in the constructor. No member reads
 * the boxes back, so whatever is typed lives only in the controls of this form instance.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvvaVia
{
    /// <summary>
    /// Project information: project name, engineer, date and notes. The text stays in the dialog
    /// between openings.
    /// </summary>
    public class FrmProjectInfo : Form
    {
        private TextBox txtProject;
        private TextBox txtEngineer;
        private TextBox txtDate;
        private TextBox txtNotes;
        private Button btnOK;

        public FrmProjectInfo()
        {
            txtProject = new TextBox();
            txtEngineer = new TextBox();
            txtDate = new TextBox();
            txtNotes = new TextBox();
            btnOK = new Button();
            SuspendLayout();
            AddField("Project name:", txtProject, 12);
            AddField("Engineer:", txtEngineer, 40);
            AddField("Date:", txtDate, 68);
            AddField("Notes:", txtNotes, 96);
            // Filled once, at construction, in the current culture's short date format; later
            // openings show whatever was typed over it.
            txtDate.Text = DateTime.Today.ToShortDateString();
            txtNotes.Multiline = true;
            txtNotes.ScrollBars = ScrollBars.Vertical;
            // Has to follow AddField, which sets every box to 260 x 20; a height set earlier would
            // be overwritten.
            txtNotes.Size = new Size(260, 100);
            btnOK.Text = "OK";
            btnOK.Location = new Point(297, 208);
            btnOK.Size = new Size(75, 25);
            // Setting DialogResult lets a click close a modal showing with no handler. There is no
            // Cancel button and no check of the entries.
            btnOK.DialogResult = DialogResult.OK;
            Controls.Add(btnOK);
            AcceptButton = btnOK;
            ClientSize = new Size(384, 245);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Project Information";
            ResumeLayout(false);
        }

        /// <summary>
        /// Callers space the rows 28 px apart; the label sits 3 px below the box top so its text
        /// lines up with the box's text.
        /// </summary>
        private void AddField(string caption, TextBox box, int top)
        {
            Label label = new Label();
            label.Text = caption;
            label.Location = new Point(12, top + 3);
            label.Size = new Size(95, 20);
            box.Location = new Point(112, top);
            box.Size = new Size(260, 20);
            Controls.Add(label);
            Controls.Add(box);
        }
    }
}
