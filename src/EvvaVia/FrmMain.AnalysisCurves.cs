/*
 * Runs a section analysis and turns its result into the chart, grid and status display.
 * RunCalculation2 builds the input, runs Analyze and keeps the raw metric output in Mo_Internal.
 * It then converts that output into Output in the selected unit through
 * RefreshOutPutDataUnitChanged, and plots the single interaction curve from it.
 * ViewChartMultiSteps asks the same analyzer for one point group per slenderness value and hands
 * them to PlotSlenderCurves to plot. The chartValuesA to chartValuesE lists are parallel: index k
 * in each describes the same plotted point.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using PSPMCalc;
using ZedGraph;

// ReSharper disable once CheckNamespace
namespace EvvaVia
{
    public partial class FrmMain : Form
    {
        public PSPMOutput Mo_Internal
        {
            get => backupOutput;
            // Setting a non-null result shows the help, tips, about, layout and project items.
            // Setting null hides them, so clearing the result also hides these controls.
            set
            {
                backupOutput = value;
                if (backupOutput != null)
                {
                    helpButton.Visible = true;
                    tipsButton.Visible = true;
                    aboutMenu.Visible = true;
                    aboutItem.Visible = true;
                    layoutMenu.Visible = true;
                    projectMenu.Visible = true;
                    return;
                }
                helpButton.Visible = false;
                tipsButton.Visible = false;
                aboutMenu.Visible = false;
                aboutItem.Visible = false;
                layoutMenu.Visible = false;
                projectMenu.Visible = false;
            }
        }

        /// <summary>
        /// Returns true after a full run; on any exception it returns whatever ShowErrorAndConfirm
        /// returns.
        /// </summary>
        private bool RunCalculation2()
        {
            try
            {
                ResetState();
                ClearAddedChartData();
                cadControl2.Refresh();
                pspmInput = BuildPspmInput();
                pspmInput.Name = rl.GetString("inputName");
                analyzer = new Analyze(pspmInput);
                // Stored unconverted, in metric, so that later unit changes always convert from
                // the same source.
                Mo_Internal = analyzer.Run();
                CurrentSection.Name = rl.GetString("sectionName");
                // The output is converted from the Metric system to the selected Unit. This
                // must run before BuildChartData and the pass/fail check, which read the converted
                // Output.
                RefreshOutPutDataUnitChanged(
                    EvvaViadll.UnitSystem.Metric.ToString(),
                    Unit.ToString());
                BuildChartData();

                // For example, notPassed = 2 and seeComments = 0 gives the text "2" followed by
                // Constant.Code, in red.
                if (Output.notPassed == 0 && Output.seeComments == 0)
                {
                    resultsLabel.ForeColor = Color.Green;
                    resultsLabel.Text = rl.GetString("designPassed");
                }
                else
                {
                    resultsLabel.ForeColor = Color.Red;
                    var msg = string.Empty;
                    if (Output.notPassed != 0) msg += Output.notPassed + Constant.Code;
                    if (Output.seeComments != 0) msg += Output.seeComments + Constant.Comment;
                    resultsLabel.Text = msg;
                }

                // Maps the section centroid (cgx, cgy) to screen coordinates and pans there before
                // GoHome redraws the view.
                var center = new EvvaViadll.MapPoint(Output.cgx, Output.cgy);
                var point = cadControl2.WorldToScr(center);
                cadControl2.PanScr(Point.Truncate(point));
                cadControl2.GoHome(true);
                return true;
            }
            catch (Exception ex)
            {
                return ShowErrorAndConfirm(ex);
            }
        }

        /// <summary>
        /// Any exception is swallowed, so a failed build leaves the chart cleared or partly filled.
        /// </summary>
        private void BuildChartData()
        {
            try
            {
                var pxUnit = Constant.PxUnit;
                var mzUnit = Constant.MzUnit;

                var plotData = new PointPairList();
                ClearAddedChartData();
                chartValuesA = null;
                // Marks the chart as holding a single curve; ViewChartMultiSteps sets this back to
                // true after plotting several.
                isReportMode = false;
                chartValuesA = new List<double>();
                chartValuesB = new List<double>();
                chartValuesC = new List<double>();
                chartValuesD = new List<double>();
                chartValuesE = new List<double>();

                foreach (var pm in Output.uniaxialResults)
                {
                    var d1 = pm.axial;
                    var d2 = pm.moment.mx;
                    plotData.Add(d1, d2);
                    chartValuesB.Add(pm.naDepth);
                    // Every point gets the same design slenderness, so chartValuesA stays the same
                    // length as the other lists.
                    chartValuesA.Add(Output.slenderness);
                    chartValuesC.Add(pm.steelStrain);
                    chartValuesD.Add(d1);
                    chartValuesE.Add(d2);
                }

                var plotDatas = new List<PointPairList>();
                // Each point becomes its own one-point list, with y used as the horizontal value
                // and x as the vertical value.
                foreach (var pd in Output.plotData)
                {
                    var d1 = pd.y;
                    var d2 = pd.x;
                    var data = new PointPairList { { d1, d2 } };
                    plotDatas.Add(data);
                }

                ClearChartGraph(chartControl);
                CreateGraph(chartControl, plotData, plotDatas, EvvaViadll.Data.colors.SelectRandomColor(),
                    Constant.DesignSlenderRatio + RoundNumberStr(Output.slenderness), pxUnit, mzUnit);
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Converts each group from px to my. If any group fails, the whole original list is
        /// returned unconverted rather than a partly converted one. An empty list gives an empty
        /// result.
        /// </summary>
        private List<List<SectionState>> ComputeSlenderResults(string px, string my, List<List<SectionState>> data)
        {
            var result = new List<List<SectionState>>();
            try
            {
                foreach (var item in data)
                    result.Add(Analyze.UnitConvert_PMList(px, my, item));
            }
            catch (Exception)
            {
                // As in RefreshOutPutDataUnitChanged: when the units can't be converted, the
                // groups are shown in the units they were computed in.
                return data;
            }

            return result;
        }

        /// <summary>
        /// Converts pmGroups from metric to unitSystem and draws one curve per group. chartValuesA
        /// is not rebuilt here; it keeps what ViewChartMultiSteps put in it.
        /// </summary>
        private void PlotSlenderCurves()
        {
            try
            {
                var outData = ComputeSlenderResults(
                    EvvaViadll.UnitSystem.Metric.ToString(),
                    unitSystem.ToString(), pmGroups);
                var plotDatas = new List<PointPairList>();
                ClearAddedChartData();
                chartValuesB = new List<double>();
                chartValuesC = new List<double>();
                chartValuesD = new List<double>();
                chartValuesE = new List<double>();

                for (var i = 0; i < outData.Count; i++)
                {
                    var plotData = new PointPairList();
                    foreach (var pm in outData[i])
                    {
                        var d1 = pm.axial;
                        var d2 = pm.moment.mx;
                        plotData.Add(d1, d2);
                        chartValuesB.Add(pm.naDepth);
                        chartValuesC.Add(pm.steelStrain);
                        chartValuesD.Add(d1);
                        chartValuesE.Add(d2);
                    }

                    plotDatas.Add(plotData);
                }

                ClearChartGraph(chartControl);
                // Keeps the converted curves after they are drawn.
                curveSeries = plotDatas;
                // inputPath, outputPath and statusMessage carry the title, the axial unit label
                // and the moment unit label that ViewChartMultiSteps stored just before this call.
                CreateMultipleGraph(chartControl, plotDatas, EvvaViadll.Data.colors.SelectRandomColor(), inputPath, outputPath, statusMessage);
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Needs analyzer from an earlier RunCalculation2. Errors are shown in a message box, and
        /// isReportMode is then left unchanged.
        /// </summary>
        public void ViewChartMultiSteps(List<double> slenders)
        {
            try
            {
                pmGroups = analyzer.PlotMultipleSlenderness(slenders);
                ClearAddedChartData();
                chartValuesA = null;
                if (pmGroups.Count < 1)
                {
                    MessageBox.Show(rl.GetString("insufficientData"),
                        rl.GetString("CADAddin"), MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    return;
                }

                chartValuesA = new List<double>();
                // Group i is paired with slenders[i]: every point in that group records that
                // slenderness.
                for (var i = 0; i < pmGroups.Count; i++)
                {
                    foreach (var pm in pmGroups[i])
                        chartValuesA.Add(slenders[i]);
                }

                var pxUnit = Constant.PxUnit;
                var mzUnit = Constant.MzUnit;
                var slenderStr = Constant.DesignSlenderRatio;
                // With one value the title is the ratio label plus that value. Otherwise it is
                // first, range separator, last, step separator, step, where the step is taken from
                // the first two values. For slenders 10, 15, 20 this gives the label, then 10, the
                // range separator, 20, the step separator and 5, each rounded by RoundNumberStr.
                if (slenders.Count == 1)
                {
                    slenderStr += RoundNumberStr(slenders[0]);
                }
                else
                {
                    slenderStr = string.Concat(new[]
                    {
                        slenderStr,
                        RoundNumberStr(slenders[0]),
                        rl.GetString("rangeSeparator"),
                        RoundNumberStr(slenders[slenders.Count - 1]),
                        rl.GetString("stepSeparator"),
                        RoundNumberStr(slenders[1] - slenders[0])
                    });
                }

                inputPath = slenderStr;
                outputPath = pxUnit;
                statusMessage = mzUnit;
                PlotSlenderCurves();
                isReportMode = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, rl.GetString("CADAddin"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Without an input, the output and result are cleared, which also hides the controls tied
        /// to Mo_Internal, and the grids are refreshed empty.
        /// </summary>
        public void RefreshOutPutDataUnitChanged(string fromUnit, string toUnit)
        {
            try
            {
                if (pspmInput == null)
                {
                    Output = null;
                    Mo_Internal = null;
                    RefreshGrids();
                    return;
                }

                // Converts the existing analysis result from fromUnit to toUnit without
                // recalculating. When the units can't be converted, the result is shown in the
                // units it was computed in.
                try
                {
                    // Always converts from Mo_Internal, so repeated unit changes do not convert an
                    // already converted result again.
                    Output = analyzer.UnitConvert_PSPMOutput(fromUnit, toUnit, Mo_Internal);
                }
                catch (Exception)
                {
                    Output = Mo_Internal;
                }
                // Errors from refreshing the grids are swallowed by the outer catch.
                RefreshGrids();
            }
            catch
            {
                // ignored
            }
        }
    }
}
