/*
 * Builds the caption list and single-column label tables for the result pages, checks and resets
 * the drawing state on the first CAD control, and loads the last analysis output into the results
 * view on the second. The label tables are all built the same way, by turning a fixed list of
 * names into rows through CreateTableFromList. The drawing check, the reset and the results
 * refresh each return a bool and report an exception through a dialog rather than throwing it.
 * They share form state: Unit, pageNames, lastOutput, Mo_Internal, mainTabs and both CAD controls.
 */
#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;
using EvvaViadll;
using EvvaViadll.UI;
using PSPMCalc;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using PIGEO;
using System.Data;
using ZedGraph;
// ReSharper disable UnusedMember.Global

#endregion

namespace EvvaVia
{
	public partial class FrmMain : Form
	{
		void SetUnitCaptions()
		{
			var hz="";
			var hz2="";
			var hz3="";
			var hz4="";
			var hz5 = "";
			// The captions differ only in hz4: the m-based unit systems use one wording and the
			// mm-based ones, plus the default, use another. Every other caption is the same in
			// every case.
			switch (Unit)
			{
				case UnitSystem.m:
					hz="完整性-杆件长度";
					hz2="完整性-运算";
					hz3="完整性-梁柱连接";
					hz4="完整性-单元长度";
					hz5="完整性-其他";
					break;
				case UnitSystem.mm:
					hz = "完整性-杆件长度";
					hz2 = "完整性-运算";
					hz3 = "完整性-梁柱连接";
					hz4 = "完整性-单位长度";
					hz5 = "完整性-其他";
					break;
				case UnitSystem.kN_m:
					hz = "完整性-杆件长度";
					hz2 = "完整性-运算";
					hz3 = "完整性-梁柱连接";
					hz4 = "完整性-单元长度";
					hz5 = "完整性-其他";
					break;
				case UnitSystem.kN_mm:
					hz = "完整性-杆件长度";
					hz2 = "完整性-运算";
					hz3 = "完整性-梁柱连接";
					hz4 = "完整性-单位长度";
					hz5 = "完整性-其他";
					break;
				case UnitSystem.N_m:
					hz = "完整性-杆件长度";
					hz2 = "完整性-运算";
					hz3 = "完整性-梁柱连接";
					hz4 = "完整性-单元长度";
					hz5 = "完整性-其他";
					break;
				case UnitSystem.N_mm:
					hz = "完整性-杆件长度";
					hz2 = "完整性-运算";
					hz3 = "完整性-梁柱连接";
					hz4 = "完整性-单位长度";
					hz5 = "完整性-其他";
					break;
				case UnitSystem.kgf_m:
					hz = "完整性-杆件长度";
					hz2 = "完整性-运算";
					hz3 = "完整性-梁柱连接";
					hz4 = "完整性-单元长度";
					hz5 = "完整性-其他";
					break;
				case UnitSystem.kgf_mm:
					hz = "完整性-杆件长度";
					hz2 = "完整性-运算";
					hz3 = "完整性-梁柱连接";
					hz4 = "完整性-单位长度";
					hz5 = "完整性-其他";
					break;
				default:
					hz="完整性-杆件长度";
					hz2="完整性-运算";
					hz3="完整性-梁柱连接";
					hz4="完整性-单位长度";
					hz5="完整性-其他";
					break;
			}
			// The list is cleared first, so each call replaces the captions instead of appending
			// another set.
			pageNames.Clear();
			pageNames.Add(hz);
			pageNames.Add(hz2);
			pageNames.Add(hz2);
			pageNames.Add(hz3);
			pageNames.Add(hz4);
			pageNames.Add(hz5);
		}

		/// <summary>
		/// Each Create*Table method lists its row labels in display order and passes them to
		/// CreateTableFromList, so reordering the Add calls reorders the table rows.
		/// </summary>
		DataTable CreateSummaryTable()
		{
			List<string> names=new List<string>();
			names.Add("L");
			names.Add("Fxt");
			names.Add("Fxc");
			names.Add("Fpx");
			names.Add("Fy");
			names.Add("Fp");
			return CreateTableFromList(names);
		}
		DataTable CreateDetailTable()
		{
			List<string> names=new List<string>();
			names.Add("Lz");
			names.Add("Lx·kz");
			names.Add("Mx");
			names.Add("Fpx");
			names.Add("Fy");
			names.Add("Fp");
			return CreateTableFromList(names);
		}
		DataTable CreateSectionTable()
		{
			List<string> names=new List<string>();
			names.Add("Ly·ky");
			names.Add("Fyc");
			names.Add("Fy");
			names.Add("My");
			names.Add("Fp");
			return CreateTableFromList(names);
		}
		DataTable CreateReportTable()
		{
			List<string> names=new List<string>();
			names.Add("Lb·kb");
			names.Add("Fxc");
			names.Add("Fy");
			names.Add("Mx");
			names.Add("Fp");
			return CreateTableFromList(names);
		}
		DataTable CreateCheckTable()
		{
			List<string> names=new List<string>();
			names.Add("Ly·ky");
			names.Add("Lzzy");
			names.Add("δy/φbFy");
			names.Add("Fy");
			names.Add("My");
			names.Add("Fp");
			return CreateTableFromList(names);
		}
		DataTable CreateFooterTable()
		{
			List<string> names=new List<string>();
			names.Add("Lb·kb");
			names.Add("Lzzx");
			names.Add("δx/φbFy");
			names.Add("Fy");
			names.Add("Mx");
			names.Add("Fp");
			return CreateTableFromList(names);
		}

		/// <summary>
		/// Yields a table with one column named "hz" and one row per name, in list order. Duplicate
		/// names stay as separate rows, and an empty list gives the column with no rows.
		/// </summary>
		DataTable CreateTableFromList(List<string> names)
		{
			var hz=new DataTable();
			hz.Columns.Add("hz");
			foreach (var item in names)
			{
				var row=hz.NewRow();
				row[0]=item;
				hz.Rows.Add(row);
			}
			return hz;
		}

		/// <summary>
		/// Recalculation goes straight to StartAnalysis, with no check of its own.
		/// </summary>
		void OnRecalculateRequested(object sender, EventArgs e)
		{
			StartAnalysis();
		}

		bool ValidateCadSetup()
		{
			try
			{
				// The three checks are nested, so only a tool value below Mover counts as an
				// unfinished drawing. In that case the state is reset only when the user agrees to
				// abandon it, and the tab and tool are left unchanged.
				if (cadControl1.CurrentTool<CurrentTool.CompleteLine)
				{
					if (cadControl1.CurrentTool < CurrentTool.CompleteStair)
					{
						if (cadControl1.CurrentTool < CurrentTool.Mover)
						{
							var dr = MessageBox.Show("绘图尚未完成，是否要放弃该图", "PIUI",
								MessageBoxButtons.YesNo, MessageBoxIcon.Hand);
							if (dr == DialogResult.Yes)
								ResetState();
							return dr == DialogResult.Yes;
						}
					}
				}

				// Any tool at or above Mover falls through to here: the first tab is selected, the
				// Wall tool is set and drawing is disabled before the modified check.
				mainTabs.SelectedIndex = 0;
				cadControl1.SetCurrentTool(CurrentTool.Wall);
				isDrawingEnabled = false;
				// Returns true only when the drawing has been modified; an unmodified drawing
				// returns false.
				if (cadControl1.IsModified())
				{
					return true;
					
				}
				return false;
			}
			catch (Exception ex)
			{
				var dr = MessageBox.Show(ex.Message, "PIUI",MessageBoxButtons.OK, MessageBoxIcon.Hand);
				// An exception also returns true once the message has been shown.
				return true;
			}
		}

		bool InitializeCadView()
		{
			try
			{
				// The state, the added chart data and the second CAD control are all reset before
				// BuildPspmInput runs, so the new input does not start from earlier data.
				ResetState();
				ClearAddedChartData();
				EDB.resetAll(cadControl2);
				pspmInput=BuildPspmInput();
				return true;
			}
			catch (Exception ex)
			{
				// Returns true on success; on an exception the result comes from ShowErrorAndConfirm.
				return ShowErrorAndConfirm(ex);
			}
		}

		bool RefreshResults()
		{
			try
			{
				Mo_Internal = lastOutput;
				// The stored output is converted from mm to the current Unit before the chart data
				// is built from it.
				RefreshOutPutDataUnitChanged(UnitSystem.mm.ToString(), Unit.ToString());
				BuildChartData();
				// For example, notPassed = 2 and seeComments = 1 give the text "2项未通过 1项见备注 " in
				// red, with a trailing space. Only when both counts are zero does the label turn
				// green.
				if (Mo_Internal.notPassed == 0 && Mo_Internal.seeComments == 0)
				{
					resultsLabel.ForeColor = Color.Green;
					resultsLabel.Text = "全部通过";
				}
				else
				{
					resultsLabel.ForeColor = Color.Red;
					var text = string.Empty;
					if (Mo_Internal.notPassed != 0)
					{
						text = text + Mo_Internal.notPassed + "项未通过 ";
					}
					if (Mo_Internal.seeComments != 0)
					{
						text = text + Mo_Internal.seeComments + "项见备注 ";
					}
					resultsLabel.Text = text;
				}
				// The view is centred on the (cgx, cgy) point from the output. It is converted to
				// screen coordinates and rounded to a whole pixel point before Center is called.
				var center = new MapPoint(Mo_Internal.cgx, Mo_Internal.cgy);
				var screen = cadControl2.MapToScreen(center);
				cadControl2.Center(Point.Round(screen));
				cadControl2.RefreshCad(true);
				// The results now match the input, so showing the results tab raises no warning.
				IsShapesOrInputInfoChanged = false;
				return true;
			}
			catch(Exception ex)
			{
				return ShowErrorAndConfirm(ex);
			}
		}
		/// <summary>
		/// True selects tab 1 and false selects tab 0. Any exception is shown in a message box
		/// instead of being thrown.
		/// </summary>
		void ShowResultsTab(bool t)
		{
			try
			{
				if (t)
				{
					mainTabs.SelectedIndex = 1;
				}
				else
				{
					mainTabs.SelectedIndex = 0;
				}
			}
			catch (Exception ex)
			{

				var dr = MessageBox.Show(ex.Message, "PIUI", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
	}
}
