using System;
using System.Collections.Generic;
using System.Linq;

namespace PSPMCalc
{
	public class Material {
		/// <summary>
		/// The order of the pairs matters: the first key becomes maxCompStrain and the last becomes
		/// maxTenStrain. An empty list sets both limits to zero.
		/// </summary>
		public Material(List<KeyValuePair<double, double>> ss, string ID = null) {
			this.ID = ID;
			this.count = ss.Count();
			
			if(this.count != 0) {
				this.maxCompStrain = ss.ElementAt(0).Key;
				this.maxTenStrain = ss.ElementAt(this.count - 1).Key;
				for (int i = 0; i < count; i = i + 1) {
					strain.Add(ss.ElementAt(i).Key);
					stress.Add(ss.ElementAt(i).Value);
				} // end for
			} else {
				this.maxCompStrain = 0;
				this.maxTenStrain = 0;
			} // end if
			
		} // end constructor
		
		private int count;
		public string ID { get; private set; }
		
		public double maxCompStrain {get; private set; }
		public double maxTenStrain{get; private set; }
		/// <summary>
		/// strain and stress are parallel lists: index i of one pairs with index i of the other.
		/// </summary>
		public List<double> strain = new List<double>();
		public List<double> stress = new List<double>();
			
		public double StrainToStress(double strain) {
			
			// With no curve points, every strain maps to zero stress.
			if(this.strain.Count() == 0) { return 0; }
			
			// Strains outside the two limits give zero stress instead of being extrapolated.
			if(strain < this.maxCompStrain || strain > this.maxTenStrain) { return 0; }
			
			for (int i = 0; i < count - 1; i = i + 1)  {
				if(this.strain.ElementAt(i) <= strain) {
					if(this.strain.ElementAt(i + 1) >= strain) {
						// Uses the first pair of neighbouring points whose strains bracket the
						// input and interpolates the stress between them.
						return Calc.LinInterp(this.strain.ElementAt(i), this.stress.ElementAt(i),
										   this.strain.ElementAt(i + 1), this.stress.ElementAt(i + 1), strain);
					} // End if
				} // end if
			} //End for
			
		return 0; 	//This will only execute if somehow the strain is more 
														//than the maximum listed strain in the relationship.
		} // end StrainCalc method
		
	}//End Material
} // End namespace
