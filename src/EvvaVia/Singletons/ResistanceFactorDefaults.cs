#pragma warning disable 1591

// Wrappers of FrmResistanceFactors: loading the dialog, and the default factors of an analysis
// method, which the calculation library (PSPMCalc.Analyze) provides.
namespace Singletons
{
    using PSPMCalc;


    /// <summary>form.LoadD(): loads the dialog from its input object.</summary>
    internal static class SingletonHolder1232
    {
        public static void Invoke(EvvaVia.FrmResistanceFactors form)
        {
            form.LoadD();
        }
    }

    /// <summary>The default bearing (tension) factor: Analyze.phiTensionConcrete().</summary>
    internal static class Sentinel119
    {
        public static double Invoke()
        {
            return Analyze.phiTensionConcrete();
        }
    }

    /// <summary>The default skin-friction (compression) factor: Analyze.phiCompSteel().</summary>
    internal static class SingletonHolder2
    {
        public static double Invoke()
        {
            return Analyze.phiCompSteel();
        }
    }

    /// <summary>The default uplift factor (cut-off) of the method: Analyze.phiCutoff(method).</summary>
    internal static class KettleGate
    {
        public static double Invoke(string method)
        {
            return Analyze.phiCutoff(method);
        }
    }
}

#pragma warning restore 1591
