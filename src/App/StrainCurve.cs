/*
 * Stores a stress–strain curve as parallel strain and stress lists, and returns the stress at a
 * given strain by passing the bracketing pair of points to general.Interpolate. An empty curve, or
 * a strain beyond the first or last point, gives zero stress.
 */
using System.Collections.Generic;

namespace App {
    public class StrainCurve
    {
        int count;
        string id;
        double compStrain;
        double tenStrain;
        public List<double> strains = new List<double>(), stresses = new List<double>();
        /// <summary>
        /// Points must be sorted by ascending strain, because the first key becomes the compressive
        /// limit and the last key becomes the tensile limit.
        /// </summary>
        public StrainCurve(List<KeyValuePair<double, double>> points, string curveId=null)
        {
            ID = curveId;
            count = points.Count;
            if (count != 0)
            {
                maxCompStrain = points[0].Key;
                maxTenStrain = points[count - 1].Key;
            }
            else
            {
                maxCompStrain = 0;
                maxTenStrain = 0;
            }
            for (var i = 0; i < count; i +=1 ){
                strains.Add(points[i].Key);
                stresses.Add(points[i].Value);
            }
        }
        public string ID
        {
            get { return id; }
            private set { id = value; }
        }
        public double maxCompStrain
        {
            get { return compStrain; }
            private set { compStrain = value; }
        }
        public double maxTenStrain
        {
            get { return tenStrain; }
            private set { tenStrain = value; }
        }
        public double InterpolateStress(double strain)
        {
            if (this.strains.Count == 0)
            {
                return 0;
            }
            if (strain < maxCompStrain || strain > maxTenStrain)
            {
                return 0;
            }
            // The first segment whose ends bracket the strain is used. With strains -0.002, 0 and
            // 0.001 and a strain of 0, segment 0 is chosen. A curve with one point skips this loop
            // and returns 0.
            for(var i = 0; i < count - 1; i +=1){
                if (this.strains[i] <= strain)
                {
                    if (this.strains[i + 1] >= strain)
                    {
                        return general.Interpolate(this.strains[i], this.stresses[i], this.strains[i + 1], this.stresses[i + 1], strain);
                    }
                }
            }
            return 0;
        }
    }
}
