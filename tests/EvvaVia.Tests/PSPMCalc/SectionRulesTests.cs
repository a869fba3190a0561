/*
 * Checks single calculation rules on the shared section: strand-curve interpolation, clipping of a
 * solid and a void against a horizontal band, moment of inertia with the shapes in reverse order,
 * strand pre-strain taken from a section prestress, top and bottom coordinates, and the
 * slenderness factor. Each test builds its own Material, UPolygon or Analyze, so no state is
 * shared between them.
 */
using System;
using System.Collections.Generic;
using PSPMCalc;
using Xunit;

namespace EvvaVia.Tests.PSPMCalc
{
    public class SectionRulesTests
    {
        [Fact]
        public void StrandCurveInterpolatesInsideAndGivesZeroOutside()
        {
            Material curve = new Material(new List<KeyValuePair<double, double>>
            {
                new KeyValuePair<double, double>(0, 0),
                new KeyValuePair<double, double>(0.01, 200),
                new KeyValuePair<double, double>(0.03, 260),
            });

            // Between (0.01, 200) and (0.03, 260), 0.025 lies three quarters of the way along,
            // giving 200 + 0.75 × 60 = 245; 0.005 is halfway along the first segment, giving 100.
            Assert.Equal(100, curve.StrainToStress(0.005), 9);
            Assert.Equal(245, curve.StrainToStress(0.025), 9);
            Assert.Equal(260, curve.StrainToStress(0.03), 9);
            Assert.Equal(0, curve.StrainToStress(0.031));
            Assert.Equal(0, curve.StrainToStress(-0.001));
        }

        [Fact]
        public void ClippingAPartlyCompressedSectionWithAVoid()
        {
            // The band spans y 12 to 24 and is wider than the 16 in outline, so only its bottom
            // edge cuts the shapes.
            List<TPoint> block = SectionInput.Box(-1, 12, 17, 24);
            Strip solid = new UPolygon(SectionInput.Box(0, 0, 16, 24)).Clip(block);
            Strip hole = new UPolygon(SectionInput.Box(6, 8, 10, 16), true).Clip(block);

            // The solid part is 16 × 12 = 192, with Centroid 18 and RCentroid 8, the band's middle
            // height and the outline's middle width. The void part is 6..10 x 12..16, 4 × 4 = 16,
            // centred at y 14.
            Assert.Equal(192, solid.Area(), 6);
            Assert.Equal(18, solid.Centroid(), 6);
            Assert.Equal(8, solid.RCentroid(), 6);
            Assert.Equal(16, hole.Area(), 6);
            Assert.Equal(14, hole.Centroid(), 6);
            // The void ends at y 16, below a band that starts at 20, so nothing of it is left.
            Assert.Equal(0, new UPolygon(SectionInput.Box(6, 8, 10, 16)).Clip(SectionInput.Box(0, 20, 16, 24)).Area());
        }

        [Fact]
        public void VoidListedBeforeTheOutlineStillReducesTheMomentOfInertia()
        {
            PSPMInput input = SectionInput.Create();
            input.shapes.Reverse();
            // 18432 - 170.67 = 18261.33 in⁴.
            double moi = 16 * Math.Pow(24, 3) / 12 - 4 * Math.Pow(8, 3) / 12;

            Assert.Equal(moi, new Analyze(input).pms.MomentOfInertia, 6);
        }

        [Fact]
        public void SectionPrestressAboveTheLastFifthCurvePointTakesTheCurveEnd()
        {
            // Twelve points, stress 20 × i at strain 0.003 × i: points 5 and 10 lie below the
            // strand stress 210, the last one (220) above it.
            PSPMInput input = SectionInput.Create();
            input.strainStress.Clear();
            for (int i = 0; i < 12; i++)
            {
                input.strainStress.Add(new TPoint(0.003 * i, 20 * i));
            }
            input.inputSecPrestress = true;
            // Multiplied by Area and divided by BarArea this is 210 on the strand area, which lies
            // between points 10 (200 at 0.030) and 11 (220 at 0.033); interpolation gives 0.0315,
            // and the result is expected with a negative sign.
            input.sectionPrestress = 210 * SectionInput.BarArea / SectionInput.Area;

            Assert.Equal(-0.0315, new Analyze(input).pms.strand_pre_strain, 9);
        }

        [Fact]
        public void TopOfTheSectionIsItsLargestY()
        {
            PSPMSection section = new Analyze(SectionInput.Create()).pms;
            // The top is the largest y, 24, the bottom is 0, and topBar is a strand at y 21.
            Assert.Equal(24, section.topCoord);
            Assert.Equal(0, section.botCoord);
            Assert.Equal(24, section.depth);
            Assert.Equal(21, section.topBar.ycoord);
        }

        [Fact]
        public void SlendernessFactorRules()
        {
            PSPMSection section = new Analyze(SectionInput.Create()).pms;

            // The first three calls pin the cases that return 1: a negative first argument, a zero
            // second and a zero fourth. A larger fourth argument gives a smaller factor.
            Assert.Equal(1, section.SlenderFactor(-10, 1000, 10, 50));
            Assert.Equal(1, section.SlenderFactor(100, 0, 10, 50));
            Assert.Equal(1, section.SlenderFactor(100, 1000, 10, 0), 12);
            double small = section.SlenderFactor(100, 1000, 10, 5);
            double large = section.SlenderFactor(100, 1000, 10, 50);
            Assert.True(large < small && small < 1);
            Assert.Equal(Math.Cos(0.25), section.SlenderFactor(1000, 1000, 10, 500), 12);
        }
    }
}
