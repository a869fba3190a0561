namespace EvvaVia
{
    /// <summary>
    /// Resistance factor settings: the confinement (the dialog's analysis method) and the three
    /// factors. Each value is stored once; the dialog's names and the PSPMInput names reach the
    /// same field.
    /// </summary>
    public class InputResistanceFactors
    {
        private string _confinement;
        private double _phi_Tension;
        private double _phi_Comp;
        private double _cutoff;

        /// <summary>
        /// Arguments come in the PSPMInput order: confinement, phi_Tension, phi_Comp, cutoff.
        /// </summary>
        public InputResistanceFactors(string method, double bearingFactor, double skinFrictionFactor, double upliftFactor)
        {
            this._confinement = method;
            this._phi_Tension = bearingFactor;
            this._phi_Comp = skinFrictionFactor;
            this._cutoff = upliftFactor;
        }

        public string confinement
        {
            get
            {
                return this._confinement;
            }
            set
            {
                this._confinement = value;
            }
        }

        public double phi_Tension
        {
            get
            {
                return this._phi_Tension;
            }
            set
            {
                this._phi_Tension = value;
            }
        }

        public double phi_Comp
        {
            get
            {
                return this._phi_Comp;
            }
            set
            {
                this._phi_Comp = value;
            }
        }

        public double cutoff
        {
            get
            {
                return this._cutoff;
            }
            set
            {
                this._cutoff = value;
            }
        }

        /// <summary>
        /// The dialog's name for confinement.
        /// </summary>
        public string AnalysisMethod
        {
            get
            {
                return this.confinement;
            }
            set
            {
                this.confinement = value;
            }
        }

        /// <summary>
        /// The dialog's name for phi_Tension.
        /// </summary>
        public double BearingFactor
        {
            get
            {
                return this.phi_Tension;
            }
            set
            {
                this.phi_Tension = value;
            }
        }

        /// <summary>
        /// The dialog's name for phi_Comp.
        /// </summary>
        public double SkinFrictionFactor
        {
            get
            {
                return this.phi_Comp;
            }
            set
            {
                this.phi_Comp = value;
            }
        }

        /// <summary>
        /// The dialog's name for cutoff.
        /// </summary>
        public double UpliftFactor
        {
            get
            {
                return this.cutoff;
            }
            set
            {
                this.cutoff = value;
            }
        }
    }
}
