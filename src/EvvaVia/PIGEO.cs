using System;
using System.Data;
using System.Drawing;
using System.IO;
using EvvaVia;
using EvvaViadll.Shape;
using EvvaViadll.UI;

namespace PIGEO
{
    /// <summary>
    /// Copies the drawing of the main form's editor canvas into the given canvas (the result
    /// view), so the analysis reads the section the user drew.
    /// </summary>
    public static class EDB
    {
        public static void resetAll(CadControl target)
        {
            CadControl source = ((FrmMain)target.FindForm()).cadControl1;
            target.Shapes = source.Shapes.ConvertAll(shape => (CadShape)shape.Clone());
        }
    }

    public static class GlobalVar
    {
        public static readonly Color ZEDGRAPH_COLOR = Color.Blue;
    }

    /// <summary>
    /// Reads a strain-stress table from a file: one point a line, strain then stress; lines that
    /// are not two numbers (a header) are skipped.
    /// </summary>
    public static class FileFilter
    {
        public static DataTable GetDataTableFromFile(string fileName)
        {
            return Read(fileName, new[] { ',', ';' });
        }

        public static DataTable GetDataTableFromTextFile(string fileName)
        {
            return Read(fileName, new[] { ' ', '\t' });
        }

        private static DataTable Read(string fileName, char[] separators)
        {
            DataTable table = new DataTable();
            table.Columns.Add("Strain");
            table.Columns.Add("Stress");
            foreach (string line in File.ReadAllLines(fileName))
            {
                string[] parts = line.Split(separators, StringSplitOptions.RemoveEmptyEntries);
                double strain, stress;
                if (parts.Length >= 2 && double.TryParse(parts[0], out strain) && double.TryParse(parts[1], out stress))
                {
                    table.Rows.Add(strain, stress);
                }
            }
            return table;
        }
    }
}

namespace PMPropertySuitePS
{
    public static class Common
    {
        /// <summary>
        /// The number in the text, or 0 when the text is empty or not a number.
        /// </summary>
        public static double StrToZReal(string text)
        {
            double value;
            return double.TryParse(text, out value) ? value : 0;
        }

        public static double RoundPointDigit(double value, int digits)
        {
            return Math.Round(value, digits);
        }
    }
}
