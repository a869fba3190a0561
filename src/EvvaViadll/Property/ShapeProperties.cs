/*
 * Connects a CAD shape to a property grid. Assigning BindingShape runs Load, which copies the
 * shape's name, type, void flag, rotation and rounded center into the displayed properties, and
 * then makes this object the grid's selection. User edits stay in these properties until Refresh
 * writes them back to the shape; DoRefresh runs Refresh and then Load. OutputData flattens the
 * current values, included shape ids and map vertices into string pairs. Center conversion in both
 * directions needs BuddyFrm.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EvvaViadll.UI;
using System.Drawing;
using System.ComponentModel;
using System.Globalization;
using EvvaViadll.Shape;

namespace EvvaViadll.Property
{
    /// <summary>
    /// 形状属性界面显示的类
    /// </summary>
    public class ShapeProperties
    {
        /// <summary>
        /// Use the BindingShape property rather than this field so that Load and the grid selection
        /// stay in step with the bound shape.
        /// </summary>
        private CadShape _BindingShape;
        private float _RotateAngle;      //!用于反应形状的当前旋转角度，因为需要与其他外界供用户调用的属性隔离，所以，需要设值访问器访问它


        /// <summary>
        /// 联接的形状对象
        /// </summary>
        [Browsable(false)]
        public virtual CadShape BindingShape
        {
            get { return _BindingShape; }
            // Load runs before SelectedObject is set, so the grid first shows the loaded values.
            // Assigning null clears the grid's selection.
            set
            {

                _BindingShape = value;
                if (_BindingShape != null)
                {
                    Load();
                    if (BuddyFrm != null)
                        BuddyFrm.propertyGrid1.SelectedObject = this;
                }
                else
                {
                    if (BuddyFrm != null)
                        BuddyFrm.propertyGrid1.SelectedObject = null;
                }
            }
        }

        readonly Dictionary<string, double> _NumAndAreaList = new Dictionary<string, double>();

        /// <summary>
        /// Example: a rectangle at (10,20) with size 40×60 has its center at (30,50).
        /// </summary>
        protected System.Drawing.PointF GetRectCenter(RectangleF rect)
        {
            return new PointF(rect.Left + rect.Width / 2, rect.Top + rect.Height / 2);
        }

        /// <summary>
        /// 是否主形状
        /// </summary>
        [Browsable(false)]
        public bool IsMain
        {
            // Reads straight from the bound shape, so a shape must be bound first.
            get { return BindingShape.IsMain; }
        }

        
        [Browsable(false)]
        public PropertyGridControl BuddyFrm { get; set; }

        // 输出属性值
        public virtual Dictionary<string, string> OutputData()
        {
            var AttributeList = new Dictionary<string, string>();
            AttributeList.Add("Name", Name);
            AttributeList.Add("Type", Type);
            string void1 = "0";
            if (IsVoid == EVoid.Yes)
                void1 = "1";
            string main = "0";
            if (IsMain)
            {
                main = "1";
            }
            AttributeList.Add("IsVoid", void1);
            AttributeList.Add("IsMain", main);

            string s = "";

            foreach (string id in BindingShape.IncludedShapes)
            {
                s += id + ",";               
            }
            s = s.TrimEnd(',');
            AttributeList.Add("IncludedShapes", s);


            string sit = "";
            List<MapPoint> vertices = BindingShape.GetMapPoint();
            
            // For irregular polygons, the vertex list comes from GetMapPointWithArc instead of the
            // plain map points.
            if (BindingShape.Type == ShapeType.IrregularPolygon)
                vertices = ((CadIrregularPolygon)BindingShape).GetMapPointWithArc();
            foreach (MapPoint mp in vertices)
            {
                // Coordinates are written flat as x1,y1,x2,y2,... and formatted with the invariant
                // culture, so no decimal comma mixes with the separators.
                sit += string.Format(CultureInfo.InvariantCulture, "{0},{1},", mp.X, mp.Y);
            }
            // Example: the points (1,2) and (3.5,4) give "1,2,3.5,4".
            sit = sit.TrimEnd(',');
            AttributeList.Add("Vertices", sit);
            return AttributeList;
        }

        #region Properties exhibited to the user
        [Category("ShapeProperties"), Description("Name of current object")]
        public virtual string Name { get; set; }
        [Category("ShapeProperties"), Description("Type of current object")]
        public virtual string Type { get; internal set; }

        //! 是否是Void,给属性窗口的
        private EVoid _IsVoid = EVoid.No;
        [Category("ShapeProperties"), Description("Is current shape a void"), DisplayName("Is void")]
        public virtual EVoid IsVoid
        {
            get { return _IsVoid; }
            set
            {
                _IsVoid = value;
            }
        }
        [Category("ShapeProperties"), Description("X coordinate of object centroid"), DisplayName("Centroid  X")]
        public virtual double Center_X { get; set; }
        [Category("ShapeProperties"), Description("Y coordinate of object centroid"), DisplayName("Centroid  Y")]
        public virtual double Center_Y { get; set; }


        /// <summary>
        /// Only a getter exists, so the value is always 255.
        /// </summary>
        private readonly int _Opacity = 255;
        [Category("ShapeProperties"), Description("opacity of the shape")]
        [Browsable(false)]
        public virtual int Opacity
        {
            get { return _Opacity; }
        }

        [Browsable(false)]
        public float RotateAngle
        {
            get { return _RotateAngle; }
        }

        #endregion

        /// <summary>
        /// Filled by Init in the constructor; subclasses only read it.
        /// </summary>
        protected Dictionary<string, double> NumAndAreaList
        {
            get { return _NumAndAreaList; }
        }

        private void Init()
        {
            _NumAndAreaList.Clear();
            _NumAndAreaList.Add("#3", 0.11);
            _NumAndAreaList.Add("#4", 0.2);
            _NumAndAreaList.Add("#5", 0.31);
            _NumAndAreaList.Add("#6", 0.44);
            _NumAndAreaList.Add("#7", 0.6);
            _NumAndAreaList.Add("#8", 0.79);
            _NumAndAreaList.Add("#9", 1.0);
            _NumAndAreaList.Add("#10", 1.27);
            _NumAndAreaList.Add("#11", 1.56);
            _NumAndAreaList.Add("#14", 2.25);
            _NumAndAreaList.Add("#18", 4.0);
        }

        /// <summary>
        /// Display names for shape types. ShapeType.General has no entry, so Load leaves Type
        /// unchanged for that type.
        /// </summary>
        private Dictionary<ShapeType, string > Type2String = new Dictionary<ShapeType, string>();
        private void InitTypeStr()
        {
            Type2String.Clear();
            Type2String.Add(ShapeType.Bar, "Bar");
            Type2String.Add(ShapeType.Circle, "Circle");
            Type2String.Add(ShapeType.CircularPatternBarGroup, "Circular pattern bar group");
            Type2String.Add(ShapeType.Ellipse, "Ellipse");
            Type2String.Add(ShapeType.IrregularPolygon, "Irregular polygon");
            Type2String.Add(ShapeType.Point, "Point");
            Type2String.Add(ShapeType.Rectangle, "Rectangle");
            Type2String.Add(ShapeType.RegularPolygon, "Regular polygon");
            Type2String.Add(ShapeType.RectangularPatternBarGroup, "Rectangular pattern bar group");     
        }

        public ShapeProperties()
        {
            Init();
           
            InitTypeStr();
        }
        /// <summary>
        /// 载入属性数据
        /// </summary>
        public virtual void Load()
        {
            if (_BindingShape == null)
                return;
            //Name
            Name = _BindingShape.Name;
            //Type
            if(Type2String.ContainsKey(_BindingShape.Type))
                Type = Type2String[_BindingShape.Type];
            //IsVoid
            if (_BindingShape.IsVoid)
                _IsVoid = EVoid.Yes;
            else
                _IsVoid = EVoid.No;



            //Center_X and Center_Y
            _RotateAngle = -_BindingShape.TotalRotateAngle;

            if (BuddyFrm != null)
            {
                MapPoint center = _BindingShape.GetCenterPointUnit();
                Center_X = RoundNumber(center.X);
                Center_Y = RoundNumber(center.Y);
            }
        }

        /// <summary>
        /// Values of magnitude 10 or more are rounded to 3 decimals; smaller values keep 5
        /// significant digits. For example, 123.45678 gives "123.457" and 0.0123456 gives
        /// "0.012346".
        /// </summary>
        public string RoundNumberStr(double x)
        {
            string xStr;
            if (Math.Abs(x) >= 10)
                xStr = Math.Round(x, 3).ToString();
            else
                xStr = x.ToString("G5");
            return xStr;
        }

        /// <summary>
        /// Formats with the current culture and parses back with the current culture, so the string
        /// round-trips to a double.
        /// </summary>
        public double RoundNumber(double x)
        {
            string xStr = RoundNumberStr(x);
            
            return Convert.ToDouble(xStr);
        }

        public string RoundNumberStro(double x)
        {
            string xStr;
            if (Math.Abs(x) >= 10)
                xStr = Math.Round(x, 3).ToString();
            else
                xStr = x.ToString("G5");
            return xStr;
        }

        public double RoundNumbero(double x)
        {
            string xStr = RoundNumberStro(x);

            return Convert.ToDouble(xStr);
        }

        /// <summary>
        /// 刷新所有的属性数据
        /// </summary>
        public virtual void Refresh()
        {

            if (_BindingShape == null)
                return;
            //Name
            _BindingShape.Name = Name;

            //IsVoid
            if (_IsVoid == EVoid.Yes)
            {
                _BindingShape.IsVoid = true;
                _BindingShape.FillColor = Color.White;
            }
            else
            {
                _BindingShape.IsVoid = false;
                if (_BindingShape.Type != ShapeType.General && _BindingShape.Type != ShapeType.Bar 
                    && _BindingShape.Type != ShapeType.CircularPatternBarGroup &&
                    _BindingShape.Type != ShapeType.RectangularPatternBarGroup)
                    _BindingShape.FillColor = Color.Silver;
            }
            if (BuddyFrm != null)
            {
                // The grid holds map units. The shape takes its screen center from converting
                // through BuddyControl and keeps the map-unit center as well.
                PointF centerPoint = BuddyFrm.BuddyControl.FromMapPoint2ScreenPoint(new MapPoint(Center_X, Center_Y));

                _BindingShape.SetCenterPoint(centerPoint);
                _BindingShape.SetCenterPointUnit(new MapPoint(Center_X, Center_Y));
            }
        }
        /// <summary>
        /// Load runs after Refresh, so the grid then shows the values as the shape now stores them,
        /// including the rounded center.
        /// </summary>
        public void DoRefresh()
        {
            Refresh();
            Load();//answer the problem of re-locating of CenterPoint
        }
    }
}
