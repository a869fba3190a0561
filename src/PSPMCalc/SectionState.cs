/*
 * Carries the results of one section analysis step as a mutable record, with a parameterless form
 * that starts from an all-zero state.
 */
using System;

namespace PSPMCalc
{
public class SectionState {
	/// <summary>
	/// Stores each argument as given, with no checks, so a null moment stays null.
	/// </summary>
	public SectionState(double axial, MomentVec moment, double axis, double steelStrain, double rotation, double naDepth) {
		this.axial = axial;
		this.moment = moment;
		this.Axis = axis;
		this.steelStrain = steelStrain;
		this.rotation = rotation;
		this.naDepth = naDepth;
	} // end main constructor
	/// <summary>
	/// Builds a zero MomentVec, so moment is never null on this path.
	/// </summary>
	public SectionState() {
		this.axial = 0;
		this.moment = new MomentVec(0, 0);
		this.Axis = 0;
		this.steelStrain = 0;
		this.rotation = 0;
		this.naDepth = 0;
	} // End dummy constructor for bounds calc.
	
	
	public double axial { get; set; }
	public MomentVec moment { get; set; }
	public double Axis { get; set; }
	public double rotation { get; set; }
	public double steelStrain { get; set; }
	public double naDepth { get; set; }
	
// End class
}} //End namespace
