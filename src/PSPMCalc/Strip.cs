namespace PSPMCalc
{
    public class Strip
    {
        private double _area;
        private double _centroidX;
        private double _centroidY;

        /// <summary>
        /// All three values default to 0.0, so a bare Strip() is a zero-area section with its
        /// centroid at the origin. No range checks are made, so negative values are kept.
        /// </summary>
        public Strip(double area = 0.0, double centroidX = 0.0, double centroidY = 0.0)
        {
            this.area = area;
            CentroidX = centroidX;
            CentroidY = centroidY;
        }

        public double area
        {
            get { return _area; }
            set { _area = value; }
        }

        public double CentroidX
        {
            get { return _centroidX; }
            set { _centroidX = value; }
        }

        public double CentroidY
        {
            get { return _centroidY; }
            set { _centroidY = value; }
        }
    
        public double Area() { return area; }

        /// <summary>The y-centroid.</summary>
        public double Centroid() { return CentroidY; }

        /// <summary>The x-centroid.</summary>
        public double RCentroid() { return CentroidX; }
    }
}
