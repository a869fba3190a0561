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
        public static UnitSystemWidthNexuiz Invoke(EvvaVia.FrmMain frm)
        {
            return frm.Unit;
        }
    }

    /// <summary>The main form's per-run work folder (ends with a separator): frm.CadFolderPath.</summary>
    internal static class IrisGate
    {
        public static string Invoke(EvvaVia.FrmMain frm)
        {
            return frm.CadFolderPath;
        }
    }

    /// <summary>Directory.Exists(path).</summary>
    internal static class SingletonHolder118
    {
        public static bool Invoke(string path)
        {
            return Directory.Exists(path);
        }
    }

    /// <summary>Directory.Delete(path, recursive).</summary>
    internal static class SingletonHolder140
    {
        public static void Invoke(string path, bool recursive)
        {
            Directory.Delete(path, recursive);
        }
    }

    /// <summary>File.Exists(path).</summary>
    internal static class SingletonHolder071
    {
        public static bool Invoke(string path)
        {
            return File.Exists(path);
        }
    }

    /// <summary>File.Delete(path).</summary>
    internal static class PapyrusHolder
    {
        public static void Invoke(string path)
        {
            File.Delete(path);
        }
    }
}

#pragma warning restore 1591
