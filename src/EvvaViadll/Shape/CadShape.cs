using System;
using System.Collections.Generic;
using System.Drawing;
using EvvaViadll.UI;

namespace EvvaViadll.Shape
{
    /// <summary>
    /// Shape kinds. The last seven are what the draw commands ask for; a drawn shape takes the
    /// kind of its geometry (Rectangle, Circle, IrregularPolygon, Line, Arc, RoundRect, Bar).
    /// </summary>
    public enum ShapeType
    {
        General,
        Bar,
        Circle,
        CircularPatternBarGroup,
        Ellipse,
        IrregularPolygon,
        Point,
        Rectangle,
        RegularPolygon,
        RectangularPatternBarGroup,
        Line,
        Arc,
        RoundRect,
        Polyline,
        Polyline_Column,
        Rectangle_Column,
        Circle_Column
    }

    /// <summary>
    /// A drawn shape. Its data are its vertices in model units; screen points are computed through
    /// the canvas that holds it (Owner), which the canvas sets on every shape it shows.
    /// </summary>
    public class CadShape : ICloneable
    {
        internal List<MapPoint> Vertices;
        internal CadControl Owner;

        internal CadShape(ShapeType type, IEnumerable<MapPoint> vertices)
        {
            Type = type;
            Vertices = new List<MapPoint>(vertices);
            FillColor = Color.Silver;
        }

        public string Name { get; set; }
        public ShapeType Type { get; internal set; }
        public bool IsVoid { get; set; }
        /// <summary>True for the shapes drawn with a *_Column command.</summary>
        public bool IsMain { get; internal set; }
        public Color FillColor { get; set; }

        /// <summary>Ids of grouped shapes; this canvas makes no groups.</summary>
        public IEnumerable<string> IncludedShapes
        {
            get { return new string[0]; }
        }

        /// <summary>Always 0: a rotation is applied to the vertices, no angle is kept.</summary>
        public float TotalRotateAngle
        {
            get { return 0f; }
        }

        /// <summary>Line and Arc are open; they bound no area.</summary>
        internal bool IsClosed
        {
            get { return Type != ShapeType.Line && Type != ShapeType.Arc; }
        }

        public List<MapPoint> GetMapPoint()
        {
            return new List<MapPoint>(Vertices);
        }

        /// <summary>The outline as drawn and analysed, in model units.</summary>
        internal virtual List<MapPoint> Outline()
        {
            return Vertices;
        }

        /// <summary>Area centroid of a closed outline, else the mean of the points.</summary>
        public MapPoint GetCenterPointUnit()
        {
            List<MapPoint> pts = Outline();
            if (pts.Count == 0)
                return new MapPoint(0, 0);
            double x0 = pts[0].X, y0 = pts[0].Y;
            double a = 0, cx = 0, cy = 0, sx = 0, sy = 0;
            for (int i = 0; i < pts.Count; i++)
            {
                double xi = pts[i].X - x0, yi = pts[i].Y - y0;
                MapPoint n = pts[(i + 1) % pts.Count];
                double xn = n.X - x0, yn = n.Y - y0;
                double cross = xi * yn - xn * yi;
                a += cross;
                cx += (xi + xn) * cross;
                cy += (yi + yn) * cross;
                sx += xi;
                sy += yi;
            }
            if (!IsClosed || Math.Abs(a) < 1e-12)
                return new MapPoint(x0 + sx / pts.Count, y0 + sy / pts.Count);
            return new MapPoint(x0 + cx / (3 * a), y0 + cy / (3 * a));
        }

        internal double Area()
        {
            List<MapPoint> pts = Outline();
            double a = 0;
            for (int i = 0; i < pts.Count; i++)
            {
                MapPoint n = pts[(i + 1) % pts.Count];
                a += pts[i].X * n.Y - n.X * pts[i].Y;
            }
            return IsClosed ? Math.Abs(a) / 2 : 0;
        }

        public PointF GetCenterPoint()
        {
            return ToScreen(GetCenterPointUnit());
        }

        /// <summary>Moves the shape so that its centroid is at the given screen point.</summary>
        public void SetCenterPoint(PointF screenPoint)
        {
            PointF now = GetCenterPoint();
            // A point equal to the current centre within float precision does not move the shape.
            if (Owner == null || (Math.Abs(now.X - screenPoint.X) < 1e-3 && Math.Abs(now.Y - screenPoint.Y) < 1e-3))
                return;
            SetCenterPointUnit(Owner.MapPointToOCS(screenPoint));
        }

        /// <summary>Moves the shape so that its centroid is at the given model point.</summary>
        public void SetCenterPointUnit(MapPoint center)
        {
            MapPoint now = GetCenterPointUnit();
            Translate(center.X - now.X, center.Y - now.Y);
        }

        internal void Translate(double dx, double dy)
        {
            if (dx == 0 && dy == 0)
                return;
            for (int i = 0; i < Vertices.Count; i++)
                Vertices[i] = new MapPoint(Vertices[i].X + dx, Vertices[i].Y + dy);
        }

        /// <summary>
        /// Maps every vertex. A reflection (mirror true) also reverses the vertex order, so that
        /// a closed outline keeps its turning direction.
        /// </summary>
        internal virtual void Transform(Converter<MapPoint, MapPoint> map, bool mirror)
        {
            Vertices = Vertices.ConvertAll(map);
            if (mirror)
                Vertices.Reverse();
        }

        internal PointF ToScreen(MapPoint p)
        {
            if (Owner != null)
                return Owner.MapToScreen(p);
            return new PointF((float)p.X, (float)p.Y);
        }

        public virtual object Clone()
        {
            CadShape copy = (CadShape)MemberwiseClone();
            copy.Vertices = new List<MapPoint>(Vertices);
            return copy;
        }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>A polygon of clicked vertices whose sides may be arcs.</summary>
    public class CadIrregularPolygon : CadShape
    {
        internal CadIrregularPolygon(IEnumerable<MapPoint> vertices)
            : base(ShapeType.IrregularPolygon, vertices)
        {
            SelectedVertexIndex = -1;
            SelectedSideIndex = -1;
            ArcIndexs = new Dictionary<int, ArcWidth2Points>();
        }

        /// <summary>
        /// Screen points of the vertices, computed anew on each call; a point written into the list
        /// changes nothing. A vertex moves through SetCurrentVertexMap.
        /// </summary>
        public List<PointF> Shape
        {
            get { return Vertices.ConvertAll(ToScreen); }
        }

        /// <summary>-1 = none.</summary>
        public int SelectedVertexIndex { get; set; }
        /// <summary>-1 = none. Side i runs from vertex i to vertex i + 1, the last to vertex 0.</summary>
        public int SelectedSideIndex { get; set; }
        /// <summary>Arcs by side index.</summary>
        public Dictionary<int, ArcWidth2Points> ArcIndexs { get; private set; }

        public MapPoint GetCurrentVertexMap()
        {
            return Vertices[SelectedVertexIndex];
        }

        public void SetCurrentVertexMap(double x, double y)
        {
            Vertices[SelectedVertexIndex] = new MapPoint(x, y);
        }

        internal override List<MapPoint> Outline()
        {
            return GetMapPointWithArc();
        }

        /// <summary>The vertices with each arc side replaced by points along the arc.</summary>
        public List<MapPoint> GetMapPointWithArc()
        {
            List<MapPoint> result = new List<MapPoint>();
            int n = Vertices.Count;
            for (int i = 0; i < n; i++)
            {
                result.Add(Vertices[i]);
                ArcWidth2Points arc;
                if (n > 1 && ArcIndexs.TryGetValue(i, out arc))
                    AddArcPoints(result, Vertices[i], Vertices[(i + 1) % n], arc);
            }
            return result;
        }

        private static void AddArcPoints(List<MapPoint> result, MapPoint a, MapPoint b, ArcWidth2Points arc)
        {
            double sweep = Math.Abs(arc.SweepAngle) % 360;
            if (sweep < 1e-6)
                return;
            if (arc.SmallOrLargeArc == SmallOrLargeArc.Large && sweep < 180)
                sweep = 360 - sweep;
            double s = sweep * Math.PI / 180;
            double dx = b.X - a.X, dy = b.Y - a.Y;
            double chord = Math.Sqrt(dx * dx + dy * dy);
            if (chord < 1e-12)
                return;
            // The centre lies on the chord's perpendicular, left of a->b for a counterclockwise
            // arc of less than 180 degrees.
            double r = chord / (2 * Math.Sin(s / 2));
            double d = r * Math.Cos(s / 2);
            double sign = arc.SweepDirection == SweepDirection.Counterclockwise ? 1 : -1;
            double cx = (a.X + b.X) / 2 - dy / chord * d * sign;
            double cy = (a.Y + b.Y) / 2 + dx / chord * d * sign;
            double start = Math.Atan2(a.Y - cy, a.X - cx);
            int steps = Math.Max(2, (int)Math.Ceiling(sweep / 5));
            for (int k = 1; k < steps; k++)
            {
                double t = start + sign * s * k / steps;
                result.Add(new MapPoint(cx + r * Math.Cos(t), cy + r * Math.Sin(t)));
            }
        }

        /// <summary>
        /// Keeps the arcs on their sides. After a mirror, side i (vertex i to i + 1) becomes side
        /// n - 2 - i run backwards; the reflection and the reversal each flip the arc's turn, so
        /// its SweepDirection stays. PtFrom/PtTo are set to the side's new screen points.
        /// </summary>
        internal override void Transform(Converter<MapPoint, MapPoint> map, bool mirror)
        {
            base.Transform(map, mirror);
            int n = Vertices.Count;
            Dictionary<int, ArcWidth2Points> arcs = new Dictionary<int, ArcWidth2Points>();
            foreach (KeyValuePair<int, ArcWidth2Points> pair in ArcIndexs)
            {
                if (pair.Key < 0 || pair.Key >= n)
                    continue;
                int side = mirror ? (2 * n - 2 - pair.Key) % n : pair.Key;
                pair.Value.PtFrom = ToScreen(Vertices[side]);
                pair.Value.PtTo = ToScreen(Vertices[(side + 1) % n]);
                arcs.Add(side, pair.Value);
            }
            ArcIndexs = arcs;
            if (mirror && SelectedVertexIndex >= 0 && SelectedVertexIndex < n)
                SelectedVertexIndex = n - 1 - SelectedVertexIndex;
            if (mirror && SelectedSideIndex >= 0 && SelectedSideIndex < n)
                SelectedSideIndex = (2 * n - 2 - SelectedSideIndex) % n;
        }

        public override object Clone()
        {
            CadIrregularPolygon copy = (CadIrregularPolygon)base.Clone();
            copy.ArcIndexs = new Dictionary<int, ArcWidth2Points>();
            foreach (KeyValuePair<int, ArcWidth2Points> pair in ArcIndexs)
                copy.ArcIndexs.Add(pair.Key, pair.Value.Copy());
            return copy;
        }
    }

    /// <summary>A strand: a centre (the one vertex) and a diameter, both in model units.</summary>
    public class CadSingleBar : CadShape
    {
        internal CadSingleBar(MapPoint center, double diameter)
            : base(ShapeType.Bar, new[] { center })
        {
            Diameter = diameter;
            FillColor = Color.Black;
        }

        public double Diameter { get; set; }

        public string NameSeq
        {
            get { return Name; }
        }

        /// <summary>Centre in screen coordinates.</summary>
        public PointF Center
        {
            get { return ToScreen(Vertices[0]); }
        }

        /// <summary>Screen rectangle of the bar's circle.</summary>
        public RectangleF Bounds
        {
            get
            {
                PointF c = Center;
                float r = (float)(Diameter / 2 * (Owner != null ? Owner.ViewScale : 1.0));
                return new RectangleF(c.X - r, c.Y - r, 2 * r, 2 * r);
            }
        }

        internal double BarArea
        {
            get { return Math.PI * Diameter * Diameter / 4; }
        }

        internal static double DiameterOf(double area)
        {
            return Math.Sqrt(4 * area / Math.PI);
        }
    }
}
