/*
 * Lets the user pick one of four snap modes with radio buttons and hands the choice back as an
 * ESnapObject. Init stores the incoming value and checks the matching button. OK maps the checked
 * button back into the same field, sets DialogResult to OK and closes. Cancel closes without
 * touching the field, and the caller reads SnapSettings afterwards.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using EvvaViadll;

namespace EvvaVia
{
    /// <summary>
    /// Dialog for choosing what the cursor snaps to. Callers should call Init before showing it and
    /// read SnapSettings after it closes.
    /// </summary>
    public class FrmSnapSettings : FrmBaseDialog
	{
		/// <summary>
		/// Holds Init's value until OK overwrites it; before Init it is the enum's default.
		/// </summary>
		private ESnapObject _snapSettings;
		private System.ComponentModel.IContainer components = null;
		private RadioButton rbtAll;
		private RadioButton rbtLine;
		private RadioButton rbtFootprint;
		private RadioButton rbtNone;
        private Button btnCancel;
        public Button btnOK;

		public FrmSnapSettings()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // These are wired after InitializeComponent because the buttons only exist once it has
            // run.
            btnCancel.Click += new EventHandler(btnCancel_Click);
            btnOK.Click += new EventHandler(btnOK_Click);
		}

		/// <summary>
		/// Init sets this value and OK updates it. After Cancel, or if the form closes any other way,
		/// it keeps the value given to Init.
		/// </summary>
		public ESnapObject SnapSettings
		{
			get
			{
				return _snapSettings;
			}
		}

		/// <summary>
		/// Values other than line, footprint or both select the None button.
		/// </summary>
		public void Init(ESnapObject snapSettings)
		{
			_snapSettings = snapSettings;
			// The radio buttons share one container, so checking one here clears the others,
			// including rbtAll, which the designer checks by default.
			switch (snapSettings)
			{
				case ESnapObject.GR_SNAP_TO_LINE:
				{
                    rbtLine.Checked = true;
				}
					break;
				case ESnapObject.GR_SNAP_TO_FOOTPRINT:
				{
					rbtFootprint.Checked = true;
				}
					break;
				case ESnapObject.GR_SNAP_TO_LINE_AND_FOOTPRINT:
				{
					rbtAll.Checked = true;
				}
					break;
				default:
				{
					rbtNone.Checked = true;
				}
					break;
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The branches are tested in button order. If no button is checked, the field
				// keeps its Init value.
				if (rbtAll.Checked)
				{
                    _snapSettings = ESnapObject.GR_SNAP_TO_LINE_AND_FOOTPRINT;
				}
				else if (rbtLine.Checked)
				{
                    _snapSettings = ESnapObject.GR_SNAP_TO_LINE;
				}
				else if (rbtFootprint.Checked)
				{
                    _snapSettings = ESnapObject.GR_SNAP_TO_FOOTPRINT;
				}
				else if (rbtNone.Checked)
				{
                    _snapSettings = ESnapObject.GR_SNAP_TO_NONE;
				}				
			}
			catch
			{
			}

			// The dialog closes whether or not any assignment above ran, and reports OK to the caller.
			DialogResult = DialogResult.OK;
			Close();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Only closes the form; _snapSettings is left as Init set it.
			Close();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.rbtAll = new System.Windows.Forms.RadioButton();
            this.rbtLine = new System.Windows.Forms.RadioButton();
            this.rbtFootprint = new System.Windows.Forms.RadioButton();
            this.rbtNone = new System.Windows.Forms.RadioButton();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // rbtAll
            // 
            this.rbtAll.AutoSize = true;
            this.rbtAll.Checked = true;
            this.rbtAll.Location = new System.Drawing.Point(16, 24);
            this.rbtAll.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rbtAll.Name = "rbtAll";
            this.rbtAll.Size = new System.Drawing.Size(144, 24);
            this.rbtAll.TabIndex = 0;
            this.rbtAll.TabStop = true;
            this.rbtAll.Text = "全部";
            this.rbtAll.UseVisualStyleBackColor = true;
            // 
            // rbtLine
            // 
            this.rbtLine.AutoSize = true;
            this.rbtLine.Location = new System.Drawing.Point(16, 56);
            this.rbtLine.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rbtLine.Name = "rbtLine";
            this.rbtLine.Size = new System.Drawing.Size(144, 24);
            this.rbtLine.TabIndex = 1;
            this.rbtLine.TabStop = true;
            this.rbtLine.Text = "靜礿";
            this.rbtLine.UseVisualStyleBackColor = true;
            // 
            // rbtFootprint
            // 
            this.rbtFootprint.AutoSize = true;
            this.rbtFootprint.Location = new System.Drawing.Point(16, 88);
            this.rbtFootprint.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rbtFootprint.Name = "rbtFootprint";
            this.rbtFootprint.Size = new System.Drawing.Size(144, 24);
            this.rbtFootprint.TabIndex = 2;
            this.rbtFootprint.TabStop = true;
            this.rbtFootprint.Text = "巨ン";
            this.rbtFootprint.UseVisualStyleBackColor = true;
            // 
            // rbtNone
            // 
            this.rbtNone.AutoSize = true;
            this.rbtNone.Location = new System.Drawing.Point(16, 120);
            this.rbtNone.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rbtNone.Name = "rbtNone";
            this.rbtNone.Size = new System.Drawing.Size(144, 24);
            this.rbtNone.TabIndex = 3;
            this.rbtNone.TabStop = true;
            this.rbtNone.Text = "礛ó";
            this.rbtNone.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(100, 164);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(64, 32);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "â代";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOK.Location = new System.Drawing.Point(28, 164);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(64, 32);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "絴";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // FrmSnapSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(178, 204);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.btnCancel,
            this.btnOK,
            this.rbtNone,
            this.rbtFootprint,
            this.rbtLine,
            this.rbtAll});
            this.Name = "FrmSnapSettings";
            this.Text = "Snap Settings";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
