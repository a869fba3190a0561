using System.Windows.Forms;
using EvvaViadll.Property;
using EvvaViadll.Shape;

namespace EvvaViadll.UI
{
    /// <summary>
    /// Shows the selected shape of its canvas (BuddyControl) through ShapeProperties, or
    /// IrregularPolygonProperties for a polygon, and writes edits back to the shape.
    /// </summary>
    public class PropertyGridControl : UserControl
    {
        public PropertyGrid propertyGrid1;
        private ShapeProperties properties;
        private bool show = true;

        public PropertyGridControl()
        {
            propertyGrid1 = new PropertyGrid();
            propertyGrid1.Dock = DockStyle.Fill;
            propertyGrid1.ToolbarVisible = false;
            propertyGrid1.PropertyValueChanged += OnPropertyValueChanged;
            Controls.Add(propertyGrid1);
        }

        public CadControl BuddyControl { get; set; }
        /// <summary>Shows or hides the grid beside its canvas.</summary>
        public bool isShow
        {
            get { return show; }
            set
            {
                show = value;
                Visible = value;
            }
        }

        public event CadEventHandler PropertyChanged;

        internal void ShowShape(CadShape shape)
        {
            CadIrregularPolygon polygon = shape as CadIrregularPolygon;
            if (shape == null)
            {
                properties = null;
                propertyGrid1.SelectedObject = null;
            }
            else if (polygon != null)
            {
                properties = new IrregularPolygonProperties(this, polygon);
            }
            else
            {
                properties = new ShapeProperties();
                properties.BuddyFrm = this;
                properties.BindingShape = shape;
            }
        }

        private void OnPropertyValueChanged(object sender, PropertyValueChangedEventArgs e)
        {
            if (properties == null || properties.BindingShape == null)
                return;
            if (BuddyControl != null)
                BuddyControl.PushUndo();
            // Refresh writes the shown centroid back. The shown one is rounded, so unless the
            // centroid itself was edited the exact one is written, and the shape does not move.
            string name = e.ChangedItem.PropertyDescriptor != null ? e.ChangedItem.PropertyDescriptor.Name : "";
            if (name != "Center_X" && name != "Center_Y")
            {
                MapPoint center = properties.BindingShape.GetCenterPointUnit();
                properties.Center_X = center.X;
                properties.Center_Y = center.Y;
            }
            properties.DoRefresh();
            propertyGrid1.Refresh();
            if (BuddyControl != null)
                BuddyControl.AfterPropertyEdit();
            if (PropertyChanged != null)
                PropertyChanged();
        }
    }
}
