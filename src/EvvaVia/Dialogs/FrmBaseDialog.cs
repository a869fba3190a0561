using System;
using System.Windows.Forms;

namespace EvvaVia
{
    /// <summary>
    /// Base of the input dialogs (material, strand, resistance factors, plot diagram, snap
    /// settings, move shapes). BuddyForm is the main window the dialog works for.
    /// </summary>
    public class FrmBaseDialog : Form
    {
        private FrmMain buddyForm;

        /// <summary>
        /// The main window. Until something assigns it, it is the dialog's owner: FrmMain sets
        /// Owner = this on each dialog.
        /// </summary>
        public virtual FrmMain BuddyForm
        {
            get { return buddyForm ?? Owner as FrmMain; }
            set { buddyForm = value; }
        }

        /// <summary>
        /// On the first showing, an owner that is the main window is assigned through BuddyForm,
        /// so the set-up that the overriding setters do (FrmStrand's graph, FrmResistanceFactors'
        /// factors) runs before the dialog's own OnLoad code.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            FrmMain owner = Owner as FrmMain;
            if (buddyForm == null && owner != null)
            {
                BuddyForm = owner;
            }
            base.OnLoad(e);
        }

        /// <summary>
        /// Converts stresses from one unit system to another. A system and itself need no
        /// conversion; any other pair goes through PSPMCalc.UnitConvert, which cannot be built while
        /// its factors are hidden (README).
        /// </summary>
        protected static Converter<double, double> StressConverter(EvvaViadll.UnitSystem from,
            EvvaViadll.UnitSystem to)
        {
            if (from == to)
            {
                return value => value;
            }
            return new PSPMCalc.UnitConvert(from.ToString(), to.ToString()).Stress;
        }
    }
}
