/*
 * Models a polygon given as a list of vertices. On construction it works out the bounding box,
 * area, centroid, orientation and second moment of area about the horizontal axis through the
 * centroid. Clip intersects the polygon with another vertex list using the Clipper library on
 * integer coordinates scaled by a fixed factor. It then rebuilds each result ring as a UPolygon
 * and merges their areas and centroids into a Strip. The vertex list is held by reference, so the
 * orientation setters reorder the caller's list too.
 */
using System;
using System.Collections.Generic;
using ClipperLib;

namespace PSPMCalc
{
    /// <summary>
    /// Polygon
    /// </summary>
    public class UPolygon
    {
        #region Constants

        /// <summary>
        /// Fixed-point scale for Clipper's integer coordinates, giving a resolution of 1e-8 units;
        /// inputs beyond about 9.2e10 in magnitude overflow Int64 and make Convert.ToInt64 throw.
        /// </summary>
        private const int c_int_clpprScale = 100000000;

        #endregion

        #region Public variables

        private string _id;
        public string ID
        {
            get { return _id; }
            private set { _id = value; }
        }

        private bool _isVoid;
        public bool isVoid
        {
            get { return _isVoid; }
            private set { _isVoid = value; }
        }

        /// <summary>
        /// Assigning through the setter does not rerun Initialize or update numVertex, so the
        /// derived values keep describing the list they were computed from.
        /// </summary>
        private List<TPoint> _vertex;
        public List<TPoint> vertex
        {
            get { return _vertex; }
            set { _vertex = value; }
        }

        private double _centroidY;
        public double CentroidY
        {
            get { return _centroidY; }
            private set { _centroidY = value; }
        }

        private double _centroidX;
        public double CentroidX
        {
            get { return _centroidX; }
            private set { _centroidX = value; }
        }

        private double _area;
        public double Area
        {
            get { return _area; }
            private set { _area = value; }
        }

        /// <summary>
        /// Holds the second moment about the horizontal axis through the centroid once Initialize
        /// finishes; partway through it holds the sum about the x axis.
        /// </summary>
        private double _momentOfInertia;
        public double MomentOfInertia
        {
            get { return _momentOfInertia; }
            private set { _momentOfInertia = value; }
        }

        private int _numVertex;
        public int numVertex
        {
            get { return _numVertex; }
            private set { _numVertex = value; }
        }

        private double _topCoord;
        public double topCoord
        {
            get { return _topCoord; }
            private set { _topCoord = value; }
        }

        private double _botCoord;
        public double botCoord
        {
            get { return _botCoord; }
            private set { _botCoord = value; }
        }

        private double _leftCoord;
        public double leftCoord
        {
            get { return _leftCoord; }
            private set { _leftCoord = value; }
        }

        private double _rightCoord;
        public double rightCoord
        {
            get { return _rightCoord; }
            private set { _rightCoord = value; }
        }

        private bool _clockwise;
        public bool clockwise
        {
            get { return _clockwise; }
            private set { _clockwise = value; }
        }

        #endregion

        #region Public function

        /// <summary>
        /// Shoelace formula giving the signed area, positive when the vertices run counterclockwise
        /// with y up. For the square (0,0),(1,0),(1,1),(0,1) the cross terms are 0, 1, 1, 0, so the
        /// sum is 2 and the result is 1. An empty list throws on poly[last].
        /// </summary>
        public static double CalculateArea(List<TPoint> poly)
        {
            var last = poly.Count - 1;
            var sum = 0.0;

            var index = 0;
            while (index < last)
            {
                sum += poly[index].x * poly[index + 1].y - poly[index + 1].x * poly[index].y;
                index += 1;
            }
            // Closing edge from the last vertex back to the first, so the list must not repeat its
            // first point at the end.
            sum += poly[last].x * poly[0].y - poly[0].x * poly[last].y;
            return sum * 0.5;
        }

        /// <summary>
        /// Centroid x as the sum over edges of (x_i + x_i+1) times the cross term, divided by 6A.
        /// The signed area cancels the orientation sign. For the unit square the sum is 3, and
        /// 3/6/1 = 0.5. Zero area gives a non-finite result.
        /// </summary>
        private static double CalculateCx(List<TPoint> poly)
        {
            var last = poly.Count - 1;
            var sum = 0.0;
            var index = 0;
            while (index < last)
            {
                sum += (poly[index].x + poly[index + 1].x) * (poly[index].x * poly[index + 1].y - poly[index + 1].x * poly[index].y);
                index += 1;
            }
            sum += (poly[last].x + poly[0].x) * (poly[last].x * poly[0].y - poly[0].x * poly[last].y);
            return sum / 6.0 / CalculateArea(poly);
        }

        /// <summary>
        /// Same as CalculateCx with y in place of x in the first factor.
        /// </summary>
        private static double CalculateCy(List<TPoint> poly)
        {
            var last = poly.Count - 1;
            var sum = 0.0;
            var index = 0;
            while (index < last)
            {
                sum += (poly[index].y + poly[index + 1].y) * (poly[index].x * poly[index + 1].y - poly[index + 1].x * poly[index].y);
                index += 1;
            }
            sum += (poly[last].y + poly[0].y) * (poly[last].x * poly[0].y - poly[0].x * poly[last].y);
            return sum / 6.0 / CalculateArea(poly);
        }

        /// <summary>
        /// Set ClockWise
        /// </summary>
        public void SetClockWise()
        {
            // Reversing changes only the order, so the stored area, centroid, bounds and moment
            // stay valid and are not recomputed.
            if (!this.clockwise)
            {
                this.vertex.Reverse();
            }
            this.clockwise = true;
        }

        /// <summary>
        /// Set CounterClockWise
        /// </summary>
        public void SetCounterClockWise()
        {
            if (this.clockwise)
            {
                this.vertex.Reverse();
            }
            this.clockwise = false;
        }

        /// <summary>
        /// Clip by another polygon
        /// </summary>
        public Strip Clip(List<TPoint> clipper)
        {
            // Both polygons are scaled into single-ring Int64 paths because Clipper works on
            // integer coordinates.
            var subject = new List<List<IntPoint>>(1);
            subject.Add(new List<IntPoint>(this.numVertex));
            foreach (var point in this.vertex)
            {
                subject[0].Add(new IntPoint(Convert.ToInt64(point.x * c_int_clpprScale),
                                            Convert.ToInt64(point.y * c_int_clpprScale)));
            }
            var clipper2 = new List<List<IntPoint>>(1);
            clipper2.Add(new List<IntPoint>(clipper.Count));
            foreach (var point in clipper)
            {
                clipper2[0].Add(new IntPoint(Convert.ToInt64(point.x * c_int_clpprScale),
                                             Convert.ToInt64(point.y * c_int_clpprScale)));
            }
            var solution = new List<List<IntPoint>>();
            var clpr = new Clipper();
            var ok_subject = clpr.AddPolygons(subject, PolyType.ptSubject);
            var ok_clipper = clpr.AddPolygons(clipper2, PolyType.ptClip);
            // Even-odd fill on both inputs; the solution may hold several separate rings.
            clpr.Execute(ClipType.ctIntersection, solution, PolyFillType.pftEvenOdd, PolyFillType.pftEvenOdd);
            double totalArea = 0.0;
            double sumAreaX = 0.0;
            double sumAreaY = 0.0;
            double centroidX = 0.0;
            double centroidY = 0.0;
            foreach (var outer in solution)
            {
                var points = new List<TPoint>();
                foreach (var innner in outer)
                {
                    points.Add(new TPoint(Convert.ToDouble(innner.X) / c_int_clpprScale, Convert.ToDouble(innner.Y) / c_int_clpprScale));
                }
                // Each ring becomes a UPolygon, whose Area is already made non-negative by
                // Initialize.
                var poly = new UPolygon(points);
                totalArea += poly.Area;
                sumAreaX += poly.Area * poly.CentroidX;
                sumAreaY += poly.Area * poly.CentroidY;
            }
            // Area-weighted mean of the ring centroids: rings of area 2 at x=1 and area 1 at x=4
            // give (2+4)/3 = 2. With no overlap the centroid stays at (0,0), which avoids dividing
            // by zero.
            if (totalArea != 0.0)
            {
                centroidX = sumAreaX / totalArea;
                centroidY = sumAreaY / totalArea;
            }
            return new Strip(totalArea, centroidX, centroidY);
        }

        /// <summary>
        /// Get a new rotated polygon by a theta degree
        /// </summary>
        public UPolygon Rotate(TPoint basePoint, double theta)
        {
            var rotatedData = new List<TPoint>();
            foreach (var point in vertex)
            {
                rotatedData.Add(TPoint.Rotate(point, basePoint, theta));
            }
            // The copy keeps isVoid but not ID, and Initialize recomputes every derived value for
            // the rotated points.
            var rotatedPolygon = new UPolygon(rotatedData, isVoid);

            return rotatedPolygon;
        }

        #endregion

        #region Initialize

        public UPolygon(List<TPoint> _vertex, bool _isVoid = false, string _ID = null)
        {
            // numVertex must be set before Initialize, whose loops use it as the vertex count.
            this.numVertex = _vertex.Count;
            this.vertex = _vertex;
            this.isVoid = _isVoid;
            this.ID = _ID;
            this.Initialize();
        }

        /// <summary>
        /// Initialize
        /// </summary>
        public void Initialize()
        {
            // Reset because the moment is built up with += and Initialize is public, so a second
            // call would otherwise add to the old value.
            this.MomentOfInertia = 0.0;
            // Needs at least one vertex. topCoord ends as the largest y and botCoord as the
            // smallest, with y up.
            this.topCoord = vertex[0].y;
            this.botCoord = vertex[0].y;
            this.leftCoord = vertex[0].x;
            this.rightCoord = vertex[0].x;
            for (var index = 0; index < this.numVertex; ++index)
            {
                if (vertex[index].y > this.topCoord)
                {
                    this.topCoord = vertex[index].y;
                }
                if (vertex[index].y < this.botCoord)
                {
                    this.botCoord = vertex[index].y;
                }
                if (vertex[index].x < this.leftCoord)
                {
                    this.leftCoord = vertex[index].x;
                }
                if (vertex[index].x > this.rightCoord)
                {
                    this.rightCoord = vertex[index].x;
                }
            }
            var last = this.numVertex - 1;
            for (var index = 0; index < last; index += 1)
            {
                // Sum of (x_i*y_i+1 - x_i+1*y_i)(y_i² + y_i*y_i+1 + y_i+1²), which is 12 times the
                // signed second moment about the x axis. The unit square gives 0 + 1 + 3 + 0 = 4.
                this.MomentOfInertia += (vertex[index].x * vertex[index + 1].y - vertex[index].y * vertex[index + 1].x) * (Math.Pow(vertex[index].y, 2.0) + Math.Pow(vertex[index + 1].y, 2.0) + vertex[index].y * vertex[index + 1].y);
            }
            this.MomentOfInertia += (vertex[last].x * vertex[0].y - vertex[last].y * vertex[0].x) * (Math.Pow(vertex[last].y, 2.0) + Math.Pow(vertex[0].y, 2.0) + vertex[last].y * vertex[0].y);
            this.Area = CalculateArea(this.vertex);
            this.CentroidX = CalculateCx(this.vertex);
            this.CentroidY = CalculateCy(this.vertex);
            // Taking the absolute value removes the orientation sign: 4/12 = 1/3 for the unit
            // square.
            this.MomentOfInertia = Math.Abs(this.MomentOfInertia / 12.0);
            // A non-negative signed area counts as clockwise here.
            if (this.Area >= 0.0)
            {
                this.clockwise = true;
            }
            else
            {
                this.clockwise = false;
            }
            // This must come after the orientation test, which needs the signed area.
            Area = Math.Abs(Area);
            // Parallel-axis shift to the centroid, using the absolute Area and CentroidY: 1/3 -
            // 1*0.5² = 1/12 for the unit square, matching b·h³/12.
            MomentOfInertia = MomentOfInertia - Area * (Math.Pow(CentroidY, 2.0));
        }

        #endregion
    }
}
