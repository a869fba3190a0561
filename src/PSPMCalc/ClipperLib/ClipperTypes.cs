/*
 * Declares the clipping vocabulary: boolean operation kinds, fill rules, offset join styles,
 * subject-or-clip roles, and a polygon with holes.
 */
namespace ClipperLib
{
    using System.Collections.Generic;

    public enum ClipType
    {
        ctIntersection,
        ctUnion,
        ctDifference,
        ctXor
    }

    public struct ExPolygon
    {
        public List<IntPoint> outer;
        /// <summary>
        /// Each inner list is one hole ring inside outer.
        /// </summary>
        public List<List<IntPoint>> holes;
    }

    public enum JoinType
    {
        jtSquare,
        jtRound,
        jtMiter
    }

    public enum PolyFillType
    {
        pftEvenOdd,
        pftNonZero,
        pftPositive,
        pftNegative
    }

    public enum PolyType
    {
        ptSubject,
        ptClip
    }
}
