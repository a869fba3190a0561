using System.Windows.Forms;
using Singletons;

namespace EvvaVia {
    public partial class FrmStrand {

        #region Windows Form Designer generated code
        private void InitializeComponent() {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.m_txtStressRatio = new System.Windows.Forms.TextBox();
            this.m_txtStressValue = new System.Windows.Forms.TextBox();
            this.m_rdbStressRatio = new System.Windows.Forms.RadioButton();
            this.m_rdbStressValue = new System.Windows.Forms.RadioButton();
            this.m_btnSelectFile2 = new System.Windows.Forms.Button();
            this.m_btnSelectFile = new System.Windows.Forms.Button();
            this.m_btnDrawCurve = new System.Windows.Forms.Button();
            this.m_rdbCustomCurve = new System.Windows.Forms.RadioButton();
            this.m_rdbStandardCurve = new System.Windows.Forms.RadioButton();
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.m_btnOk = new System.Windows.Forms.Button();
            this.spcInputParam = new System.Windows.Forms.SplitContainer();
            this.grbCurve = new System.Windows.Forms.GroupBox();
            this.dgvCurveEdit = new System.Windows.Forms.DataGridView();
            this.m_btnAddRow = new System.Windows.Forms.Button();
            this.m_btnDeleteRow = new System.Windows.Forms.Button();
            this.grbStress = new System.Windows.Forms.GroupBox();
            this.m_zgcViewZoom = new ZedGraph.ZedGraphControl();
            this.spcToStrandOne = new System.Windows.Forms.SplitContainer();
            this.m_openfileSelectFile = new System.Windows.Forms.OpenFileDialog();
            this.spcInputParam.Panel1.SuspendLayout();
            this.spcInputParam.Panel2.SuspendLayout();
            this.spcInputParam.SuspendLayout();
            this.grbCurve.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCurveEdit)).BeginInit();
            this.grbStress.SuspendLayout();
            this.spcToStrandOne.Panel1.SuspendLayout();
            this.spcToStrandOne.Panel2.SuspendLayout();
            this.spcToStrandOne.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_txtStressRatio
            // 
            this.m_txtStressRatio.BorderStyle = (System.Windows.Forms.BorderStyle)CoordinateScale.GetInt(8764);
            this.m_txtStressRatio.Location = new System.Drawing.Point(CoordinateScale.GetInt(8768), CoordinateScale.GetInt(8772));
            this.m_txtStressRatio.Name = ResourceStrings.Get(18766);
            this.m_txtStressRatio.Size = new System.Drawing.Size(CoordinateScale.GetInt(8776), CoordinateScale.GetInt(8780));
            this.m_txtStressRatio.TabIndex = CoordinateScale.GetInt(8784);
            // 
            // m_txtStressValue
            // 
            this.m_txtStressValue.BorderStyle = (System.Windows.Forms.BorderStyle)CoordinateScale.GetInt(8788);
            this.m_txtStressValue.Location = new System.Drawing.Point(CoordinateScale.GetInt(8792), CoordinateScale.GetInt(8796));
            this.m_txtStressValue.Name = ResourceStrings.Get(18797);
            this.m_txtStressValue.Size = new System.Drawing.Size(CoordinateScale.GetInt(8800), CoordinateScale.GetInt(8804));
            this.m_txtStressValue.TabIndex = CoordinateScale.GetInt(8808);
            // 
            // m_rdbStressRatio
            // 
            this.m_rdbStressRatio.AutoSize = CoordinateScale.GetInt(8812) != 0;
            this.m_rdbStressRatio.Location = new System.Drawing.Point(CoordinateScale.GetInt(8816), CoordinateScale.GetInt(8820));
            this.m_rdbStressRatio.Name = ResourceStrings.Get(18836);
            this.m_rdbStressRatio.Size = new System.Drawing.Size(CoordinateScale.GetInt(8824), CoordinateScale.GetInt(8828));
            this.m_rdbStressRatio.TabIndex = CoordinateScale.GetInt(8832);
            this.m_rdbStressRatio.TabStop = CoordinateScale.GetInt(8836) != 0;
            this.m_rdbStressRatio.Text = ResourceStrings.Get(2286);
            this.m_rdbStressRatio.UseVisualStyleBackColor = CoordinateScale.GetInt(8840) != 0;
            this.m_rdbStressRatio.CheckedChanged += new System.EventHandler(this.m_rdbStressRatio_CheckedChanged);
            // 
            // m_rdbStressValue
            // 
            this.m_rdbStressValue.AutoSize = CoordinateScale.GetInt(8844) != 0;
            this.m_rdbStressValue.Checked = CoordinateScale.GetInt(8848) != 0;
            this.m_rdbStressValue.Location = new System.Drawing.Point(CoordinateScale.GetInt(8852), CoordinateScale.GetInt(8856));
            this.m_rdbStressValue.Name = ResourceStrings.Get(18861);
            this.m_rdbStressValue.Size = new System.Drawing.Size(CoordinateScale.GetInt(8860), CoordinateScale.GetInt(8864));
            this.m_rdbStressValue.TabIndex = CoordinateScale.GetInt(8868);
            this.m_rdbStressValue.TabStop = CoordinateScale.GetInt(8872) != 0;
            this.m_rdbStressValue.Text = ResourceStrings.Get(2231);
            this.m_rdbStressValue.UseVisualStyleBackColor = CoordinateScale.GetInt(8876) != 0;
            this.m_rdbStressValue.CheckedChanged += new System.EventHandler(this.m_rdbStressValue_CheckedChanged);
            // 
            // m_btnSelectFile2
            // 
            this.m_btnSelectFile2.Location = new System.Drawing.Point(CoordinateScale.GetInt(8880), CoordinateScale.GetInt(8884));
            this.m_btnSelectFile2.Name = ResourceStrings.Get(18902);
            this.m_btnSelectFile2.Size = new System.Drawing.Size(CoordinateScale.GetInt(8888), CoordinateScale.GetInt(8892));
            this.m_btnSelectFile2.TabIndex = CoordinateScale.GetInt(8896);
            this.m_btnSelectFile2.Text = ResourceStrings.Get(18927);
            this.m_btnSelectFile2.UseVisualStyleBackColor = CoordinateScale.GetInt(8900) != 0;
            this.m_btnSelectFile2.Click += new System.EventHandler(this.m_btnSelectFile2_Click);
            // 
            // m_btnSelectFile
            // 
            this.m_btnSelectFile.Location = new System.Drawing.Point(CoordinateScale.GetInt(8904), CoordinateScale.GetInt(8908));
            this.m_btnSelectFile.Name = ResourceStrings.Get(18970);
            this.m_btnSelectFile.Size = new System.Drawing.Size(CoordinateScale.GetInt(8912), CoordinateScale.GetInt(8916));
            this.m_btnSelectFile.TabIndex = CoordinateScale.GetInt(8920);
            this.m_btnSelectFile.Text = ResourceStrings.Get(18999);
            this.m_btnSelectFile.UseVisualStyleBackColor = CoordinateScale.GetInt(8924) != 0;
            this.m_btnSelectFile.Click += new System.EventHandler(this.m_btnSelectFile_Click);
            // 
            // m_btnDrawCurve
            // 
            this.m_btnDrawCurve.Location = new System.Drawing.Point(CoordinateScale.GetInt(8928), CoordinateScale.GetInt(8932));
            this.m_btnDrawCurve.Name = ResourceStrings.Get(19044);
            this.m_btnDrawCurve.Size = new System.Drawing.Size(CoordinateScale.GetInt(8936), CoordinateScale.GetInt(8940));
            this.m_btnDrawCurve.TabIndex = CoordinateScale.GetInt(8944);
            this.m_btnDrawCurve.Text = ResourceStrings.Get(19067);
            this.m_btnDrawCurve.UseVisualStyleBackColor = CoordinateScale.GetInt(8948) != 0;
            this.m_btnDrawCurve.Click += new System.EventHandler(this.m_btnDrawCurve_Click);
            // 
            // m_rdbCustomCurve
            // 
            this.m_rdbCustomCurve.AutoSize = CoordinateScale.GetInt(8952) != 0;
            this.m_rdbCustomCurve.Location = new System.Drawing.Point(CoordinateScale.GetInt(8956), CoordinateScale.GetInt(8960));
            this.m_rdbCustomCurve.Name = ResourceStrings.Get(19086);
            this.m_rdbCustomCurve.Size = new System.Drawing.Size(CoordinateScale.GetInt(8964), CoordinateScale.GetInt(8968));
            this.m_rdbCustomCurve.TabIndex = CoordinateScale.GetInt(8972);
            this.m_rdbCustomCurve.TabStop = CoordinateScale.GetInt(8976) != 0;
            this.m_rdbCustomCurve.Text = ResourceStrings.Get(19111);
            this.m_rdbCustomCurve.UseVisualStyleBackColor = CoordinateScale.GetInt(8980) != 0;
            this.m_rdbCustomCurve.CheckedChanged += new System.EventHandler(this.m_rdbCustomCurve_CheckedChanged);
            // 
            // m_rdbStandardCurve
            // 
            this.m_rdbStandardCurve.AutoSize = CoordinateScale.GetInt(8984) != 0;
            this.m_rdbStandardCurve.Checked = CoordinateScale.GetInt(8988) != 0;
            this.m_rdbStandardCurve.Location = new System.Drawing.Point(CoordinateScale.GetInt(8992), CoordinateScale.GetInt(8996));
            this.m_rdbStandardCurve.Name = ResourceStrings.Get(19196);
            this.m_rdbStandardCurve.Size = new System.Drawing.Size(CoordinateScale.GetInt(9000), CoordinateScale.GetInt(9004));
            this.m_rdbStandardCurve.TabIndex = CoordinateScale.GetInt(9008);
            this.m_rdbStandardCurve.TabStop = CoordinateScale.GetInt(9012) != 0;
            this.m_rdbStandardCurve.Text = ResourceStrings.Get(19241);
            this.m_rdbStandardCurve.UseVisualStyleBackColor = CoordinateScale.GetInt(9016) != 0;
            this.m_rdbStandardCurve.CheckedChanged += new System.EventHandler(this.m_rdbStandardCurve_CheckedChanged);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Anchor = (System.Windows.Forms.AnchorStyles)CoordinateScale.GetInt(9020);
            this.m_btnCancel.Location = new System.Drawing.Point(CoordinateScale.GetInt(9024), CoordinateScale.GetInt(9028));
            this.m_btnCancel.Name = ResourceStrings.Get(1670);
            this.m_btnCancel.Size = new System.Drawing.Size(CoordinateScale.GetInt(9032), CoordinateScale.GetInt(9036));
            this.m_btnCancel.TabIndex = CoordinateScale.GetInt(9040);
            this.m_btnCancel.Text = ResourceStrings.Get(156);
            this.m_btnCancel.UseVisualStyleBackColor = CoordinateScale.GetInt(9044) != 0;
            this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
            // 
            // m_btnOk
            // 
            this.m_btnOk.Anchor = (System.Windows.Forms.AnchorStyles)CoordinateScale.GetInt(9048);
            this.m_btnOk.Location = new System.Drawing.Point(CoordinateScale.GetInt(9052), CoordinateScale.GetInt(9056));
            this.m_btnOk.Name = ResourceStrings.Get(1689);
            this.m_btnOk.Size = new System.Drawing.Size(CoordinateScale.GetInt(9060), CoordinateScale.GetInt(9064));
            this.m_btnOk.TabIndex = CoordinateScale.GetInt(9068);
            this.m_btnOk.Text = ResourceStrings.Get(190);
            this.m_btnOk.UseVisualStyleBackColor = CoordinateScale.GetInt(9072) != 0;
            this.m_btnOk.Click += new System.EventHandler(this.m_btnOk_Click);
            // 
            // spcInputParam
            // 
            this.spcInputParam.BorderStyle = (System.Windows.Forms.BorderStyle)CoordinateScale.GetInt(9076);
            this.spcInputParam.Dock = (System.Windows.Forms.DockStyle)CoordinateScale.GetInt(9080);
            this.spcInputParam.Location = new System.Drawing.Point(CoordinateScale.GetInt(9084), CoordinateScale.GetInt(9088));
            this.spcInputParam.Name = ResourceStrings.Get(3878);
            // 
            // spcInputParam.Panel1
            // 
            this.spcInputParam.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this.spcInputParam.Panel1.Controls.Add(this.grbCurve);
            this.spcInputParam.Panel1.Controls.Add(this.grbStress);
            // 
            // spcInputParam.Panel2
            // 
            this.spcInputParam.Panel2.Controls.Add(this.m_zgcViewZoom);
            this.spcInputParam.Size = new System.Drawing.Size(CoordinateScale.GetInt(9092), CoordinateScale.GetInt(9096));
            this.spcInputParam.SplitterDistance = CoordinateScale.GetInt(9100);
            this.spcInputParam.SplitterWidth = CoordinateScale.GetInt(9104);
            this.spcInputParam.TabIndex = CoordinateScale.GetInt(9108);
            // 
            // grbCurve
            // 
            this.grbCurve.Controls.Add(this.dgvCurveEdit);
            this.grbCurve.Controls.Add(this.m_btnAddRow);
            this.grbCurve.Controls.Add(this.m_btnDeleteRow);
            this.grbCurve.Controls.Add(this.m_btnSelectFile2);
            this.grbCurve.Controls.Add(this.m_rdbStandardCurve);
            this.grbCurve.Controls.Add(this.m_btnSelectFile);
            this.grbCurve.Controls.Add(this.m_rdbCustomCurve);
            this.grbCurve.Controls.Add(this.m_btnDrawCurve);
            this.grbCurve.Location = new System.Drawing.Point(CoordinateScale.GetInt(9112), CoordinateScale.GetInt(9116));
            this.grbCurve.Name = ResourceStrings.Get(19326);
            this.grbCurve.Size = new System.Drawing.Size(CoordinateScale.GetInt(9120), CoordinateScale.GetInt(9124));
            this.grbCurve.TabIndex = CoordinateScale.GetInt(9128);
            this.grbCurve.TabStop = CoordinateScale.GetInt(9132) != 0;
            // 
            // dgvCurveEdit
            // 
            this.dgvCurveEdit.AllowUserToAddRows = CoordinateScale.GetInt(9136) != 0;
            this.dgvCurveEdit.AllowUserToDeleteRows = CoordinateScale.GetInt(9140) != 0;
            this.dgvCurveEdit.AllowUserToResizeColumns = CoordinateScale.GetInt(9144) != 0;
            this.dgvCurveEdit.AllowUserToResizeRows = CoordinateScale.GetInt(9148) != 0;
            this.dgvCurveEdit.AutoSizeColumnsMode = (System.Windows.Forms.DataGridViewAutoSizeColumnsMode)CoordinateScale.GetInt(9152);
            this.dgvCurveEdit.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvCurveEdit.ColumnHeadersHeightSizeMode = (System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode)CoordinateScale.GetInt(9156);
            this.dgvCurveEdit.GridColor = System.Drawing.SystemColors.ControlDark;
            this.dgvCurveEdit.Location = new System.Drawing.Point(CoordinateScale.GetInt(9160), CoordinateScale.GetInt(9164));
            this.dgvCurveEdit.Name = ResourceStrings.Get(19345);
            dataGridViewCellStyle1.Alignment = (System.Windows.Forms.DataGridViewContentAlignment)CoordinateScale.GetInt(9168);
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font(ResourceStrings.Get(1), CoordinateScale.GetFloat(9172), (System.Drawing.FontStyle)CoordinateScale.GetInt(9176), (System.Drawing.GraphicsUnit)CoordinateScale.GetInt(9180), (byte)CoordinateScale.GetInt(9184));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.Padding = new System.Windows.Forms.Padding(CoordinateScale.GetInt(9188), CoordinateScale.GetInt(9192), CoordinateScale.GetInt(9196), CoordinateScale.GetInt(9200));
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = (System.Windows.Forms.DataGridViewTriState)CoordinateScale.GetInt(9204);
            this.dgvCurveEdit.RowHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvCurveEdit.RowHeadersWidth = CoordinateScale.GetInt(9208);
            this.dgvCurveEdit.RowHeadersWidthSizeMode = (System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode)CoordinateScale.GetInt(9212);
            this.dgvCurveEdit.RowTemplate.Height = CoordinateScale.GetInt(9216);
            this.dgvCurveEdit.Size = new System.Drawing.Size(CoordinateScale.GetInt(9220), CoordinateScale.GetInt(9224));
            this.dgvCurveEdit.TabIndex = CoordinateScale.GetInt(9228);
            this.dgvCurveEdit.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCurveEdit_CellEndEdit);
            this.dgvCurveEdit.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgvCurveEdit_RowPostPaint);
            // 
            // m_btnAddRow
            // 
            this.m_btnAddRow.Location = new System.Drawing.Point(CoordinateScale.GetInt(9232), CoordinateScale.GetInt(9236));
            this.m_btnAddRow.Name = ResourceStrings.Get(19360);
            this.m_btnAddRow.Size = new System.Drawing.Size(CoordinateScale.GetInt(9240), CoordinateScale.GetInt(9244));
            this.m_btnAddRow.TabIndex = CoordinateScale.GetInt(9248);
            this.m_btnAddRow.Text = ResourceStrings.Get(19379);
            this.m_btnAddRow.UseVisualStyleBackColor = CoordinateScale.GetInt(9252) != 0;
            this.m_btnAddRow.Click += new System.EventHandler(this.m_btnAddRow_Click);
            // 
            // m_btnDeleteRow
            // 
            this.m_btnDeleteRow.Location = new System.Drawing.Point(CoordinateScale.GetInt(9256), CoordinateScale.GetInt(9260));
            this.m_btnDeleteRow.Name = ResourceStrings.Get(19394);
            this.m_btnDeleteRow.Size = new System.Drawing.Size(CoordinateScale.GetInt(9264), CoordinateScale.GetInt(9268));
            this.m_btnDeleteRow.TabIndex = CoordinateScale.GetInt(9272);
            this.m_btnDeleteRow.Text = ResourceStrings.Get(19421);
            this.m_btnDeleteRow.UseVisualStyleBackColor = CoordinateScale.GetInt(9276) != 0;
            this.m_btnDeleteRow.Click += new System.EventHandler(this.m_btnDeleteRow_Click);
            // 
            // grbStress
            // 
            this.grbStress.Controls.Add(this.m_rdbStressValue);
            this.grbStress.Controls.Add(this.m_txtStressRatio);
            this.grbStress.Controls.Add(this.m_txtStressValue);
            this.grbStress.Controls.Add(this.m_rdbStressRatio);
            this.grbStress.Location = new System.Drawing.Point(CoordinateScale.GetInt(9280), CoordinateScale.GetInt(9284));
            this.grbStress.Name = ResourceStrings.Get(19448);
            this.grbStress.Size = new System.Drawing.Size(CoordinateScale.GetInt(9288), CoordinateScale.GetInt(9292));
            this.grbStress.TabIndex = CoordinateScale.GetInt(9296);
            this.grbStress.TabStop = CoordinateScale.GetInt(9300) != 0;
            // 
            // m_zgcViewZoom
            // 
            this.m_zgcViewZoom.Dock = (System.Windows.Forms.DockStyle)CoordinateScale.GetInt(9304);
            this.m_zgcViewZoom.Location = new System.Drawing.Point(CoordinateScale.GetInt(9308), CoordinateScale.GetInt(9312));
            this.m_zgcViewZoom.Name = ResourceStrings.Get(16508);
            this.m_zgcViewZoom.ScrollGrace = CoordinateScale.GetDouble(9316);
            this.m_zgcViewZoom.ScrollMaxX = CoordinateScale.GetDouble(9324);
            this.m_zgcViewZoom.ScrollMaxY = CoordinateScale.GetDouble(9332);
            this.m_zgcViewZoom.ScrollMaxY2 = CoordinateScale.GetDouble(9340);
            this.m_zgcViewZoom.ScrollMinX = CoordinateScale.GetDouble(9348);
            this.m_zgcViewZoom.ScrollMinY = CoordinateScale.GetDouble(9356);
            this.m_zgcViewZoom.ScrollMinY2 = CoordinateScale.GetDouble(9364);
            this.m_zgcViewZoom.Size = new System.Drawing.Size(CoordinateScale.GetInt(9372), CoordinateScale.GetInt(9376));
            this.m_zgcViewZoom.TabIndex = CoordinateScale.GetInt(9380);
            // 
            // spcToStrandOne
            // 
            this.spcToStrandOne.BorderStyle = (System.Windows.Forms.BorderStyle)CoordinateScale.GetInt(9384);
            this.spcToStrandOne.Dock = (System.Windows.Forms.DockStyle)CoordinateScale.GetInt(9388);
            this.spcToStrandOne.IsSplitterFixed = CoordinateScale.GetInt(9392) != 0;
            this.spcToStrandOne.Location = new System.Drawing.Point(CoordinateScale.GetInt(9396), CoordinateScale.GetInt(9400));
            this.spcToStrandOne.Name = ResourceStrings.Get(16227);
            this.spcToStrandOne.Orientation = (System.Windows.Forms.Orientation)CoordinateScale.GetInt(9404);
            // 
            // spcToStrandOne.Panel1
            // 
            this.spcToStrandOne.Panel1.Controls.Add(this.spcInputParam);
            // 
            // spcToStrandOne.Panel2
            // 
            this.spcToStrandOne.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this.spcToStrandOne.Panel2.Controls.Add(this.m_btnCancel);
            this.spcToStrandOne.Panel2.Controls.Add(this.m_btnOk);
            this.spcToStrandOne.Size = new System.Drawing.Size(CoordinateScale.GetInt(9408), CoordinateScale.GetInt(9412));
            this.spcToStrandOne.SplitterDistance = CoordinateScale.GetInt(9416);
            this.spcToStrandOne.SplitterWidth = CoordinateScale.GetInt(9420);
            this.spcToStrandOne.TabIndex = CoordinateScale.GetInt(9424);
            // 
            // FrmStrand
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(CoordinateScale.GetFloat(9428), CoordinateScale.GetFloat(9432));
            this.AutoScaleMode = (System.Windows.Forms.AutoScaleMode)CoordinateScale.GetInt(9436);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(CoordinateScale.GetInt(9440), CoordinateScale.GetInt(9444));
            this.Controls.Add(this.spcToStrandOne);
            this.Name = ResourceStrings.Get(19467);
            this.Text = ResourceStrings.Get(13439);
            this.spcInputParam.Panel1.ResumeLayout(CoordinateScale.GetInt(9448) != 0);
            this.spcInputParam.Panel2.ResumeLayout(CoordinateScale.GetInt(9452) != 0);
            this.spcInputParam.ResumeLayout(CoordinateScale.GetInt(9456) != 0);
            this.grbCurve.ResumeLayout(CoordinateScale.GetInt(9460) != 0);
            this.grbCurve.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCurveEdit)).EndInit();
            this.grbStress.ResumeLayout(CoordinateScale.GetInt(9464) != 0);
            this.grbStress.PerformLayout();
            this.spcToStrandOne.Panel1.ResumeLayout(CoordinateScale.GetInt(9468) != 0);
            this.spcToStrandOne.Panel2.ResumeLayout(CoordinateScale.GetInt(9472) != 0);
            this.spcToStrandOne.ResumeLayout(CoordinateScale.GetInt(9476) != 0);
            this.ResumeLayout(CoordinateScale.GetInt(9480) != 0);

        }
        #endregion


        #region 控制項
        private System.ComponentModel.IContainer components = null;

        private TextBox m_txtStressValue;
        private RadioButton m_rdbStressRatio;
        private RadioButton m_rdbStressValue;
        private TextBox m_txtStressRatio;
        private RadioButton m_rdbCustomCurve;
        private RadioButton m_rdbStandardCurve;
        private Button m_btnSelectFile2;
        private Button m_btnSelectFile;
        private Button m_btnDrawCurve;
        private Button m_btnCancel;
        private Button m_btnOk;
        private SplitContainer spcInputParam;
        private SplitContainer spcToStrandOne;
        private GroupBox grbCurve;
        private GroupBox grbStress;
        private ZedGraph.ZedGraphControl m_zgcViewZoom;
        private OpenFileDialog m_openfileSelectFile;
        private Button m_btnAddRow;
        private Button m_btnDeleteRow;
        private DataGridView dgvCurveEdit;
        #endregion
    }
}
