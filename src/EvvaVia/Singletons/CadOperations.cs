#pragma warning disable 1591

// Wrappers of the canvas operations called by FrmMoveShapes and FrmMain.9: each stands for one
// member of EvvaViadll's CadControl (or MapPoint's constructor).
namespace Singletons
{
    using System.Drawing;
    using System.Windows.Forms;
    using EvvaViadll;
    using EvvaViadll.UI;

    /// <summary>new MapPoint(x, y).</summary>
    internal static class MapPointFactory
    {
        public static MapPoint Execute(double x, double y)
        {
            return new MapPoint(x, y);
        }
    }

    /// <summary>Places count copies of the selection, each moved by (dx, dy) from the last.</summary>
    internal static class SingletonHolder832
    {
        public static void Invoke(CadControl cc, double dx, double dy, int count)
        {
            cc.CopyTranslateSelection(dx, dy, count);
        }
    }

    /// <summary>Moves the selection by (dx, dy).</summary>
    internal static class SingletonHolder143
    {
        public static void Invoke(CadControl cc, double dx, double dy)
        {
            cc.TranslateSelection(dx, dy);
        }
    }

    /// <summary>Places count copies of the selection, each rotated by angle about centre from the last.</summary>
    internal static class SingletonHolder80
    {
        public static void Invoke(CadControl cc, MapPoint centre, float angle, int count)
        {
            cc.CopyRotateSelection(centre, angle, count);
        }
    }

    /// <summary>Rotates the selection by angle about centre.</summary>
    internal static class SingletonHolder332
    {
        public static void Invoke(CadControl cc, MapPoint centre, float angle)
        {
            cc.RotateSelection(centre, angle);
        }
    }

    /// <summary>Places a mirror image of the selection about the axis through p1 and p2.</summary>
    internal static class Sentinel12
    {
        public static void Invoke(CadControl cc, MapPoint p1, MapPoint p2)
        {
            cc.CopyMirrorSelection(p1, p2);
        }
    }

    /// <summary>Mirrors the selection about the axis through p1 and p2.</summary>
    internal static class Sentinel141
    {
        public static void Invoke(CadControl cc, MapPoint p1, MapPoint p2)
        {
            cc.MirrorSelection(p1, p2);
        }
    }

    /// <summary>cc.Redraw(): redraws the drawing after the selection changed.</summary>
    internal static class SingletonHolder1263
    {
        public static void Invoke(CadControl cc)
        {
            cc.Redraw();
        }
    }

    /// <summary>cc.Refresh(): repaints the canvas after its pending point was cleared.</summary>
    internal static class HollowHolder2
    {
        public static void Invoke(CadControl cc)
        {
            cc.Refresh();
        }
    }

    /// <summary>cc.CurrentTool (get).</summary>
    internal static class CurrentToolGetter
    {
        public static CurrentTool Invoke(CadControl cc)
        {
            return cc.CurrentTool;
        }
    }

    /// <summary>cc.CurrentTool = tool.</summary>
    internal static class Sentinel126
    {
        public static void Invoke(CadControl cc, CurrentTool tool)
        {
            cc.CurrentTool = tool;
        }
    }

    /// <summary>cc.PickPoint (get): the pending pick point on the screen, PointF.Empty when none.</summary>
    internal static class SingletonHolder282
    {
        public static PointF Invoke(CadControl cc)
        {
            return cc.PickPoint;
        }
    }

    /// <summary>cc.PickPoint = point.</summary>
    internal static class KelpHolder
    {
        public static void Invoke(CadControl cc, PointF point)
        {
            cc.PickPoint = point;
        }
    }

}

#pragma warning restore 1591
