/*
 * Edits a strand's input: whether section prestress is given as a stress value or as a ratio, and
 * whether the stress–strain curve is the built-in one or a user table. FillTable copies the
 * InputStrand in m_cuTendon into the controls, converting stresses from a fixed unit system into
 * BuddyForm.Unit, takes a snapshot of the scalar inputs and draws the curve. On OK,
 * IsAllowChangeData validates the controls, converts the values back and writes them into
 * m_cuTendon. A string snapshot and the m_bUpdateCurve flag together decide whether the owning
 * form is told that its input changed. BuddyForm must be set before FillTable runs, or the dialog
 * shows nothing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;
using PIGEO;
using PSPMCalc;
using Singletons;

namespace EvvaVia {
    public partial class FrmStrand : FrmBaseDialog {
        #region 建構
        /// <summary>
        /// Table bound to dgvCurveEdit and read by MakeCurve, IsAllowChangeData and the add-row
        /// button, so it must be re-read whenever the grid's DataSource is replaced or rows are
        /// removed.
        /// </summary>
        private DataTable m_dtHeigt = null;
        /// <summary>
        /// Strand data being edited; the InputStrand property can swap it out, after which Init or
        /// a reload is needed to show it.
        /// </summary>
        private InputStrand m_cuTendon;

        /// <summary>
        /// Snapshot from GetCurlist taken when FillTable finishes; m_lstDataCur is taken at
        /// validation, and IsExistModify compares the two.
        /// </summary>
        private List<string> m_lstDataOld = null;
        private List<string> m_lstDataCur = null;
        /// <summary>
        /// Assigned by cell edits, row add/delete and file loads, which GetCurlist does not
        /// capture; IsAllowChangeData reads it alongside the snapshot comparison.
        /// </summary>
        private bool m_bUpdateCurve = false;

        /// <summary>
        /// The lists are created before InitializeComponent and the defaults are written after it;
        /// nothing is shown until OnLoad calls FillTable.
        /// </summary>
        public FrmStrand() {
            m_cuTendon = new InputStrand();
            m_lstDataOld = new List<string>();
            m_lstDataCur = new List<string>();

            InitializeComponent();

            m_cuTendon.inputSecPrestress = (CoordinateScale.GetInt(9936) != 0);
            m_cuTendon.use_built_in_strand = (CoordinateScale.GetInt(9940) != 0);
            m_cuTendon.sectionPrestress = CoordinateScale.GetDouble(9944);
            m_cuTendon.strandStrain = CoordinateScale.GetDouble(9952);
        }

        protected override void Dispose(bool disposing) {

            if (disposing && (components != null)) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion

        #region 局部方法
        /// <summary>
        /// 進行 UI 與資料橋梁 的連結工作.
        /// </summary>
        public override FrmMain BuddyForm {
            get { return base.BuddyForm; }
            // Assigning the owner also applies its chart formatting to m_zgcViewZoom; a null owner
            // skips this and later makes FillTable return with empty controls.
            set {
                base.BuddyForm = value;

                if (BuddyForm != null) {
                    BuddyForm.SetFormat(m_zgcViewZoom);
                }
            }
        }

        /// <summary>
        /// 回復預設值並重新顯示.
        /// </summary>
        public void Init() {
            // Resets the same fields as the constructor, using its own CoordinateScale entries,
            // also empties the stored curve points, then redisplays.
            m_cuTendon.inputSecPrestress = (CoordinateScale.GetInt(9484) != 0);
            m_cuTendon.use_built_in_strand = (CoordinateScale.GetInt(9488) != 0);
            m_cuTendon.sectionPrestress = CoordinateScale.GetDouble(9492);
            m_cuTendon.strandStrain = CoordinateScale.GetDouble(9500);
            m_cuTendon.strainStress.Clear();

            FillTable();
        }

        /// <summary>
        /// 管鋼線資料.
        /// </summary>
        public InputStrand InputStrand {
            get { return m_cuTendon; }
            set { m_cuTendon = value; }
        }

        /// <summary>
        /// 取得現有輸入內容比較列.
        /// </summary>
        /// <returns></returns>
        private List<string> GetCurlist() {
            // Captures only the two text fields and the two radio choices, in a fixed order that
            // IsExistModify relies on, since it compares by index.
            List<string> curList = new List<string>();
            curList.Add(m_txtStressValue.Text.Trim());  /// 應力值.
            curList.Add(m_txtStressRatio.Text.Trim());  /// 應力比.
            bool val = m_rdbStressValue.Checked;
            curList.Add(Convert.ToString(val));         /// 使用應力值.
            val = m_rdbStandardCurve.Checked;
            curList.Add(Convert.ToString(val));         /// 使用標準應力應變曲線.
            return curList;
        }

        /// <summary>
        /// 判斷資料是否有變更.
        /// </summary>
        /// <returns></returns>
        private bool IsExistModify() {
            // Compares position by position over the current list; if the old list is shorter, for
            // example because FillTable returned before taking its snapshot, the indexer throws
            // and the catch reports no change.
            try {
                for (int i = 0; i < m_lstDataCur.Count; ++i) {
                    /// 讓 string 物件作比較.
                    if (m_lstDataCur[i] != m_lstDataOld[i]) {
                        return true;
                    }
                }
                return false;
            } catch {
                return false;
            }
        }

        /// <summary>
        /// 將管鋼線資料顯示於視窗.
        /// </summary>
        private void FillTable() {
            try {
                // Both snapshots are cleared first, so a null owner leaves them empty.
                m_lstDataOld.Clear();
                m_lstDataCur.Clear();
                if (BuddyForm == null) {
                    return;
                }

                /// 應力輸入方式.
                if (m_cuTendon.inputSecPrestress) {
                    // Checking one radio unchecks its partner in the same group box and fires both
                    // CheckedChanged handlers; the custom-curve handler calls MakeCurve here,
                    // before the table is bound, and its catch absorbs that.
                    m_rdbStressValue.Checked = CoordinateScale.GetInt(9528) != 0;
                } else {
                    m_rdbStressRatio.Checked = CoordinateScale.GetInt(9532) != 0;
                }
                /// 應力應變曲線來源.
                if (m_cuTendon.use_built_in_strand) {
                    m_rdbStandardCurve.Checked = CoordinateScale.GetInt(9536) != 0;
                } else {
                    m_rdbCustomCurve.Checked = CoordinateScale.GetInt(9540) != 0;
                }

                // Stored stresses are in a fixed unit system and are converted into the owner's
                // unit for display; the strain ratio is shown unconverted.
                Converter<double, double> unit = StressConverter(
                    (EvvaViadll.UnitSystem)CoordinateScale.GetInt(9544), BuddyForm.Unit);
                double dbStress = unit(m_cuTendon.sectionPrestress);
                m_txtStressValue.Text = BuddyForm.RoundNumberStr(dbStress);
                m_txtStressRatio.Text = BuddyForm.RoundNumberStr(m_cuTendon.strandStrain);

                /// 建立伸度暨應力表格.
                DataTable dtTable = new DataTable();
                // Columns are untyped, so cells hold strings; their titles are the same strings
                // later used as chart axis labels.
                dtTable.Columns.Add(ResourceStrings.Get(19486));
                dtTable.Columns.Add(ResourceStrings.Get(19499));
                foreach (TPoint tp in m_cuTendon.strainStress) {
                    DataRow drTable = dtTable.NewRow();
                    // Strain is written as stored; only the stress goes through the unit
                    // converter.
                    drTable[CoordinateScale.GetInt(9548)] = BuddyForm.RoundNumberStr(tp.x);
                    drTable[CoordinateScale.GetInt(9552)] = BuddyForm.RoundNumberStr(unit(tp.y));
                    dtTable.Rows.Add(drTable);
                }

                // A custom curve always rebinds to the freshly built table; for the built-in curve
                // an existing binding is kept and only the first load binds, after which the rows
                // are cleared below so the grid is empty.
                if (!m_cuTendon.use_built_in_strand) {
                    dgvCurveEdit.DataSource = dtTable;
                } else if (dgvCurveEdit.DataSource == null) {
                    dgvCurveEdit.DataSource = dtTable;
                }
                m_dtHeigt = dgvCurveEdit.DataSource as DataTable;
                if (m_cuTendon.use_built_in_strand) {
                    m_dtHeigt.Rows.Clear();
                }

                // Controls are put in step with the radios before the snapshot, and the snapshot
                // is taken before drawing.
                UpdateControlState();
                m_lstDataOld = GetCurlist();
                // Re-initialised on every load, so on OK the flag reflects only table activity
                // since this load.
                m_bUpdateCurve = CoordinateScale.GetInt(9556) != 0;

                /// 繪製曲線.
                UpdateShow();
                MakeCurve();
            } catch {
                // On any failure the controls are still put in step with the radios.
                UpdateControlState();
            }
        }

        /// <summary>
        /// 依選項切換控制項的可用狀態.
        /// </summary>
        private void UpdateControlState() {
            // Applies in one go what the three radio handlers do separately; the grid's background
            // follows its enabled state.
            m_txtStressValue.Enabled = m_rdbStressValue.Checked;
            m_txtStressRatio.Enabled = m_rdbStressRatio.Checked;
            dgvCurveEdit.Enabled = m_rdbCustomCurve.Checked;
            m_btnSelectFile.Enabled = m_rdbCustomCurve.Checked;
            m_btnSelectFile2.Enabled = m_rdbCustomCurve.Checked;
            m_btnDrawCurve.Enabled = m_rdbCustomCurve.Checked;
            m_btnAddRow.Enabled = m_rdbCustomCurve.Checked;
            m_btnDeleteRow.Enabled = m_rdbCustomCurve.Checked;
            if (dgvCurveEdit.Enabled) {
                dgvCurveEdit.DefaultCellStyle.BackColor = SystemColors.Window;
                return;
            }
            dgvCurveEdit.DefaultCellStyle.BackColor = SystemColors.Control;
        }

        /// <summary>
        /// 繪製標準應力應變曲線.
        /// </summary>
        private void UpdateShow() {
            try {
                /// 檢查管鋼線試驗資料來源.
                if (m_rdbStandardCurve.Checked == false) {
                    return;
                }

                /// 開始繪圖.
                List<TPoint> ListPoint = Analyze.Get_Built_in_Strand();

                string strXAxisDesc = ResourceStrings.Get(19486);
                string strYAxisDesc = ResourceStrings.Get(19499);
                PointPairList cPtPairList = new PointPairList();
                Converter<double, double> unit = StressConverter(
                    (EvvaViadll.UnitSystem)CoordinateScale.GetInt(9912), BuddyForm.Unit);
                foreach (TPoint tp in ListPoint) {
                    double dbStrain = Math.Abs(tp.x);
                    double dbStress = Math.Abs(unit(tp.y));
                    cPtPairList.Add(dbStrain, dbStress);
                }
                List<PointPairList> ListPairList = new List<PointPairList>();
                // The chart is cleared before drawing; the empty list adds no extra curves.
                BuddyForm.ClearChartGraph(m_zgcViewZoom);
                BuddyForm.CreateGraph(m_zgcViewZoom, cPtPairList, ListPairList,
                    GlobalVar.ZEDGRAPH_COLOR, "", strXAxisDesc, strYAxisDesc);
            } catch {
                ///無須處理
            }
        }

        /// <summary>
        /// 檢查輸入資料, 通過後寫回管鋼線資料.
        /// </summary>
        /// <returns>
        /// true 資料正確並已寫回.
        /// false 資料有誤.
        /// </returns>
        private bool IsAllowChangeData() {
            try {
                /// 這次修改過的格式.
                m_lstDataCur = GetCurlist();
                if (BuddyForm == null) {
                    return CoordinateScale.GetInt(9560) != 0;
                }

                double dbStressValue = CoordinateScale.GetDouble(9564);
                double dbStressRatio = CoordinateScale.GetDouble(9572);
                bool blnUseValue = CoordinateScale.GetInt(9580) != 0;
                bool blnUseStandard = CoordinateScale.GetInt(9584) != 0;
                List<TPoint> gp = new List<TPoint>();
                // Runs the opposite way from FillTable's converter: from the owner's unit back to
                // the fixed storage unit.
                Converter<double, double> unit = StressConverter(BuddyForm.Unit,
                    (EvvaViadll.UnitSystem)CoordinateScale.GetInt(9588));

                /// 檢查應力值或應力比.
                if (m_rdbStressValue.Checked) {
                    string strValue = m_txtStressValue.Text.Trim();
                    if (strValue == "") {
                        MessageBox.Show(ResourceStrings.Get(19512), ResourceStrings.Get(1161),
                            (MessageBoxButtons)CoordinateScale.GetInt(9592), (MessageBoxIcon)CoordinateScale.GetInt(9596));
                        return CoordinateScale.GetInt(9600) != 0;
                    }
                    double dbValue = CoordinateScale.GetDouble(9604);
                    if (Double.TryParse(strValue, out dbValue)) {
                        if (dbValue < CoordinateScale.GetDouble(9612)) {
                            MessageBox.Show(ResourceStrings.Get(19593), ResourceStrings.Get(1161),
                                (MessageBoxButtons)CoordinateScale.GetInt(9620), (MessageBoxIcon)CoordinateScale.GetInt(9624));
                            return CoordinateScale.GetInt(9628) != 0;
                        }
                        dbStressValue = unit(dbValue);
                    } else {
                        MessageBox.Show(ResourceStrings.Get(19512), ResourceStrings.Get(1161),
                            (MessageBoxButtons)CoordinateScale.GetInt(9632), (MessageBoxIcon)CoordinateScale.GetInt(9636));
                        return CoordinateScale.GetInt(9640) != 0;
                    }
                } else {
                    // The ratio path rejects values above an upper bound and keeps the accepted
                    // value without unit conversion.
                    string strRatio = m_txtStressRatio.Text.Trim();
                    if (strRatio == "") {
                        MessageBox.Show(ResourceStrings.Get(19706), ResourceStrings.Get(1161),
                            (MessageBoxButtons)CoordinateScale.GetInt(9644), (MessageBoxIcon)CoordinateScale.GetInt(9648));
                        return CoordinateScale.GetInt(9652) != 0;
                    }
                    double dbRatio = CoordinateScale.GetDouble(9656);
                    if (Double.TryParse(strRatio, out dbRatio)) {
                        if (dbRatio > CoordinateScale.GetDouble(9664)) {
                            MessageBox.Show(ResourceStrings.Get(19771), ResourceStrings.Get(1161),
                                (MessageBoxButtons)CoordinateScale.GetInt(9672), (MessageBoxIcon)CoordinateScale.GetInt(9676));
                            return CoordinateScale.GetInt(9680) != 0;
                        }
                        dbStressRatio = dbRatio;
                    } else {
                        MessageBox.Show(ResourceStrings.Get(19706), ResourceStrings.Get(1161),
                            (MessageBoxButtons)CoordinateScale.GetInt(9684), (MessageBoxIcon)CoordinateScale.GetInt(9688));
                        return CoordinateScale.GetInt(9692) != 0;
                    }
                }
                // Radio choices are read only after the text check has passed.
                blnUseValue = m_rdbStressValue.Checked;
                blnUseStandard = m_rdbStandardCurve.Checked;

                /// 讀取伸度應力表格的資料.
                /// 座標以伸度為 X 軸 應力為 Y 軸.
                if (!blnUseStandard) {
                    // Cells are parsed with Double.Parse, so an empty or non-numeric cell, such as
                    // a freshly added row, throws and ends in the catch below with its message.
                    foreach (DataRow dr in m_dtHeigt.Rows) {
                        double strain = Double.Parse(dr[CoordinateScale.GetInt(9696)].ToString());
                        double stress = unit(Double.Parse(dr[CoordinateScale.GetInt(9700)].ToString()));

                        gp.Add(new TPoint(strain, stress));
                    }
                }

                if (!blnUseStandard) {
                    /// 資料數量.
                    if (gp.Count < CoordinateScale.GetInt(9704)) {
                        MessageBox.Show(ResourceStrings.Get(19862), ResourceStrings.Get(1161),
                            (MessageBoxButtons)CoordinateScale.GetInt(9708), (MessageBoxIcon)CoordinateScale.GetInt(9712));
                        return CoordinateScale.GetInt(9716) != 0;
                    }

                    /// 數值下限.
                    foreach (TPoint tp in gp) {
                        if (tp.x < CoordinateScale.GetDouble(9720) || tp.y < CoordinateScale.GetDouble(9728)) {
                            MessageBox.Show(ResourceStrings.Get(19959), ResourceStrings.Get(1161),
                                (MessageBoxButtons)CoordinateScale.GetInt(9736), (MessageBoxIcon)CoordinateScale.GetInt(9740));
                            return CoordinateScale.GetInt(9744) != 0;
                        }
                    }

                    /// 應變與應力的順序.
                    for (int i = CoordinateScale.GetInt(9748), n = gp.Count; i < n - CoordinateScale.GetInt(9788); i += CoordinateScale.GetInt(9784)) {
                        if (gp[i + CoordinateScale.GetInt(9752)].x <= gp[i].x) {
                            MessageBox.Show(ResourceStrings.Get(20052), ResourceStrings.Get(1161),
                                (MessageBoxButtons)CoordinateScale.GetInt(9756), (MessageBoxIcon)CoordinateScale.GetInt(9760));
                            return CoordinateScale.GetInt(9764) != 0;
                        }
                        if (gp[i + CoordinateScale.GetInt(9768)].y < gp[i].y) {
                            MessageBox.Show(ResourceStrings.Get(20141), ResourceStrings.Get(1161),
                                (MessageBoxButtons)CoordinateScale.GetInt(9772), (MessageBoxIcon)CoordinateScale.GetInt(9776));
                            return CoordinateScale.GetInt(9780) != 0;
                        }
                    }

                    /// 起點.
                    if (gp[CoordinateScale.GetInt(9792)].x != CoordinateScale.GetDouble(9796) ||
                        gp[CoordinateScale.GetInt(9804)].y != CoordinateScale.GetDouble(9808)) {
                        MessageBox.Show(ResourceStrings.Get(20230), ResourceStrings.Get(1161),
                            (MessageBoxButtons)CoordinateScale.GetInt(9816), (MessageBoxIcon)CoordinateScale.GetInt(9820));
                        return CoordinateScale.GetInt(9824) != 0;
                    }
                }

                /// 寫回管鋼線資料.
                m_cuTendon.inputSecPrestress = blnUseValue;
                if (blnUseValue) {
                    m_cuTendon.sectionPrestress = dbStressValue;
                } else {
                    m_cuTendon.strandStrain = dbStressRatio;
                }
                m_cuTendon.use_built_in_strand = blnUseStandard;
                // A custom curve replaces the stored points with the converted list; the built-in
                // choice empties both the grid table and the stored points.
                if (!blnUseStandard) {
                    m_cuTendon.strainStress.Clear();
                    m_cuTendon.strainStress = gp;
                } else {
                    DataTable dtTable = dgvCurveEdit.DataSource as DataTable;
                    dtTable.Rows.Clear();
                    m_cuTendon.strainStress.Clear();
                }

                // The owner is flagged when a captured input differs from the load snapshot or the
                // curve flag is set; otherwise its flag is left as it was.
                if (IsExistModify() || m_bUpdateCurve) {
                    BuddyForm.IsShapesOrInputInfoChanged = (CoordinateScale.GetInt(9828) != 0);
                }
                return CoordinateScale.GetInt(9832) != 0;
            } catch (Exception ex) {
                // Any exception, including a Double.Parse failure from the table, is shown and
                // counts as a failed validation, which keeps the dialog open.
                MessageBox.Show(ex.Message, ResourceStrings.Get(1161),
                    (MessageBoxButtons)CoordinateScale.GetInt(9836), (MessageBoxIcon)CoordinateScale.GetInt(9840));

                return CoordinateScale.GetInt(9844) != 0;
            }
        }

        /// <summary>
        /// 以表格內容取代目前的伸度暨應力資料.
        /// </summary>
        /// <param name="dtDataFile">讀入的表格.</param>
        private void AddValueToDataTable(DataTable dtDataFile) {
            try {
                // The bound table is reused so the grid keeps its columns; it is emptied first, so
                // a file with too few columns leaves the grid empty.
                DataTable dtTable = dgvCurveEdit.DataSource as DataTable;
                dtTable.Rows.Clear();
                if (dtDataFile.Columns.Count > CoordinateScale.GetInt(9880)) {
                    foreach (DataRow drFile in dtDataFile.Rows) {
                        DataRow drTable = dtTable.NewRow();
                        // Values from two of the file's columns are copied as text; nothing is
                        // parsed until drawing or validation.
                        drTable[CoordinateScale.GetInt(9884)] = drFile[CoordinateScale.GetInt(9888)].ToString();
                        drTable[CoordinateScale.GetInt(9892)] = drFile[CoordinateScale.GetInt(9896)].ToString();
                        dtTable.Rows.Add(drTable);
                    }
                }
                // m_dtHeigt is re-pointed so later reads use this table; exceptions, such as a
                // null file table, are swallowed.
                m_dtHeigt = dtTable;
                dgvCurveEdit.DataSource = dtTable;
            } catch {
            }
        }

        /// <summary>
        /// 以表格資料繪製應力應變圖.
        /// </summary>
        private void MakeCurve() {
            try {
                /// 檢查管鋼線試驗資料來源.
                if (m_rdbCustomCurve.Checked != true) {
                    return;
                }

                /// 開始作圖.
                string strXAxisDesc = ResourceStrings.Get(19486);
                string strYAxisDesc = ResourceStrings.Get(19499);

                /// 指定資料格式.
                PointPairList cPtPairList = new PointPairList();

                foreach (DataRow drAddRow in m_dtHeigt.Rows) {
                    double dbX = Convert.ToDouble(drAddRow[CoordinateScale.GetInt(9900)]);
                    double dbY = Convert.ToDouble(drAddRow[CoordinateScale.GetInt(9904)]);
                    cPtPairList.Add(dbX, dbY);
                }

                List<PointPairList> ListPairList = new List<PointPairList>();
                BuddyForm.ClearChartGraph(m_zgcViewZoom);
                BuddyForm.CreateGraph(m_zgcViewZoom, cPtPairList, ListPairList,
                    GlobalVar.ZEDGRAPH_COLOR, "", strXAxisDesc, strYAxisDesc);
            } catch {
                ///無須處理.
            }
        }
        #endregion

        #region 事件
        /// <summary>
        /// 視窗載入時顯示管鋼線資料.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e) {
            // The base load runs first, then the data is shown.
            base.OnLoad(e);

            FillTable();
        }

        /// <summary>
        /// Radios in one group box fire this on both the newly checked and the unchecked button, so
        /// each text box follows its own radio.
        /// </summary>
        private void m_rdbStressValue_CheckedChanged(object sender, EventArgs e) {
            m_txtStressValue.Enabled = m_rdbStressValue.Checked;
        }

        private void m_rdbStressRatio_CheckedChanged(object sender, EventArgs e) {
            m_txtStressRatio.Enabled = m_rdbStressRatio.Checked;
        }

        /// <summary>
        /// 切換為自訂應力應變曲線.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_rdbCustomCurve_CheckedChanged(object sender, EventArgs e) {
            // Mirrors the curve part of UpdateControlState and then redraws; when the user
            // switches to the standard curve this also fires, and MakeCurve returns early.
            dgvCurveEdit.Enabled = m_rdbCustomCurve.Checked;
            m_btnSelectFile.Enabled = m_rdbCustomCurve.Checked;
            m_btnSelectFile2.Enabled = m_rdbCustomCurve.Checked;
            m_btnDrawCurve.Enabled = m_rdbCustomCurve.Checked;
            m_btnAddRow.Enabled = m_rdbCustomCurve.Checked;
            m_btnDeleteRow.Enabled = m_rdbCustomCurve.Checked;
            if (dgvCurveEdit.Enabled) {
                dgvCurveEdit.DefaultCellStyle.BackColor = SystemColors.Window;
            } else {
                dgvCurveEdit.DefaultCellStyle.BackColor = SystemColors.Control;
            }
            MakeCurve();
        }

        /// <summary>
        /// 切換為標準應力應變曲線.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_rdbStandardCurve_CheckedChanged(object sender, EventArgs e) {
            // Draws only when the standard curve has just become checked.
            UpdateShow();
        }

        private void m_btnOk_Click(object sender, EventArgs e) {
            // The dialog stays open when validation fails, so the user can correct the input.
            if (IsAllowChangeData()) {
                Close();
            }
        }

        private void m_btnCancel_Click(object sender, EventArgs e) {
            // Closes without writing anything back to m_cuTendon.
            Close();
        }

        /// <summary>
        /// 從檔案讀入伸度應力資料.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_btnSelectFile_Click(object sender, EventArgs e) {
            try {
                // The same dialog is shared with the second loader, so its filter is set on every
                // use.
                m_openfileSelectFile.Filter = ResourceStrings.Get(5475);
                if ((int)m_openfileSelectFile.ShowDialog() == CoordinateScale.GetInt(9848)) {
                    string strFileName = m_openfileSelectFile.FileName;
                    // Read errors propagate to the catch below and are shown as a message;
                    // afterwards m_bUpdateCurve is assigned for IsAllowChangeData to read on OK.
                    DataTable dtDataFile = FileFilter.GetDataTableFromFile(strFileName);
                    AddValueToDataTable(dtDataFile);
                    m_bUpdateCurve = CoordinateScale.GetInt(9852) != 0;
                }
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, ResourceStrings.Get(1161),
                    (MessageBoxButtons)CoordinateScale.GetInt(9856), (MessageBoxIcon)CoordinateScale.GetInt(9860));
            }
        }

        /// <summary>
        /// 從另一種格式的檔案讀入伸度應力資料.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_btnSelectFile2_Click(object sender, EventArgs e) {
            try {
                m_openfileSelectFile.Filter = ResourceStrings.Get(20321);
                if ((int)m_openfileSelectFile.ShowDialog() == CoordinateScale.GetInt(9864)) {
                    string strFileName = m_openfileSelectFile.FileName;
                    // Differs from m_btnSelectFile_Click only in its filter and in using the
                    // text-file reader.
                    DataTable dtDataFile = FileFilter.GetDataTableFromTextFile(strFileName);
                    AddValueToDataTable(dtDataFile);
                    m_bUpdateCurve = CoordinateScale.GetInt(9868) != 0;
                }
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, ResourceStrings.Get(1161),
                    (MessageBoxButtons)CoordinateScale.GetInt(9872), (MessageBoxIcon)CoordinateScale.GetInt(9876));
            }
        }

        private void m_btnDrawCurve_Click(object sender, EventArgs e) {
            // Cell edits only record a change and do not redraw, so this button is how the user
            // sees an edited table.
            MakeCurve();
        }

        /// <summary>
        /// 需要重新繪圖.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvCurveEdit_CellEndEdit(object sender, DataGridViewCellEventArgs e) {
            // Only records the edit; the chart is redrawn by the draw button, a curve switch or
            // the next load.
            m_bUpdateCurve = CoordinateScale.GetInt(9908) != 0;
        }

        /// <summary>
        /// 刪除選取儲存格所在的列.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_btnDeleteRow_Click(object sender, EventArgs e) {
            // Several selected cells can share a row, so a row is removed only while it is still
            // in the grid; on a bound grid this deletes the row from the bound table.
            foreach (DataGridViewCell cell in dgvCurveEdit.SelectedCells) {
                if (dgvCurveEdit.Rows.Contains(cell.OwningRow)) {
                    dgvCurveEdit.Rows.Remove(cell.OwningRow);
                }
            }
            // Re-read the binding so that m_dtHeigt matches the grid.
            m_dtHeigt = dgvCurveEdit.DataSource as DataTable;
            m_bUpdateCurve = CoordinateScale.GetInt(9916) != 0;
        }

        /// <summary>
        /// 新增一列.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_btnAddRow_Click(object sender, EventArgs e) {
            // Adds an empty row to the bound table, which the grid shows; until its cells are
            // filled, drawing skips the redraw and validation reports a parse error.
            m_dtHeigt.Rows.Add(m_dtHeigt.NewRow());
            m_bUpdateCurve = CoordinateScale.GetInt(9920) != 0;
        }

        /// <summary>
        /// 於列標題繪製列號.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvCurveEdit_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e) {
            using (SolidBrush brush = new SolidBrush(dgvCurveEdit.RowHeadersDefaultCellStyle.ForeColor)) {
                // The header label is the row index plus an offset, drawn at fixed offsets from
                // the row's top-left corner.
                int nRowNumber = e.RowIndex + CoordinateScale.GetInt(9924);
                // Mono's row style has no font of its own; the grid's font is the one inherited.
                e.Graphics.DrawString(nRowNumber.ToString(), e.InheritedRowStyle.Font ?? dgvCurveEdit.Font, brush,
                    e.RowBounds.Location.X + CoordinateScale.GetInt(9928),
                    e.RowBounds.Location.Y + CoordinateScale.GetInt(9932));
            }
        }
        #endregion
    }
}
