using System.Collections.Generic;
using System.Data;
using System.Drawing;
using EvvaViadll.Shape;

namespace EvvaViadll.UI
{
    /// <summary>The canvas's drawing state as the reports read it (CadControl.PlotCtrl).</summary>
    public class CadPlot
    {
        private readonly CadControl control;

        internal CadPlot(CadControl control)
        {
            this.control = control;
            DrawCommand = new CadDrawCommand(control);
            MapCtrl = new CadMap(control);
        }

        public CadDrawCommand DrawCommand { get; private set; }
        public CadMap MapCtrl { get; private set; }

        /// <summary>Model units per screen pixel.</summary>
        public double ModelUnitsPerPixel
        {
            get { return 1 / control.ViewScale; }
        }
    }

    public class CadDrawCommand
    {
        private readonly CadControl control;

        internal CadDrawCommand(CadControl control)
        {
            this.control = control;
        }

        public IEnumerable<CadShape> ListShapes
        {
            get { return control.Shapes; }
        }

        /// <summary>The template of new strands (default diameter).</summary>
        public CadSingleBar SingleBar
        {
            get { return control.SingleBar; }
        }

        public UnitSystem UnitSystem
        {
            get { return control.UnitSystem; }
        }
    }

    public class CadMap
    {
        private readonly CadControl control;

        internal CadMap(CadControl control)
        {
            this.control = control;
        }

        /// <summary>Screen point to model point.</summary>
        public MapPoint TransPoint(PointF screenPoint)
        {
            return control.MapPointToOCS(screenPoint);
        }
    }

    public static class CadHelper
    {
        /// <summary>
        /// Adds the drawing's tables for export: shapes (name, type, void, area, centroid) and
        /// strands (name, area, x, y), each with its title in headers.
        /// </summary>
        public static void GetTableColumn(CadControl control, ref List<string> headers, ref List<DataTable> tables)
        {
            if (headers == null)
                headers = new List<string>();
            if (tables == null)
                tables = new List<DataTable>();
            DataTable shapeTable = new DataTable("Shapes");
            shapeTable.Columns.Add("Name");
            shapeTable.Columns.Add("Type");
            shapeTable.Columns.Add("Void", typeof(bool));
            shapeTable.Columns.Add("Area", typeof(double));
            shapeTable.Columns.Add("Centroid X", typeof(double));
            shapeTable.Columns.Add("Centroid Y", typeof(double));
            DataTable barTable = new DataTable("Strands");
            barTable.Columns.Add("Name");
            barTable.Columns.Add("Area", typeof(double));
            barTable.Columns.Add("X", typeof(double));
            barTable.Columns.Add("Y", typeof(double));
            MCShapesInput input = control.GetMCShapesInput();
            foreach (CadShape s in control.Shapes)
            {
                if (s is CadSingleBar || !s.IsClosed)
                    continue;
                MapPoint c = s.GetCenterPointUnit();
                shapeTable.Rows.Add(s.Name, s.Type.ToString(), s.IsVoid, s.Area(), c.X, c.Y);
            }
            foreach (CadBarInput b in input.bars)
                barTable.Rows.Add(b.barName, b.barArea, b.x, b.y);
            // Callers keep only the columns captioned "0" or "1" (and the first and last).
            foreach (DataTable table in new[] { shapeTable, barTable })
                foreach (DataColumn column in table.Columns)
                    column.Caption = "1";
            headers.Add(shapeTable.TableName);
            tables.Add(shapeTable);
            headers.Add(barTable.TableName);
            tables.Add(barTable);
        }
    }

    public static class CADapp
    {
        /// <summary>Sets the canvas's unit system; a change raises its UnitChange(old, new).</summary>
        public static void SetUnitSys(CadControl control, UnitSystem unit)
        {
            control.SetUnit(unit);
        }

        /// <summary>Screen point to model point in the canvas's units.</summary>
        public static MapPoint UnitTrans(CadControl control, PointF screenPoint)
        {
            return control.MapPointToOCS(screenPoint);
        }
    }

    public static class CadCreateUtil
    {
        /// <summary>The canvas's grid settings, a copy for the grid dialog.</summary>
        public static GridSetting GetGridSetting(CadControl control)
        {
            return control.Grid.Copy();
        }

        public static ESnapObject GetSnapObject(CadControl control)
        {
            return control.SnapObject;
        }
    }
}
