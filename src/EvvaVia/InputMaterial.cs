/*
 * Holds a set of material input values as plain settable numbers, together with two flags whose
 * starting values are copied from the saved application settings when an instance is created. No
 * property checks or changes its value.
 */
using EvvaVia.Properties;

namespace EvvaVia
{
    public class InputMaterial
    {
        /// <summary>
        /// Field initializers run before either constructor body, so both constructors pick up the
        /// settings values current at creation. Later changes to Settings.Default do not reach an
        /// existing instance.
        /// </summary>
        private bool _IsAutoAveSt = Settings.Default.IsAutoAveStress;
        private bool _IsAutoBeta1 = Settings.Default.IsAutoBeta1;
        private double _Fc;
        private double _AveStress;
        private double _Beta1;
        private double _ConcStrain;

        /// <summary>
        /// Stores the four arguments exactly as given, with no range or sign check.
        /// </summary>
        public InputMaterial(double fc, double aveStress, double beta1, double concStrain)
        {
            this._Fc = fc;
            this._AveStress = aveStress;
            this._Beta1 = beta1;
            this._ConcStrain = concStrain;
        }

        /// <summary>
        /// Leaves all four numeric values at 0 until they are set through the properties, while the
        /// two flags still come from settings.
        /// </summary>
        public InputMaterial()
        {
        }

        public double Fc
        {
            get
            {
                return this._Fc;
            }
            set
            {
                this._Fc = value;
            }
        }

        public double AveStress
        {
            get
            {
                return this._AveStress;
            }
            set
            {
                this._AveStress = value;
            }
        }

        public double Beta1
        {
            get
            {
                return this._Beta1;
            }
            set
            {
                this._Beta1 = value;
            }
        }

        public double ConcStrain
        {
            get
            {
                return this._ConcStrain;
            }
            set
            {
                this._ConcStrain = value;
            }
        }

        public bool IsAutoAveStress
        {
            get
            {
                return this._IsAutoAveSt;
            }
            set
            {
                this._IsAutoAveSt = value;
            }
        }

        public bool IsAutoBeta1
        {
            get
            {
                return this._IsAutoBeta1;
            }
            set
            {
                this._IsAutoBeta1 = value;
            }
        }
    }
}
