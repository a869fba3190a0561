/*
 * Turns a PSPMCalc.PSPMOutput result into a two-column Key/Value DataTable of labelled, formatted
 * strings. The public overload builds an ordered list of OutputDataModel pairs, formatting each
 * number through ValidateNum. It then hands the list to the private overload, which copies each
 * pair into one row in the same order. A null result yields a null table.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace EvvaVia
{
    public static class MCOutputBridge
    {
        public static DataTable MCOutput2DataTable(PSPMCalc.PSPMOutput mc, bool isInput)
        {
            if (mc == null)
                return null;

            List<OutputDataModel> odm = new List<OutputDataModel>();
            odm.Clear();
            
            odm.Add(new OutputDataModel("全截面面积(m^2)", ValidateNum(mc.area)));
            odm.Add(new OutputDataModel("x方向重心(m)", ValidateNum(mc.cgx)));
            odm.Add(new OutputDataModel("y方向重心(m)", ValidateNum(mc.cgy)));
            odm.Add(new OutputDataModel("全截面惯性矩I(m^4)", ValidateNum(mc.moi)));
            odm.Add(new OutputDataModel("回转半径Ry(m)", ValidateNum(mc.rog)));
            // When isInput is true, the effective length factor and unsupported length rows are
            // left out, so the table has two fewer rows.
            if (!isInput)
            {
                odm.Add(new OutputDataModel("有效长度系数", ValidateNum(mc.effective_length_factor)));
                odm.Add(new OutputDataModel("无侧向支撑长度(m)", ValidateNum(mc.unsupported_length)));
            }
            odm.Add(new OutputDataModel("长细比λ", ValidateNum(mc.slenderness)));

            odm.Add(new OutputDataModel("非预应力钢筋根数(根)", ValidateNum(mc.numBars)));
            odm.Add(new OutputDataModel("钢筋面积(m^2)", ValidateNum(mc.barArea)));
            // The ratio is scaled to a percentage before formatting, so 0.0125 becomes "1.25 %".
            odm.Add(new OutputDataModel("轴向配筋率(%)", ValidateNum(mc.reinfRatio * 100) + " %"));

            odm.Add(new OutputDataModel("有效预压应力(MPa)", ValidateNum(mc.effective_section_prestress)));
            odm.Add(new OutputDataModel("张拉控制应力(Mpa)", ValidateNum(mc.prestrain)));
            odm.Add(new OutputDataModel("张拉力(kN)", ValidateNum(mc.strandPrestress)));

            return MCOutput2DataTable(odm);
        }

        /// <summary>
        /// Magnitudes above 10E6, which is 1e7, are divided by 1e7 and printed with default
        /// formatting, so 25000000 gives "2.5". Anything else is printed with two decimals in the
        /// current culture, so 1234.567 gives "1234.57".
        /// </summary>
        public static string ValidateNum(double value)
        {
            if (Math.Abs(value) > 10E6)
            {
                double newNum = value / 10E6;
                return newNum.ToString();
            }

            return value.ToString("F2");
        }

        /// <summary>
        /// Each column is added by name only, so it holds strings, and the rows follow the order of
        /// the list.
        /// </summary>
        private static DataTable MCOutput2DataTable(List<OutputDataModel> value)
        {
            if (value == null)
                return null;

            DataTable result = new DataTable();
            result.Columns.Clear();
            DataColumn C1 = result.Columns.Add("Key");
            DataColumn C2 = result.Columns.Add("Value");
            
            foreach (OutputDataModel odm in value)
            {
                DataRow dr = result.NewRow();
                dr["Key"] = odm.Key;
                dr["Value"] = odm.Value; ;
                result.Rows.Add(dr);
            }

            return result;
        }
    }

    /// <summary>
    /// Holds one label and its already formatted text for a single table row.
    /// </summary>
    public class OutputDataModel
    {
        private string key;
        private string value;

        public OutputDataModel(string key, string value)
        {
            this.Key = key;
            this.Value = value;
        }

        public OutputDataModel()
        { }

        public string Key
        {
            get { return key; }
            set { key = value; }
        }
        public string Value
        {
            get { return this.value; }
            set { this.value = value; }
        }
    }
}
