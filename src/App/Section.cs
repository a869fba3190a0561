/*
 * Models a polygon cross-section and computes its geometric properties from its vertex list:
 * bounding coordinates, area, centroid and second moment of area about the horizontal axis through
 * the centroid. The constructor fills every property through ComputeProperties, using shoelace
 * sums over consecutive vertex pairs with the last vertex wrapping back to the first.
 * ComputeCentroid converts this section and another polygon to scaled integer coordinates, runs
 * them through PolygonClipper, and combines the resulting polygons into one area and area-weighted
 * centroid. Transform maps each vertex through PointShifter and builds a new Section.
 */
using System;
using System.Collections.Generic;

namespace App {
    public class Section {
        /// <summary>
        /// Coordinates are multiplied by this before becoming longs for the clipper and divided by
        /// it on the way back, keeping eight decimal places; Convert.ToInt64 throws
        /// OverflowException once a coordinate exceeds about 9.2e10 in magnitude.
        /// </summary>
        private const int Scale = 100000000;
        private string _id;
        private bool _isVoid;
        private List<Point> _vertex;
        private double _centroidY;
        private double _centroidX;
        private double _area;
        private double _momentOfInertia;
        private int _numVertex;
        private double _topCoord;
        private double _botCoord;
        private double _leftCoord;
        private double _rightCoord;
        private bool _clockwise;
        /// <summary>
        /// The list reference is stored, not copied, so MakeClockwise and MakeCounterClockwise
        /// reverse the caller's list. An empty list makes ComputeProperties throw when it reads
        /// vertex[0].
        /// </summary>
        public Section (List<Point> vertices, bool isVoidSection = false, string id = null) {
            numVertex = vertices.Count;
            vertex = vertices;
            ID = id;
            isVoid = isVoidSection;
            ComputeProperties ();
        }
        public string ID { get { return _id; } private set { _id = value; } }
        public bool isVoid { get { return _isVoid; } private set { _isVoid = value; } }
        /// <summary>
        /// Assigning a new list here updates neither numVertex nor any computed property;
        /// ComputeProperties still loops over the count fixed by the constructor.
        /// </summary>
        public List<Point> vertex { get { return _vertex; } set { _vertex = value; } }
        public double CentroidY { get { return _centroidY; } private set { _centroidY = value; } }
        public double CentroidX { get { return _centroidX; } private set { _centroidX = value; } }
        public double area { get { return _area; } private set { _area = value; } }
        public double MomentOfInertia { get { return _momentOfInertia; } private set { _momentOfInertia = value; } }
        public int numVertex { get { return _numVertex; } private set { _numVertex = value; } }
        public double topCoord { get { return _topCoord; } private set { _topCoord = value; } }
        public double botCoord { get { return _botCoord; } private set { _botCoord = value; } }
        public double leftCoord { get { return _leftCoord; } private set { _leftCoord = value; } }
        public double rightCoord { get { return _rightCoord; } private set { _rightCoord = value; } }
        public bool clockwise { get { return _clockwise; } private set { _clockwise = value; } }
        /// <summary>
        /// Returns the signed shoelace area. For the square (0,0),(1,0),(1,1),(0,1) the cross terms
        /// are 0, 1, 1 and the closing 0, so the sum is 2 and the result is 1; listing the same
        /// points in reverse order gives -1.
        /// </summary>
        public static double ComputeArea (List<Point> points) {
            int last = points.Count - 1;
            double sum = 0.0;
            for (int i = 0; i < last; i++) {
                sum += points[i].x * points[i + 1].y - points[i + 1].x * points[i].y;
            }
            sum += points[last].x * points[0].y - points[0].x * points[last].y;
            return sum * 0.5;
        }
        /// <summary>
        /// Weights each edge's shoelace cross term by the sum of its x values and divides by six
        /// times the signed area; for the unit square the weighted sum is 3, giving 3/6/1 = 0.5.
        /// Zero area divides by zero, giving NaN or infinity.
        /// </summary>
        static double ComputeCentroidX (List<Point> points) {
            int last = points.Count - 1;
            double sum = 0.0;
            for (int i = 0; i < last; i++) {
                sum += (points[i].x + points[i + 1].x) * (points[i].x * points[i + 1].y - points[i + 1].x * points[i].y);
            }
            sum += (points[last].x + points[0].x) * (points[last].x * points[0].y - points[0].x * points[last].y);
            return sum / 6.0 / ComputeArea (points);
        }
        static double ComputeCentroidY (List<Point> points) {
            int last = points.Count - 1;
            double sum = 0.0;
            for (int i = 0; i < last; i++) {
                sum += (points[i].y + points[i + 1].y) * (points[i].x * points[i + 1].y - points[i + 1].x * points[i].y);
            }
            sum += (points[last].y + points[0].y) * (points[last].x * points[0].y - points[0].x * points[last].y);
            return sum / 6.0 / ComputeArea (points);
        }
        /// <summary>
        /// Trusts the stored flag rather than re-checking the area, and reverses the list in place.
        /// </summary>
        public void MakeClockwise () { if (!clockwise) vertex.Reverse (); clockwise = true; }
        public void MakeCounterClockwise () { if (clockwise) vertex.Reverse (); clockwise = false; }
        /// <summary>
        /// Returns the total area and area-weighted centroid of the polygons the clipper writes
        /// into res from this section (subject) and polygon (clip), both using NonZero fill.
        /// </summary>
        public Section2 ComputeCentroid (List<Point> polygon) {
            List<List<LongPair>> subject = new List<List<LongPair>> (1);
            subject.Add (new List<LongPair> (numVertex));
            foreach (var point in vertex) {
                subject [0].Add (new LongPair (Convert.ToInt64 (point.x * Scale), Convert.ToInt64 (point.y * Scale)));
            }
            List<List<LongPair>> clip = new List<List<LongPair>> (1);
            clip.Add (new List<LongPair> (polygon.Count));
            foreach (var point in polygon) {
                clip [0].Add (new LongPair (Convert.ToInt64 (point.x * Scale), Convert.ToInt64 (point.y * Scale)));
            }
            List<List<LongPair>> res = new List<List<LongPair>> ();
            PolygonClipper clipper = new PolygonClipper ();
            clipper.AddPolygons (subject, ToggleState4.Subject);
            clipper.AddPolygons (clip, ToggleState4.Clip);
            clipper.Execute (Priority2.Intersection, res, Priority.NonZero, Priority.NonZero);
            double result_area = 0.0, sum_x = 0.0, sum_y = 0.0, result_c_x_of_mass = 0.0, result_c_y_of_mass = 0.0;
            foreach (var poly in res) {
                List<Point> _p = new List<Point> ();
                foreach (var pair in poly) {
                    // The x coordinate is read back from High and the y coordinate from Low.
                    _p.Add (new Point (Convert.ToDouble (pair.High) / Scale, Convert.ToDouble (pair.Low) / Scale));
                }
                // Each result polygon becomes a Section only to reuse its area and centroid; its
                // area is always non-negative.
                var _poly = new Section (_p, false, null);
                result_area += _poly.area;
                sum_x += _poly.area * _poly.CentroidX;
                sum_y += _poly.area * _poly.CentroidY;
            }
            // With no resulting area the centroid stays at (0, 0) instead of dividing by zero.
            if (result_area != 0) { result_c_x_of_mass = sum_x / result_area; result_c_y_of_mass = sum_y / result_area; }
            Section2 result = new Section2 (result_area, result_c_x_of_mass, result_c_y_of_mass);
            return result;
        }
        /// <summary>
        /// The returned section keeps isVoid but has a null ID and its own newly computed
        /// properties.
        /// </summary>
        public Section Transform (Point origin, double angle) {
            List<Point> points = new List<Point> ();
            foreach (var point in vertex) {
                points.Add (PointShifter.Transform (point, origin, angle));
            }
            var section = new Section (points, isVoid, null);
            return section;
        }
        /// <summary>
        /// Bounds are found first, then the second moment about the x axis, then the signed area
        /// and centroid; the area's sign sets clockwise before its absolute value is stored.
        /// </summary>
        public void ComputeProperties () {
            MomentOfInertia = 0.0;
            topCoord = vertex [0].y;
            botCoord = vertex [0].y;
            leftCoord = vertex [0].x;
            rightCoord = vertex [0].x;
            int imax = numVertex - 1;
            for (int i = 0; i < numVertex; i++) {
                // topCoord ends as the smallest y and botCoord as the largest.
                if (vertex [i].y < topCoord) {
                    topCoord = vertex [i].y;
                }
                if (vertex [i].y > botCoord) {
                    botCoord = vertex [i].y;
                }
                if (vertex [i].x < leftCoord) {
                    leftCoord = vertex [i].x;
                }
                if (vertex [i].x > rightCoord) {
                    rightCoord = vertex [i].x;
                }
            }
            for (int i = 0; i < imax; i++) {
                // Each edge adds its cross term times (y_i² + y_i·y_{i+1} + y_{i+1}²); for the
                // unit square the edge terms are 0, 1 and 3 and the closing term is 0, so the sum
                // is 4 and the division by 12 below gives 1/3.
                MomentOfInertia += (vertex [i].x * vertex [i + 1].y - vertex [i].y * vertex [i + 1].x) * (Math.Pow (vertex [i].y, 2.0) + Math.Pow (vertex [i + 1].y, 2.0) + vertex [i].y * vertex [i + 1].y);
            }
            MomentOfInertia += (vertex [imax].x * vertex [0].y - vertex [imax].y * vertex [0].x) * (Math.Pow (vertex [imax].y, 2.0) + Math.Pow (vertex [0].y, 2.0) + vertex [imax].y * vertex [0].y);
            area = ComputeArea (vertex);
            CentroidX = ComputeCentroidX (vertex);
            CentroidY = ComputeCentroidY (vertex);
            MomentOfInertia = Math.Abs (MomentOfInertia / 12.0);
            // The sign test must come before the absolute value below, or the orientation would be
            // lost.
            if (area >= 0.0) { clockwise = true; } else { clockwise = false; }
            //set clockwise true for positively signed area and false for negative signed areas.
            area = Math.Abs (area);
            //set area to positive
            MomentOfInertia = MomentOfInertia - area * Math.Pow (CentroidY, 2.0);
        }
    }
}
