#pragma warning disable 1591

// Wrappers of FrmMain.ResultTables: the DataTable calls, the list indexers, the number format
// and the readers of a load check's result (CheckResult.result, a SectionState).
namespace Singletons
{
    using System.Collections.Generic;
    using System.Data;
    using PSPMCalc;


    /// <summary>new DataTable().</summary>
    internal static class EmberRegistry
    {
        public static DataTable Run()
        {
            return new DataTable();
        }
    }

    /// <summary>t.Columns.</summary>
    internal static class SingletonHolder081
    {
        public static DataColumnCollection Invoke(DataTable t)
        {
            return t.Columns;
        }
    }

    /// <summary>columns.Add(name).</summary>
    internal static class ThistleHolder
    {
        public static DataColumn Invoke(DataColumnCollection columns, string name)
        {
            return columns.Add(name);
        }
    }

    /// <summary>t.NewRow().</summary>
    internal static class SingletonHolder52
    {
        public static DataRow Invoke(DataTable t)
        {
            return t.NewRow();
        }
    }

    /// <summary>row[index] = value.</summary>
    internal static class SingletonHolder082
    {
        public static void Invoke(DataRow row, int index, object value)
        {
            row[index] = value;
        }
    }

    /// <summary>t.Rows.</summary>
    internal static class HollowCache
    {
        public static DataRowCollection Invoke(DataTable t)
        {
            return t.Rows;
        }
    }

    /// <summary>rows.Add(row).</summary>
    internal static class RowCollectionAdder
    {
        public static void Invoke(DataRowCollection rows, DataRow row)
        {
            rows.Add(row);
        }
    }

    /// <summary>loads.Count.</summary>
    internal static class SingletonHolder97
    {
        public static int Invoke(List<LoadInput> loads)
        {
            return loads.Count;
        }
    }

    /// <summary>loads[index].</summary>
    internal static class Sentinel98
    {
        public static LoadInput Invoke(List<LoadInput> loads, int index)
        {
            return loads[index];
        }
    }

    /// <summary>results[index].</summary>
    internal static class SingletonHolder30
    {
        public static CheckResult Invoke(List<CheckResult> results, int index)
        {
            return results[index];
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
    internal static class UplandHolder
    {
        public static double Invoke(SectionState state)
        {
            return state.steelStrain;
        }
    }

    /// <summary>The moment of that state: state.moment.</summary>
    internal static class ResultTextReader
    {
        public static MomentVec Invoke(SectionState state)
        {
            return state.moment;
        }
    }

    /// <summary>The uniaxial moment capacity, about x: moment.mx.</summary>
    internal static class MeadowLocator
    {
        public static double Invoke(MomentVec moment)
        {
            return moment.mx;
        }
    }

    /// <summary>The biaxial moment capacity, the size of the moment vector: moment.resultant.</summary>
    internal static class SingletonHolder133
    {
        public static double Invoke(MomentVec moment)
        {
            return moment.resultant;
        }
    }
}

#pragma warning restore 1591
