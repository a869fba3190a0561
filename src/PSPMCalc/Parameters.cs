/*
 * Holds concrete, strength-reduction and prestress inputs as plain read-write properties with no
 * validation, so any value, including zero or a negative number, is stored as given. Every
 * property except mat, E0, E1 and stress wraps a private field, and all numeric values start at
 * zero. The mat property starts as a Material built from an empty point list and a null second
 * argument, not as null.
 */
using System.Collections.Generic;

using App.Licensing;

namespace PSPMCalc
{
    public class Parameters
    {
        private double _concStr;
        private double _concLimit;
        private double _phiFlex;
        private double _phiComp;
        private double _cutoffFactor;
        private double _aveStress;
        private double _beta1;
        private bool _inputSecPrestress;
        private double _strandStrain;
        private double _effStress;
        private Material _mat;

        public Parameters()
        {
            // A new instance never has a null mat. Its empty list of pairs is the no-points case
            // in which the strand constants below apply.
            this.mat = new Material(new List<KeyValuePair<double, double>>(), null);
        }

        public double concStr
        {
            get { return this._concStr; }
            set { this._concStr = value; }
        }

        public double concLimit
        {
            get { return this._concLimit; }
            set { this._concLimit = value; }
        }

        public double phiFlex
        {
            get { return this._phiFlex; }
            set { this._phiFlex = value; }
        }

        public double phiComp
        {
            get { return this._phiComp; }
            set { this._phiComp = value; }
        }

        public double cutoffFactor
        {
            get { return this._cutoffFactor; }
            set { this._cutoffFactor = value; }
        }

        public double aveStress
        {
            get { return this._aveStress; }
            set { this._aveStress = value; }
        }

        public double beta1
        {
            get { return this._beta1; }
            set { this._beta1 = value; }
        }

        public bool inputSecPrestress
        {
            get { return this._inputSecPrestress; }
            set { this._inputSecPrestress = value; }
        }

        public double strandStrain
        {
            get { return this._strandStrain; }
            set { this._strandStrain = value; }
        }

        public double effStress
        {
            get { return this._effStress; }
            set { this._effStress = value; }
        }

        /// <summary>
        /// The setter accepts null and replaces the empty default without any check.
        /// </summary>
        public Material mat
        {
            get { return this._mat; }
            set { this._mat = value; }
        }

        /// <summary>
        /// Strand power-formula constants and strand stress, read by PSPMSection only when mat has
        /// no points.
        /// </summary>
        public double E0 { get; set; }
        /// <summary>
        /// E1 and stress are auto-properties like E0 and stay zero until they are set.
        /// </summary>
        public double E1 { get; set; }
        public double stress { get; set; }
    }
}
