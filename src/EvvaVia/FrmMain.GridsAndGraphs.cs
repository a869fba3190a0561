/*
 * Builds the load-results table and general-output grid from the analysis Output, and draws,
 * replays and styles ZedGraph charts. CreateGraph saves its arguments in form fields: curvePoints,
 * curveSeries, inputPath for the title, and outputPath and statusMessage for the axis titles.
 * LoadReportChartData later redraws the chart from these saved fields. ClearChartGraph and
 * ResetState clear that saved state. Curves are only ever added to a pane, so a chart must be
 * cleared before it is redrawn, or old curves stay on it.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;

namespace EvvaVia
{
    public partial class FrmMain : Form
    {
        #region Report

        /// <summary>
        /// Returns one row per entry in Output.loads, or a single blank row when there is no
        /// Output, so the grid still shows its column headers. Any exception returns null.
        /// </summary>
        DataTable BuildLoadTable()
        {
            try
            {
                DataTable loadsTable = new DataTable();

                DataColumn colPu = loadsTable.Columns.Add("Axial Force(Pu)");
                DataColumn colMux = loadsTable.Columns.Add("Bending Moment (Mu)");
                DataColumn colMuy = loadsTable.Columns.Add("Y Direction Bending (Mu_y)");
                DataColumn colCD = loadsTable.Columns.Add("C/D Ratio");
                DataColumn colBasedOn = loadsTable.Columns.Add("Based On");
                DataColumn colEquation = loadsTable.Columns.Add("Equation");
                DataColumn colPass = loadsTable.Columns.Add("Pass");
               
                if (Output != null)
                {
                    // Reads loadResults[i] with the same index as loads[i], so each load needs a
                    // matching result at that position. If there are fewer results, the indexer
                    // throws and the method returns null.
                    for (int i = 0; i < Output.loads.Count; i++)
                    {
                        DataRow dr = loadsTable.NewRow();
                        dr["Axial Force(Pu)"] = RoundNumberStr(Output.loads[i].Pu);
                        dr["Bending Moment (Mu)"] = RoundNumberStr(Output.loads[i].Mu);
                        dr["Y Direction Bending (Mu_y)"] = RoundNumberStr(Output.loads[i].Mu_y);
                        dr["C/D Ratio"] = RoundNumberStr(EvvaViadll.UIAccess.RoundValue(Output.loadResults[i].cdRatio));
                        // The Based On column is filled from the result's mx moment value.
                        dr["Based On"] = RoundNumberStr(EvvaViadll.UIAccess.RoundValue(Output.loadResults[i].result.moment.mx));
                        // Shows the C/D ratio as a percentage, for example a ratio of 0.85 becomes
                        // 85 before it is formatted.
                        dr["Equation"] = RoundNumberStr(Output.loadResults[i].cdRatio * 100);
                        dr["Pass"] = Output.loadResults[i].status.ToString();

                        loadsTable.Rows.Add(dr);
                    }
                }
                else
                {
                    loadsTable.Rows.Add(loadsTable.NewRow());
                }

                return loadsTable;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Binds both grids. cellGrid gets null if BuildLoadTable failed.
        /// </summary>
        void RefreshGrids()
        {
            DataTable loadsTable = BuildLoadTable();

            cellGrid.DataSource = loadsTable;
            dgvGenaral.DataSource = MCOutputBridge.MCOutput2DataTable(Output, slendernessEnteredDirectly);            
        }

        #endregion

        #region GraphMethods

        /// <summary>
        /// Nulls curvePoints and curveSeries as well, so a later LoadReportChartData has nothing to
        /// replay.
        /// </summary>
        public void ClearChartGraph(ZedGraphControl zgc)
        {
            zgc.GraphPane.CurveList.Clear();

            zgc.Refresh();

            curvePoints = null;
            curveSeries = null;
        }

        /// <summary>
        /// Clears chart series B to E only. ResetState also clears series A and pmGroups.
        /// </summary>
        public void ClearAddedChartData()
        {
            chartValuesB = null;
            chartValuesC = null;
            chartValuesD = null;
            chartValuesE = null;
        }

        /// <summary>
        /// Returns the form to its state before any analysis, with no output, empty grids, an empty
        /// chart and a disabled CAD control that draws its boundary.
        /// </summary>
        void ResetState()
        {
            Output = null;
            analyzer = null;

            cadControl2.Enabled = false;
            cadControl2.DrawBoundary = true;

            dgvGenaral.DataSource = null;
            cellGrid.DataSource = null;

            ClearChartGraph(chartControl);
            ClearAddedChartData();

            chartValuesA = null;
            pmGroups = null;
        }

        /// <summary>
        /// In report mode, only the saved curveSeries are redrawn, all in one random colour.
        /// Otherwise the full saved chart is rebuilt with CreateGraph, which saves the same values
        /// again. Any exception leaves the chart as it is.
        /// </summary>
        public void LoadReportChartData(ZedGraphControl zgc)
        {
            try
            {
                if (isReportMode)
                {
                    CreateMultipleGraph(zgc, curveSeries, EvvaViadll.Data.colors.SelectRandomColor(), inputPath, outputPath, statusMessage);
                }
                else
                {
                    CreateGraph(zgc, curvePoints, curveSeries, EvvaViadll.Data.colors.SelectRandomColor(), inputPath, outputPath, statusMessage);
                }
            }
            catch { }
        }

        public void CreateGraph(ZedGraphControl zgc, PointPairList pointPairList, List<PointPairList> listPlot, System.Drawing.Color color, string name, string xAxis, string yAxis)
        {
            try
            {
                // Saves the arguments so LoadReportChartData can draw this chart again on another
                // control.
                curvePoints = pointPairList;
                curveSeries = listPlot;

                inputPath = name;
                outputPath = xAxis;
                statusMessage = yAxis;

                GraphPane graphPane;
                ZedGraph.LineItem lineItem;

                graphPane = zgc.GraphPane;
                // Draws the main curve with no point symbols. After the loop it is set to width 2
                // and smoothed.
                lineItem = graphPane.AddCurve("", pointPairList, color, SymbolType.None);
                graphPane.Title.Text = name;
                graphPane.XAxis.Title.Text = xAxis;
                graphPane.YAxis.Title.Text = yAxis;

                foreach (PointPairList pairList in listPlot)
                {
                    // Each extra series is drawn as circle markers of size 3, each in its own
                    // random colour.
                    LineItem lineItem2 = graphPane.AddCurve("", pairList, EvvaViadll.Data.colors.SelectRandomColor(), SymbolType.Circle);

                    lineItem2.Symbol.Size = 3f;
                }

                lineItem.Line.Width = 2f;
                lineItem.Line.IsSmooth = true;
                // Recalculates the axis ranges to fit the newly added data before repainting.
                zgc.AxisChange();
                zgc.Refresh();
            }
            catch { }
        }
        #endregion

        #region Adding New Methods

        /// <summary>
        /// Adds every series as a smoothed line of width 2, all in the same colour. Unlike
        /// CreateGraph, it does not save its arguments.
        /// </summary>
        public void CreateMultipleGraph(ZedGraphControl zgc, List<PointPairList> listPlot, System.Drawing.Color color, string name, string xAxis, string yAxis)
        {
            try
            {
                GraphPane graphPane;

                graphPane = zgc.GraphPane;
                //Set Graph Setting
                graphPane.Title.Text = name;
                graphPane.XAxis.Title.Text = xAxis;
                graphPane.YAxis.Title.Text = yAxis;


                //Add Curves
                foreach (PointPairList pairList in listPlot)
                {
                    LineItem lineItem5 = graphPane.AddCurve("", pairList, color, SymbolType.None);

                    lineItem5.Line.Width = 2f;
                    lineItem5.Line.IsSmooth = true;
                }

                zgc.AxisChange();
                zgc.Refresh();
            }
            catch { }
        }
        #endregion                
        #region Settings
        /// <summary>
        /// Sets how the chart responds to the mouse and how it looks. Each call subscribes
        /// AddChartMenuItems again, so it should run once per control.
        /// </summary>
        public void SetFormat(ZedGraphControl zgc)
        {
            zgc.PointValueFormat = EvvaViadll.Data.PointValueFormat;
            zgc.ZoomButtons = System.Windows.Forms.MouseButtons.Middle;
            zgc.PanButtons = System.Windows.Forms.MouseButtons.Left;
            // Each mouse-wheel step zooms the scale range by 10 percent.
            zgc.ZoomStepFraction = 0.1;
            zgc.IsShowPointValues = true;

            GraphPane graphPane = zgc.GraphPane;

            // Keeps the magnitude multiplier out of the axis titles.
            graphPane.XAxis.Title.IsOmitMag = true;
            graphPane.YAxis.Title.IsOmitMag = true;

            graphPane.XAxis.Title.FontSpec.Size = 12f;
            graphPane.YAxis.Title.FontSpec.Size = 12f;

            graphPane.XAxis.MajorGrid.IsVisible = true;
            graphPane.XAxis.MajorGrid.Color = System.Drawing.Color.LightGray;
            graphPane.XAxis.MajorGrid.DashOff = 0f;

            graphPane.YAxis.MajorGrid.Color = System.Drawing.Color.LightGray;
            graphPane.YAxis.MajorGrid.DashOff = 0f;

            graphPane.XAxis.MinorGrid.IsVisible = false;
            graphPane.YAxis.MinorGrid.IsVisible = false;

            graphPane.YAxis.MajorGrid.IsVisible = true;

            // Places each axis so that it crosses the other at zero, which puts the axes through
            // the origin.
            graphPane.XAxis.Cross = 0.0;
            graphPane.YAxis.Cross = 0.0;

            graphPane.Legend.Border.IsVisible = false;
            graphPane.Legend.FontSpec.Size = 10f;

            // Keeps font sizes fixed when the control is resized.
            graphPane.IsFontsScaled = false;

            zgc.ContextMenuBuilder += new ZedGraphControl.ContextMenuBuilderEventHandler(AddChartMenuItems);
        }

        #endregion
    }
}
