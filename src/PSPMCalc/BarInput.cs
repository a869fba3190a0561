/*
 * Record for one bar: a name, an area and x, y coordinates, each a public field set by the
 * constructor.
 */
namespace PSPMCalc
{
    public class BarInput
    {
        public string barName;
        public double barArea;
        public double x, y;

        public BarInput(string barName, double barArea, double x, double y)
        {
            this.barName = barName;
            this.barArea = barArea;
            this.x = x;
            this.y = y;
        }
    }
}
