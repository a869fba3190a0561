#pragma warning disable 1591

// Wrappers of FrmMain.ResultTables: the cell setter, the number format and the readers of a
// load check's result (CheckResult.result, a SectionState).
namespace Singletons
{
    using System.Data;
    using PSPMCalc;

    /// <summary>row[index] = value.</summary>
    internal static class SingletonHolder082
    {
        public static void Invoke(DataRow row, int index, object value)
        {
            row[index] = value;
        }
    }

    /// <summary>A number as the main form shows it: frm.RoundNumberStr(value).</summary>
    internal static class NimbusProvider
    {
        public static string Run(EvvaVia.FrmMain frm, double value)
        {
            return frm.RoundNumberStr(value);
        }
    }

    /// <summary>Whether the check found a section state: state != null.</summary>
    internal static class ResultProbe
    {
        public static bool Invoke(SectionState state)
        {
            return state != null;
        }
    }

    /// <summary>The axial force of the state found at the load's axial force: state.axial.</summary>
    internal static class ResultReader
    {
        public static double Invoke(SectionState state)
        {
            return state.axial;
        }
    }

    /// <summary>The strand (steel) strain of that state: state.steelStrain.</summary>
    internal static class SteelStrainReader
    {
        public static double Invoke(SectionState state)
        {
            return state.steelStrain;
        }
    }
}

#pragma warning restore 1591
