/*
 * Fills a PSPMInput by hand, passes it once to Analyze.Run and then only reads the returned
 * PSPMOutput. The input holds the shapes, the strands, the concrete and resistance-factor values
 * from Analyze helpers, a strand stress-strain table, a slenderness and the loads. The output
 * gives the section properties, the uniaxial P-M points (axial load against the x moment), each
 * load's status and ratio, and notPassed.
 */
using System;
using System.Collections.Generic;
using PSPMCalc;

namespace PSPMExample
{
    /// <summary>
    /// Builds a 16 x 24 in section with a 4 x 8 in void and four strands (kip, in, ksi), runs the
    /// analysis and prints the P-M curve and each load's status.
    /// </summary>
    internal static class Program
    {
        private static void Main()
        {
            PSPMInput input = new PSPMInput();
            input.shapes.Add(new ShapeInput("Outline", false, Box(0, 0, 16, 24)));
            input.shapes.Add(new ShapeInput("Void", true, Box(6, 8, 10, 16)));
            input.bars.Add(new BarInput("S1", 0.153, 3, 3));
            input.bars.Add(new BarInput("S2", 0.153, 13, 3));
            input.bars.Add(new BarInput("S3", 0.153, 3, 21));
            input.bars.Add(new BarInput("S4", 0.153, 13, 21));
            input.fc = 6;
            // aveStress and Beta1 both take fc, so fc has to be set before these calls.
            input.aveStress = Analyze.aveStress(input.fc);
            input.beta1 = Analyze.Beta1(input.fc);
            input.concStrain = 0.003;
            input.confinement = "tied";
            input.phi_Tension = Analyze.phiTensionConcrete();
            input.phi_Comp = Analyze.phiCompSteel();
            input.cutoff = Analyze.phiCutoff(input.confinement);
            input.inputSecPrestress = true;
            input.sectionPrestress = 0.3;
            // Thirteen points, strain 0 to 0.036 in steps of 0.003; at 0.003 the formula gives
            // about 85.5, and at 0.036 about 278, which Math.Min cuts to 270.
            for (int i = 0; i <= 12; i++)
            {
                double strain = 0.003 * i;
                double stress = strain * (887.0 + 27613.0 / Math.Pow(1.0 + Math.Pow(112.4 * strain, 7.36), 1.0 / 7.36));
                input.strainStress.Add(new TPoint(strain, Math.Min(stress, 270.0)));
            }
            input.input_slenderness_directly = true;
            input.directSlenderness = 20;
            input.loads.Add(new LoadInput(300, 500, 0, 0));
            input.loads.Add(new LoadInput(300, 5000, 0, 0));
            input.loads.Add(new LoadInput(5000, 100, 0, 0));

            PSPMOutput output = new Analyze(input).Run();
            Console.WriteLine("Area {0:F1}, centroid ({1:F3}, {2:F3}), I {3:F1}, r {4:F3}",
                output.area, output.cgx, output.cgy, output.moi, output.rog);
            Console.WriteLine("P-M curve (P, M):");
            foreach (SectionState state in output.uniaxialResults)
            {
                Console.WriteLine("  {0,10:F1} {1,10:F1}", state.axial, state.moment.mx);
            }
            // output.loads[i] is paired with loadResults[i] by index, so both lists have to keep
            // the same order and loads needs at least as many entries.
            for (int i = 0; i < output.loadResults.Count; i++)
            {
                Console.WriteLine("Load Pu = {0}, Mu = {1}: {2} (capacity/demand {3:F2})", output.loads[i].Pu,
                    output.loads[i].Mu, output.loadResults[i].status, output.loadResults[i].cdRatio);
            }
            Console.WriteLine("Not passed: {0}", output.notPassed);
        }

        /// <summary>
        /// Corners run (x1,y1), (x2,y1), (x2,y2), (x1,y2), counterclockwise when x2 &gt; x1 and y2
        /// &gt; y1; Box(6, 8, 10, 16) is a 4 x 8 rectangle.
        /// </summary>
        private static List<TPoint> Box(double x1, double y1, double x2, double y2)
        {
            return new List<TPoint> { new TPoint(x1, y1), new TPoint(x2, y1), new TPoint(x2, y2), new TPoint(x1, y2) };
        }
    }
}
