/*
 * Builds the shared section input for the calculation tests. Create fills a new PSPMInput with an
 * outline and a void made by Box, four strands, material and factor values, a strand curve and
 * three loads. The two constants give the total strand area and the net concrete area, which the
 * tests divide by or compare against.
 */
using System;
using System.Collections.Generic;
using PSPMCalc;

namespace EvvaVia.Tests.PSPMCalc
{
    /// <summary>
    /// A 16 x 24 in section with a 4 x 8 in void, four strands of 0.153 in² and three loads, in
    /// kip, in and ksi; the strand curve is 28500 ksi × strain capped at 270 ksi, strain 0 to 0.036.
    /// </summary>
    internal static class SectionInput
    {
        /// <summary>
        /// 0.612 in², all four strands together.
        /// </summary>
        public const double BarArea = 4 * 0.153;
        /// <summary>
        /// 384 - 32 = 352 in², the outline less the void.
        /// </summary>
        public const double Area = 16 * 24 - 4 * 8;

        public static PSPMInput Create()
        {
            PSPMInput input = new PSPMInput();
            input.shapes.Add(new ShapeInput("Outline", false, Box(0, 0, 16, 24)));
            input.shapes.Add(new ShapeInput("Void", true, Box(6, 8, 10, 16)));
            input.bars.Add(new BarInput("S1", 0.153, 3, 3));
            input.bars.Add(new BarInput("S2", 0.153, 13, 3));
            input.bars.Add(new BarInput("S3", 0.153, 3, 21));
            input.bars.Add(new BarInput("S4", 0.153, 13, 21));
            input.fc = 6;
            input.aveStress = 5.1;
            input.beta1 = 0.75;
            input.concStrain = 0.003;
            input.phi_Tension = 0.85;
            input.phi_Comp = 0.65;
            input.cutoff = 0.70;
            input.strandStrain = -0.006;
            // i runs from 0 to 12 and stress is 85.5 × i, so i = 3 gives 256.5 and from i = 4
            // (strain 0.012) on the 270 cap holds.
            for (int i = 0; i <= 12; i++)
            {
                input.strainStress.Add(new TPoint(0.003 * i, Math.Min(28500 * 0.003 * i, 270)));
            }
            input.input_slenderness_directly = true;
            input.loads.Add(new LoadInput(300, 500, 0, 0));
            input.loads.Add(new LoadInput(300, 5000, 0, 0));
            input.loads.Add(new LoadInput(5000, 100, 0, 0));
            return input;
        }

        public static List<TPoint> Box(double x1, double y1, double x2, double y2)
        {
            // Corners go (x1, y1), (x2, y1), (x2, y2), (x1, y2), counterclockwise when x2 > x1 and
            // y2 > y1.
            return new List<TPoint> { new TPoint(x1, y1), new TPoint(x2, y1), new TPoint(x2, y2), new TPoint(x1, y2) };
        }
    }
}
