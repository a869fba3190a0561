#pragma warning disable 1591

// The pieces PlotControl uses: its model type and the wrappers of its OnPaint (base.OnPaint is
// BackgroundPainter, in BaseCalls.cs). Nothing creates a PlotControl.
namespace Singletons
{
    using System.Drawing;
    using System.Windows.Forms;


    /// <summary>The type of PlotControl.Model; it holds nothing.</summary>
    internal class DrawingModel
    {
    }

    /// <summary>e.Graphics.</summary>
    internal static class PaintGraphics
    {
        public static Graphics GetGraphics(PaintEventArgs e)
        {
            return e.Graphics;
        }
    }

    /// <summary>g.DrawString(s, font, brush, point).</summary>
    internal static class DrawingOps
    {
        public static void DrawString(Graphics g, string s, Font font, Brush brush, PointF point)
        {
            g.DrawString(s, font, brush, point);
        }
    }

    /// <summary>c.Font.</summary>
    internal static class SingletonHolder32
    {
        public static Font GetFont(Control c)
        {
            return c.Font;
        }
    }

    /// <summary>The brush of a control's text: SystemBrushes.ControlText.</summary>
    internal static class SingletonHolder1322
    {
        public static Brush GetBrush()
        {
            return SystemBrushes.ControlText;
        }
    }
}

#pragma warning restore 1591
