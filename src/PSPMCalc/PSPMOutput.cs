/*
 * Collects section properties, load inputs, per-load check results, capacity points and plot
 * points, and writes them to four text files in a chosen folder. Export_PSPMOutput calls the four
 * exporters in a fixed order. Each exporter creates the folder when it is missing and writes only
 * its own file, so any of them can also be called alone. The lists start empty in the constructor,
 * so exporting a new object writes the summary plus header-only files.
 */
using System;
using System.IO;
using System.Collections.Generic;

using App.Licensing;

namespace PSPMCalc
{
    public class PSPMOutput
    {
        public double area;
        public double cgx;
        public double cgy;
        public double moi;
        public double rog;
        public double numBars;
        public double barArea;
        public double reinfRatio;
        /// <summary>
        /// Export_LoadResults pairs loads with loadResults by index, so loads needs at least as
        /// many entries as loadResults.
        /// </summary>
        public List<LoadInput> loads;
        public List<CheckResult> loadResults;
        public List<SectionState> uniaxialResults;
        public List<TPoint> plotData;
        public int notPassed;
        public int seeComments;
        public double slenderness;
        public double effective_length_factor;
        public double unsupported_length;
        public double effective_section_prestress;
        public double prestrain;
        public double strandPrestress;
        public bool use_built_in_strand;

        /// <summary>
        /// The program's tabs, by index: the input (drawing) and the results.
        /// </summary>
        public enum MenuInput
        {
            PARAMETER,
            RESULTS
        }

        public PSPMOutput()
        {
            this.loads = new List<LoadInput>();
            this.loadResults = new List<CheckResult>();
            this.uniaxialResults = new List<SectionState>();
            this.plotData = new List<TPoint>();
        }

        /// <summary>
        /// File.CreateText replaces any existing file of the same name. An exception in one
        /// exporter stops the exporters that follow it.
        /// </summary>
        public void Export_PSPMOutput(String folderPath)
        {
            this.Export_General(folderPath);
            this.Export_PlotData(folderPath);
            this.Export_UniAxialResults(folderPath);
            this.Export_LoadResults(folderPath);
        }

        public void Export_General(String folderPath)
        {
            if (!Directory.Exists(folderPath))
            {
                Directory.CreateDirectory(folderPath);
            }
            var fileName = Path.Combine(folderPath, "- Summary.3pm");
            var iwrite = File.CreateText(fileName);
            // Values go through WriteLine's default formatting, which follows the current culture,
            // so decimal separators can differ from one machine to another.
            iwrite.WriteLine("section_area: {0}", this.area);
            iwrite.WriteLine("section_cgx: {0}", this.cgx);
            iwrite.WriteLine("section_cgy: {0}", this.cgy);
            iwrite.WriteLine("section_moi: {0}", this.moi);
            iwrite.WriteLine("section_radiusOfGyration: {0}", this.rog);
            iwrite.WriteLine("number_of_bars: {0}", this.numBars);
            iwrite.WriteLine("bar_area: {0}", this.barArea);
            iwrite.WriteLine("reinf_ratio: {0}", this.reinfRatio);
            iwrite.WriteLine("loads_not_passed: {0}", this.notPassed);
            iwrite.WriteLine("check_comments: {0}", this.seeComments);
            iwrite.WriteLine("slenderness: {0}", this.slenderness);
            iwrite.WriteLine("effective_length_factor: {0}", this.effective_length_factor);
            iwrite.WriteLine("unsupported_length: {0}", this.unsupported_length);
            iwrite.WriteLine("effective_section_prestress: {0}", this.effective_section_prestress);
            iwrite.WriteLine("prestrain: {0}", this.prestrain);
            iwrite.WriteLine("strand_prestress: {0}", this.strandPrestress);
            iwrite.WriteLine("use_built_in_strand: {0}", this.use_built_in_strand);
            iwrite.Close();
        }

        public void Export_PlotData(String folderPath)
        {
            if (!Directory.Exists(folderPath))
            {
                Directory.CreateDirectory(folderPath);
            }
            var fileName = Path.Combine(folderPath, "- Interaction Diagram.3pm");
            var iwrite = File.CreateText(fileName);
            iwrite.WriteLine("Mu Pu");
            // Writes one line per point, X then Y, under the "Mu Pu" header. An empty plotData
            // leaves only the header.
            foreach (TPoint P in this.plotData)
            {
                iwrite.WriteLine("{0} {1}", P.X, P.Y);
            }
            iwrite.Close();
        }

        public void Export_UniAxialResults(String folderPath)
        {
            if (!Directory.Exists(folderPath))
            {
                Directory.CreateDirectory(folderPath);
            }
            var fileName = Path.Combine(folderPath, "- Uni-Axial Moment Capacities.3pm");
            var iwrite = File.CreateText(fileName);
            // The header names four columns. Each row writes axial, the combined moment, then mx
            // and my, in that order.
            iwrite.WriteLine("Pn Mn X-DIR_CAPACITY Y-DIR_CAPACITY");
            foreach (SectionState item in this.uniaxialResults)
            {
                var arr = new object[4];
                arr[0] = item.axial;
                // The combined moment is the vector magnitude of the two components: mx 3 and my 4
                // give 5.
                arr[1] = Math.Sqrt(item.moment.mx * item.moment.mx + item.moment.my * item.moment.my);
                arr[2] = item.moment.mx;
                arr[3] = item.moment.my;
                iwrite.WriteLine("{0} {1} {2} {3}", arr);
            }
            iwrite.Close();
        }

        public void Export_LoadResults(String folderPath)
        {
            if (!Directory.Exists(folderPath))
            {
                Directory.CreateDirectory(folderPath);
            }
            var fileName = Path.Combine(folderPath, "- User Loads.3pm");
            var iwrite = File.CreateText(fileName);
            // The row count comes from loadResults alone, and loads is read at the same index. A
            // shorter loads list therefore throws ArgumentOutOfRangeException partway through,
            // after the earlier rows are written. The finally block still closes the writer.
            var count = this.loadResults.Count;
            try
            {
                // The header line comes from StringTable rather than from a literal, unlike the
                // other three files.
                iwrite.WriteLine(StringTable.Get(1486));
                for (var i = 0;
                    (i < count); i = (i + 1))
                {
                    var result = this.loadResults[i].result;
                    // The columns are Pu, Mu, mx, the combined moment (computed as in the uniaxial
                    // file), my, cdRatio and status.
                    iwrite.WriteLine("{0} {1} {2} {3} {4} {5} {6}", this.loads[i].Pu, this.loads[i].Mu, result.moment.mx, Math.Sqrt(result.moment.mx * result.moment.mx + result.moment.my * result.moment.my), result.moment.my, this.loadResults[i].cdRatio, this.loadResults[i].status);
                }
            }
            finally
            {
                iwrite.Close();
            }
        }
    }
}
