/*
 * A 2-D point whose coordinates can only be changed through SetCoordinates or the static Set,
 * because the property setters are private; x and y are read-only aliases. Rotate leaves its input
 * alone and returns a new point.
 */
using System;

namespace PSPMCalc
{
  public class TPoint
  {
    private double _x;
    private double _y;

    public TPoint(double x = 0.0, double y = 0.0) {
      this.X = x;
      this.Y = y;
    }
    
    public double X {
      get {
        return this._x;
      }
      private set {
        this._x = value;
      }
    }
    
    public double Y {
      get {
        return this._y;
      }
      private set {
        this._y = value;
      }
    }

    /// <summary>
    /// Lowercase aliases of X and Y.
    /// </summary>
    public double x { get { return this.X; } }
    public double y { get { return this.Y; } }

    public void SetCoordinates(double x, double y)
    {
      this.X = x;
      this.Y = y;
    }

    public static void Set(TPoint p, double x, double y)
    {
      p.SetCoordinates(x, y);
    }

    /// <summary>
    /// A new point: p turned about basePoint by theta radians, counterclockwise.
    /// </summary>
    public static TPoint Rotate(TPoint p, TPoint basePoint, double theta)
    {
      // The offsets from basePoint are turned by the standard rotation. For example, p (2, 1)
      // turned about (1, 1) by pi/2 gives dx 1 and dy 0, so the result is (1, 2).
      double dx = p.X - basePoint.X;
      double dy = p.Y - basePoint.Y;
      return new TPoint(basePoint.X + dx * Math.Cos(theta) - dy * Math.Sin(theta),
                        basePoint.Y + dx * Math.Sin(theta) + dy * Math.Cos(theta));
    }
  }
}
