/*
 * Holds a parcel's identifier, area and coordinates behind public getters with private setters.
 * The constructor passes each argument, with the new instance, to a separate helper. Transform
 * builds an origin point from two helper reads, shifts it relative to a reference point by a
 * distance, and returns a new Parcel.
 */
namespace App
{
    public class Parcel
    {
        private double _area;
        public double area
        {
            get { return _area; }
            private set { _area = value; }
        }

        private double _xcoord;
        public double xcoord
        {
            get { return _xcoord; }
            private set { _xcoord = value; }
        }

        private double _ycoord;
        public double ycoord
        {
            get { return _ycoord; }
            private set { _ycoord = value; }
        }

        private string _id;
        public string ID
        {
            get { return _id; }
            private set { _id = value; }
        }

        public Parcel(string id,
            double parcelArea, double x, double y)
        {
            OmicronHolder.Invoke(this, id);
            Token.Invoke(this, parcelArea);
            UnitSentinel.Invoke(this, x);
            BetaHolder.Invoke(this, y);
        }

        public Parcel Transform(Point reference, double distance)
        {
            Point origin = new Point(GammaHolder.Invoke(this), BaseMarker.Invoke(this));
            Point shifted = PointShifter.Shift(origin, reference, distance);
            // The result is a fresh instance: its ID and area come from helpers given this parcel,
            // and its coordinates are read from the shifted point.
            Parcel result = new Parcel(EmptySentinel.Invoke(this), Bridge.Invoke(this), ObjectHolderThree.Read(shifted), NullMarker.Read(shifted));
            return result;
        }
    }
}
