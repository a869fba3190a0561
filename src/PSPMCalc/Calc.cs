namespace PSPMCalc
{
    /// <summary>
    /// Linear interpolation through (x1, y1) and (x2, y2), evaluated at x.
    /// </summary>
    public static class Calc
    {
        public static double LinInterp(double x1, double y1, double x2, double y2, double x)
        {
            return y1 + (y2 - y1) * (x - x1) / (x2 - x1);
        }
    }
}
