namespace App
{
  public class Point
  {
    private double _x;
    private double _y;

    /// <summary>
    /// Coordinates can only be changed through this constructor or SetCoordinates, since both
    /// setters are private.
    /// </summary>
    public Point(double x = 0.0, double y = 0.0) {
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

    public void SetCoordinates(double x, double y)
    {
      this.X = x;
      this.Y = y;
    }
  }
}
