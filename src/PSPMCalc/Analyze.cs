/*
 * Turns a column analysis request into a prestressed section and checks loads against its
 * axial-moment interaction. The constructor copies shapes, bars, material factors and a strand
 * stress-strain curve into a PSPMSection kept in pms. Run then reads section properties from pms,
 * works out slenderness, builds the interaction curve and checks each load, counting failures and
 * cases that need the diagram. The static UnitConvert helpers rebuild an output in another unit
 * system: they convert dimensional fields and copy ratios, angles, strains and flags unchanged.
 * Small static helpers at the end give default factors from concrete strength and confinement.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace PSPMCalc
{
    /// <summary>
    /// One analysis: the constructor sets input and pms, and Run and PlotMultipleSlenderness both
    /// work from that same pms.
    /// </summary>
    public class Analyze
    {
        public PSPMInput input;//save the inputs of this analysis

        //constructor
        /// <summary>
        /// Builds the prestressed section from the given inputs.
        /// </summary>
        /// <param name="_input"></param>
        public Analyze(PSPMInput _input)
        {
            input = new PSPMInput();
            input = _input;
            // Shapes and bars keep their input order. Void shapes are passed on with their flag
            // rather than dropped, so PSPMSection receives them too.
            List<UPolygon> shapes = new List<UPolygon>();
            List<Bar> bars = new List<Bar>();
            Parameters p = new Parameters();

            foreach (ShapeInput s in input.shapes)
            {
                UPolygon thisPolygon = new UPolygon(s.vertices, s.isVoid, s.shapeName);
                shapes.Add(thisPolygon);
            }
            foreach (BarInput b in input.bars)
            {
                Bar thisBar = new Bar(b.barName, b.barArea, b.x, b.y);
                bars.Add(thisBar);
            }
            // Input names and Parameters names differ in places, for example phi_Tension goes to
            // phiFlex and sectionPrestress goes to effStress, so check both sides when adding a
            // field.
            p.concStr = input.fc;
            p.concLimit = input.concStrain;
            p.phiFlex = input.phi_Tension;
            p.phiComp = input.phi_Comp;
            p.cutoffFactor = input.cutoff;
            p.aveStress = input.aveStress;
            p.beta1 = input.beta1;
            p.inputSecPrestress = input.inputSecPrestress;
            p.strandStrain = input.strandStrain;
            p.effStress = input.sectionPrestress;
            // Each curve point becomes a pair with strain (x) as key and stress (y) as value. When
            // use_built_in_strand is set, the input's own strainStress list is ignored.
            List<KeyValuePair<double, double>> strainStress = new List<KeyValuePair<double, double>>();
            foreach (TPoint point in input.use_built_in_strand ? Get_Built_in_Strand() : input.strainStress)
            {
                strainStress.Add(new KeyValuePair<double, double>(point.x, point.y));
            }
            Material m = new Material(strainStress, null);
            p.mat = m;
            // pms is created last, after p is fully filled including the material, because the
            // section is built from these parameters.
            pms = new PSPMSection(shapes, bars, p);
        }

        //build-in strand
        /// <summary>
        /// Generate the stress-strain points of the built-in 270 ksi strand.
        /// </summary>
        /// <returns></returns>
        public static List<TPoint> Get_Built_in_Strand()
        {
            // Strain is sampled from 0.015 to 0.105 in steps of 0.005, which gives 19 points. Each
            // stress comes from the curve formula and is clipped at 270, so points past the cap
            // all read 270.
            List<TPoint> strandStrainStress = new List<TPoint>();
            double s,
                    t = 0.6;
            for (int l1 = 15; l1 <= 105; l1 += 5)
            {
                // Dividing by 1000.0 rather than 1000 avoids integer division; for example, l1 =
                // 15 gives s = 0.015.
                s = l1 / 1000.0;
                t = Math.Abs(s) * (887.0 + 27613.0 / Math.Pow(1.0 + Math.Pow(112.4 * Math.Abs(s), 7.36), 1.0 / 7.36));
                t = Math.Min(t, 270.0);
                strandStrainStress.Add(new TPoint(s, t));
            }
            return strandStrainStress;
        }
        /// <summary>
        /// Generate PM curves for various slenderness.
        /// </summary>
        /// <param name="slenderness"></param>
        public List<List<SectionState>> PlotMultipleSlenderness(List<double> slenderness)
        {
            // Returns one curve per slenderness value, in the same order as the argument; an empty
            // list gives an empty result.
            List<List<SectionState>> pmList = new List<List<SectionState>>();
            foreach (double s in slenderness)
            {
                pmList.Add(pms.UniAxial(s));
            }
            return pmList;
        }

        //convert unit
        public PSPMOutput UnitConvert_PSPMOutput(string fromUnit, string toUnit, PSPMOutput output)
        {
            // Builds a new output rather than editing the given one. Areas, lengths, inertia,
            // stresses, forces and moments go through UnitConvert. Counts, ratios, slenderness,
            // the effective length factor, prestrain and flags have no units and are copied as
            // they are.
            UnitConvert unitConvert = new UnitConvert(fromUnit, toUnit);
            PSPMOutput output2 = new PSPMOutput();
            output2.area = unitConvert.Area(output.area);
            output2.cgx = unitConvert.Length(output.cgx);
            output2.cgy = unitConvert.Length(output.cgy);
            output2.moi = unitConvert.Inertia(output.moi);
            output2.rog = unitConvert.Length(output.rog);
            output2.numBars = output.numBars;
            output2.barArea = unitConvert.Area(output.barArea);
            output2.reinfRatio = output.reinfRatio;
            output2.notPassed = output.notPassed;
            output2.seeComments = output.seeComments;
            output2.slenderness = output.slenderness;
            output2.effective_length_factor = output.effective_length_factor;
            output2.unsupported_length = unitConvert.Length(output.unsupported_length);
            output2.effective_section_prestress = unitConvert.Stress(output.effective_section_prestress);
            output2.prestrain = output.prestrain;
            output2.use_built_in_strand = output.use_built_in_strand;
            output2.uniaxialResults = UnitConvert_PMList(fromUnit, toUnit, output.uniaxialResults);
            output2.strandPrestress = unitConvert.Stress(output.strandPrestress);
            // Overload resolution picks the CheckResult version of UnitConvert_Load for results
            // and the LoadInput version for the loads below.
            foreach (var r in output.loadResults)
            {
                output2.loadResults.Add(UnitConvert_Load(fromUnit, toUnit, r));
            }
            foreach (var l in output.loads)
            {
                output2.loads.Add(UnitConvert_Load(fromUnit, toUnit, l));
            }
            foreach (var point in output.plotData)
            {
                // Run stores moment in x and axial force in y, so x is converted as a moment and y
                // as a force.
                output2.plotData.Add(new TPoint(unitConvert.Moment(point.x), unitConvert.Force(point.y)));
            }

            return output2;
        }

        public static List<SectionState> UnitConvert_PMList(string fromUnit, string toUnit, List<SectionState> beforeConvert)
        {
            UnitConvert unitConvert = new UnitConvert(fromUnit, toUnit);
            List<SectionState> pmList = new List<SectionState>();
            foreach (SectionState p in beforeConvert)
            {
                pmList.Add(UnitConvert_PM(fromUnit, toUnit, p));
            }
            return pmList;
        }

        /// <summary>
        /// Only the axial force and the three moment values are converted; any other LoadInput
        /// field keeps its default in the copy.
        /// </summary>
        private static LoadInput UnitConvert_Load(string fromUnit, string toUnit, LoadInput load)
        {
            UnitConvert unitConvert = new UnitConvert(fromUnit, toUnit);
            LoadInput loadInput = new LoadInput();
            loadInput.Pu = unitConvert.Force(load.Pu);
            loadInput.Mu_x = unitConvert.Moment(load.Mu_x);
            loadInput.Mu_y = unitConvert.Moment(load.Mu_y);
            loadInput.Mu = unitConvert.Moment(load.Mu);
            return loadInput;
        }
        private static SectionState UnitConvert_PM(string fromUnit, string toUnit, SectionState load)
        {
            UnitConvert unitConvert = new UnitConvert(fromUnit, toUnit);
            SectionState pm = new SectionState();
            pm.axial = unitConvert.Force(load.axial);
            pm.moment = UnitConvert_Pair(fromUnit, toUnit, load.moment);
            // The axis and the neutral-axis depth are converted as lengths. The steel strain and
            // the rotation have no units.
            pm.Axis = unitConvert.Length(load.Axis);
            pm.steelStrain = load.steelStrain;
            pm.rotation = load.rotation;
            pm.naDepth = unitConvert.Length(load.naDepth);
            return pm;
        }
        /// <summary>
        /// cdRatio is a ratio and status is a code, so both are copied; only the section state
        /// inside is converted.
        /// </summary>
        private static CheckResult UnitConvert_Load(string fromUnit, string toUnit, CheckResult load)
        {
            UnitConvert unitConvert = new UnitConvert(fromUnit, toUnit);
            CheckResult checkResult = new CheckResult();
            checkResult.cdRatio = load.cdRatio;
            checkResult.status = load.status;
            checkResult.result = UnitConvert_PM(fromUnit, toUnit, load.result);
            return checkResult;
        }
        /// <summary>
        /// The components and the resultant are moments, while theta is an angle and is copied.
        /// Each field set by the (0, 0) constructor is overwritten below.
        /// </summary>
        private static MomentVec UnitConvert_Pair(string fromUnit, string toUnit, MomentVec load)
        {
            UnitConvert unitConvert = new UnitConvert(fromUnit, toUnit);
            MomentVec m = new MomentVec(0, 0);
            m.mx = unitConvert.Moment(load.mx);
            m.my = unitConvert.Moment(load.my);
            m.resultant = unitConvert.Moment(load.resultant);
            m.theta = load.theta;
            return m;
        }

        public PSPMSection pms;
        public PSPMOutput Run()
        {
            // Run needs the pms built by the constructor; the section properties below are read
            // straight from it.
            PSPMOutput output = new PSPMOutput();
            output.loads = input.loads;
            output.area = pms.area;
            output.barArea = pms.barArea;
            output.cgx = pms.centroid.x;
            output.cgy = pms.centroid.y;
            output.moi = pms.MomentOfInertia;
            output.numBars = pms.numBars;
            output.reinfRatio = pms.barArea / pms.area;
            output.rog = pms.RadiusOfGyration;
            output.strandPrestress = pms.strandPrestress;
            output.use_built_in_strand = input.use_built_in_strand;
            output.prestrain = pms.strand_pre_strain;
            output.effective_section_prestress = pms.effStress;
            // When slenderness is not given directly, it is k·Lu/r using the radius of gyration
            // just stored. For example, k = 1.0, Lu = 120 and r = 6 give 20. The length inputs are
            // recorded only on that path; otherwise they keep PSPMOutput defaults.
            if (input.input_slenderness_directly)
            {
                output.slenderness = input.directSlenderness;
            }
            else
            {
                output.slenderness = input.effective_length_factor * input.unsupported_length / output.rog;
            }
            if (!input.input_slenderness_directly)
            {
                output.effective_length_factor = input.effective_length_factor;
                output.unsupported_length = input.unsupported_length;
            }
            // The same slenderness is used for the full curve and for every load check, so the
            // plotted curve and the check results match.
            output.uniaxialResults = pms.UniAxial(output.slenderness);
            foreach (var l in input.loads)
            {
                output.loadResults.Add(pms.UniAxial_CheckPoint(l.Pu, l.Mu, output.slenderness));
            }
            output.notPassed = 0;
            output.seeComments = 0;
            // Failing statuses and see-diagram statuses are counted separately. Any other status
            // adds to neither count.
            foreach (var r in output.loadResults)
            {
                if (r.status == CheckStatus.AXIAL_FORCE_EXCEEDING_LIMIT || r.status == CheckStatus.NG || r.status == CheckStatus.RESULT_NOT_FOUND)
                {
                    output.notPassed++;
                }
                if (r.status == CheckStatus.MORE_THAN_TWO_RESULTS_FOUND_SEE_DIAGRAM || r.status == CheckStatus.NG_SEE_DIAGRAM)
                {
                    output.seeComments++;
                }
            }


            output.loads = input.loads;
            foreach (var l in input.loads)
            {
                // Each load is plotted as (Mu, Pu); Mu_x and Mu_y are not plotted.
                output.plotData.Add(new TPoint(l.Mu, l.Pu));
            }
            return output;
        }

        public static double Beta1(double fc)
        {
            // Falls 0.05 for each unit of fc above 4, then is clamped to the range 0.65 to 0.85.
            // For example, fc = 5 gives 0.80; fc = 3 gives 0.90, cut to 0.85; fc = 9 gives 0.60,
            // raised to 0.65.
            return Math.Min(Math.Max(0.65, 0.85 - 0.05 * (fc * 1000 - 4000) / 1000), 0.85);
        }
        public static double aveStress(double fc)
        {
            return 0.85 * fc;
        }
        public static double phiTensionConcrete()
        {
            return 0.85;
        }
        public static double phiCompSteel()
        {
            return 0.65;
        }
        public static double phiCutoff(string confinement)
        {
            // The match is exact and case-sensitive: only "tied" gives 0.70, and any other string,
            // including "Tied" or null, gives 0.75.
            return confinement == "tied" ? 0.70 : 0.75;
        }
    }

}
