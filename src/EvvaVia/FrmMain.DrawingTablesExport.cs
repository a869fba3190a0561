/*
 * Builds the tables and captions behind the form's price-meter Excel export and its print and
 * export menus. ExportDrawingTables collects tables from the CAD control, trims each with
 * RemoveUnusedColumns, and appends a key:value summary made by ConvertToDesignerTable from the
 * unit conversion table. The two AddUnitLabels methods refill the shared pageNames list with
 * captions chosen by the current Unit. They differ only in list length and layout, so whatever
 * reads pageNames must match the method that was called.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using EvvaViadll;
using EvvaViadll.UI;
namespace EvvaVia
{
	public partial class FrmMain : Form
	{
		/// <summary>
		/// Turns the first row of dt into a one-column list: each source column becomes a new row
		/// whose first cell is "Caption:value". For example, caption "Span" with value 12 gives
		/// "Span:12". Only row 0 is read, so dt needs at least one row, and later rows are ignored.
		/// </summary>
		private DataTable ConvertToDesignerTable(DataTable dt)
		{
			DataTable dataTable = DBHelper.GetTableColumn();
			DataColumn column = dataTable.Columns.Add("IsPrint");
			DataRow dataRow = dt.Rows[0];
			// index advances once per column, in the same order as the foreach, so dataRow[index]
			// is always the cell under dataColumn2.
			int index = -1;
			foreach (DataColumn dataColumn2 in dt.Columns)
			{
				index++;
				string name = dataColumn2.Caption;
				string value = Convert.ToString(dataRow[index]);
				DataRow dataRow2 = dataTable.NewRow();
				dataRow2[0] = string.Concat(name, ":", value);
				dataTable.Rows.Add(dataRow2);
			}
			return dataTable;
		}

		/// <summary>
		/// Gives outside callers the same summary table that ExportDrawingTables appends as its
		/// final sheet data.
		/// </summary>
		public DataTable GetDesignerTable()
		{
			return this.ConvertToDesignerTable(this.BuildUnitConversionTable());
		}

		/// <summary>
		/// CadHelper fills headerList and dataSource through ref from cadControl2. The summary
		/// table is added only after the trimming loop, so its columns are never removed. It is
		/// then exported last, with the report title.
		/// </summary>
		private void ExportDrawingTables(string fileName)
		{
			List<string> headerList = new List<string>();
			List<DataTable> dataSource = new List<DataTable>();
			EvvaViadll.UI.CadHelper.GetTableColumn(this.cadControl2, ref headerList, ref dataSource);
			foreach (DataTable dataTable3 in dataSource)
			{
				this.RemoveUnusedColumns(dataTable3);
			}
			ExcelOperation excelOperation = new ExcelOperation(fileName);
			DataTable dataTable4 = this.ConvertToDesignerTable(this.BuildUnitConversionTable());
			dataSource.Add(dataTable4);
			excelOperation.NPOIExportExcel(dataSource, UIText.PriceMeterExportReport, headerList, false);
		}

		/// <summary>
		/// Always keeps the first and last columns. Of the columns between them, it keeps only
		/// those captioned "0" or "1". It walks backward so that removing a column does not shift
		/// the indexes still to be visited. For example, captions A,"0",B,"1",C: i=3 keeps "1", i=2
		/// removes B, i=1 keeps "0", leaving A,"0","1",C. With fewer than three columns the loop
		/// does not run.
		/// </summary>
		private void RemoveUnusedColumns(DataTable dtEach)
		{
			int count = dtEach.Columns.Count;
			for (int i = count - 2; i >= 1; i--)
			{
				if (!(dtEach.Columns[i].Caption == "0"))
				{
					if (dtEach.Columns[i].Caption != "1")
					{
						dtEach.Columns.RemoveAt(i);
					}
				}
			}
		}

		/// <summary>
		/// Chooses five captions for the current Unit and stores six entries in pageNames: export
		/// name, export text, print name, print text, table title, and an empty string. In every
		/// branch, the export text and the print text are the same caption.
		/// </summary>
		private void AddUnitLabels()
		{
			string expect_Name = "";
			string expect_Text = "";
			string print_Name = "";
			string print_Text = "";
			string table_Title = "";
			switch (this.Unit)
			{
			// NewtonMillimetre and NewtonMetre get identical captions. So do KipInch and KipFoot,
			// and so do the two kilogram-force units.
			case UnitSystem.NewtonMillimetre:
				expect_Name = UIText.MenuExport;
				expect_Text = UIText.MenuExportEnglishWidthText;
				print_Name = UIText.MenuPrintWidth;
				print_Text = UIText.MenuExportEnglishWidthText;
				table_Title = UIText.MenuPrintTableTitleWidth;
				break;
			case UnitSystem.KiloNewtonMetre:
				expect_Name = UIText.MenuExport;
				expect_Text = UIText.MenuExportText;
				print_Name = UIText.MenuPrint;
				print_Text = UIText.MenuExportText;
				table_Title = UIText.MenuPrintTableTitle;
				break;
			case UnitSystem.KipInch:
				expect_Name = UIText.MenuExportMetric;
				expect_Text = UIText.MenuExportMetricWidthText;
				print_Name = UIText.MenuPrintMetricWidth;
				print_Text = UIText.MenuExportMetricWidthText;
				table_Title = UIText.MenuPrintTableTitleMetricWidth;
				break;
			case UnitSystem.KilogramForceCentimetre:
				expect_Name = UIText.MenuExportMetric;
				expect_Text = UIText.MenuExportMetricText;
				print_Name = UIText.MenuPrintMetric;
				print_Text = UIText.MenuExportMetricText;
				table_Title = UIText.MenuPrintTableTitleMetric;
				break;
			case UnitSystem.NewtonMetre:
				expect_Name = UIText.MenuExport;
				expect_Text = UIText.MenuExportEnglishWidthText;
				print_Name = UIText.MenuPrintWidth;
				print_Text = UIText.MenuExportEnglishWidthText;
				table_Title = UIText.MenuPrintTableTitleWidth;
				break;
			// This unit mixes the plain print name and table title with the width-style export
			// text, unlike every other unit.
			case UnitSystem.KiloNewtonMillimetre:
				expect_Name = UIText.MenuExport;
				expect_Text = UIText.MenuExportEnglishWidthText;
				print_Name = UIText.MenuPrint;
				print_Text = UIText.MenuExportEnglishWidthText;
				table_Title = UIText.MenuPrintTableTitle;
				break;
			case UnitSystem.KipFoot:
				expect_Name = UIText.MenuExportMetric;
				expect_Text = UIText.MenuExportMetricWidthText;
				print_Name = UIText.MenuPrintMetricWidth;
				print_Text = UIText.MenuExportMetricWidthText;
				table_Title = UIText.MenuPrintTableTitleMetricWidth;
				break;
			case UnitSystem.KilogramForceMetre:
				expect_Name = UIText.MenuExportMetric;
				expect_Text = UIText.MenuExportMetricText;
				print_Name = UIText.MenuPrintMetric;
				print_Text = UIText.MenuExportMetricText;
				table_Title = UIText.MenuPrintTableTitleMetric;
				break;
			// Any unit value that is not listed falls back to the same captions as KiloNewtonMetre.
			default:
				expect_Name = UIText.MenuExport;
				expect_Text = UIText.MenuExportText;
				print_Name = UIText.MenuPrint;
				print_Text = UIText.MenuExportText;
				table_Title = UIText.MenuPrintTableTitle;
				break;
			}
			// Clearing first keeps repeated calls from piling up entries.
			this.pageNames.Clear();
			this.pageNames.Add(expect_Name);
			this.pageNames.Add(expect_Text);
			this.pageNames.Add(print_Name);
			this.pageNames.Add(print_Text);
			this.pageNames.Add(table_Title);
			this.pageNames.Add("");
		}

		/// <summary>
		/// Uses the same per-unit selection as AddUnitLabels, including the same default.
		/// </summary>
		private void AddUnitLabelsWithDuplicate()
		{
			string expect_Name = "";
			string expect_Text = "";
			string print_Name = "";
			string print_Text = "";
			string table_Title = "";
			switch (this.Unit)
			{
			case UnitSystem.NewtonMillimetre:
				expect_Name = UIText.MenuExport;
				expect_Text = UIText.MenuExportEnglishWidthText;
				print_Name = UIText.MenuPrintWidth;
				print_Text = UIText.MenuExportEnglishWidthText;
				table_Title = UIText.MenuPrintTableTitleWidth;
				break;
			case UnitSystem.KiloNewtonMetre:
				expect_Name = UIText.MenuExport;
				expect_Text = UIText.MenuExportText;
				print_Name = UIText.MenuPrint;
				print_Text = UIText.MenuExportText;
				table_Title = UIText.MenuPrintTableTitle;
				break;
			case UnitSystem.KipInch:
				expect_Name = UIText.MenuExportMetric;
				expect_Text = UIText.MenuExportMetricWidthText;
				print_Name = UIText.MenuPrintMetricWidth;
				print_Text = UIText.MenuExportMetricWidthText;
				table_Title = UIText.MenuPrintTableTitleMetricWidth;
				break;
			case UnitSystem.KilogramForceCentimetre:
				expect_Name = UIText.MenuExportMetric;
				expect_Text = UIText.MenuExportMetricText;
				print_Name = UIText.MenuPrintMetric;
				print_Text = UIText.MenuExportMetricText;
				table_Title = UIText.MenuPrintTableTitleMetric;
				break;
			case UnitSystem.NewtonMetre:
				expect_Name = UIText.MenuExport;
				expect_Text = UIText.MenuExportEnglishWidthText;
				print_Name = UIText.MenuPrintWidth;
				print_Text = UIText.MenuExportEnglishWidthText;
				table_Title = UIText.MenuPrintTableTitleWidth;
				break;
			case UnitSystem.KiloNewtonMillimetre:
				expect_Name = UIText.MenuExport;
				expect_Text = UIText.MenuExportEnglishWidthText;
				print_Name = UIText.MenuPrint;
				print_Text = UIText.MenuExportEnglishWidthText;
				table_Title = UIText.MenuPrintTableTitle;
				break;
			case UnitSystem.KipFoot:
				expect_Name = UIText.MenuExportMetric;
				expect_Text = UIText.MenuExportMetricWidthText;
				print_Name = UIText.MenuPrintMetricWidth;
				print_Text = UIText.MenuExportMetricWidthText;
				table_Title = UIText.MenuPrintTableTitleMetricWidth;
				break;
			case UnitSystem.KilogramForceMetre:
				expect_Name = UIText.MenuExportMetric;
				expect_Text = UIText.MenuExportMetricText;
				print_Name = UIText.MenuPrintMetric;
				print_Text = UIText.MenuExportMetricText;
				table_Title = UIText.MenuPrintTableTitleMetric;
				break;
			default:
				expect_Name = UIText.MenuExport;
				expect_Text = UIText.MenuExportText;
				print_Name = UIText.MenuPrint;
				print_Text = UIText.MenuExportText;
				table_Title = UIText.MenuPrintTableTitle;
				break;
			}
			// Adds the export text twice, at positions 1 and 2, so pageNames holds seven entries.
			// The print name, print text, title and empty string each sit one index later than
			// AddUnitLabels puts them.
			this.pageNames.Clear();
			this.pageNames.Add(expect_Name);
			this.pageNames.Add(expect_Text);
			this.pageNames.Add(expect_Text);
			this.pageNames.Add(print_Name);
			this.pageNames.Add(print_Text);
			this.pageNames.Add(table_Title);
			this.pageNames.Add("");
		}
	}
}
