/*
 * Builds an analysis model from a report document and produces section reports from it, either
 * exported from the model or converted between units. The constructor turns the document's
 * sections, measurements, layout settings and extra rows into Section, Parcel and
 * SectionParameters objects and passes them to a BondAnalytics, which it stores in Result.
 * ComputeSampleSets and ExportSettings then query Result, so they rely on that constructor having
 * run. BuildScenario and the static Remap helpers rebuild a report field by field through a
 * UnitConverter for one from/to unit pair. The remaining static members return values read from
 * ConstantTable, either alone or combined in a formula.
 */
using System;
using System.Collections.Generic;
using System.Text;
namespace App
{
    /// <summary>
    /// Keeps the source document in Input and the analytics built from it in Result; the only
    /// constructor sets both.
    /// </summary>
    public class CurveModel
    {
        public BondAnalytics Result;
        public ReportDocument Input;
        public CurveModel(ReportDocument input)
        {
            this.Input = new ReportDocument();
            this.Input = input;
            List<Section> list = new List<Section>();
            List<Parcel> list2 = new List<Parcel>();
            SectionParameters parameters = new SectionParameters();
            // Each Group becomes one Section with its children, active flag and name, in the
            // document's order.
            foreach (Group current in this.Input.Sections)
            {
                Section item = new Section(current.Children, current.IsActive, current.Name);
                list.Add(item);
            }
            // Each IntervalSpec becomes one Parcel built from its start, cover, size and count.
            foreach (IntervalSpec current2 in this.Input.Measurements)
            {
                Parcel item2 = new Parcel(current2.Start, current2.Cover, current2.Size, current2.Count);
                list2.Add(item2);
            }
            // The ten layout values are copied one-to-one from the document into the section
            // parameters.
            parameters.LeftMargin = this.Input.LeftMargin;
            parameters.BottomMargin = this.Input.BottomMargin;
            parameters.LineSpacing = this.Input.LineSpacing;
            parameters.FontSize = this.Input.FontSize;
            parameters.Opacity = this.Input.Opacity;
            parameters.RightMargin = this.Input.RightMargin;
            parameters.TopMargin = this.Input.TopMargin;
            parameters.ShowHeader = this.Input.ShowHeader;
            parameters.CompactHeaderHeight = this.Input.CompactHeaderHeight;
            parameters.HeaderHeight = this.Input.HeaderHeight;
            // ExtraRows points become (X, Y) pairs in the same order and make up the strain curve,
            // whose second constructor argument is passed as null.
            List<KeyValuePair<double, double>> list3 = new List<KeyValuePair<double, double>>();
            foreach (Point current3 in this.Input.ExtraRows)
            {
                list3.Add(new KeyValuePair<double, double>(current3.X, current3.Y));
            }
            StrainCurve strainCurve = new StrainCurve(list3, null);
            parameters.StrainCurve = strainCurve;
            // The analytics object is built last, once the section list, parcel list and
            // parameters are all complete.
            this.Result = new BondAnalytics(list, list2, parameters);
        }
        /// <summary>
        /// Loops an integer counter between two table values with a table step. Each pass sets
        /// angle to the counter times a table factor, and radius to sin(angle) times a table
        /// expression in sin(angle). The radius is then raised to at least a table minimum, so the
        /// values assigned before the loop are always replaced before use.
        /// </summary>
        public static List<Point> GeneratePoints()
        {
            List<Point> list = new List<Point>();
            double angle = ConstantTable.GetDouble(4828);
            double radius = ConstantTable.GetDouble(4836);
            for (int i = ConstantTable.GetInt32(4844); i <= ConstantTable.GetInt32(4916); i += ConstantTable.GetInt32(4912))
            {
                angle = (double)i * ConstantTable.GetDouble(4848);
                radius = Math.Sin(angle) * (ConstantTable.GetDouble(4856) + ConstantTable.GetDouble(4864) / Math.Pow(ConstantTable.GetDouble(4872) + Math.Pow(ConstantTable.GetDouble(4880) * Math.Sin(angle), ConstantTable.GetDouble(4888)), ConstantTable.GetDouble(4896)));
                radius = Math.Max(radius, ConstantTable.GetDouble(4904));
                list.Add(new Point(angle, radius));
            }
            return list;
        }
        /// <summary>
        /// Returns one sample list per moment, in the order the moments are given; an empty input
        /// gives an empty outer list.
        /// </summary>
        public List<List<Sample>> ComputeSampleSets(List<double> moments)
        {
            List<List<Sample>> list = new List<List<Sample>>();
            foreach (double current in moments)
            {
                list.Add(this.Result.ComputeSamples(current));
            }
            return list;
        }
        /// <summary>
        /// Each numeric field is scaled by the converter method suited to it: depth and bottom
        /// cover by a to-factor power, curvature and stress by from-factor over a to-power. Covers,
        /// span, counts, moment, shear, strain and the cracked flag are copied unchanged. Tendons,
        /// layers, rebars and outline are then rebuilt item by item for the same unit pair.
        /// </summary>
        public SectionReport BuildScenario(string fromUnit, string toUnit, SectionReport source)
        {
            UnitConverter converter = new UnitConverter(fromUnit, toUnit);
            SectionReport report = new SectionReport();
            report.Depth = converter.ScaleByToFactorPower(source.Depth);
            report.Width = converter.ScaleByToFactor(source.Width);
            report.FlangeWidth = converter.ScaleByToFactor(source.FlangeWidth);
            report.FlangeThickness = converter.ScaleByToFactorPowerAlt(source.FlangeThickness);
            report.WebThickness = converter.ScaleByToFactor(source.WebThickness);
            report.TopCover = source.TopCover;
            report.BottomCover = converter.ScaleByToFactorPower(source.BottomCover);
            report.Span = source.Span;
            report.RebarCount = source.RebarCount;
            report.TendonCount = source.TendonCount;
            report.Moment = source.Moment;
            report.Shear = source.Shear;
            report.Axial = converter.ScaleByToFactor(source.Axial);
            report.Curvature = converter.ScaleByFromFactorOverToPower(source.Curvature);
            report.Strain = source.Strain;
            report.IsCracked = source.IsCracked;
            report.Tendons = RemapSamples(fromUnit, toUnit, source.Tendons);
            report.Stress = converter.ScaleByFromFactorOverToPower(source.Stress);
            foreach (ResultRecord current in source.Layers)
            {
                report.Layers.Add(RemapRecord(fromUnit, toUnit, current));
            }
            foreach (Bounds current2 in source.Rebars)
            {
                report.Rebars.Add(RemapBounds(fromUnit, toUnit, current2));
            }
            foreach (Point current3 in source.Outline)
            {
                // Outline X is scaled by both factors but Y only by the from factor, so the two
                // coordinates are converted differently.
                report.Outline.Add(new Point(converter.ScaleByBothFactors(current3.X), converter.ScaleByFromFactor(current3.Y)));
            }
            return report;
        }
        /// <summary>
        /// Builds a new list in the same order, converting each sample through RemapSample; the
        /// source list is not modified.
        /// </summary>
        public static List<Sample> RemapSamples(string fromUnit, string toUnit, List<Sample> source)
        {
            UnitConverter converter = new UnitConverter(fromUnit, toUnit);
            List<Sample> list = new List<Sample>();
            foreach (Sample current in source)
            {
                list.Add(RemapSample(fromUnit, toUnit, current));
            }
            return list;
        }
        /// <summary>
        /// Left is scaled by the from factor alone, while width, height and top are scaled by both
        /// factors.
        /// </summary>
        private static Bounds RemapBounds(string fromUnit, string toUnit, Bounds source)
        {
            UnitConverter converter = new UnitConverter(fromUnit, toUnit);
            Bounds bounds = new Bounds();
            bounds.Left = converter.ScaleByFromFactor(source.Left);
            bounds.Width = converter.ScaleByBothFactors(source.Width);
            bounds.Height = converter.ScaleByBothFactors(source.Height);
            bounds.Top = converter.ScaleByBothFactors(source.Top);
            return bounds;
        }
        /// <summary>
        /// Force uses the from factor, distance and lever use the to factor, ratio and angle are
        /// copied, and the vector is converted by RemapVector.
        /// </summary>
        private static Sample RemapSample(string fromUnit, string toUnit, Sample source)
        {
            UnitConverter converter = new UnitConverter(fromUnit, toUnit);
            Sample sample = new Sample();
            sample.Force = converter.ScaleByFromFactor(source.Force);
            sample.Vector = RemapVector(fromUnit, toUnit, source.Vector);
            sample.Distance = converter.ScaleByToFactor(source.Distance);
            sample.Ratio = source.Ratio;
            sample.Angle = source.Angle;
            sample.Lever = converter.ScaleByToFactor(source.Lever);
            return sample;
        }
        /// <summary>
        /// Score and status carry over unchanged; only the nested sample is converted.
        /// </summary>
        private static ResultRecord RemapRecord(string fromUnit, string toUnit, ResultRecord source)
        {
            UnitConverter converter = new UnitConverter(fromUnit, toUnit);
            ResultRecord record = new ResultRecord();
            record.Score = source.Score;
            record.Status = source.Status;
            record.Sample = RemapSample(fromUnit, toUnit, source.Sample);
            return record;
        }
        /// <summary>
        /// The vector is created from two table values, then Mx, My and Resultant are overwritten
        /// with converted values and Theta is copied, so only the constructor's other effects
        /// survive.
        /// </summary>
        private static PolarVector RemapVector(string fromUnit, string toUnit, PolarVector source)
        {
            UnitConverter converter = new UnitConverter(fromUnit, toUnit);
            PolarVector vector = new PolarVector(ConstantTable.GetDouble(4920), ConstantTable.GetDouble(4928));
            vector.Mx = converter.ScaleByBothFactors(source.Mx);
            vector.My = converter.ScaleByBothFactors(source.My);
            vector.Resultant = converter.ScaleByBothFactors(source.Resultant);
            vector.Theta = source.Theta;
            return vector;
        }
        /// <summary>
        /// Assembles a report in the model's own units from Result geometry and Input settings,
        /// then evaluates tendons and layers at the chosen moment.
        /// </summary>
        public SectionReport ExportSettings()
        {
            SectionReport report = new SectionReport();
            report.Rebars = this.Input.Annotations;
            report.Depth = this.Result.Depth;
            report.BottomCover = this.Result.BottomCover;
            report.Width = this.Result.Extent.X;
            report.FlangeWidth = this.Result.Extent.Y;
            report.FlangeThickness = this.Result.ComputeFlangeThickness();
            report.TopCover = this.Result.TopCover;
            // Span is stored as the ratio of bottom cover to depth; for example, 50 and 500 give
            // 0.1.
            report.Span = this.Result.BottomCover / this.Result.Depth;
            report.WebThickness = this.Result.WebThickness;
            report.Stress = this.Result.Stress;
            report.IsCracked = this.Input.UseExternalStyles;
            report.Strain = this.Result.UltimateStrain;
            report.Curvature = this.Result.UltimateCurvature;
            // In compact layout the moment is ColumnWidth as given. Otherwise it is ColumnX times
            // ColumnY divided by the web thickness set above; for example, 10, 20 and 5 give 40.
            if (this.Input.UseCompactLayout)
            {
                report.Moment = this.Input.ColumnWidth;
            }
            else
            {
                report.Moment = this.Input.ColumnX * this.Input.ColumnY / report.WebThickness;
            }
            // Shear and axial are filled in only outside compact layout, so a compact export keeps
            // the report's defaults for them.
            if (!this.Input.UseCompactLayout)
            {
                report.Shear = this.Input.ColumnX;
                report.Axial = this.Input.ColumnY;
            }
            // The moment must be settled before this line, because the tendon samples and every
            // layer record below are evaluated at it.
            report.Tendons = this.Result.ComputeSamples(report.Moment);
            foreach (Bounds current in this.Input.Annotations)
            {
                // One layer record is added per annotation, evaluated at that annotation's Left
                // and Top.
                report.Layers.Add(this.Result.EvaluateRecord(current.Left, current.Top, report.Moment));
            }
            // Both counters start from table values, then each layer adds a table increment. A
            // status of 0 or one of two table codes counts toward RebarCount, and two other table
            // codes count toward TendonCount.
            report.RebarCount = ConstantTable.GetInt32(4936);
            report.TendonCount = ConstantTable.GetInt32(4940);
            foreach (ResultRecord current2 in report.Layers)
            {
                if ((int)current2.Status == 0 || (int)current2.Status == ConstantTable.GetInt32(4944) || (int)current2.Status == ConstantTable.GetInt32(4948))
                {
                    report.RebarCount += ConstantTable.GetInt32(4952);
                }
                if ((int)current2.Status == ConstantTable.GetInt32(4956) || (int)current2.Status == ConstantTable.GetInt32(4960))
                {
                    report.TendonCount += ConstantTable.GetInt32(4964);
                }
            }
            report.Rebars = this.Input.Annotations;
            foreach (Bounds current3 in this.Input.Annotations)
            {
                // Each outline point takes the annotation's Top as X and its Left as Y.
                report.Outline.Add(new Point(current3.Top, current3.Left));
            }
            return report;
        }
        /// <summary>
        /// Returns the atan2 of a table value and a table expression that is linear in value,
        /// raised to at least a table minimum.
        /// </summary>
        public static double Evaluate(double value)
        {
            return Math.Max(Math.Atan2(ConstantTable.GetDouble(4968), ConstantTable.GetDouble(4976) - ConstantTable.GetDouble(4984) * (value * ConstantTable.GetDouble(4992) - ConstantTable.GetDouble(5000)) / ConstantTable.GetDouble(5008)), ConstantTable.GetDouble(5016));
        }
        /// <summary>
        /// Multiplies the input by a single table factor.
        /// </summary>
        public static double Scale(double value)
        {
            return ConstantTable.GetDouble(5024) * value;
        }
        public static double GetConstantA()
        {
            return ConstantTable.GetDouble(5032);
        }
        public static double GetConstantB()
        {
            return ConstantTable.GetDouble(5040);
        }
        /// <summary>
        /// The name is compared exactly to one table string: a match returns one table value and
        /// any other name returns another. A null name throws when Equals is called on it.
        /// </summary>
        public static double ParseFactor(string name)
        {
            if (name.Equals(StringTable.GetString(2998)))
            {
                return ConstantTable.GetDouble(5048);
            }
            return ConstantTable.GetDouble(5056);
        }
    }
}
