/*
 * Holds strand input as plain get/set properties: a flag and value for section prestress, a strand
 * strain, a flag named use_built_in_strand, and a list of strain–stress points. No setter
 * validates its value.
 */
using System.Collections.Generic;
using PSPMCalc;

namespace EvvaVia
{
    public class InputStrand
    {
        private bool _InputSecPrestress;
        private double _SectionPrestress;
        private double _StrandStrain;
        private bool _use_built_in_strand;
        private List<TPoint> _strainStress;

        /// <summary>
        /// Creates an empty point list so that strainStress is not null on a new instance. The
        /// setter can still replace it, including with null.
        /// </summary>
        public InputStrand()
        {
            this._strainStress = new List<TPoint>();
        }

        public bool inputSecPrestress
        {
            get
            {
                return this._InputSecPrestress;
            }
            set
            {
                this._InputSecPrestress = value;
            }
        }

        public double sectionPrestress
        {
            get
            {
                return this._SectionPrestress;
            }
            set
            {
                this._SectionPrestress = value;
            }
        }

        public double strandStrain
        {
            get
            {
                return this._StrandStrain;
            }
            set
            {
                this._StrandStrain = value;
            }
        }

        public bool use_built_in_strand
        {
            get
            {
                return this._use_built_in_strand;
            }
            set
            {
                this._use_built_in_strand = value;
            }
        }

        /// <summary>
        /// Returns the stored list itself, so callers that add or remove points change this
        /// instance's data directly.
        /// </summary>
        public List<TPoint> strainStress
        {
            get
            {
                return this._strainStress;
            }
            set
            {
                this._strainStress = value;
            }
        }
    }
}
