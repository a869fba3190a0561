/*
 * Builds a cross-section from solid and void polygons plus bars, and in Initialize derives its
 * area, centroid, inertia, strand limits and pre-strain. It then evaluates the axial force and
 * moment for a trial neutral axis. CalculateP and CalculateMoment clip a compression block down
 * from the top and subtract the openings. They then add each bar's stress, taken from a linear
 * strain profile plus the pre-strain through CalculateStress. Initialize ends by caching four
 * limiting states, which FindNeutral_Bisect uses as range bounds and brackets when it solves for
 * the axis that gives a target axial. UniAxial walks a ladder of axial loads to build a list of
 * states, UniAxial_CheckPoint compares one demand moment with the capacity found at its axial, and
 * PhiFactor scales results by a factor that varies with axial.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PSPMCalc {
    public class PSPMSection {
        #region --- Members ---
        // solution variables
        private const int MAX_ITERATIONS = 100;
        private const int NUM_VALUES = 50;
        /// <summary>
        /// Convergence tolerance on the axial residual that UniAxial_ConstantP and
        /// UniAxial_CheckPoint pass to FindNeutral_Bisect, so it is in the same units as the axial
        /// force.
        /// </summary>
        private const double TOL = 0.1;

        /// <summary>
        /// Second moment of area about the horizontal axis through the centroid, set by
        /// CalculateMOI; RadiusOfGyration is the square root of it over area.
        /// </summary>
        public double MomentOfInertia;
        public double RadiusOfGyration;
        /// <summary>
        /// Solid and void polygons together; entries with isVoid set are subtracted from area,
        /// first moments, inertia and every compression block.
        /// </summary>
        public List<UPolygon> sections;
        public List<Bar> bars;
        public int numBars;
        public int numSections;
        public double area;
        public double topCoord;
        public double botCoord;
        /// <summary>
        /// The last solid polygon in sections, chosen in Initialize; its bounds give the section's
        /// top, bottom and side edges, and CalculateP and CalculateMoment clip the compression
        /// block against it.
        /// </summary>
        private UPolygon firstPolygon;
        public double leftEdge;
        public double rightEdge;
        /// <summary>
        /// Bars with the highest and lowest ycoord; botBar fixes where the tension strain is read
        /// for the limiting states and the solved states.
        /// </summary>
        public Bar topBar;
        public Bar botBar;
        public Parameters designVal;
        /// <summary>
        /// Total bar area, added up in Initialize; it converts between the section-average
        /// prestress and the strand stress.
        /// </summary>
        public double barArea;
        /// <summary>
        /// Upper axial limit for checks and the first point of the curve; it equals
        /// maxCompression's axial times designVal.cutoffFactor.
        /// </summary>
        public double cutoffAxial;
        public double depth; 

        /// <summary>
        /// Both are stored negated in Initialize, from the power-formula inputs or from the last
        /// stress-strain curve point; fu caps CalculateStress, and strandLimit fixes the bottom-bar
        /// strain in MaxStrandStrainState.
        /// </summary>
        public double strandLimit;
        public double fu;

        /// <summary>
        /// Limiting states cached at the end of Initialize; FindNeutral_Bisect and
        /// UniAxial_CheckPoint read their axial values as bounds and brackets, so no solve can run
        /// before they are built.
        /// </summary>
        public SectionState maxCompression;
        public SectionState allCompression;
        public SectionState pureTension;
        public SectionState maxStrandStrain;

        public TPoint centroid;

        /// <summary>
        /// effStress is the prestress averaged over the gross area and strandPrestress the stress
        /// in the strands; Initialize takes one as given and derives the other, depending on
        /// designVal.inputSecPrestress.
        /// </summary>
        public double effStress;
        /// <summary>
        /// Added to every bar's profile strain before CalculateStress, in the limiting states,
        /// CalculateP and CalculateMoment.
        /// </summary>
        public double strand_pre_strain;
        public double strandPrestress;
        #endregion

        #region --- Constructors ---
        /// <summary>
        /// Leaves every field unset; sections, bars and designVal must be assigned and Initialize
        /// called before any calculation, since all of them read centroid, firstPolygon and the
        /// cached states.
        /// </summary>
        public PSPMSection() { }
        /// <summary>
        /// Stores the given list references and runs Initialize at once, so bars needs at least one
        /// entry, as ElementAt(0) throws on an empty list.
        /// </summary>
        public PSPMSection(List<UPolygon> secs, List<Bar> bars, Parameters designVal) {
            this.sections = secs;
            this.numSections = sections.Count();
            this.bars = bars;
            this.numBars = bars.Count();
            this.designVal = designVal;
            Initialize();
        }
        #endregion
        #region --- Helper Methods ---
        /// <summary>
        /// Corner points shared by every instance; CalculateP and CalculateMoment overwrite them
        /// with TPoint.Set before each clip, so the coordinates given here are not the ones
        /// clipped.
        /// </summary>
        static TPoint topLeftPoint = new TPoint(0, 150);
        static TPoint botLeftPoint = new TPoint(0, -150);
        static TPoint botRightPoint = new TPoint(200, -150);
        static TPoint topRightPoint = new TPoint(200, 150);

        /// <summary>
        /// Calculate the moment of inertia using parallel-axis theorem
        /// </summary>
        /// <returns></returns>
        public double CalculateMOI() {
            // Solid polygons add and voids subtract their own inertia shifted to the section
            // centroid by area times distance squared, which needs centroid set first. For
            // example, a void with inertia 100, area 10 and centroid 5 away removes 100 + 10 × 25
            // = 350.
            double moi = 0;
            foreach (UPolygon sec in sections) {
                if(!sec.isVoid) {
                    moi += sec.MomentOfInertia + sec.Area * Math.Pow(centroid.Y - sec.CentroidY, 2);
                }
                if(sec.isVoid) {
                    double a = sec.MomentOfInertia + sec.Area * Math.Pow(centroid.Y - sec.CentroidY, 2);
                    moi -= a;
                }
            }
            return moi;
        }

        /* Stress is calculated for a given strain */
        public double CalculateStress(double strain) {
            double stress = 0;
            // The magnitude is found from the absolute strain and the sign restored at the end, so
            // a strain of -s gives the negative of the result at s. The power branch is capped at
            // -fu, which Initialize sets before any call here.
            if (designVal.mat.strain.Count == 0) {
                // power formula
                stress = Math.Abs(strain) * 
                    (designVal.E0 + (designVal.E1 - designVal.E0) / Math.Pow(1 + Math.Pow(0.1 * Math.Abs(strain), 2), 0.5));
                // max stress limit
                stress = Math.Min(-fu, stress);
            } else {
                // stress-strain curve
                stress = designVal.mat.StrainToStress(Math.Abs(strain));
            }
            if (strain >= 0) {
                return stress;
            }
            return -stress;
        }

        /// <summary>
        /// Order matters here: the centroid comes before CalculateMOI, fu before any
        /// CalculateStress, the bounds and bars before the prestress, and the cached states last.
        /// </summary>
        public void Initialize() {
            double area = 0;
            double areaSx = 0;
            double areaSy = 0;
            double centroidX = 0;
            double centroidY = 0;
           
            // Each solid polygon overwrites the totals rather than adding to them, so the last one
            // supplies the gross area and first moments and becomes firstPolygon.
            foreach(UPolygon sec in sections) { // some sections may be openings
                if(!sec.isVoid) {
                    firstPolygon = sec;
                    area = sec.Area;
                    areaSx = area * sec.CentroidX;
                    areaSy = area * sec.CentroidY;
                }
            }
            // do a recalculation
            double areaOpening = 0;
            // Openings are then removed from the area and first moments; areaOpening is read for
            // every polygon but used only for voids.
            foreach(UPolygon sec in sections) {
                areaOpening = sec.Area;
                if(sec.isVoid) {
                    area -= areaOpening;
                    areaSx -= areaOpening * sec.CentroidX;
                    areaSy -= areaOpening * sec.CentroidY;
                }
            }
            
            this.area = area;

            // A zero net area puts the centroid at the origin rather than dividing by zero.
            if (area != 0) {
                centroidY = areaSy/area;
                centroidX = areaSx/area;
            } else {
                centroidY = 0;
                centroidX = 0;
            }

            centroid = new TPoint(centroidX,centroidY);

            this.MomentOfInertia = CalculateMOI();
            this.RadiusOfGyration = Math.Sqrt(MomentOfInertia/area);

            if (designVal.mat.strain.Count == 0) { 
                // For example, with stress 1860: 1.358 × 1860 = 2525.9 and 1860 + 69 = 1929, so fu
                // = -1929, negated as in the curve branch.
                fu = -Math.Min(1.358 * designVal.stress, designVal.stress + 69.0);
                strandLimit = -110000 / designVal.E0;
            } else {
                // Without the power formula, the last curve point supplies both limits, each
                // negated.
                fu = -designVal.mat.stress[designVal.mat.strain.Count - 1];
                strandLimit = -designVal.mat.strain[designVal.mat.strain.Count - 1];
            }

            // The section's extent comes from firstPolygon alone, so openings never change
            // topCoord, botCoord or the edges.
            this.topCoord = firstPolygon.topCoord;
            this.botCoord = firstPolygon.botCoord;
            this.leftEdge = firstPolygon.leftCoord;
            this.rightEdge = firstPolygon.rightCoord;
            
            // Both start at the first bar, and the scan keeps the highest and lowest ycoord;
            // because the comparisons are strict, the earlier bar wins a tie.
            this.topBar = bars.ElementAt(0);
            this.botBar = bars.ElementAt(0);

            foreach (Bar bar in bars) {
                if (bar.ycoord > topBar.ycoord) {
                    topBar = bar;
                }
                if (bar.ycoord < botBar.ycoord) {
                    botBar = bar;
                }
                barArea += bar.Area;
            }

            // handling pre-stressing
            if (!designVal.inputSecPrestress) { // strain
                // In strain mode, the pre-strain is given. effStress follows as -stress ×
                // barArea / area. For example, a strand stress of -1000, barArea 100 and area
                // 10000 give 10.
                this.strand_pre_strain = designVal.strandStrain;
                this.effStress = -CalculateStress(strand_pre_strain) * barArea / area;
                this.strandPrestress = CalculateStress(strand_pre_strain);
            } else { // stress
                // In stress mode the strand stress follows from the given average, as
                // strandPrestress = -effStress × area / barArea. For example, effStress 5, area
                // 10000 and barArea 100 give -500.
                this.effStress = designVal.effStress;
                this.strandPrestress = -effStress * area / barArea;
                // A strand stress at or beyond fu is rejected with an ArgumentException before any
                // strain search.
                if (strandPrestress <= fu) {
                    throw new System.ArgumentException(OutputParseAndLocalize.Global.LStrings.strResultMsg_PrestressTooLarge);
                }
                
                if (designVal.mat.strain.Count == 0) {
                    // The trial value steps down by 5 for as long as CalculateStress at it stays
                    // below -strandPrestress. The pre-strain is its negation, so it is resolved
                    // only to a multiple of 5.
                    double stress = -5;
                    while (CalculateStress(stress) < -strandPrestress) {
                        stress = stress - 5;
                    }
                    this.strand_pre_strain = -stress;
                } else { // calculate from the stress-strain curve
                    int count = designVal.mat.strain.Count;
                    int i = 5;
                    // Only every fifth curve point is tested, then the last point, which the check
                    // above knows to exceed the target. The strain is interpolated between points
                    // i - 5 and i, so the curve needs more than five points.
                    for (i = 5 ; i < count ; i += 5) {
                        if(designVal.mat.stress[i] > -strandPrestress) {
                            break;
                        }
                    }
                    // If no tested point passes the target, i leaves the loop at the first
                    // multiple of 5 at or beyond count and is clamped to the last index. For
                    // example, count 12 tests 5 and 10, then i = 15 becomes 11, and the
                    // interpolation uses points 6 and 11.
                    i = Math.Min(i, count - 1);

                    this.strand_pre_strain = -Calc.LinInterp(designVal.mat.stress[i], designVal.mat.strain[i], 
                        designVal.mat.stress[i - 5], designVal.mat.strain[i - 5], -strandPrestress);                    
                }
            }
            // The same expression as the axial in MaxCompressionState, then scaled by
            // cutoffFactor.
            this.cutoffAxial = ((area - barArea) * designVal.aveStress + barArea * CalculateStress(designVal.concLimit + strand_pre_strain)) 
                * designVal.phiComp * designVal.cutoffFactor;
            this.depth = topCoord - botCoord;
            // None of these four builders reads another cached state, so their order among
            // themselves does not matter; only the fields set above must be ready.
            this.allCompression = AllCompressionState();
            this.pureTension = PureTensionState();
            this.maxCompression = MaxCompressionState();
            this.maxStrandStrain = MaxStrandStrainState();
        }
        
        /* Slenderness factor for a section*/
        public double SlenderFactor(double axial, double moment, double axis, double slenderness) {
            // The compression depth runs from the top of the section down to the trial axis.
            double depthSection = topCoord - axis;
            // Tension or zero moment always returns 1. Otherwise the result is the cosine of an
            // angle capped at 0.25, so it never falls below cos(0.25).
            if (axial < 0) {
                return 1;
            }
            if (moment == 0) {
                return 1;
            }
            // endMoment scales the moment by the compression depth over designVal.concLimit; at or
            // below 0.5, the angle takes its cap of 0.25 directly.
            double endMoment = moment * depthSection / designVal.concLimit;
            double slendFactor;
            double constK = 1;
            if (endMoment <= 0.5) {
                slendFactor = 0.25;
            } else {
                // Otherwise the angle is the fourth root of axial × (slenderness ×
                // RadiusOfGyration)² / (4π²) divided by endMoment. For example, a quotient of
                // 0.0016 gives an angle of 0.2.
                slendFactor = constK * axial * Math.Pow(slenderness * RadiusOfGyration, 2) / (4 * Math.PI * Math.PI) / endMoment;
                slendFactor = Math.Pow(slendFactor, 0.25);
                if (slendFactor > 0.25) {
                    slendFactor = 0.25;
                }
            }

            slendFactor = Math.Cos(slendFactor);
            return slendFactor;
        }

        /* Only for Uniaxial. Calculate the PM state where P is constant. */ 
        public SectionState UniAxial_ConstantP(double axial, double slenderness) {
            // Solves for the axis that carries this axial, with TOL and 100 iterations; any status
            // other than RESULT_FOUND returns a default SectionState, which UniAxial adds to its
            // list as it is.
            KeyValuePair<Status, double> result = FindNeutral_Bisect(axial, TOL, 100);
            if (result.Key == Status.RESULT_FOUND) {
                double strainTension = 0;
                double axis = result.Value;
                MomentVec noOpening = CalculateMoment(axis);
                // mx goes through ReverseMx before the slenderness factor reads it, the same
                // sequence the compression branch of UniAxial_CheckPoint uses.
                noOpening.ReverseMx();
                // Strain at the bottom bar, from a linear profile through designVal.concLimit at
                // topCoord and zero at the axis.
                double tensionStrain = Calc.LinInterp(topCoord, designVal.concLimit, axis, 0, botBar.ycoord);
                double slendFactor = SlenderFactor(axial, noOpening.mx, axis, slenderness);
                
                // SlenderFactor returns a value between cos(0.25) and 1, so this Max leaves it as is.
                slendFactor = Math.Max(0.25, slendFactor);
                // Phi is taken at the requested axial and multiplied by the slenderness factor,
                // and the product scales both moment components.
                noOpening.FactorMoment(PhiFactor(axial) * slendFactor);

                SectionState theResult = new SectionState(axial, noOpening, axis, tensionStrain, strainTension, topCoord-axis);
                return theResult;
            } else {
                SectionState noResult = new SectionState();
                return noResult;
            }
        }

        /* Calculates PM state where all the section is in compression */
        public SectionState AllCompressionState() {
            // The axis is placed depth / beta1 below the top, so the block spans the full
            // depth. For example, depth 600 and beta1 0.8 put the axis 750 below the top,
            // giving a block of 0.8 × 750 = 600.
            double axis = depth / designVal.beta1;
            axis = topCoord - axis;
            double axial = CalculateP(axis);

            double strainTension = 0;
            // This bottom-bar strain goes into the state's steelStrain slot, where
            // FindNeutral_Bisect later reads it as one end of its strain bracket.
            double tensionCoord = Calc.LinInterp(topCoord, designVal.concLimit, axis, 0, botBar.ycoord);

            // The axial is factored first, so PhiFactor for the moments is evaluated at the
            // factored value.
            axial *= PhiFactor(axial);

            MomentVec newMoments = CalculateMoment(axis);
            newMoments.FactorMoment(PhiFactor(axial));

            SectionState result = new SectionState(axial, newMoments, axis, tensionCoord, strainTension, topCoord - axis);
            return result;
        }

        /* Calculates the PM state where the max strand strain occurs */
        public SectionState MaxStrandStrainState() {
            // Places the axis where a straight strain profile with designVal.concLimit at the top
            // reaches strandLimit minus the pre-strain at the bottom bar, so that bar's total
            // strain equals strandLimit.
            double axis = Calc.LinInterp(designVal.concLimit, topCoord, strandLimit - strand_pre_strain, botBar.ycoord, 0);
            double axial = CalculateP(axis);

            double strainTension = 0;
            // The steelStrain slot holds strandLimit itself, not the profile strain at the bottom
            // bar.
            double tensionCoord = strandLimit;

            axial *= PhiFactor(axial);
            MomentVec newMoments = CalculateMoment(axis);
            newMoments.FactorMoment(PhiFactor(axial));

            // Unlike AllCompressionState, mx goes through ReverseMx here, after phi has been
            // applied.
            newMoments.ReverseMx();
            SectionState result = new SectionState(axial, newMoments, axis, tensionCoord, strainTension, topCoord - axis);
            return result;
        }

        /* Calculates P at max compression */
        public SectionState MaxCompressionState() {
            // This is the squash load from the net concrete and the strands at designVal.concLimit
            // plus the pre-strain, scaled by phiComp. Its axis is recorded as 0.
            double axial = (area - barArea) * designVal.aveStress + barArea * CalculateStress(designVal.concLimit + strand_pre_strain);
            axial *= designVal.phiComp;
            double depth = 0;
            double strainTension = 0;
            double tensionDepth = designVal.concLimit;
            double momX = 0;
            double momY = 0;
            // The bar moments use the strand stress at designVal.concLimit without the pre-strain,
            // capped at -fu, less the displaced concrete stress; the concrete adds no moment here.
            double forceTension = Math.Min(CalculateStress(designVal.concLimit), -fu);
            forceTension -= designVal.aveStress;

            foreach (Bar bar in bars) {
                double factoredForce = forceTension * bar.Area;
                // Same sign rule as CalculateMoment: a force above centroid.Y adds a negative mx.
                momX += (bar.ycoord - centroid.Y) * -factoredForce;
                momY += factoredForce * (bar.xcoord - centroid.X);
            }

            MomentVec newMoments = new MomentVec(new TPoint(momX, momY));
            newMoments.FactorMoment(PhiFactor(axial));
            SectionState result = new SectionState(axial, newMoments, depth, tensionDepth, strainTension, topCoord - depth);
            return result;
        }

        /* Calculates P at max tension */
        public SectionState PureTensionState() {
            // The pure-tension point has zero moment. Its axial is the strand stress at the
            // pre-strain times barArea times phiFlex.
            double axial = CalculateStress(strand_pre_strain) * barArea * designVal.phiFlex;
            // The axis is stored at topCoord, so naDepth is zero and the steelStrain slot holds
            // strandLimit.
            double depth = topCoord;
            double strainTension = 0;
            double tensionCoord = strandLimit;

            MomentVec newMoments = new MomentVec(new TPoint(0, 0));
            SectionState result = new SectionState(axial, newMoments, depth, tensionCoord, strainTension, topCoord - depth);
            return result;
        }

        /* Bisection algorithm to find neutral axis for given constant P */
        public KeyValuePair<Status, double> FindNeutral_Bisect(double P, double tol, int max_iter) {
            KeyValuePair<Status, double> status = new KeyValuePair<Status, double>();
            // Axials at or beyond the maxStrandStrain or maxCompression values are rejected first;
            // inside that range the search splits at allCompression's axial.
            if (P <= maxStrandStrain.axial || P >= maxCompression.axial) {
                status = new KeyValuePair<Status, double>(Status.AXIAL_FORCE_EXCEEDING_LIMIT, 0);
                return status;
            }

            if (P <= allCompression.axial) {
                // At or below allCompression, the unknown is the axis itself, bracketed by
                // allCompression.Axis and maxStrandStrain.Axis.
                double lval = allCompression.Axis;
                double rval = maxStrandStrain.Axis;

                // The end residuals use the cached axials, which are already factored, while
                // interior points go through DetermineP.
                double fl = allCompression.axial - P;
                double fr = maxStrandStrain.axial - P;

                // Residuals of the same sign at both ends mean the target does not lie between
                // them.
                if (fl * fr > 0) {
                    status = new KeyValuePair<Status, double>(Status.BRACKET_NOT_FOUND, 0);
                    return status;
                }

                if (Math.Abs(fl) <= tol) {
                    status = new KeyValuePair<Status, double>(Status.RESULT_FOUND, lval);
                    return status;
                }

                int number_of_iterations = 1;

                // After the swap, the residual is at most zero at lval and at least zero at rval;
                // each step keeps this by replacing the end whose sign matches fMid.
                if (fl > 0) {
                    double temp = rval;
                    rval = lval;
                    lval = temp;
                }
                double midVal = (lval + rval) * 0.5;
                double fMid = DetermineP(midVal, P);
                while (Math.Abs(fMid) > tol) {
                    if (fMid > 0) {
                        rval = midVal;
                    } else {
                        lval = midVal;
                    }
                    midVal = (lval + rval) * 0.5;

                    fMid = DetermineP(midVal, P);

                    ++number_of_iterations;
                    // The count includes the first midpoint evaluation. Reaching the limit returns
                    // MAX_ITERATION_REACHED with axis 0 rather than the last midpoint.
                    if (number_of_iterations > max_iter) {
                        status = new KeyValuePair<Status, double>(Status.MAX_ITERATION_REACHED, 0);
                        return status;
                    }
                }
                status = new KeyValuePair<Status, double>(Status.RESULT_FOUND, midVal);
                return status;
            }

            if (P > allCompression.axial) {
                // Above allCompression, the bisection runs on the bottom-bar strain, between
                // allCompression.steelStrain and maxCompression.steelStrain, which is
                // designVal.concLimit. Each midpoint is mapped to an axis by the profile
                // MaxStrandStrainState uses.
                double lval = allCompression.steelStrain;
                double rval = maxCompression.steelStrain;

                double fl = allCompression.axial - P;
                double fr = maxCompression.axial - P;
                if (fl * fr > 0) {
                    status = new KeyValuePair<Status, double>(Status.BRACKET_NOT_FOUND, 0);
                    return status;
                }

                // Unlike the first branch, this one has no early exit when the left end already
                // meets the tolerance, and it returns the mapped axis, not the strain.
                int number_of_iterations = 1;

                if (fl > 0) {
                    double temp = rval;
                    rval = lval;
                    lval = temp;
                }
                double midVal = (lval + rval) * 0.5;
                double midAxis = Calc.LinInterp(designVal.concLimit, topCoord, midVal, botBar.ycoord, 0);
                double fMid = DetermineP(midAxis, P);
                while (Math.Abs(fMid) > tol) {
                    if (fMid > 0) {
                        rval = midVal;
                    } else {
                        lval = midVal;
                    }
                    midVal = (lval + rval) * 0.5;

                    midAxis = Calc.LinInterp(designVal.concLimit, topCoord, midVal, botBar.ycoord, 0);
                    fMid = DetermineP(midAxis, P);

                    ++number_of_iterations;
                    if (number_of_iterations > max_iter) {
                        status = new KeyValuePair<Status, double>(Status.MAX_ITERATION_REACHED, 0);
                        return status;
                    }
                }
                status = new KeyValuePair<Status, double>(Status.RESULT_FOUND, midAxis);
                return status;
            } else {
                // Reached only when P compares false with every bound, as a NaN does.
                KeyValuePair<Status, double> noSolution = new KeyValuePair<Status, double>(Status.RESULT_NOT_FOUND, 0);
                return noSolution;
            }
        }

        /* Goal seek function to determine if the section is within the limits of the iteration */
        public double DetermineP(double naAxis, double axial) {
            // Bisection residual: phi at the target axial times the unfactored axial at naAxis,
            // minus the target. Zero means the axis carries the target exactly.
            double result = PhiFactor(axial) * CalculateP(naAxis) - axial;
            return result;
        }

        /* Calculates the force of the P at a certain neutral axis */
        public double CalculateP(double axis) {
            double depthSection = topCoord - axis;
            // The concrete block depth is beta1 times the neutral-axis depth from the
            // top. It is clipped across the full width, intersected with the solid polygon, and
            // reduced by each opening it overlaps.
            double depthConcrete = designVal.beta1 * depthSection;
            double topOfConcrete = topCoord;
            double botOfConcrete = topCoord - depthConcrete;

            List<TPoint> points = new List<TPoint>();
            // The list holds the shared static corners, so the clip region is the band from
            // topCoord down to botOfConcrete between the section's edges.
            TPoint.Set(topLeftPoint, leftEdge, topOfConcrete);
            TPoint.Set(botLeftPoint, leftEdge, botOfConcrete);
            TPoint.Set(botRightPoint, rightEdge, botOfConcrete);
            TPoint.Set(topRightPoint, rightEdge, topOfConcrete);
            points.Add(topLeftPoint);
            points.Add(botLeftPoint);
            points.Add(botRightPoint);
            points.Add(topRightPoint);

            Strip concreteRegion = firstPolygon.Clip(points);
            double areaConc = concreteRegion.Area();

            foreach(UPolygon pol in sections) {
                if(pol.isVoid) {
                    concreteRegion = pol.Clip(points);
                    areaConc -= concreteRegion.Area();
                }
            }

            double tensionCoord = 0;
            double axialConc = 0;
            axialConc = designVal.aveStress * areaConc;

            double m = 0;

            foreach(Bar bar in bars) {
                // Bars inside the block take off the concrete they displace, so their area does
                // not count twice.
                if(bar.ycoord >= botOfConcrete) {
                    axialConc -= bar.Area * designVal.aveStress;
                }

                // Strain varies linearly, from zero at the axis to designVal.concLimit at the top.
                // The strand stress is taken at that strain plus the pre-strain.
                tensionCoord = Calc.LinInterp(axis, 0, topCoord, designVal.concLimit, bar.ycoord);
                m = CalculateStress(strand_pre_strain + tensionCoord) * bar.Area;
                axialConc += m;
            }

            return axialConc;
        }

        /* Calculates the moment at a certain neutral axis */
        public MomentVec CalculateMoment(double axis) {
            // Builds the same block as CalculateP, then uses its first moments to locate the block
            // centroid; Centroid() feeds the y moment and RCentroid() the x moment.
            double depthSection = topCoord - axis;
            double depthConcrete = designVal.beta1 * depthSection;
            double topOfConcrete = topCoord;
            double botOfConcrete = topCoord - depthConcrete;

            List<TPoint> points = new List<TPoint>();
            TPoint.Set(topLeftPoint, leftEdge, topOfConcrete);
            TPoint.Set(botLeftPoint, leftEdge, botOfConcrete);
            TPoint.Set(botRightPoint, rightEdge, botOfConcrete);
            TPoint.Set(topRightPoint, rightEdge, topOfConcrete);
            points.Add(topLeftPoint);
            points.Add(botLeftPoint);
            points.Add(botRightPoint);
            points.Add(topRightPoint);

            Strip concreteRegion = firstPolygon.Clip(points);
            double areaConc = concreteRegion.Area();
            double areaSy = areaConc * concreteRegion.Centroid();
            double areaSx = areaConc * concreteRegion.RCentroid();

            foreach (UPolygon pol in sections) { // do the recalculation
                if(pol.isVoid) {
                    concreteRegion = pol.Clip(points);
                    areaConc -= concreteRegion.Area();
                    areaSy -= concreteRegion.Area() * concreteRegion.Centroid();
                    areaSx -= concreteRegion.Area() * concreteRegion.RCentroid();
                }
            }

            double centroidSy = 0;
            double centroidSx = 0;
            // An empty block leaves its centroid at zero, and its moment is zero anyway since
            // areaConc is zero.
            if(areaConc != 0) {
                centroidSy = areaSy/areaConc;
                centroidSx = areaSx/areaConc;
            }

            // Moments are taken about the section centroid; compression above centroid.Y gives a
            // negative mx, and the callers that solve an axis then pass it through ReverseMx.
            double momX = -designVal.aveStress * areaConc * (centroidSy - centroid.Y);
            double momY = designVal.aveStress * areaConc * (centroidSx - centroid.X);

            double tensionCoord = 0;
            double tensionStresst = 0;
            double tensionForce = 0;

            foreach (Bar bar in bars) {
                tensionCoord = Calc.LinInterp(axis, 0, topCoord, designVal.concLimit, bar.ycoord);
                // Here the displaced concrete stress comes off the bar stress before the area is
                // applied, which gives each bar the same net force as in CalculateP.
                tensionStresst = CalculateStress(tensionCoord + strand_pre_strain);

                if(bar.ycoord >= botOfConcrete) {
                    tensionStresst -= designVal.aveStress;
                }
                tensionForce = tensionStresst * bar.Area;

                momX += -tensionForce * (bar.ycoord - centroid.Y);
                momY += tensionForce * (bar.xcoord - centroid.X);
            }

            MomentVec MomentOnCentroid = new MomentVec(new TPoint(momX,momY));
            return MomentOnCentroid;
        }

        /* Determines the type of state based on the curve the point is on */
        public CheckResult UniAxial_CheckPoint(double axial, double moment, double slenderness) {
            CheckResult theResult;
            // Demands at or above cutoffAxial, or at or below the lower of the pure-tension and
            // max-strand axials, return AXIAL_FORCE_EXCEEDING_LIMIT with ratio -1.
            if (axial >= cutoffAxial || axial <= Math.Min(pureTension.axial, maxStrandStrain.axial)) {
                //the P load is out of range
                theResult = new CheckResult(CheckStatus.AXIAL_FORCE_EXCEEDING_LIMIT, new SectionState(), -1.0);
                return theResult;
            }

            // -213.33 marks "no capacity found" for theP and controlRatio, and the tension branch
            // tests for it by exact equality.
            double theP = -213.33;
            SectionState reducedResult = new SectionState();
            double controlRatio = -213.33;
            SectionState overLoad = new SectionState();

            if (axial > 0) {
                if(moment == 0) {
                    theResult = new CheckResult(CheckStatus.ZERO_MOMENT_DEMAND, new SectionState(), -1.0);
                    return theResult;
                }
                KeyValuePair<Status, double> interAxis = FindNeutral_Bisect(axial, TOL, 100);
                if (interAxis.Key == Status.RESULT_FOUND) {
                    double axis = interAxis.Value;
                    MomentVec noOpening = CalculateMoment(axis);
                    noOpening.ReverseMx();

                    double tensionStrain = Calc.LinInterp(topCoord, designVal.concLimit, axis, 0, botBar.ycoord);
                    double slendFactor = SlenderFactor(axial, noOpening.mx, axis, slenderness);

                    if(slendFactor < 0) { 
                        return new CheckResult(CheckStatus.NG, new SectionState(), -1.0);
                    }

                    noOpening.FactorMoment(PhiFactor(axial) * slendFactor);

                    reducedResult = new SectionState(axial, noOpening, axis, tensionStrain, 0, topCoord - axis);

                    // The capacity is the factored mx, and the ratio is capacity over demand, so a
                    // positive demand with OK gives a ratio of at least 1.
                    theP = noOpening.mx;
                    
                    if(theP >= moment) {
                        return new CheckResult(
                            CheckStatus.OK, 
                            reducedResult, theP/moment);
                    } else {
                        return new CheckResult(CheckStatus.NG, 
                            reducedResult, theP/moment);
                    }
                } else {
                    return new CheckResult(CheckStatus.RESULT_NOT_FOUND, new SectionState(), -1.0);
                }
            } else {
                if(moment == 0) {
                    if(axial <= pureTension.axial) {
                        return new CheckResult(CheckStatus.AXIAL_FORCE_EXCEEDING_LIMIT, new SectionState(), -1.0);
                    }
                }

                // In the tension branch, a zero moment always returns ZERO_MOMENT_DEMAND, whatever the
                // check above decides.
                if(moment == 0) {
                    return new CheckResult(CheckStatus.ZERO_MOMENT_DEMAND, new SectionState(), -1.0);
                }

                KeyValuePair<Status, double> result = FindNeutral_Bisect(axial, TOL, 100);
                if (result.Key == Status.RESULT_FOUND) {
                    double axis = result.Value;
                    MomentVec noOpening = CalculateMoment(axis);
                    noOpening.ReverseMx();
                    double tensionStrain = Calc.LinInterp(topCoord, designVal.concLimit, axis, 0, botBar.ycoord);
                    // In tension no slenderness factor applies; phi alone scales the moments.
                    noOpening.FactorMoment(PhiFactor(axial));
                    reducedResult = new SectionState(axial, noOpening, axis, tensionStrain, 0, topCoord - axis);
                    theP = noOpening.mx;
                }

                // When the demand lies strictly between the pure-tension and max-strand axials, a
                // second capacity is read off the line from zero moment at pureTension to
                // maxStrandStrain's mx. For example, -1000, then -600 with mx 200, and axial -800
                // give 100.
                if ((pureTension.axial - axial) * (maxStrandStrain.axial - axial) < 0)
                    controlRatio = Calc.LinInterp(pureTension.axial, 0, maxStrandStrain.axial, maxStrandStrain.moment.mx, axial);

                if(theP == -213.33 && controlRatio == -213.33) {
                    return new CheckResult(CheckStatus.RESULT_NOT_FOUND, 
                        new SectionState(), -1.0);
                }

                if (controlRatio == -213.33) {
                    if (theP >= moment) {
                        return new CheckResult(
                            CheckStatus.OK, 
                            reducedResult, theP/moment);
                    }
                    return new CheckResult(
                        CheckStatus.NG, 
                        reducedResult, theP/moment);
                } else if (theP == -213.33) {
                    // Only the line capacity exists here, so the state carries it as mx, with zero
                    // axis, strains and depth.
                    MomentVec mom = new MomentVec(new TPoint(controlRatio, 0));
                    overLoad = new SectionState(axial, mom, 0, 0, 0, 0);

                    if(controlRatio >= moment) {
                        return new CheckResult(
                            CheckStatus.OK, 
                            overLoad, controlRatio/moment);
                    }
                    return new CheckResult(
                        CheckStatus.NG, 
                        overLoad, controlRatio/moment);
                }
                else if ((theP - moment) * (controlRatio - moment) <= 0) {
                    // The demand moment lies between the two capacities, ends included, so the
                    // status flags the case and the ratio uses the solved capacity theP.
                    double ratio = theP;

                    return new CheckResult(
                        CheckStatus.MORE_THAN_TWO_RESULTS_FOUND_SEE_DIAGRAM, 
                        reducedResult, ratio/moment);
                }
                // Both capacities fall on one side of the demand, so the solved one decides OK or
                // NG.
                double ratio2 = theP;
                if (ratio2 >= moment) {
                    return new CheckResult(
                        CheckStatus.OK, 
                        reducedResult, ratio2/moment);
                }
                return new CheckResult(
                    CheckStatus.NG, reducedResult, ratio2/moment);             
            }
        }

        /* Returns a complete list of states */
        public List<SectionState> UniAxial(double slenderness) {
            // Lists states from the top of the curve down to pure tension; loads whose solve fails
            // appear as default SectionState entries.
            List<SectionState> states = new List<SectionState>();

            double dropPt = 0.85 * designVal.concStr * area * designVal.phiComp;
            int intervalStart = 0;

            // Only a cutoffFactor of exactly 1 starts the list with maxCompression itself;
            // otherwise it starts with a zero-moment point at cutoffAxial, and that load is solved
            // again at i = 0.
            if (designVal.cutoffFactor == 1) {
                intervalStart = 1;
                states.Add(maxCompression);
            } else {
                states.Add(new SectionState(cutoffAxial, new MomentVec(new TPoint(0, 0)), 0, 0, 0, 0));
            }

            // For example, with cutoffAxial 2000 and dropPt 1000, the step is 100 and i = 0, 2, …,
            // 10 gives loads 2000, 1800, …, 1000. When cutoffFactor == 1, i starts at 1 and gives five
            // loads.
            double interval = (cutoffAxial - dropPt) / 10.0;
            for (int i = intervalStart; i <= 10; i += 2) {
                double axial = cutoffAxial - i * interval;
                states.Add(UniAxial_ConstantP(axial, slenderness));
            }
            // The lower band splits the span from dropPt to maxStrandStrain's axial into 40 steps
            // and takes i = 4, 6, …, 38, so 18 loads. The list then holds 27 states, or 26 when
            // cutoffFactor is 1.
            interval = (dropPt - maxStrandStrain.axial) / 40.0;
            for (int i = 4; i < 40; i += 2) {
                double axial = dropPt - i * interval;
                states.Add(UniAxial_ConstantP(axial, slenderness));
            }

            // The slenderness factor goes on a copy, so the shared maxStrandStrain state that the
            // checks read stays unfactored across calls.
            MomentVec strandMoment = new MomentVec(new TPoint(maxStrandStrain.moment.mx, maxStrandStrain.moment.my));
            strandMoment.FactorMoment(SlenderFactor(maxStrandStrain.axial, maxStrandStrain.moment.mx, maxStrandStrain.Axis, slenderness));

            states.Add(new SectionState(maxStrandStrain.axial, strandMoment, maxStrandStrain.Axis, maxStrandStrain.steelStrain, maxStrandStrain.rotation, maxStrandStrain.naDepth));
            // pureTension goes in as the cached object itself, not as a copy.
            states.Add(pureTension);
            return states;
        }

        /* Return the limiting value based on the section properties */
        public double PhiFactor(double axial) {
            // designVal is read at call time, so phi follows later changes to it, while area stays
            // the value Initialize stored.
            double MAX_PHI = designVal.phiComp;
            double MIN_PHI = designVal.phiFlex;

            // This drop point includes MAX_PHI, as the one in UniAxial does.
            double dropPt = 0.85 * designVal.concStr * area * MAX_PHI;
            double phi;

            if (axial >= dropPt) {
                phi = MAX_PHI;
            } else {
                // Phi runs linearly from MIN_PHI at zero axial to MAX_PHI at dropPt, and is
                // capped at MIN_PHI. For example, with MAX_PHI 0.75, MIN_PHI 0.9, dropPt
                // 1000 and axial 500: 0.9 - 0.5 × (0.9 - 0.75) = 0.825. Tension also gives 0.9.
                phi = Math.Min(MIN_PHI, MIN_PHI - axial / dropPt * (MIN_PHI - MAX_PHI));
            }
            return phi;
        }
        #endregion
    }
}
