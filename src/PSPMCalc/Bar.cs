using System;
using System.Linq;
using System.Windows.Forms;

namespace PSPMCalc
{
/// <summary>
/// Area, ID and coordinates are set only by the constructor, so a bar is never changed once
/// created.
/// </summary>
public class Bar {
	public Bar(string ID, double area, double xcoord, double ycoord) {
		this.ID = ID;
		this.Area = area;
		this.xcoord = xcoord;
		this.ycoord = ycoord;
	}
	public double Area { get; private set; }
	public double xcoord { get; private set; }
	public double ycoord { get; private set; }
	public string ID { get; private set; }
	
	/// <summary>
	/// Returns a new bar with the same ID and area. This bar keeps its original coordinates.
	/// </summary>
	public Bar Rotate(TPoint basePoint, double theta) {
		
		//Convert this coordinate into a TPoint.
		TPoint barCoordinate = new TPoint(this.xcoord, this.ycoord);
		
		//Rotate the reference points around the new base.
		TPoint newPoint = TPoint.Rotate(barCoordinate, basePoint, theta);

		//recalculate the bar position from this.
		Bar rotatedBar = new Bar(this.ID, this.Area, newPoint.x, newPoint.y);

		return rotatedBar;
	} //End Rotate
	
} // End bar class
} // End namespace
