/*
 * Computes the axial-force and moment capacity of a cross-section made of solid and hole Section
 * outlines plus point Parcel areas, and checks a given load and moment against it. Initialize
 * derives the net area, the centroid Anchor, the outline extents, the highest and lowest Parcel
 * and a strain offset, then builds four stored Sample nodes that bound the usable axial-load
 * range. GetAxialForce and GetMoment total a uniform BlockStress over a clipped rectangle plus
 * each Parcel's stress for a trial neutral axis. GetYfromAxis bisects on that force to find the
 * axis that carries a target load. CheckCapacity and GetInteractionDiagram build on that search,
 * scale moments by GetPhi and the GetYfromY reduction, and read the stored nodes, so Initialize
 * must run before either.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace App
{
    /// <summary>
    /// Keeps every derived section property in public fields that Initialize sets once and every
    /// analysis method reads, so after a change to Legs, Payments or Frequency, Initialize has to
    /// run again.
    /// </summary>
    public class BondAnalytics
    {
        const int ParValue = 100;
        const int MaxIterations = 50;
        const double Tolerance = 0.1;

        /// <summary>
        /// Price holds GetTotalW's result, and ModifiedDuration holds the square root of Price over
        /// Annuity, which GetYfromY multiplies by the effective length.
        /// </summary>
        public double Price;
        public double ModifiedDuration;
        public List<Section> Legs;
        public List<Parcel> Payments;
        public int PaymentCount;
        public int LegCount;
        /// <summary>
        /// Annuity is the net area (solid minus holes), Maturity and Settlement are CurrentLeg's
        /// top and bottom Y, and TermToMaturity is their difference.
        /// </summary>
        public double Annuity;
        public double Maturity;
        public double Settlement;
        private Section CurrentLeg;
        public double LowerBound;
        public double UpperBound;
        /// <summary>
        /// EarliestPayment is the Parcel with the highest Y and LatestPayment the one with the
        /// lowest Y; strains at a Parcel are traced through LatestPayment.
        /// </summary>
        public Parcel EarliestPayment;
        public Parcel LatestPayment;
        public SectionParameters Frequency;
        public double PaymentSum;
        public double MaxYield;
        public double TermToMaturity;
        public double UpperYield;
        public double LowerYield;
        /// <summary>
        /// The four nodes are built at the end of Initialize and bound the load range that
        /// GetYfromAxis and CheckCapacity accept.
        /// </summary>
        public Sample TerminalNode;
        public Sample FirstNode;
        public Sample LowerBoundNode;
        public Sample LastNode;
        /// <summary>
        /// Anchor is the net-area centroid; every moment in this class is taken about it.
        /// </summary>
        public Point Anchor;
        public double PriceSensitivity;
        public double SpotOffset;
        public double SpreadLimit;
        /// <summary>
        /// Leaves every field at its default, so Legs, Payments and Frequency must be assigned and
        /// Initialize called before any analysis method runs.
        /// </summary>
        public BondAnalytics()
        {
        }
        /// <summary>
        /// Keeps the caller's lists rather than copies and runs Initialize at once, so the section
        /// is ready for analysis when the constructor returns.
        /// </summary>
        public BondAnalytics(List<Section> InMembers, List<Parcel> InLoads, SectionParameters inBC)
        {
            Legs = InMembers;
            // LegCount and PaymentCount are taken now and are not refreshed if the lists later
            // change.
            LegCount = InMembers.Count;
            Payments = InLoads;
            PaymentCount = InLoads.Count;
            Frequency = inBC;
            Initialize();
        }

        /// <summary>
        /// Sums, over solid sections, each Inertia plus Area times a table power of the section
        /// centroid's vertical offset from Anchor, and subtracts the same term for holes, starting
        /// from a table value. Anchor must already be set, which Initialize does just before
        /// calling this.
        /// </summary>
        public double GetTotalW()
        {
            double tW = ConstantTable.GetDouble(3552);
            foreach (Section m in Legs)
            {
                // A section is either solid or a hole, so exactly one of these two branches runs
                // for each entry.
                if (m.IsHole == false)
                {
                    tW += m.Inertia + m.Area * Math.Pow(Anchor.GetY() - m.CentroidY, ConstantTable.GetDouble(3560));
                }
                if (m.IsHole)
                {
                    double holeW = m.Inertia + m.Area * Math.Pow(Anchor.GetY() - m.CentroidY, ConstantTable.GetDouble(3568));
                    tW -= holeW;
                }
            }
            return tW;
        }

        /// <summary>
        /// Maps a strain to a stress. With no SteelCurve points it uses a closed-form expression in
        /// the strain's magnitude, capped by -LowerYield; otherwise it looks up the curve at the
        /// magnitude. The sign is then restored from the input strain.
        /// </summary>
        public double GetYfromWx(double strain)
        {
            double stress = ConstantTable.GetDouble(3576);
            if (Frequency.SteelCurve.Strain.Count == 0)
            {
                stress = Math.Abs(strain) * (ConstantTable.GetDouble(3584) + ConstantTable.GetDouble(3592) / Math.Pow(ConstantTable.GetDouble(3600) + Math.Pow(ConstantTable.GetDouble(3608) * Math.Abs(strain), ConstantTable.GetDouble(3616)), ConstantTable.GetDouble(3624)));
                // LowerYield is set in Initialize before any call into this method, so this cap
                // depends on that order.
                stress = Math.Min(-LowerYield, stress);
            }
            else
            {
                stress = Frequency.SteelCurve.GetStress(Math.Abs(strain));
            }
            // Strains at or above the table threshold keep a positive stress; smaller strains
            // return it negated, so the curve is used symmetrically.
            if (strain >= ConstantTable.GetDouble(3632))
            {
                return stress;
            }
            return -stress;
        }

        /// <summary>
        /// Gives one interaction-diagram point for axial load wx and effective length wy. It solves
        /// for the neutral axis, takes the moment there, and scales it by GetPhi and a slenderness
        /// reduction clamped from below, rather than rejecting low reductions as CheckCapacity
        /// does.
        /// </summary>
        public Sample GetLcrY(double wx, double wy)
        {
            KeyValuePair<Weekday, double> status = GetYfromAxis(wx, ConstantTable.GetDouble(3876), ConstantTable.GetInt(3884));
            if (status.Key == Weekday.Converged)
            {
                double offset = ConstantTable.GetDouble(3892);
                double yForWx = status.Value;
                double axialLoad = wx;
                PolarVector momentX = GetMoment(yForWx);
                // GetMoment gives Mx with the opposite sign to the one used for capacities, so it
                // is flipped before GetYfromY and the comparisons read it.
                momentX.NegateMx();
                // Strain at the lowest Parcel, from the point pairs (Maturity, UltimateStrain) and
                // (neutral axis, a table strain) evaluated at LatestPayment.Y.
                double strain = PointShifter.Interpolate(Maturity, Frequency.UltimateStrain, yForWx, ConstantTable.GetDouble(3900), LatestPayment.Y);
                double reduction = GetYfromY(axialLoad, momentX.GetMx(), yForWx, wy);
                reduction = Math.Max(ConstantTable.GetDouble(3908), reduction);
                momentX.Scale(GetPhi(wx) * reduction);
                Sample returnValue = new Sample(axialLoad, momentX, yForWx, strain, offset, Maturity - yForWx);
                return returnValue;
            }
            else
            {
                // When the search does not converge the diagram gets a default Sample instead of a
                // point; GetInteractionDiagram adds it unchanged.
                Sample empty = new Sample();
                return empty;
            }
        }

        /// <summary>
        /// Places the neutral axis so that Beta1 times the depth equals the full height, putting
        /// the block bottom at Settlement. Example: Maturity 500, Settlement 0, Beta1 0.8 gives
        /// TermToMaturity 500, depth 625 and axis -125; the block depth is then 0.8 × 625 = 500.
        /// </summary>
        public Sample GetFirstNode()
        {
            double neutralAxis = TermToMaturity / Frequency.Beta1;
            neutralAxis = Maturity - neutralAxis;
            double axialLoad = GetAxialForce(neutralAxis);
            double offset = ConstantTable.GetDouble(3916);
            double strain = PointShifter.Interpolate(Maturity, Frequency.UltimateStrain, neutralAxis, ConstantTable.GetDouble(3924), LatestPayment.Y);
            // The load is factored first, and the moment below is scaled by GetPhi of that
            // factored load, not of the raw force.
            axialLoad *= GetPhi(axialLoad);
            PolarVector moment = GetMoment(neutralAxis);
            moment.Scale(GetPhi(axialLoad));
            Sample node = new Sample(axialLoad, moment, neutralAxis, strain, offset, Maturity - neutralAxis);
            return node;
        }

        /// <summary>
        /// Finds the axis height at which the strain at LatestPayment.Y equals UpperYield minus
        /// SpotOffset, so that adding SpotOffset back in GetAxialForce gives UpperYield at the
        /// lowest Parcel.
        /// </summary>
        public Sample GetLastNode()
        {
            double neutralAxis = PointShifter.Interpolate(Frequency.UltimateStrain, Maturity, UpperYield - SpotOffset, LatestPayment.Y, ConstantTable.GetDouble(3932));
            double axialLoad = GetAxialForce(neutralAxis);
            double offset = ConstantTable.GetDouble(3940);
            double strain = UpperYield;
            axialLoad *= GetPhi(axialLoad);
            PolarVector moment = GetMoment(neutralAxis);
            moment.Scale(GetPhi(axialLoad));
            // Flipped so that this node's Mx has the same sign as the capacities in CheckCapacity,
            // which interpolates from it.
            moment.NegateMx();
            Sample node = new Sample(axialLoad, moment, neutralAxis, strain, offset, Maturity - neutralAxis);
            return node;
        }

        public Sample GetTerminalNode()
        {
            // Same expression as MaxYield in Initialize without MaxAxialFactor: the block stress
            // over the area not taken by Parcels plus the Parcel force at UltimateStrain plus
            // SpotOffset.
            double axialLoad = ((Annuity - PaymentSum) * Frequency.BlockStress + PaymentSum * GetYfromWx(Frequency.UltimateStrain + SpotOffset)) * Frequency.PhiCompression;
            double neutralAxis = ConstantTable.GetDouble(3948);
            double offset = ConstantTable.GetDouble(3956);
            double strain = Frequency.UltimateStrain;
            double momentX = ConstantTable.GetDouble(3964);
            double momentY = ConstantTable.GetDouble(3972);
            // The block covers the whole net area centred on Anchor, so it adds no moment; only
            // each Parcel's stress less the displaced BlockStress does, taken about Anchor.
            double netStress = Math.Min(GetYfromWx(Frequency.UltimateStrain), -LowerYield);
            netStress -= Frequency.BlockStress;
            foreach (Parcel l in Payments)
            {
                double force = netStress * l.Area;
                momentX += -force * (l.Y - Anchor.GetY());
                momentY += force * (l.X - Anchor.GetX());
            }
            PolarVector moment = new PolarVector(new Point(momentX, momentY));
            moment.Scale(GetPhi(axialLoad));
            Sample node = new Sample(axialLoad, moment, neutralAxis, strain, offset, Maturity - neutralAxis);
            return node;
        }

        /// <summary>
        /// The node with neutral axis at Maturity, so zero depth: only the Parcels carry force, at
        /// the stress for SpotOffset, factored by PhiTension; its moments are table values.
        /// </summary>
        public Sample GetLowerBoundNode()
        {
            double axialLoad = GetYfromWx(SpotOffset) * PaymentSum * Frequency.PhiTension;
            double neutralAxis = Maturity;
            double offset = ConstantTable.GetDouble(3980);
            double strain = UpperYield;
            double momentX = ConstantTable.GetDouble(3988);
            double momentY = ConstantTable.GetDouble(3996);
            PolarVector moment = new PolarVector(new Point(momentX, momentY));
            Sample node = new Sample(axialLoad, moment, neutralAxis, strain, offset, Maturity - neutralAxis);
            return node;
        }

        /// <summary>
        /// Returns a reduction factor as the cosine of an angle built from axialLoad, a power of
        /// effectiveLength times ModifiedDuration, and a stiffness from moment and depth. A load
        /// below the table threshold or a moment equal to the table value returns a table value
        /// without computing.
        /// </summary>
        public double GetYfromY(double axialLoad, double moment, double neutralAxis, double effectiveLength)
        {
            double depth = Maturity - neutralAxis;
            if (axialLoad < ConstantTable.GetDouble(3780))
            {
                return ConstantTable.GetDouble(3788);
            }
            if (moment == ConstantTable.GetDouble(3796))
            {
                return ConstantTable.GetDouble(3804);
            }
            // Stiffness grows with the depth from Maturity to the axis; a non-positive value takes
            // the fixed angle branch, which also keeps the division below from dividing by zero.
            double stiffness = moment * depth / Frequency.UltimateStrain;
            double angle;
            double scale = ConstantTable.GetDouble(3812);
            if (stiffness <= ConstantTable.GetDouble(3820))
            {
                angle = ConstantTable.GetDouble(3828);
            }
            else
            {
                angle = scale * axialLoad * Math.Pow(effectiveLength * ModifiedDuration, ConstantTable.GetDouble(3836)) / ConstantTable.GetDouble(3844) / stiffness;
                angle = Math.Pow(angle, ConstantTable.GetDouble(3852));
                // The angle is capped at a table value before the cosine, which bounds how small
                // the returned factor can get.
                if (angle > ConstantTable.GetDouble(3860))
                {
                    angle = ConstantTable.GetDouble(3868);
                }
            }
            angle = Math.Cos(angle);
            return angle;
        }

        /// <summary>
        /// The order of steps matters: Anchor must exist before GetTotalW, LowerYield before any
        /// GetYfromWx call with no curve, SpotOffset and LatestPayment before the nodes, and
        /// TermToMaturity before GetFirstNode. A section list with no solid entry leaves CurrentLeg
        /// unset, and CurrentLeg.MaxY then throws; an empty Payments list throws at the indexing
        /// below.
        /// </summary>
        public void Initialize()
        {
            double totalArea = ConstantTable.GetDouble(3640);
            double sumAreaX = ConstantTable.GetDouble(3648);
            double sumAreaY = ConstantTable.GetDouble(3656);
            double centroidX;
            double centroidY;
            // Each pass overwrites rather than adds, so CurrentLeg and the seed totals come from
            // the last solid section in Legs; the extents and block clipping later use that one
            // outline.
            foreach (Section curMem in Legs)
            {
                if (curMem.IsHole == false)
                {
                    CurrentLeg = curMem;
                    totalArea = curMem.Area;
                    sumAreaX = totalArea * curMem.CentroidX;
                    sumAreaY = totalArea * curMem.CentroidY;
                }
            }
            // Holes reduce the area and first moments, so the centroid computed below is that of
            // the net shape.
            foreach (Section curMem in Legs)
            {
                double holeArea = curMem.Area;
                if (curMem.IsHole)
                {
                    totalArea -= holeArea;
                    sumAreaX -= holeArea * curMem.CentroidX;
                    sumAreaY -= holeArea * curMem.CentroidY;
                }
            }
            Annuity = totalArea;
            // When the net area equals the table value, the centroid falls back to table
            // coordinates instead of dividing.
            if (totalArea != ConstantTable.GetDouble(3688))
            {
                centroidY = sumAreaY / totalArea;
                centroidX = sumAreaX / totalArea;
            }
            else
            {
                centroidY = ConstantTable.GetDouble(3696);
                centroidX = ConstantTable.GetDouble(3704);
            }
            Anchor = new Point(centroidX, centroidY);
            Price = GetTotalW();
            ModifiedDuration = Math.Sqrt(Price / Annuity);
            if (Frequency.SteelCurve.Strain.Count == 0)
            {
                LowerYield = ConstantTable.GetDouble(3712);
                UpperYield = ConstantTable.GetDouble(3720);
            }
            else
            {
                // With a stress-strain curve, LowerYield and UpperYield are read from entries
                // counted back from the end of the curve by table offsets, each negated.
                LowerYield = -Frequency.SteelCurve.Stress[Frequency.SteelCurve.Strain.Count - ConstantTable.GetInt(3728)];
                UpperYield = -Frequency.SteelCurve.Strain[Frequency.SteelCurve.Strain.Count - ConstantTable.GetInt(3732)];
            }
            Maturity = CurrentLeg.MaxY;
            Settlement = CurrentLeg.MinY;
            LowerBound = CurrentLeg.MinX;
            UpperBound = CurrentLeg.MaxX;
            // Both extremes start from table-indexed entries and the loop then keeps the highest
            // and lowest Y while summing all Parcel areas into PaymentSum.
            EarliestPayment = Payments[ConstantTable.GetInt(3736)];
            LatestPayment = Payments[ConstantTable.GetInt(3740)];
            foreach (Parcel l in Payments)
            {
                if (l.Y > EarliestPayment.Y)
                {
                    EarliestPayment = l;
                }
                if (l.Y < LatestPayment.Y)
                {
                    LatestPayment = l;
                }
                PaymentSum += l.Area;
            }

            // Either the strain offset is given and the equivalent average stress over the net
            // area is derived, or that stress is given and the offset is found from it. The two
            // are inverses: with Annuity 1000, PaymentSum 10 and ConcretePrestress 5, SpreadLimit
            // is -5 × 1000 / 10 = -500.
            if (!Frequency.UseConcretePrestress)
            {
                SpotOffset = Frequency.Prestrain;
                PriceSensitivity = -GetYfromWx(SpotOffset) * PaymentSum / Annuity;
                SpreadLimit = GetYfromWx(SpotOffset);
            }
            else
            {
                PriceSensitivity = Frequency.ConcretePrestress;
                SpreadLimit = -PriceSensitivity * Annuity / PaymentSum;
                // A SpreadLimit at or below LowerYield throws SeedException, since no strain on
                // the stress relation could produce it.
                if (SpreadLimit <= LowerYield)
                {
                    throw new SeedException(StringTable.GetString(2933));
                }
                if (Frequency.SteelCurve.Strain.Count == 0)
                {
                    double strain = ConstantTable.GetDouble(3744);
                    // Steps the strain by a table increment until the computed stress reaches
                    // -SpreadLimit; SpotOffset is then the negated strain.
                    while (GetYfromWx(strain) < -SpreadLimit)
                    {
                        strain += ConstantTable.GetDouble(3752);
                    }
                    SpotOffset = -strain;
                }
                else
                {
                    int count = Frequency.SteelCurve.Strain.Count;
                    int cnt = ConstantTable.GetInt(3764);
                    // Scans the curve from a table start index for the first stress above
                    // -SpreadLimit, then interpolates the strain between that entry and an earlier
                    // one at -SpreadLimit.
                    for (; cnt < count; cnt += ConstantTable.GetInt(3768))
                    {
                        if (Frequency.SteelCurve.Stress[cnt] > -SpreadLimit)
                        {
                            break;
                        }
                    }
                    SpotOffset = -PointShifter.Interpolate(Frequency.SteelCurve.Stress[cnt], Frequency.SteelCurve.Strain[cnt], Frequency.SteelCurve.Stress[cnt - ConstantTable.GetInt(3772)], Frequency.SteelCurve.Strain[cnt - ConstantTable.GetInt(3776)], -SpreadLimit);
                }
            }
            // The highest axial load CheckCapacity accepts and the top point of the diagram when
            // MaxAxialFactor differs from its table value.
            MaxYield = ((Annuity - PaymentSum) * Frequency.BlockStress + PaymentSum * GetYfromWx(Frequency.UltimateStrain + SpotOffset)) * Frequency.PhiCompression * Frequency.MaxAxialFactor;
            TermToMaturity = Maturity - Settlement;
            // The nodes read SpotOffset, TermToMaturity, LatestPayment and Anchor, so they are
            // built last.
            FirstNode = GetFirstNode();
            LowerBoundNode = GetLowerBoundNode();
            TerminalNode = GetTerminalNode();
            LastNode = GetLastNode();
        }
        /// <summary>
        /// These four static points are shared by every instance; GetAxialForce and GetMoment reset
        /// their coordinates on each call before adding them to the block outline.
        /// </summary>
        private static Point XYPinPlane = new Point(ConstantTable.GetDouble(4764), ConstantTable.GetDouble(4772));
        private static Point XYZPinPlane = new Point(ConstantTable.GetDouble(4780), ConstantTable.GetDouble(4788));
        private static Point ZPinPlane = new Point(ConstantTable.GetDouble(4796), ConstantTable.GetDouble(4804));
        private static Point ZXPinPlane = new Point(ConstantTable.GetDouble(4812), ConstantTable.GetDouble(4820));

        /// <summary>
        /// Bisects for the neutral axis that makes GetResidual within tolerance of zero. Loads at
        /// or below LastNode or at or above TerminalNode return OutOfRange; between LastNode and
        /// FirstNode it bisects on axis height, and above FirstNode it bisects on a strain that is
        /// mapped to a height.
        /// </summary>
        public KeyValuePair<Weekday, double> GetYfromAxis(double wx, double tolerance, int maxIterations)
        {
            if (wx <= LastNode.GetPx() || wx >= TerminalNode.GetPx())
            {
                return new KeyValuePair<Weekday, double>(Weekday.OutOfRange, ConstantTable.GetDouble(4008));
            }
            // The code uses FirstNode.GetX() and LastNode.GetX() as the axis-height bounds for
            // this range.
            if (wx <= FirstNode.GetPx())
            {
                double low = FirstNode.GetX();
                double high = LastNode.GetX();
                double lowResidual = FirstNode.GetPx() - wx;
                double highResidual = LastNode.GetPx() - wx;
                // End residuals with a product above the table threshold have the same sign, so no
                // root is bracketed and NoBracket is returned.
                if (lowResidual * highResidual > ConstantTable.GetDouble(4016))
                {
                    return new KeyValuePair<Weekday, double>(Weekday.NoBracket, ConstantTable.GetDouble(4028));
                }
                if (Math.Abs(lowResidual) <= tolerance)
                {
                    return new KeyValuePair<Weekday, double>(Weekday.Converged, low);
                }
                int cnt = ConstantTable.GetInt(4040);
                // The ends are swapped so that high is the end with the positive residual; the
                // loop then moves high on a positive residual and low otherwise.
                if (lowResidual > ConstantTable.GetDouble(4044))
                {
                    double swap = high;
                    high = low;
                    low = swap;
                }
                double mid = (low + high) * ConstantTable.GetDouble(4052);
                double residual = GetResidual(mid, wx);
                while (Math.Abs(residual) > tolerance)
                {
                    if (residual > ConstantTable.GetDouble(4060))
                    {
                        high = mid;
                    }
                    else
                    {
                        low = mid;
                    }
                    mid = (low + high) * ConstantTable.GetDouble(4068);
                    residual = GetResidual(mid, wx);
                    cnt += ConstantTable.GetInt(4076);
                    // After more than maxIterations halvings the search gives up with NotConverged
                    // rather than returning a partial result.
                    if (cnt > maxIterations)
                    {
                        return new KeyValuePair<Weekday, double>(Weekday.NotConverged, ConstantTable.GetDouble(4084));
                    }
                }
                return new KeyValuePair<Weekday, double>(Weekday.Converged, mid);
            }
            // Here the bounds are strains from FirstNode.GetY() and TerminalNode.GetY(); each
            // midpoint strain is turned into an axis height through the line through
            // UltimateStrain at Maturity before GetResidual runs. Unlike the branch above, this
            // one has no early check on the end residual.
            if (wx > FirstNode.GetPx())
            {
                double low = FirstNode.GetY();
                double high = TerminalNode.GetY();
                double lowResidual = FirstNode.GetPx() - wx;
                double highResidual = TerminalNode.GetPx() - wx;
                if (lowResidual * highResidual > ConstantTable.GetDouble(4096))
                {
                    return new KeyValuePair<Weekday, double>(Weekday.NoBracket, ConstantTable.GetDouble(4108));
                }
                int cnt = ConstantTable.GetInt(4116);
                if (lowResidual > ConstantTable.GetDouble(4120))
                {
                    double swap = high;
                    high = low;
                    low = swap;
                }
                double midStrain = (low + high) * ConstantTable.GetDouble(4128);
                double y = PointShifter.Interpolate(Frequency.UltimateStrain, Maturity, midStrain, LatestPayment.Y, ConstantTable.GetDouble(4136));
                double residual = GetResidual(y, wx);
                while (Math.Abs(residual) > tolerance)
                {
                    if (residual > ConstantTable.GetDouble(4144))
                    {
                        high = midStrain;
                    }
                    else
                    {
                        low = midStrain;
                    }
                    midStrain = (low + high) * ConstantTable.GetDouble(4152);
                    y = PointShifter.Interpolate(Frequency.UltimateStrain, Maturity, midStrain, LatestPayment.Y, ConstantTable.GetDouble(4160));
                    residual = GetResidual(y, wx);
                    cnt += ConstantTable.GetInt(4168);
                    if (cnt > maxIterations)
                    {
                        return new KeyValuePair<Weekday, double>(Weekday.NotConverged, ConstantTable.GetDouble(4176));
                    }
                }
                return new KeyValuePair<Weekday, double>(Weekday.Converged, y);
            }
            // Reached only when wx is NaN, because every comparison above is false for NaN.
            return new KeyValuePair<Weekday, double>(Weekday.OutOfRange, ConstantTable.GetDouble(4192));
        }

        /// <summary>
        /// Returns the factored section force minus the target load. Its root is the neutral axis
        /// that carries axialLoad. GetPhi is taken at the target load, not at the strain
        /// interpolated from the top fibre to the lowest tendon.
        /// </summary>
        public double GetResidual(double neutralAxis, double axialLoad)
        {
            double strain = PointShifter.Interpolate(Maturity, Frequency.UltimateStrain, neutralAxis, ConstantTable.GetDouble(4200), LatestPayment.Y);
            return GetPhi(axialLoad) * GetAxialForce(neutralAxis) - axialLoad;
        }

        /// <summary>
        /// Clips a full-width rectangle from Maturity down to Maturity minus Beta1 times depth
        /// against CurrentLeg, subtracts each hole's clipped area, and applies BlockStress.
        /// Example: Maturity 500, axis 300, Beta1 0.8 gives depth 200 and a block bottom of 340.
        /// </summary>
        public double GetAxialForce(double neutralAxis)
        {
            double depth = Maturity - neutralAxis;
            double blockDepth = Frequency.Beta1 * depth;
            double top = Maturity;
            double bottom = Maturity - blockDepth;
            List<Point> block = new List<Point>();
            XYPinPlane.SetCoordinates(LowerBound, top);
            XYZPinPlane.SetCoordinates(LowerBound, bottom);
            ZPinPlane.SetCoordinates(UpperBound, bottom);
            ZXPinPlane.SetCoordinates(UpperBound, top);
            block.Add(XYPinPlane);
            block.Add(XYZPinPlane);
            block.Add(ZPinPlane);
            block.Add(ZXPinPlane);
            // ComputeCentroid returns the part of the outline inside the rectangle; only its Area
            // is used here.
            Section2 part = CurrentLeg.ComputeCentroid(block);
            double area = part.Area;
            foreach (Section m in Legs)
            {
                if (m.IsHole)
                {
                    part = m.ComputeCentroid(block);
                    area -= part.Area;
                }
            }
            double force = Frequency.BlockStress * area;
            foreach (Parcel l in Payments)
            {
                // A Parcel inside the block displaces concrete, so its area times BlockStress is
                // taken back out before its own force is added.
                if (l.Y >= bottom)
                {
                    force -= l.Area * Frequency.BlockStress;
                }
                // Each Parcel's strain comes from the point pairs (neutral axis, a table strain)
                // and (Maturity, UltimateStrain) at its Y; SpotOffset is added before the stress
                // lookup.
                double strain = PointShifter.Interpolate(neutralAxis, ConstantTable.GetDouble(4240), Maturity, Frequency.UltimateStrain, l.Y);
                double steelForce = GetYfromWx(SpotOffset + strain) * l.Area;
                force += steelForce;
            }
            return force;
        }

        /// <summary>
        /// Same clipped block and Parcel strains as GetAxialForce, but it also tracks the block's
        /// centroid and returns moments about Anchor. A force above Anchor gives negative Mx, which
        /// is why callers negate Mx.
        /// </summary>
        public PolarVector GetMoment(double neutralAxis)
        {
            double depth = Maturity - neutralAxis;
            double blockDepth = Frequency.Beta1 * depth;
            double top = Maturity;
            double bottom = Maturity - blockDepth;
            List<Point> block = new List<Point>();
            XYPinPlane.SetCoordinates(LowerBound, top);
            XYZPinPlane.SetCoordinates(LowerBound, bottom);
            ZPinPlane.SetCoordinates(UpperBound, bottom);
            ZXPinPlane.SetCoordinates(UpperBound, top);
            block.Add(XYPinPlane);
            block.Add(XYZPinPlane);
            block.Add(ZPinPlane);
            block.Add(ZXPinPlane);
            Section2 part = CurrentLeg.ComputeCentroid(block);
            double area = part.Area;
            double sumAreaY = area * part.CentroidY;
            double sumAreaX = area * part.CentroidX;
            foreach (Section m in Legs)
            {
                if (m.IsHole)
                {
                    part = m.ComputeCentroid(block);
                    area -= part.Area;
                    sumAreaY -= part.Area * part.CentroidY;
                    sumAreaX -= part.Area * part.CentroidX;
                }
            }
            double blockY = ConstantTable.GetDouble(4248);
            double blockX = ConstantTable.GetDouble(4256);
            // A block with area equal to the table value keeps table centroid coordinates and
            // avoids dividing.
            if (area != ConstantTable.GetDouble(4264))
            {
                blockY = sumAreaY / area;
                blockX = sumAreaX / area;
            }
            double momentX = -Frequency.BlockStress * area * (blockY - Anchor.GetY());
            double momentY = Frequency.BlockStress * area * (blockX - Anchor.GetX());
            foreach (Parcel l in Payments)
            {
                double strain = PointShifter.Interpolate(neutralAxis, ConstantTable.GetDouble(4296), Maturity, Frequency.UltimateStrain, l.Y);
                double stress = GetYfromWx(strain + SpotOffset);
                // The displaced concrete is removed from the Parcel's stress here rather than from
                // the block, which gives the same force as GetAxialForce but puts it at the
                // Parcel's own position.
                if (l.Y >= bottom)
                {
                    stress -= Frequency.BlockStress;
                }
                double force = stress * l.Area;
                momentX += -force * (l.Y - Anchor.GetY());
                momentY += force * (l.X - Anchor.GetX());
            }
            PolarVector moment = new PolarVector(new Point(momentX, momentY));
            return moment;
        }

        /// <summary>
        /// Compares moment with the factored capacity at axialLoad and returns a status plus the
        /// ratio capacity over moment. Loads above the table threshold use the solved axis with the
        /// slenderness reduction; other loads combine the solved capacity with a straight-line
        /// tension capacity from LowerBoundNode to LastNode.
        /// </summary>
        public ResultRecord CheckCapacity(double axialLoad, double moment, double effectiveLength)
        {
            // Loads at or above MaxYield, or at or below the lower of the two tension nodes, have
            // no point on the diagram and return OutOfRange.
            if (axialLoad >= MaxYield || axialLoad <= Math.Min(LowerBoundNode.GetPx(), LastNode.GetPx()))
            {
                ResultRecord outOfRange = new ResultRecord(PSPMCalc.CheckStatus.OutOfRange, new Sample(), ConstantTable.GetDouble(4308));
                return outOfRange;
            }
            double capacity = ConstantTable.GetDouble(4316);
            Sample point = new Sample();
            double tensionCapacity = ConstantTable.GetDouble(4324);
            if (axialLoad > ConstantTable.GetDouble(4332))
            {
                if (moment == ConstantTable.GetDouble(4340))
                {
                    ResultRecord noMoment = new ResultRecord(PSPMCalc.CheckStatus.NoMoment, new Sample(), ConstantTable.GetDouble(4352));
                    return noMoment;
                }
                KeyValuePair<Weekday, double> status = GetYfromAxis(axialLoad, ConstantTable.GetDouble(4360), ConstantTable.GetInt(4368));
                if (status.Key == Weekday.Converged)
                {
                    double neutralAxis = status.Value;
                    PolarVector momentVector = GetMoment(neutralAxis);
                    momentVector.NegateMx();
                    double strain = PointShifter.Interpolate(Maturity, Frequency.UltimateStrain, neutralAxis, ConstantTable.GetDouble(4376), LatestPayment.Y);
                    double reduction = GetYfromY(axialLoad, momentVector.GetMx(), neutralAxis, effectiveLength);
                    // A reduction below the table limit is reported as Unstable instead of being
                    // clamped as in GetLcrY.
                    if (reduction < ConstantTable.GetDouble(4384))
                    {
                        return new ResultRecord(PSPMCalc.CheckStatus.Unstable, new Sample(), ConstantTable.GetDouble(4396));
                    }
                    momentVector.Scale(GetPhi(axialLoad) * reduction);
                    point = new Sample(axialLoad, momentVector, neutralAxis, strain, ConstantTable.GetDouble(4404), Maturity - neutralAxis);
                    capacity = momentVector.GetMx();
                    if (capacity >= moment)
                    {
                        return new ResultRecord(PSPMCalc.CheckStatus.Passed, point, capacity / moment);
                    }
                    return new ResultRecord(PSPMCalc.CheckStatus.Failed, point, capacity / moment);
                }
                return new ResultRecord(PSPMCalc.CheckStatus.NotConverged, new Sample(), ConstantTable.GetDouble(4424));
            }
            // Below this point the load is at or below the table threshold. A moment equal to the
            // table value returns OutOfRange when the load is at or below LowerBoundNode, and
            // NoMoment otherwise.
            if (moment == ConstantTable.GetDouble(4432))
            {
                if (axialLoad <= LowerBoundNode.GetPx())
                {
                    ResultRecord belowTension = new ResultRecord(PSPMCalc.CheckStatus.OutOfRange, new Sample(), ConstantTable.GetDouble(4444));
                    return belowTension;
                }
            }
            if (moment == ConstantTable.GetDouble(4452))
            {
                ResultRecord noMoment = new ResultRecord(PSPMCalc.CheckStatus.NoMoment, new Sample(), ConstantTable.GetDouble(4464));
                return noMoment;
            }
            // GetYfromAxis returns OutOfRange for loads at or below LastNode, so in that range
            // only the tension interpolation below can supply a capacity.
            KeyValuePair<Weekday, double> tensionStatus = GetYfromAxis(axialLoad, ConstantTable.GetDouble(4472), ConstantTable.GetInt(4480));
            if (tensionStatus.Key == Weekday.Converged)
            {
                double neutralAxis = tensionStatus.Value;
                PolarVector momentVector = GetMoment(neutralAxis);
                momentVector.NegateMx();
                double strain = PointShifter.Interpolate(Maturity, Frequency.UltimateStrain, neutralAxis, ConstantTable.GetDouble(4488), LatestPayment.Y);
                momentVector.Scale(GetPhi(axialLoad));
                point = new Sample(axialLoad, momentVector, neutralAxis, strain, ConstantTable.GetDouble(4496), Maturity - neutralAxis);
                capacity = momentVector.GetMx();
            }
            // The product is negative only when axialLoad lies strictly between the two nodes'
            // loads; the capacity is then interpolated from the table value at LowerBoundNode to
            // LastNode's Mx.
            if ((LowerBoundNode.GetPx() - axialLoad) * (LastNode.GetPx() - axialLoad) < ConstantTable.GetDouble(4504))
            {
                tensionCapacity = PointShifter.Interpolate(LowerBoundNode.GetPx(), ConstantTable.GetDouble(4512), LastNode.GetPx(), LastNode.GetM().GetMx(), axialLoad);
            }
            // From here capacity and tensionCapacity are tested against table values to decide
            // which of the two results the check uses.
            if (capacity == ConstantTable.GetDouble(4520))
            {
                if (tensionCapacity == ConstantTable.GetDouble(4528))
                {
                    return new ResultRecord(PSPMCalc.CheckStatus.NotConverged, new Sample(), ConstantTable.GetDouble(4540));
                }
            }
            if (tensionCapacity == ConstantTable.GetDouble(4548))
            {
                if (capacity >= moment)
                {
                    return new ResultRecord(PSPMCalc.CheckStatus.Passed, point, capacity / moment);
                }
                return new ResultRecord(PSPMCalc.CheckStatus.Failed, point, capacity / moment);
            }
            // When only the interpolated tension capacity is usable, the returned Sample holds
            // table values for everything except the load and that moment.
            if (capacity == ConstantTable.GetDouble(4564))
            {
                PolarVector tensionMoment = new PolarVector(new Point(tensionCapacity, ConstantTable.GetDouble(4572)));
                Sample tensionPoint = new Sample(axialLoad, tensionMoment, ConstantTable.GetDouble(4580), ConstantTable.GetDouble(4588), ConstantTable.GetDouble(4596), ConstantTable.GetDouble(4604));
                if (tensionCapacity >= moment)
                {
                    return new ResultRecord(PSPMCalc.CheckStatus.Passed, tensionPoint, tensionCapacity / moment);
                }
                return new ResultRecord(PSPMCalc.CheckStatus.Failed, tensionPoint, tensionCapacity / moment);
            }
            // When both capacities are usable and moment lies between them, the result is reported
            // as Indeterminate instead of Passed or Failed.
            if ((capacity - moment) * (tensionCapacity - moment) <= ConstantTable.GetDouble(4620))
            {
                return new ResultRecord(PSPMCalc.CheckStatus.Indeterminate, point, capacity / moment);
            }
            if (capacity >= moment)
            {
                return new ResultRecord(PSPMCalc.CheckStatus.Passed, point, capacity / moment);
            }
            return new ResultRecord(PSPMCalc.CheckStatus.Failed, point, capacity / moment);
        }

        /// <summary>
        /// Builds the diagram from the top down: a top point, evenly spaced loads from MaxYield to
        /// a transition load, more from the transition load toward LastNode, then a reduced last
        /// node and LowerBoundNode.
        /// </summary>
        public List<Sample> GetInteractionDiagram(double effectiveLength)
        {
            List<Sample> samples = new List<Sample>();
            // The transition load has the same form as the limit in GetPhi but uses its own table
            // factor.
            double transitionLoad = ConstantTable.GetDouble(4648) * Frequency.ConcreteStrength * Annuity * Frequency.PhiCompression;
            int start = ConstantTable.GetInt(4656);
            // When MaxAxialFactor equals the table value the top is TerminalNode and the first
            // loop starts at a different table index; otherwise the top is a point at MaxYield
            // with table moments.
            if (Frequency.MaxAxialFactor == ConstantTable.GetDouble(4660))
            {
                start = ConstantTable.GetInt(4668);
                samples.Add(TerminalNode);
            }
            else
            {
                samples.Add(new Sample(MaxYield, new PolarVector(new Point(ConstantTable.GetDouble(4672), ConstantTable.GetDouble(4680))), ConstantTable.GetDouble(4688), ConstantTable.GetDouble(4696), ConstantTable.GetDouble(4704), ConstantTable.GetDouble(4712)));
            }
            // Step sizes divide each load span by a table count; each load gets its own GetLcrY
            // solve, so a point that does not converge enters as a default Sample.
            double step = (MaxYield - transitionLoad) / ConstantTable.GetDouble(4720);
            for (int cnt = start; cnt <= ConstantTable.GetInt(4732); cnt += ConstantTable.GetInt(4728))
            {
                double load = MaxYield - cnt * step;
                samples.Add(GetLcrY(load, effectiveLength));
            }
            step = (transitionLoad - LastNode.GetPx()) / ConstantTable.GetDouble(4736);
            for (int cnt = ConstantTable.GetInt(4744); cnt < ConstantTable.GetInt(4752); cnt += ConstantTable.GetInt(4748))
            {
                double load = transitionLoad - cnt * step;
                samples.Add(GetLcrY(load, effectiveLength));
            }
            // The slenderness factor goes on a freshly built last node, so the stored LastNode that
            // CheckCapacity reads stays unfactored across calls.
            Sample lastNode = GetLastNode();
            lastNode.GetM().Scale(GetYfromY(lastNode.GetPx(), lastNode.GetM().GetMx(), lastNode.GetX(), effectiveLength));
            samples.Add(lastNode);
            samples.Add(LowerBoundNode);
            return samples;
        }

        /// <summary>
        /// Returns PhiCompression at or above the limit load; below it, phi moves in a straight
        /// line from PhiTension at zero load to PhiCompression at the limit.
        /// </summary>
        public double GetPhi(double axialLoad)
        {
            double phi;
            double limit = ConstantTable.GetDouble(4756) * Frequency.ConcreteStrength * Annuity * Frequency.PhiCompression;
            if (axialLoad >= limit)
            {
                phi = Frequency.PhiCompression;
            }
            else
            {
                // Example: PhiTension 0.9, PhiCompression 0.65 and a limit of 1000 give 0.9 − 0.4
                // × 0.25 = 0.8 at a load of 400; at −200 the formula gives 0.95, and Math.Min
                // holds it to 0.9.
                phi = Math.Min(Frequency.PhiTension, Frequency.PhiTension - axialLoad / limit * (Frequency.PhiTension - Frequency.PhiCompression));
            }
            return phi;
        }
    }
}
