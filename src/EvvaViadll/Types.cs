using System;
using System.Collections.Generic;
using System.Drawing;

namespace EvvaViadll
{
    /// <summary>
    /// A point in model units (y up). The model origin is the report origin, so OrgX/OrgY equal X/Y.
    /// </summary>
    public class MapPoint
    {
        public MapPoint(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; private set; }
        public double Y { get; private set; }
        public double OrgX
        {
            get { return X; }
        }
        public double OrgY
        {
            get { return Y; }
        }
    }

    /// <summary>
    /// An arc replacing one polygon side. PtFrom/PtTo are the screen points of the side when it was
    /// edited; the drawn arc follows the side's model vertices.
    /// </summary>
    public class ArcWidth2Points
    {
        public ArcWidth2Points(PointF from, PointF to)
        {
            PtFrom = from;
            PtTo = to;
            SweepAngle = 60.0;
        }

        public PointF PtFrom { get; set; }
        public PointF PtTo { get; set; }
        public double SweepAngle { get; set; }
        public SmallOrLargeArc SmallOrLargeArc { get; set; }
        public SweepDirection SweepDirection { get; set; }

        internal ArcWidth2Points Copy()
        {
            return (ArcWidth2Points)MemberwiseClone();
        }
    }

    /// <summary>One closed shape of the section, vertices in model units.</summary>
    public class CadShapeInput
    {
        public string shapeName;
        public bool isVoid;
        public List<MapPoint> vertices = new List<MapPoint>();

        public CadShapeInput DeepClone()
        {
            CadShapeInput copy = new CadShapeInput();
            copy.shapeName = shapeName;
            copy.isVoid = isVoid;
            copy.vertices = new List<MapPoint>(vertices);
            return copy;
        }
    }

    /// <summary>One strand: name, area and centre in model units.</summary>
    public class CadBarInput
    {
        public string barName;
        public double barArea;
        public double x;
        public double y;

        public CadBarInput DeepClone()
        {
            return (CadBarInput)MemberwiseClone();
        }
    }

    /// <summary>The section as drawn: closed shapes and strands.</summary>
    public class MCShapesInput
    {
        public List<CadBarInput> bars = new List<CadBarInput>();
        public List<CadShapeInput> shapes = new List<CadShapeInput>();
    }

    /// <summary>Grid step in model units and whether drawn points snap to it.</summary>
    public class GridSetting
    {
        public double Spacing { get; set; }
        public bool SnapToGrid { get; set; }

        internal GridSetting Copy()
        {
            return (GridSetting)MemberwiseClone();
        }
    }

    public static class UIAccess
    {
        public static double RoundValue(double value)
        {
            return Math.Round(value, 3);
        }
    }

    public static class Data
    {
        public static readonly ColorSet colors = new ColorSet();

        /// <summary>Number format of the chart's point values.</summary>
        public static string PointValueFormat = "f2";
    }

    /// <summary>Curve colours for the charts.</summary>
    public class ColorSet
    {
        private static readonly Color[] Palette =
        {
            Color.Blue, Color.Red, Color.Green, Color.DarkOrange, Color.Purple,
            Color.Teal, Color.Brown, Color.Magenta, Color.Olive, Color.Navy
        };
        private readonly Random random = new Random();

        public Color SelectRandomColor()
        {
            return Palette[random.Next(Palette.Length)];
        }
    }

    /// <summary>Type of FrmMain's gridCopyPaster field; nothing creates one.</summary>
    public class DataGridViewCopyPaster
    {
    }
}
