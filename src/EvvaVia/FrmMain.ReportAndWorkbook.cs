/*
 * Handles the main form's settings and report menu commands and builds the DataTables behind the
 * report dialog and the Excel export. Each settings handler first fills a shared dialog or form
 * with the current CAD or project state, then shows it modally. The report handler gathers three
 * tables and the chart curves. ExportResultsWorkbook writes a relabelled copy of the load-result
 * table and the section table into one workbook, giving each table a sheet name. The current Unit
 * setting picks the unit labels used in column headers and the stress conversion in
 * BuildUnitConversionTable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using EvvaViadll;
using EvvaViadll.UI;
using EvvaViadll.Common;
using PSPMCalc;
namespace EvvaVia
{
    /// <summary>
    ///     主窗体类
    /// </summary>
    public partial class FrmMain : Form
    {
        #region 事件处理

        private void OnStrandMenuClick(object sender, EventArgs e)
        {
            // Delegates straight to OpenStrand, passing on the same sender and arguments.
            OpenStrand(sender, e);
        }

        /// <summary>
        ///     项目属性
        /// </summary>
        private void OnProjectInfoClick(object sender, EventArgs e)
        {
            // The dialog result is not inspected; whatever the dialog changes, it changes itself.
            DialogResult result = projectInfoDialog.ShowDialog();

        }

        /// <summary>
        ///     网格设置
        /// </summary>
        private void OnGridSettingsClick(object sender, EventArgs e)
        {
            // The form is seeded with the grid setting read from cadControl1 before it is shown,
            // so it opens on the current values rather than on what it held last time.
            gridSettingsForm.ShowInfo(CadCreateUtil.GetGridSetting(cadControl1), this);
            DialogResult result = gridSettingsForm.ShowDialog();
        }

        /// <summary>
        ///     捕捉设置
        /// </summary>
        private void OnSnapSettingsClick(object sender, EventArgs e)
        {
            // Init runs before ShowDialog, so the snap form opens on cadControl1's current snap
            // object.
            snapSettingsForm.Init(CadCreateUtil.GetSnapObject(cadControl1));
            DialogResult result = snapSettingsForm.ShowDialog();
        }
        #endregion

        #region 主窗体栏-内部使用的方法
        /// <summary>
        /// Reloads the material, loads and resistance-factor forms in turn so all three reflect the
        /// current criteria.
        /// </summary>
        public void RefreshByCriteria()
        {
            materialForm.LoadD();
            loadsForm.RefreshByCriteria();
            resistanceFactorsForm.LoadD();
        }
        private void OnReportMenuClick(object sender, EventArgs e)
        {
            // The report receives its tables in this order: designer table, bar data, then the
            // load-result table passed through GetDtWithColumnHeader.
            reportDialog.ShowReport(new List<DataTable> { GetDesignerTable(), PrepareReportBarData(), GetDtWithColumnHeader(BuildLoadResultTable()) });
            // Clearing the curves before reloading means the chart holds only what
            // LoadReportChartData adds for this opening, not curves left from an earlier one.
            reportDialog.Chart.GraphPane.CurveList.Clear();
            LoadReportChartData(reportDialog.Chart);
            DialogResult result = reportDialog.ShowDialog();
        }
        /// <summary>
        /// Copies calsheet into a new table whose column names join each source name,
        /// FunctionSection.String7795 and the matching Header entry. Columns added by name alone
        /// are string-typed, so copied row values become strings. An empty calsheet gives an empty
        /// table, and a Header shorter than the column count throws on the first missing index.
        /// </summary>
        private DataTable BuildFilteredTable(DataTable calsheet, List<string> Header)
        {

            DataTable dataSummaryPlus = new DataTable();

            // Each source column takes the label at the same index of Header, so Header needs at
            // least one entry per column.
            int colIndex = -1;
            foreach (DataColumn column in calsheet.Columns)
            {
                colIndex++;
                string cstr = column.ColumnName + FunctionSection.String7795 + Header[colIndex];
                DataColumn dataColumn = dataSummaryPlus.Columns.Add(cstr);
            }
            foreach (DataRow dr in calsheet.Rows)
            {
                // ItemArray lines up with the new columns because both keep the source column
                // order.
                dataSummaryPlus.Rows.Add(dr.ItemArray);
            }

            return dataSummaryPlus;
        }
        private bool ExportResultsWorkbook(string directory)
        {
            ExcelOperation excelExportOperation = new ExcelOperation(directory);
            List<string> shNameList = new List<string>();
            List<DataTable> dtlist = new List<DataTable>();
            DataTable summaryTable = BuildLoadResultTable();
            // A null table, a null Rows collection or zero rows all show the information box and
            // return false without writing a workbook. A written export returns true.
            if (summaryTable == null || (summaryTable.Rows == null || summaryTable.Rows.Count < 1))
            {
                DialogResult dgd = MessageBox.Show(FunctionSection.String544, FunctionSection.String540, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            DataTable resrtable = null;
            // The section table is built first. The summary is then relabelled with pageNames,
            // which is read only after AddUnitLabels has run.
            resrtable = CreateSectionTable();
            AddUnitLabels();
            // pageNames needs an entry for every column of summaryTable, or BuildFilteredTable
            // throws.
            DataTable sumPlus = BuildFilteredTable(summaryTable, pageNames);
            dtlist.Add(sumPlus);
            shNameList.Add(FunctionSection.String545);

            // The section table goes in second, under its own name.
            dtlist.Add(resrtable);
            shNameList.Add("Section");
            // dtlist and shNameList are parallel. Index 0 pairs the relabelled summary with
            // String545, and index 1 pairs the section table with "Section".
            excelExportOperation.ExportExcel<string>(dtlist, FunctionSection.String546, shNameList, true);
            return true;
        }

        /// <summary>
        /// 新建荷载表结构
        /// </summary>
        private DataTable CreateLoadTableSchema()
        {
            // Six text columns and no rows; callers fill the rows.
            DataTable dataLoadTable = new DataTable();
            dataLoadTable.Columns.Add(FunctionSection.String6305);
            dataLoadTable.Columns.Add(FunctionSection.String7830);
            dataLoadTable.Columns.Add(FunctionSection.String7839);
            dataLoadTable.Columns.Add(FunctionSection.String7848);
            dataLoadTable.Columns.Add(FunctionSection.String5575);
            dataLoadTable.Columns.Add(FunctionSection.String7865);
            return dataLoadTable;
        }

        /// <summary>
        /// Returns two labels, the length unit at index 0 and the force unit at index 1. Systems
        /// that share a force unit share its label. For example, NewtonMillimetre and NewtonMetre
        /// both give String6384 and differ only in the length label. An unlisted Unit falls back to
        /// the same pair as KiloNewtonMetre.
        /// </summary>
        private List<string> GetUnitHeaderLabels()
        {
            string forceUnit = "";
            string lengthUnit = "";
            switch (Unit)
            {
                case UnitSystem.NewtonMillimetre:
                    forceUnit = FunctionSection.String6384;
                    lengthUnit = FunctionSection.String3465;
                    break;
                case UnitSystem.KiloNewtonMetre:
                    forceUnit = FunctionSection.String6441;
                    lengthUnit = FunctionSection.String3527;
                    break;
                case UnitSystem.KipInch:
                    forceUnit = FunctionSection.String6498;
                    lengthUnit = FunctionSection.String3583;
                    break;
                case UnitSystem.KilogramForceCentimetre:
                    forceUnit = FunctionSection.String6545;
                    lengthUnit = FunctionSection.String3645;
                    break;
                case UnitSystem.NewtonMetre:
                    forceUnit = FunctionSection.String6384;
                    lengthUnit = FunctionSection.String3660;
                    break;
                case UnitSystem.KiloNewtonMillimetre:
                    forceUnit = FunctionSection.String6441;
                    lengthUnit = FunctionSection.String3675;
                    break;
                case UnitSystem.KipFoot:
                    forceUnit = FunctionSection.String6498;
                    lengthUnit = FunctionSection.String3690;
                    break;
                case UnitSystem.KilogramForceMetre:
                    forceUnit = FunctionSection.String6545;
                    lengthUnit = FunctionSection.String3703;
                    break;
                default:
                    forceUnit = FunctionSection.String6441;
                    lengthUnit = FunctionSection.String3527;
                    break;
            }
            List<string> leafHeader = new List<string>();
            leafHeader.Add(lengthUnit);
            leafHeader.Add(forceUnit);
            return leafHeader;
        }

        /// <summary>
        /// 新建单位换算表
        /// </summary>
        private DataTable BuildUnitConversionTable()
        {
            List<string> unitLabels = GetUnitHeaderLabels();
            DataTable dataUnitTable = new DataTable();
            dataUnitTable.Columns.Add(FunctionSection.String7880);
            // Index 1 of the unit labels is the force label, so the headers of columns 1 and 2 end
            // with it.
            dataUnitTable.Columns.Add(FunctionSection.String7933 + unitLabels[1]);
            dataUnitTable.Columns.Add(FunctionSection.String8020 + unitLabels[1]);
            dataUnitTable.Columns.Add(FunctionSection.String8103);
            // Index 0 is the length label, so only this header carries it.
            dataUnitTable.Columns.Add(FunctionSection.String8126 + unitLabels[0]);
            dataUnitTable.Columns.Add(FunctionSection.String4969);
            dataUnitTable.Columns.Add(FunctionSection.String8185);
            dataUnitTable.Columns.Add(FunctionSection.String8238);
            dataUnitTable.Columns.Add(FunctionSection.String5097);
            DataRow unitRow = dataUnitTable.NewRow();
            // The converter goes from kN-metre to the active system, so UltimateStrength and
            // YieldStrength are taken to be stored in kN-metre. Relaxation and Diameter are
            // formatted without conversion. When the units can't be converted, the stresses are
            // shown as stored, as the results are in RefreshOutPutDataUnitChanged.
            Converter<double, double> stress = value => value;
            // A failed UnitConvert construction is swallowed, and stress stays the identity
            // function set above.
            try
            {
                stress = new UnitConvert(UnitSystem.KiloNewtonMetre.ToString(), Unit.ToString()).Stress;
            }
            catch (Exception)
            {
            }
            // Column 0 holds one of two fixed labels, chosen by the strand input's
            // inputSecPrestress flag.
            if (strandForm.InputStrand.inputSecPrestress)
            {
                unitRow[0] = FunctionSection.String8299;
            }
            else
            {
                unitRow[0] = FunctionSection.String8316;
            }
            // Only Fc and AveStress pass through the stress converter. Beta1, ConcStrain and the
            // resistance factors are rounded as stored.
            unitRow[1] = RoundNumberStr(stress(materialForm.InputMaterial.Fc));
            unitRow[2] = RoundNumberStr(stress(materialForm.InputMaterial.AveStress));
            unitRow[3] = RoundNumberStr(materialForm.InputMaterial.Beta1);
            unitRow[4] = RoundNumberStr(materialForm.InputMaterial.ConcStrain);
            // confinement is stored in the row as is, without RoundNumberStr.
            unitRow[5] = resistanceFactorsForm.InputResistanceFactors.confinement;
            unitRow[6] = RoundNumberStr(resistanceFactorsForm.InputResistanceFactors.phi_Tension);
            unitRow[7] = RoundNumberStr(resistanceFactorsForm.InputResistanceFactors.phi_Comp);
            unitRow[8] = RoundNumberStr(resistanceFactorsForm.InputResistanceFactors.cutoff);
            // The table always has exactly one row, filled cell by cell in column order.
            dataUnitTable.Rows.Add(unitRow);
            return dataUnitTable;
        }
        #endregion
    }
}
