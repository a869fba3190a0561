/*
 * Writes the canvas's shapes and unit system to an XML file and reads them back. Save emits one
 * root element carrying the unit, then a Bar element for each CadSingleBar (first vertex as
 * centre, plus diameter) and a Shape element for every other shape, with ordered Vertex children
 * and, for irregular polygons, Arc children keyed by side. Load reverses this in file order,
 * choosing CadSingleBar, CadIrregularPolygon or CadShape from the element name and stored type,
 * and returns the unit through its out parameter. Any content error becomes an
 * InvalidDataException, while file-access errors pass through unchanged.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using EvvaViadll.Shape;

namespace EvvaViadll.UI
{
    /// <summary>
    /// The canvas's file: XML with the unit system, each shape (name, type, void flag, vertices in
    /// model units, arc sides) and each strand (name, centre, diameter).
    /// </summary>
    internal static class CadFile
    {
        /// <summary>
        /// Load rejects any document whose root element has a different name.
        /// </summary>
        private const string Root = "EvvaViadllDrawing";

        public static void Save(string path, List<CadShape> shapes, UnitSystem unit)
        {
            // The unit is stored as its integer enum value. The version attribute is written but
            // Load never reads it.
            XElement root = new XElement(Root, new XAttribute("version", 1), new XAttribute("unit", (int)unit));
            foreach (CadShape s in shapes)
            {
                // Bars are tested first and keep only their centre and diameter, so they carry no
                // type or main flag and Load rebuilds them without either.
                CadSingleBar bar = s as CadSingleBar;
                if (bar != null)
                {
                    root.Add(new XElement("Bar", new XAttribute("name", s.Name ?? ""), new XAttribute("void", s.IsVoid),
                        Num("x", s.Vertices[0].X), Num("y", s.Vertices[0].Y), Num("diameter", bar.Diameter)));
                    continue;
                }
                // The type enum is written by name, which is the form Enum.Parse reads back in
                // Load.
                XElement e = new XElement("Shape", new XAttribute("name", s.Name ?? ""), new XAttribute("type", s.Type),
                    new XAttribute("void", s.IsVoid), new XAttribute("main", s.IsMain));
                // Vertices keep their list order, and Load restores that same order.
                foreach (MapPoint p in s.Vertices)
                    e.Add(new XElement("Vertex", Num("x", p.X), Num("y", p.Y)));
                CadIrregularPolygon polygon = s as CadIrregularPolygon;
                if (polygon != null)
                {
                    // Only each arc's sweep, size and direction are stored, not its end points.
                    foreach (KeyValuePair<int, ArcWidth2Points> arc in polygon.ArcIndexs)
                    {
                        e.Add(new XElement("Arc", new XAttribute("side", arc.Key), Num("sweep", arc.Value.SweepAngle),
                            new XAttribute("size", arc.Value.SmallOrLargeArc), new XAttribute("direction", arc.Value.SweepDirection)));
                    }
                }
                root.Add(e);
            }
            new XDocument(root).Save(path);
        }

        public static List<CadShape> Load(string path, out UnitSystem unit)
        {
            try
            {
                XElement root = XDocument.Load(path).Root;
                if (root == null || root.Name != Root)
                    throw new InvalidDataException("its root element is not " + Root);
                // A missing or non-integer attribute makes this conversion throw, and the catch
                // below turns that into InvalidDataException.
                unit = (UnitSystem)(int)root.Attribute("unit");
                // The enum cast accepts any integer, so an undefined value must be rejected
                // explicitly.
                if (!Enum.IsDefined(typeof(UnitSystem), unit))
                    throw new InvalidDataException("unknown unit system " + (int)unit);
                List<CadShape> shapes = new List<CadShape>();
                // Every child must be Bar or Shape; a single unknown element aborts the whole
                // load.
                foreach (XElement e in root.Elements())
                {
                    CadShape shape;
                    if (e.Name == "Bar")
                    {
                        shape = new CadSingleBar(new MapPoint((double)e.Attribute("x"), (double)e.Attribute("y")), (double)e.Attribute("diameter"));
                    }
                    else if (e.Name == "Shape")
                    {
                        ShapeType type = (ShapeType)Enum.Parse(typeof(ShapeType), (string)e.Attribute("type"));
                        List<MapPoint> pts = e.Elements("Vertex").Select(v => new MapPoint((double)v.Attribute("x"), (double)v.Attribute("y"))).ToList();
                        // A Shape with one Vertex, or none, is rejected before any shape object is
                        // built.
                        if (pts.Count < 2)
                            throw new InvalidDataException("a shape has fewer than two vertices");
                        if (type == ShapeType.IrregularPolygon)
                        {
                            CadIrregularPolygon polygon = new CadIrregularPolygon(pts);
                            foreach (XElement a in e.Elements("Arc"))
                            {
                                // The file holds no arc end points, so both are left at the
                                // default (0,0) and only the three stored fields are set.
                                ArcWidth2Points arc = new ArcWidth2Points(default(System.Drawing.PointF), default(System.Drawing.PointF));
                                arc.SweepAngle = (double)a.Attribute("sweep");
                                arc.SmallOrLargeArc = (SmallOrLargeArc)Enum.Parse(typeof(SmallOrLargeArc), (string)a.Attribute("size"));
                                arc.SweepDirection = (SweepDirection)Enum.Parse(typeof(SweepDirection), (string)a.Attribute("direction"));
                                polygon.ArcIndexs.Add((int)a.Attribute("side"), arc);
                            }
                            shape = polygon;
                        }
                        else
                        {
                            shape = new CadShape(type, pts);
                        }
                        // Only Shape elements carry the main flag; a Bar keeps whatever default
                        // CadSingleBar gives it.
                        shape.IsMain = (bool)e.Attribute("main");
                    }
                    else
                    {
                        throw new InvalidDataException("unknown element " + e.Name);
                    }
                    // A missing name becomes null, but a missing void attribute throws on the bool
                    // cast.
                    shape.Name = (string)e.Attribute("name");
                    shape.IsVoid = (bool)e.Attribute("void");
                    // Void shapes are given a white fill on load, whatever colour they had when
                    // saved.
                    if (shape.IsVoid)
                        shape.FillColor = System.Drawing.Color.White;
                    shapes.Add(shape);
                }
                return shapes;
            }
            catch (Exception ex)
            {
                // Missing-file, missing-directory and access errors are rethrown as they are, so
                // callers can tell them apart from bad content. Everything else is wrapped with
                // the path and the original message, and the original exception is kept as the
                // inner one.
                if (ex is FileNotFoundException || ex is DirectoryNotFoundException || ex is UnauthorizedAccessException)
                    throw;
                throw new InvalidDataException(string.Format("{0} is not a section drawing file ({1}).", path, ex.Message), ex);
            }
        }

        private static XAttribute Num(string name, double value)
        {
            // The "R" format in the invariant culture keeps the full double and always uses a
            // point as the decimal separator. For example, 0.1 reads back as the same double even
            // under a culture that writes decimal commas.
            return new XAttribute(name, value.ToString("R", CultureInfo.InvariantCulture));
        }
    }
}
