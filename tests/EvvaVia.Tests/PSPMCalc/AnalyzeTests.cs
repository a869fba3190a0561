/*
 * Runs the section analysis on the fixed section from SectionInput.Create and checks the output
 * against numbers worked by hand. The checks cover section properties, the two ends of the
 * uniaxial curve, the load checks, slenderness curves, the export files, and the inputs the
 * constructor refuses.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using PSPMCalc;
using Xunit;

namespace EvvaVia.Tests.PSPMCalc
{
    public class AnalyzeTests
    {
        [Fact]
        public void RunGivesSectionPropertiesCurveEndsAndLoadChecks()
        {
            PSPMOutput output = new Analyze(SectionInput.Create()).Run();

            // A 16 x 24 rectangle with a 4 x 8 void gives 384 - 32 = 352, with the centroid at the
            // rectangle's centre (8, 12).
            Assert.Equal(352, output.area, 6);
            Assert.Equal(8, output.cgx, 6);
            Assert.Equal(12, output.cgy, 6);
            // The void's term has no parallel-axis part, so the void's centroid lies at y 12 as
            // well. The result is 18432 - 170.67, about 18261.3.
            double moi = 16 * Math.Pow(24, 3) / 12 - 4 * Math.Pow(8, 3) / 12;
            Assert.Equal(moi, output.moi, 6);
            Assert.Equal(Math.Sqrt(moi / 352), output.rog, 6);

            // Compression end: net concrete at 0.85 f'c plus the strands at 0.003 - 0.006, times
            // phi and the cut-off factor. Tension end: the strands at the prestrain, times phi.
            double squash = ((SectionInput.Area - SectionInput.BarArea) * 5.1 - SectionInput.BarArea * 85.5) * 0.65 * 0.70;
            Assert.Equal(squash, output.uniaxialResults.First().axial, 6);
            Assert.Equal(-171 * SectionInput.BarArea * 0.85, output.uniaxialResults.Last().axial, 6);

            // One result per load: the first passes with cdRatio at least 1, the second fails
            // below 1, and the third exceeds the axial limit. The two that do not pass give
            // notPassed 2.
            Assert.Equal(new[] { CheckStatus.OK, CheckStatus.NG, CheckStatus.AXIAL_FORCE_EXCEEDING_LIMIT },
                output.loadResults.Select(r => r.status).ToArray());
            Assert.True(output.loadResults[0].cdRatio >= 1);
            Assert.True(output.loadResults[1].cdRatio < 1);
            Assert.Equal(2, output.notPassed);
            Assert.Equal(new[] { 500.0, 5000, 100 }, output.plotData.Select(p => p.x));
        }

        [Fact]
        public void LargerSlendernessGivesSmallerCapacity()
        {
            // Slenderness 0 and 60 give one curve each, and at index 1 the second curve has the
            // smaller mx.
            List<List<SectionState>> curves = new Analyze(SectionInput.Create()).PlotMultipleSlenderness(new List<double> { 0, 60 });

            Assert.Equal(2, curves.Count);
            Assert.True(curves[1][1].moment.mx < curves[0][1].moment.mx);
            // The shared max-strand-strain state is not scaled again by the second curve.
            Assert.Equal(curves[0][curves[0].Count - 2].moment.mx, new Analyze(SectionInput.Create()).PlotMultipleSlenderness(new List<double> { 0 })[0][curves[0].Count - 2].moment.mx, 9);
        }

        [Fact]
        public void CurveOfASectionWithoutPrestressHasNoEmptyStateBetweenItsEnds()
        {
            PSPMInput input = SectionInput.Create();
            input.strandStrain = 0;
            List<SectionState> curve = new Analyze(input).pms.UniAxial(0);

            // The first and last states are the curve's ends and are skipped. Every state between
            // them must have a non-zero axial force, mx or Axis.
            Assert.DoesNotContain(curve.Skip(1).Take(curve.Count - 2), s => s.axial == 0 && s.moment.mx == 0 && s.Axis == 0);
        }

        [Fact]
        public void ExportsWriteInputAndResultFiles()
        {
            // A new GUID-named folder under the temp path keeps each run's files apart.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            PSPMInput input = SectionInput.Create();
            input.unitSystem = "kip-in";
            input.use_built_in_strand = true;
            PSPMOutput output = new Analyze(input).Run();
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                // The comma-separated lines keep a decimal point under a decimal-comma culture.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                input.Export_PSPMInput(folder);
                output.Export_PSPMOutput(folder);

                Assert.Contains("// shape name: Void", File.ReadAllLines(Path.Combine(folder, "Shape.txt")));
                Assert.Contains("S4, 13, 21, 0.153", File.ReadAllLines(Path.Combine(folder, "Bar.txt")));
                Assert.Contains("300, 5000", File.ReadAllLines(Path.Combine(folder, "Load.txt")));
                string[] parameters = File.ReadAllLines(Path.Combine(folder, "Parameters.txt"));
                Assert.Contains("unitSystem = kip-in", parameters);
                Assert.Contains("strandStress = HOT-ROLLED STRAND 270", parameters);
                Assert.Contains("section_area: 352", File.ReadAllLines(Path.Combine(folder, "- Summary.3pm")));
                // One line per uniaxial result, plus one more line.
                Assert.Equal(output.uniaxialResults.Count + 1, File.ReadAllLines(Path.Combine(folder, "- Uni-Axial Moment Capacities.3pm")).Length);
                Assert.Contains("500 300", File.ReadAllLines(Path.Combine(folder, "- Interaction Diagram.3pm")));
                // The last line of the user-loads file ends with the third load's status.
                Assert.EndsWith("AXIAL_FORCE_EXCEEDING_LIMIT", File.ReadAllLines(Path.Combine(folder, "- User Loads.3pm")).Last());
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
                // Deleted with its contents even when an assertion fails.
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void SectionWithoutStrandOrSolidShapeFails()
        {
            PSPMInput noStrand = SectionInput.Create();
            noStrand.bars.Clear();
            // Without any strand the constructor throws ArgumentOutOfRangeException. With the
            // first shape, the solid, removed, it throws NullReferenceException. The test pins
            // these exact types.
            Assert.Throws<ArgumentOutOfRangeException>(() => new Analyze(noStrand));

            PSPMInput noSolid = SectionInput.Create();
            noSolid.shapes.RemoveAt(0);
            Assert.Throws<NullReferenceException>(() => new Analyze(noSolid));
        }

        [Fact]
        public void PrestressBeyondTheStrandStrengthIsRefusedWithTheLibraryMessage()
        {
            PSPMInput input = SectionInput.Create();
            input.inputSecPrestress = true;
            // A section prestress of 1, with inputSecPrestress on, is refused by the constructor.
            input.sectionPrestress = 1;
            ArgumentException error = Assert.Throws<ArgumentException>(() => new Analyze(input));
            Assert.Contains("prestress is too large", error.Message);
        }

        [Fact]
        public void BuiltInStrandReplacesTheEnteredCurve()
        {
            PSPMInput input = SectionInput.Create();
            input.strainStress.Clear();
            input.use_built_in_strand = true;
            PSPMSection section = new Analyze(input).pms;

            // The entered curve was emptied, so fu can only come from the built-in curve: it is
            // the negated y of that curve's last point.
            Assert.Equal(-Analyze.Get_Built_in_Strand().Last().y, section.fu, 9);
            Assert.Equal(-0.105, section.strandLimit, 9);
        }
    }
}
