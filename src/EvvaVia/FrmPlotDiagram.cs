/*
 * Collects a start value, a step and a count from three text boxes, checks them, and on success
 * stores count + 1 evenly spaced doubles in Tag and closes. btnOK_Click parses the boxes, then
 * runs the range checks one after another. The first check that fails shows a localized warning
 * and leaves the dialog open for correction. All visible text comes from GlobUtils.GetTextByID
 * when InitializeComponent runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EvvaVia
{
    /// <summary>
    /// Dialog that checks start, step and portion count and produces the plot values.
    /// </summary>
    public class FrmPlotDiagram : FrmBaseDialog
    {
        private IContainer components;
        private Button btnOK;
        private Button btnCancel;
        private Label label8;
        /// <summary>
        /// txtStart is read as the start value, txtU22 as the step and txt_U23 as the count.
        /// </summary>
        private TextBox txtStart;
        private Label lblU;
        private TextBox txtU22;
        private TextBox txt_U23;
        private Label label9;

        public FrmPlotDiagram()
        {
            this.InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Any parse failure from the CheckDouble or CheckInt calls lands in the catch, which
            // shows the full exception text and keeps the dialog open.
            try
            {
                // Parsing uses the current culture after trimming, so " 1.5 " reads as 1.5 only
                // where the period is the decimal separator.
                double num = double.Parse(this.txtStart.Text.Trim());
                double num2 = double.Parse(this.txtU22.Text.Trim());
                // Fractional text such as "2.5" makes int.Parse throw, which is reported by the
                // catch below.
                int num3 = int.Parse(this.txt_U23.Text.Trim());
                // With start -1 and step 0, only the start warning appears, because the checks
                // stop at the first failure.
                if (num < 0.0)
                {
                    MessageBox.Show(GlobUtils.GetTextByID("ID_Calc_NegativeValue_M_Start"), GlobUtils.GetTextByID("ID_PLVD_Common_FormWarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else if (num2 <= 0.0)
                {
                    MessageBox.Show(GlobUtils.GetTextByID("ID_Calc_NegativeValue_M_Analog"), GlobUtils.GetTextByID("ID_PLVD_Common_FormWarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    // A count of 0 is accepted, and 1000 is the largest count allowed, which gives
                    // 1001 values.
                    if (num3 < 0)
                    {
                        MessageBox.Show(GlobUtils.GetTextByID("ID_Calc_NegativeValue_Iterate_PorsationNum"), GlobUtils.GetTextByID("ID_PLVD_Common_FormWarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else if (num3 > 1000)
                    {
                        MessageBox.Show(GlobUtils.GetTextByID("ID_Calc_TooLargeValue_Iterate_PorsationNum"), GlobUtils.GetTextByID("ID_PLVD_Common_FormWarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else
                    {
                        List<double> list = new List<double>();
                        // The loop runs count + 1 times so both the start and the last step end up
                        // in the list.
                        for (int i = 0; i < num3 + 1; i++)
                        {
                            // Value i is start + step * i, so count 3 with start 1.5 and step 0.5
                            // gives 1.5, 2.0, 2.5, 3.0; a count of 0 still yields just the start
                            // value.
                            list.Add(num + num2 * (double)i);
                        }
                        // The caller reads the value list from Tag after the dialog closes; Cancel
                        // leaves Tag unset.
                        this.Tag = list;
                        this.Close();
                    }
                }
            }
            catch (System.Exception ex)
            {
                // ex.ToString() shows the exception type, its message and the stack trace.
                MessageBox.Show(ex.ToString(), GlobUtils.GetTextByID("ID_PLVD_Common_FormWarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The tab order puts OK (0) and Cancel (1) before the start (3), step (4) and count (5)
        /// boxes.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new Button();
            this.btnOK = new Button();
            this.label8 = new Label();
            this.txtStart = new TextBox();
            this.lblU = new Label();
            this.txtU22 = new TextBox();
            this.txt_U23 = new TextBox();
            this.label9 = new Label();
            this.SuspendLayout();
            this.btnCancel.Anchor = AnchorStyles.Bottom;
            this.btnCancel.Location = new Point(191, 156);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(120, 30);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = GlobUtils.GetTextByID("ID_PLVD_Common_Cancel");
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.btnOK.Anchor = AnchorStyles.Bottom;
            this.btnOK.Location = new Point(49, 156);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(120, 30);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = GlobUtils.GetTextByID("ID_PLVD_Common_OK");
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.label8.AutoSize = true;
            this.label8.Location = new Point(27, 9);
            this.label8.Name = "label8";
            this.label8.Size = new Size(281, 20);
            this.label8.TabIndex = 9;
            this.label8.Text = GlobUtils.GetTextByID("ID_Calc_PlotTabular_StartValue");
            this.txtStart.BorderStyle = BorderStyle.FixedSingle;
            this.txtStart.Location = new Point(27, 29);
            this.txtStart.Name = "txtStart";
            this.txtStart.Size = new Size(281, 23);
            this.txtStart.TabIndex = 3;
            this.lblU.AutoSize = true;
            this.lblU.Location = new Point(27, 64);
            this.lblU.Name = "lblU";
            this.lblU.Size = new Size(281, 20);
            this.lblU.TabIndex = 17;
            this.lblU.Text = GlobUtils.GetTextByID("ID_Calc_PlotTabular_ValueDelta");
            this.txtU22.BorderStyle = BorderStyle.FixedSingle;
            this.txtU22.Location = new Point(27, 86);
            this.txtU22.Name = "txtU22";
            this.txtU22.Size = new Size(281, 23);
            this.txtU22.TabIndex = 4;
            this.txt_U23.BorderStyle = BorderStyle.FixedSingle;
            this.txt_U23.Location = new Point(27, 141);
            this.txt_U23.Name = "txt_U23";
            this.txt_U23.Size = new Size(281, 23);
            this.txt_U23.TabIndex = 5;
            this.label9.AutoSize = true;
            this.label9.Location = new Point(27, 119);
            this.label9.Name = "label9";
            this.label9.Size = new Size(281, 20);
            this.label9.TabIndex = 19;
            this.label9.Text = GlobUtils.GetTextByID("ID_Calc_Iterate_PorsationNum");
            this.AutoScaleDimensions = new SizeF(8f, 16f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(337, 192);
            base.Controls.Add(this.label9);
            base.Controls.Add(this.txt_U23);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.btnOK);
            base.Controls.Add(this.label8);
            base.Controls.Add(this.txtStart);
            base.Controls.Add(this.lblU);
            base.Controls.Add(this.txtU22);
            base.Name = "FrmPlotDiagram";
            this.Text = GlobUtils.GetTextByID("ID_PLVD_Diagrams_TitleComboBox");
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
