#pragma warning disable 1591

namespace Singletons
{
    using System.Windows.Forms;
    using System.Drawing;
    using System.ComponentModel;
    
    
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    internal class PlotControl : Control
    {
        
        /// <summary>
        /// Created once per control and never reassigned, so Model always returns this same
        /// instance.
        /// </summary>
        private DrawingModel model = new DrawingModel();
        
        public PlotControl()
        {
        }
        
        /// <summary>
        /// Hidden from the designer's property grid.
        /// </summary>
        [Browsable(false)]
        public DrawingModel Model
        {
            get
            {
                return this.model;
            }
        }
        
        protected override void OnPaint(PaintEventArgs e)
        {
            // The base call raises the Paint event, so handler drawing happens before the text
            // below and ends up underneath it.
            base.OnPaint(e);
            // The text and its position are looked up by numeric key; painting never reads the
            // model.
            e.Graphics.DrawString(ResourceStrings.GetString(26922), this.Font, SystemBrushes.ControlText, new System.Drawing.PointF(CoordinateScale.GetValue(20176), CoordinateScale.GetValue(20180)));
        }
    }
}

#pragma warning restore 1591
