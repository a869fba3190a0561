using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using EvvaViadll.UI;

namespace EvvaViadll
{
    public class Printer
    {
        /// <summary>Prints the header lines, then the control's image fitted to the rest of the page.</summary>
        public void PrintCanvas(Control canvas, List<string> headerLines)
        {
            Bitmap image;
            CadControl cad = canvas as CadControl;
            if (cad != null)
            {
                image = cad.RenderImage();
            }
            else
            {
                image = new Bitmap(Math.Max(1, canvas.Width), Math.Max(1, canvas.Height));
                canvas.DrawToBitmap(image, new Rectangle(0, 0, image.Width, image.Height));
            }
            using (image)
            using (PrintDocument document = new PrintDocument())
            using (Font font = new Font(FontFamily.GenericSansSerif, 10f))
            {
                document.PrintPage += delegate(object sender, PrintPageEventArgs e)
                {
                    // Laid out in points: Mono places text in points whatever the page unit, and
                    // MarginBounds is in hundredths of an inch (0.72 point each).
                    e.Graphics.PageUnit = GraphicsUnit.Point;
                    RectangleF area = new RectangleF(e.MarginBounds.X * 0.72f, e.MarginBounds.Y * 0.72f, e.MarginBounds.Width * 0.72f, e.MarginBounds.Height * 0.72f);
                    float y = area.Top;
                    foreach (string line in headerLines ?? new List<string>())
                    {
                        e.Graphics.DrawString(line, font, Brushes.Black, area.Left, y);
                        y += font.GetHeight(e.Graphics) + 2;
                    }
                    y += 10;
                    float fit = Math.Min(area.Width / image.Width, (area.Bottom - y) / image.Height);
                    if (fit > 0)
                        e.Graphics.DrawImage(image, area.Left, y, image.Width * fit, image.Height * fit);
                };
                document.Print();
            }
        }
    }
}
