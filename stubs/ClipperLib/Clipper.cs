// Stand-in for the Clipper 4.x polygon clipper, whose head is
// src/PSPMCalc/ClipperLib/ClipperTypes.cs. No served package has that API, so this file gives the
// members UPolygon.Clip calls (IntPoint, Clipper.AddPolygons, Clipper.Execute) and hands the
// clipping to Clipper2 (Clipper2Lib).
using System.Collections.Generic;
using Clipper2Lib;

namespace ClipperLib
{
    public struct IntPoint
    {
        public long X;
        public long Y;

        public IntPoint(long x, long y)
        {
            X = x;
            Y = y;
        }
    }

    public class Clipper
    {
        private readonly Paths64 subject = new Paths64();
        private readonly Paths64 clip = new Paths64();

        public bool AddPolygons(List<List<IntPoint>> polygons, PolyType polyType)
        {
            foreach (var polygon in polygons)
            {
                var path = new Path64(polygon.Count);
                foreach (var point in polygon)
                {
                    path.Add(new Point64(point.X, point.Y));
                }
                (polyType == PolyType.ptSubject ? subject : clip).Add(path);
            }
            return true;
        }

        /// <summary>
        /// Clipper2 takes one fill rule for both inputs: the subject's is used. Both enums list
        /// their members in the same order; Clipper2's clip types start after NoClip.
        /// </summary>
        public bool Execute(ClipType clipType, List<List<IntPoint>> solution,
            PolyFillType subjFillType, PolyFillType clipFillType)
        {
            solution.Clear();
            var result = Clipper2Lib.Clipper.BooleanOp((Clipper2Lib.ClipType)((int)clipType + 1),
                subject, clip, (FillRule)(int)subjFillType);
            foreach (var path in result)
            {
                var polygon = new List<IntPoint>(path.Count);
                foreach (var point in path)
                {
                    polygon.Add(new IntPoint(point.X, point.Y));
                }
                solution.Add(polygon);
            }
            return true;
        }
    }
}
