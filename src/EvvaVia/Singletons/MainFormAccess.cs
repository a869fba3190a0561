#pragma warning disable 1591

// Wrappers of FrmMain.9: the current unit system, the base folder of the canvas settings files
// and the file-system calls that remove those files afterwards.
namespace Singletons
{
    using System.IO;
    using EvvaViadll;

    /// <summary>The main form's current unit system: frm.Unit.</summary>
    internal static class AmberSlot
    {
        public static UnitSystem Invoke(EvvaVia.FrmMain frm)
        {
            return frm.Unit;
        }
    }

}

#pragma warning restore 1591
