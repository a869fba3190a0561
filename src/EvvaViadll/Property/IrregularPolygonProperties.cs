/*
 * Adapts a bound irregular polygon to a property grid, adding a selected vertex and a selected
 * side on top of the common shape fields. The vertex and side setters copy values from the shape
 * into private fields. Vertex_X and Vertex_Y only buffer the user's edits and set a flag. Refresh
 * runs the base write-back first, then moves the edited vertex and creates, updates or removes the
 * arc stored for the selected side. The base BindingShape setter calls Load, which fills these
 * fields and pushes the grid selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using EvvaViadll.UI;
using EvvaViadll;
using System.ComponentModel;
using EvvaViadll.Shape;


namespace EvvaViadll.Property
{
    /// <summary>
    /// 不规则多边形的属性界面显示类
    /// </summary>
    public class IrregularPolygonProperties : ShapeProperties
    {
        [Browsable(false)]
        public CadIrregularPolygon BindingShapeMe { get; set; }

        /// <summary>
        /// BuddyFrm is assigned first because setting BindingShape runs Load, and Load goes through
        /// the Vertex_Index setter, which refreshes BuddyFrm.propertyGrid1. BindingShapeMe must
        /// also be set before base.BindingShape, because the overridden Load reads it.
        /// </summary>
        public IrregularPolygonProperties(PropertyGridControl buddyFrm, CadIrregularPolygon bindingShapeMe)
        {
            BuddyFrm = buddyFrm;
            BindingShapeMe = bindingShapeMe;
            base.BindingShape = BindingShapeMe; 
        }
      
       public override string Name
        {
            get
            {
                return base.Name;
            }
            set
            {
                base.Name = value;
            }
        }
        
        public override string Type
        {
            get
            {
                return base.Type;
            }
            internal set
            {
                base.Type = value;
            }
        }
     
        /// <summary>
        /// Hidden from the grid for this shape; the values are still kept and written back through
        /// the base class.
        /// </summary>
        [Browsable(false)]
        public override double Center_X
        {
            get
            {
                return base.Center_X;
            }
            set
            {
                base.Center_X = value;
            }
        }
        [Browsable(false)]
        public override double Center_Y
        {
            get
            {
                return base.Center_Y;
            }
            set
            {
                base.Center_Y = value;
            }
        }


        /// <summary>
        /// Counts vertices, which equals the number of sides because the last side closes back to
        /// the first vertex.
        /// </summary>
        [Category("IrregularPolygonProperties"), Description("Number of sides of irregular polygon"), DisplayName("Number of sides")]
        public int Vertex_Count
        {
            get { return BindingShapeMe.Shape.Count; }
        }
        
        /// <summary>
        /// Set only by the Vertex_X and Vertex_Y setters and cleared in Refresh, so a vertex is
        /// moved only after the user actually edits a coordinate.
        /// </summary>
        private bool IsVertexChanged;
          /// <summary>
          /// One-based for display, with 0 meaning no vertex is selected. The setter clamps its
          /// input: with 5 vertices, 7 becomes 5 and selects index 4, and -2 becomes 0, which
          /// selects index -1 and zeroes the buffered coordinates.
          /// </summary>
          [Category("IrregularPolygonProperties"), Description("Current vertex number"), DisplayName("Vertex")]
        public int Vertex_Index
        {
            get { return BindingShapeMe.SelectedVertexIndex + 1; }
            set
            {
                if (value < 0) value = 0;
                if (value > BindingShapeMe.Shape.Count) value = BindingShapeMe.Shape.Count;
                BindingShapeMe.SelectedVertexIndex = value - 1;

                if (value > 0)
                {
                    // The buffered coordinates are reloaded from the shape, so they are rounded
                    // map coordinates of the newly selected vertex.
                    MapPoint mp = BindingShapeMe.GetCurrentVertexMap();
                    _Vertex_X = RoundNumber(mp.X);
                    _Vertex_Y = RoundNumber(mp.Y);
                }
                else
                {
                    _Vertex_X = 0;
                    _Vertex_Y = 0;
                }
                BuddyFrm.propertyGrid1.Refresh();
            }
        }

          /// <summary>
          /// Writing here buffers the value without moving the vertex; Refresh applies it.
          /// </summary>
          [Category("IrregularPolygonProperties"), Description("X coordinate of current vertex"), DisplayName("Vertex X")]
        public double Vertex_X
        {
            get { return _Vertex_X; }
            set { _Vertex_X = value;IsVertexChanged = true;}
        }

          [Category("IrregularPolygonProperties"), Description("Y coordinate of current vertex"), DisplayName("Vertex Y")]
        public double Vertex_Y
        {
            get { return _Vertex_Y; }
            set { _Vertex_Y = value; IsVertexChanged = true; }
        }
      

        /// <summary>
        /// Buffer behind Vertex_X and Vertex_Y, kept in map units; Refresh converts it to a screen
        /// point.
        /// </summary>
        public double _Vertex_X, _Vertex_Y;

        /// <summary>
        /// One-based, with the same clamping as Vertex_Index. Side i runs from vertex i to vertex
        /// i+1, and the last side wraps to vertex 0. If an arc is stored for the side, its
        /// parameters are copied into the buffers; otherwise the side shows as straight.
        /// </summary>
        [Category("IrregularPolygonProperties"), Description("Current side number"), DisplayName("Side")]
        public int Side_Index
        {
            get
            {
                return BindingShapeMe.SelectedSideIndex + 1;
            }
            set
            {
                if (value < 0) value = 0;
                if (value > BindingShapeMe.Shape.Count) value = BindingShapeMe.Shape.Count;
                BindingShapeMe.SelectedSideIndex = value - 1;
                if (BindingShapeMe.ArcIndexs.ContainsKey(BindingShapeMe.SelectedSideIndex))
                {
                    _LineStyle = LineStyle.Arc;
                    _SweepAngle = BindingShapeMe.ArcIndexs[BindingShapeMe.SelectedSideIndex].SweepAngle;
                    _SmallOrLargeArc = BindingShapeMe.ArcIndexs[BindingShapeMe.SelectedSideIndex].SmallOrLargeArc;
                    _SweepDirection = BindingShapeMe.ArcIndexs[BindingShapeMe.SelectedSideIndex].SweepDirection;
                }
                else
                    _LineStyle = LineStyle.Straight;
            }

        }

        LineStyle _LineStyle;
        SmallOrLargeArc _SmallOrLargeArc;
        /// <summary>
        /// Switching this only changes the buffer; Refresh then adds or removes the side's entry in
        /// ArcIndexs.
        /// </summary>
        [Category("IrregularPolygonProperties"), Description("Line type of current side"), DisplayName("Line type")]
        public LineStyle LineStyle
        {
            get { return _LineStyle; }
            set
            {
                _LineStyle = value;
            }
        }
        double _SweepAngle = 60.0;
        [Category("IrregularPolygonProperties"), Description("Sweep angle of arc"), DisplayName("Sweep angle"), ReadOnly(true)]
        public double SweepAngle
        {
            get { return _SweepAngle; }
            set { _SweepAngle = value; }
        }

        SweepDirection _SweepDirection = SweepDirection.Counterclockwise;
        [Category("IrregularPolygonProperties"), ReadOnly(true), Description("Sweep direction of arc"), DisplayName("Sweep direction")]
        public SweepDirection SweepDirection
        {
            get { return _SweepDirection; }
            set
            {
                _SweepDirection = value;
            }
        }

        [Category("IrregularPolygonProperties"), ReadOnly(true), Description("Use small or large arc"), DisplayName("Small or large arc")]
        public SmallOrLargeArc SmallOrLargeArc
        {
            get { return _SmallOrLargeArc; }
            set
            {
                _SmallOrLargeArc = value;
            }
        }


        public override int Opacity
        {
            get
            {
                return base.Opacity;
            }
        }

        /// <summary>
        /// Calls the Vertex_Index setter rather than the field so that the vertex coordinates and
        /// the grid are refreshed as well. The arc values are then read for the currently selected
        /// side.
        /// </summary>
        public override void Load()
        {
            base.Load();
            Vertex_Index = BindingShapeMe.SelectedVertexIndex + 1;

            if (BindingShapeMe.ArcIndexs.ContainsKey(BindingShapeMe.SelectedSideIndex))
            {
                _LineStyle = LineStyle.Arc;
                _SweepAngle = RoundNumber( BindingShapeMe.ArcIndexs[BindingShapeMe.SelectedSideIndex].SweepAngle);
                _SmallOrLargeArc = BindingShapeMe.ArcIndexs[BindingShapeMe.SelectedSideIndex].SmallOrLargeArc;
                _SweepDirection = BindingShapeMe.ArcIndexs[BindingShapeMe.SelectedSideIndex].SweepDirection;
            }
            else
                _LineStyle = LineStyle.Straight;
        }

        /// <summary>
        /// Base fields are written first. Moving a vertex comes before the arc step, so an arc on
        /// the selected side picks up the new vertex positions.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            if ( IsVertexChanged && BindingShapeMe.SelectedVertexIndex >= 0)
            {
                PointF screenPoint = BuddyFrm.BuddyControl.FromMapPoint2ScreenPoint(new MapPoint(_Vertex_X, _Vertex_Y));
                     BindingShapeMe.Shape[BindingShapeMe.SelectedVertexIndex] = screenPoint;
                     // Recomputes the center from the edited vertex list and stores it back.
                     BindingShapeMe.SetCenterPoint(BindingShapeMe.GetCenterPoint());
                     BindingShapeMe.SetCurrentVertexMap(_Vertex_X, _Vertex_Y);
                     IsVertexChanged = false;
                     BuddyFrm.propertyGrid1.Refresh();
            }
            // -1 means no side is selected, so arcs are left untouched.
            if (BindingShapeMe.SelectedSideIndex > -1)
            {
                if (BindingShapeMe.ArcIndexs.ContainsKey(BindingShapeMe.SelectedSideIndex))
                {
                    if (_LineStyle == LineStyle.Arc)
                    {
                        // Endpoints are refreshed on each pass, so they follow any vertex that was
                        // moved. Example with 4 vertices: side index 3 goes from Shape[3] to
                        // Shape[0].
                        BindingShapeMe.ArcIndexs[BindingShapeMe.SelectedSideIndex].PtFrom = BindingShapeMe.Shape[BindingShapeMe.SelectedSideIndex];

                        if (BindingShapeMe.SelectedSideIndex < BindingShapeMe.Shape.Count - 1)
                            BindingShapeMe.ArcIndexs[BindingShapeMe.SelectedSideIndex].PtTo = BindingShapeMe.Shape[BindingShapeMe.SelectedSideIndex + 1];
                        else
                            BindingShapeMe.ArcIndexs[BindingShapeMe.SelectedSideIndex].PtTo = BindingShapeMe.Shape[0];

                        BindingShapeMe.ArcIndexs[BindingShapeMe.SelectedSideIndex].SweepAngle = _SweepAngle;
                        BindingShapeMe.ArcIndexs[BindingShapeMe.SelectedSideIndex].SmallOrLargeArc = _SmallOrLargeArc;
                        BindingShapeMe.ArcIndexs[BindingShapeMe.SelectedSideIndex].SweepDirection = _SweepDirection;
                    }
                    else
                        BindingShapeMe.ArcIndexs.Remove(BindingShapeMe.SelectedSideIndex);
                    
                }
                else
                {
                    // The dictionary has no entry for this side yet, so a new arc is built between
                    // the side's endpoints. The key is the zero-based side index.
                    if (_LineStyle == LineStyle.Arc)
                    {
                        PointF to;
                        if (BindingShapeMe.SelectedSideIndex >= BindingShapeMe.Shape.Count - 1)
                            to = BindingShapeMe.Shape[0];
                        else
                            to = BindingShapeMe.Shape[BindingShapeMe.SelectedSideIndex + 1];
                        ArcWidth2Points arcWidth2Points = new ArcWidth2Points(BindingShapeMe.Shape[BindingShapeMe.SelectedSideIndex], to);

                        arcWidth2Points.PtFrom = BindingShapeMe.Shape[BindingShapeMe.SelectedSideIndex];
                        if (BindingShapeMe.SelectedSideIndex >= BindingShapeMe.Shape.Count - 1)
                            arcWidth2Points.PtTo = BindingShapeMe.Shape[0];


                        arcWidth2Points.SweepAngle = _SweepAngle;
                        arcWidth2Points.SmallOrLargeArc = _SmallOrLargeArc;
                        arcWidth2Points.SweepDirection = _SweepDirection;
                        BindingShapeMe.ArcIndexs.Add(BindingShapeMe.SelectedSideIndex, arcWidth2Points);
                    }
                        
                }
            }
        }



        /// <summary>
        /// Adds the side count after the base entries; that key is not used by the base class, so
        /// Add does not collide.
        /// </summary>
        public override Dictionary<string, string> OutputData()
        {
            Dictionary<string, string> AttributeList = base.OutputData();
            AttributeList.Add("Number of sides", Vertex_Count.ToString());
            return AttributeList;
        }
    }
}
