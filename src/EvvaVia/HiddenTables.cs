// Stand-ins for the program's hidden tables: ResourceStrings, CoordinateScale, FunctionSection,
// NameTranslator.OBInfo, StringTable and GlobUtils. The code reads many of its own strings and
// numbers through them by id or key; their contents are not part of this tree and are not
// reconstructed here. Every lookup gives one neutral value, whatever the id: empty text for
// strings, 0 for numbers, false for flags. The one exception is CoordinateScale.GetFloat, whose
// value is also a font size (FrmStrand.Designer.cs:210), which must be above 0: it gives the
// framework's default font size instead.
// NameTranslator's MilliSecondsRounded and TextWithMilliseconds are plain helpers, not tables.
namespace Singletons
{
    using System.Windows.Forms;


    /// <summary>Stand-in for the hidden string table: empty text for every id.</summary>
    internal static class ResourceStrings
    {
        public static string Get(int id)
        {
            return string.Empty;
        }

        public static string GetString(int id)
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// Stand-in for the hidden number table (layout numbers, booleans tested with != 0, enum
    /// values, loop bounds, column indexes): 0 or false for every id; GetFloat gives the default
    /// font size.
    /// </summary>
    internal static class CoordinateScale
    {
        public static int GetInt32(int id)
        {
            return 0;
        }

        /// <summary>
        /// 0, except for the ids whose caller refuses 0, which get the framework's default for
        /// that property instead: a SplitContainer's SplitterWidth (FrmStrand.Designer.cs:177,
        /// 292) and a DataGridView's AutoSizeColumnsMode, RowHeadersWidth and row height
        /// (FrmStrand.Designer.cs:202, 217, 219).
        /// </summary>
        public static int GetInt(int id)
        {
            int value;
            return FrameworkDefaults.TryGetValue(id, out value) ? value : 0;
        }

        private static readonly System.Collections.Generic.Dictionary<int, int> FrameworkDefaults =
            new System.Collections.Generic.Dictionary<int, int>
            {
                { 9104, new SplitContainer().SplitterWidth },
                { 9420, new SplitContainer().SplitterWidth },
                { 9152, (int)new DataGridView().AutoSizeColumnsMode },
                { 9208, new DataGridView().RowHeadersWidth },
                { 9216, new DataGridView().RowTemplate.Height },
            };

        public static int Get(int id)
        {
            return 0;
        }

        public static int ToInt32(int id)
        {
            return 0;
        }

        public static double GetDouble(int id)
        {
            return 0;
        }

        public static float GetSingle(int id)
        {
            return 0;
        }

        public static float GetFloat(int id)
        {
            return Control.DefaultFont.Size;
        }

        public static float GetValue(int id)
        {
            return 0;
        }

        public static bool GetFlag(int id)
        {
            return false;
        }
    }
}

namespace EvvaVia
{
    using System;
    using System.Globalization;


    /// <summary>Stand-in for the hidden strings FunctionSection.String(id): empty text for each.</summary>
    internal static class FunctionSection
    {
        public static readonly string String540 = string.Empty;
        public static readonly string String544 = string.Empty;
        public static readonly string String545 = string.Empty;
        public static readonly string String546 = string.Empty;
        public static readonly string String3465 = string.Empty;
        public static readonly string String3527 = string.Empty;
        public static readonly string String3583 = string.Empty;
        public static readonly string String3645 = string.Empty;
        public static readonly string String3660 = string.Empty;
        public static readonly string String3675 = string.Empty;
        public static readonly string String3690 = string.Empty;
        public static readonly string String3703 = string.Empty;
        public static readonly string String4969 = string.Empty;
        public static readonly string String5097 = string.Empty;
        public static readonly string String5575 = string.Empty;
        public static readonly string String6305 = string.Empty;
        public static readonly string String6384 = string.Empty;
        public static readonly string String6441 = string.Empty;
        public static readonly string String6498 = string.Empty;
        public static readonly string String6545 = string.Empty;
        public static readonly string String7795 = string.Empty;
        public static readonly string String7830 = string.Empty;
        public static readonly string String7839 = string.Empty;
        public static readonly string String7848 = string.Empty;
        public static readonly string String7865 = string.Empty;
        public static readonly string String7880 = string.Empty;
        public static readonly string String7933 = string.Empty;
        public static readonly string String8020 = string.Empty;
        public static readonly string String8103 = string.Empty;
        public static readonly string String8126 = string.Empty;
        public static readonly string String8185 = string.Empty;
        public static readonly string String8238 = string.Empty;
        public static readonly string String8299 = string.Empty;
        public static readonly string String8316 = string.Empty;
    }

    /// <summary>
    /// OBInfo: stand-in for a hidden string table read by id (empty text for every id). The two
    /// methods are plain helpers for the timing in FrmMain.RefreshCadView.
    /// </summary>
    internal static class NameTranslator
    {
        public static readonly InfoTable OBInfo = new InfoTable();

        /// <summary>The span in whole milliseconds, rounded to the nearest.</summary>
        public static int MilliSecondsRounded(ref TimeSpan span)
        {
            return (int)Math.Round(span.TotalMilliseconds);
        }

        /// <summary>A count of milliseconds as text, e.g. 1250 gives "1250 ms".</summary>
        public static string TextWithMilliseconds(ref int milliseconds)
        {
            return milliseconds.ToString(CultureInfo.CurrentCulture) + " ms";
        }

        /// <summary>The indexer of OBInfo: empty text for every id.</summary>
        internal sealed class InfoTable
        {
            public string this[int id]
            {
                get
                {
                    return string.Empty;
                }
            }
        }
    }

    /// <summary>Stand-in for the hidden string table read by key ("PIDX…"): empty text for every key.</summary>
    internal static class StringTable
    {
        public static string GetString(string key)
        {
            return string.Empty;
        }
    }

    /// <summary>Stand-in for the hidden text table read by id ("ID_…"): empty text for every id.</summary>
    internal static class GlobUtils
    {
        public static string GetTextByID(string id)
        {
            return string.Empty;
        }
    }
}
