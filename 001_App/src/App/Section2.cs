using System;

namespace App
{
    public class Section2
    {
        private double _area;
        private double _centroidX;
        private double _centroidY;

        /// <summary>
        /// All three values default to 0.0, so a bare Section2() is a zero-area section with its
        /// centroid at the origin. No range checks are made, so negative values are kept.
        /// </summary>
        public Section2(double area = 0.0, double centroidX = 0.0, double centroidY = 0.0)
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
    }

    /// <summary>
    /// Internal by default, so only this assembly can raise or catch it by type.
    /// </summary>
    class SectionException : System.Exception
    {
        public SectionException(string message) : base(message)
        {
        }
    }
}
