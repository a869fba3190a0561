/*
 * Converts a number by factors picked once, at construction, from a fixed table of pressure-unit
 * name pairs. The constructor fills two parallel lists, finds one factor by pairing the first
 * comma-separated parts of the target and source strings, and finds a second factor from their
 * second parts. It rejects any string whose lookup leaves either factor at 0. The public methods
 * only multiply or divide a value by these two stored factors, some raising the second factor to
 * exponents read from ConstantTable.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 生成物理量单位转化类
/// </summary>
namespace App
{
    /// <summary>
    /// 内部物理量单位转化代码
    /// </summary>
    public class UnitConverter
    {
        /// <summary>
        /// 目标单位
        /// </summary>
        private string targetUnit;

        /// <summary>
        /// 原始单位
        /// </summary>
        private string sourceUnit;

        /// <summary>
        /// 当前单位与指定单位的换算量纲
        /// </summary>
        private double fromFactor = 0;

        /// <summary>
        /// 目标单位与基本换算单位的换算量纲
        /// </summary>
        private double toFactor = 0;

        /// <summary>
        /// 换算表
        /// </summary>
        private List<KeyValuePair<string, string>> unitPairs;

        /// <summary>
        /// 换算数据
        /// </summary>
        private List<double> unitFactors;

        /// <summary>
        /// targetUnits and sourceUnits each take the form "first,second". Construction throws
        /// TokenFormatException when a part matches no row or a matched factor is 0.
        /// </summary>
        public UnitConverter(string targetUnits, string sourceUnits)
        {
            // Trim applies only to the whole string, so spaces around the comma stay inside the
            // parts and make them miss every row; "bar, atm" gives the second part " atm".
            targetUnit = targetUnits.Trim();
            sourceUnit = sourceUnits.Trim();

            // The lists are parallel: the row at index i of unitPairs uses factor i of
            // unitFactors. Inserting into one list without the other at the same position shifts
            // every later lookup. Each block of 16 pairs is added before its 16 factors, giving 32
            // entries in each list.
            unitPairs = new List<KeyValuePair<string, string>>();
            unitFactors = new List<double>();

            //初始化换算表
            unitPairs.Add(new KeyValuePair<string, string>("Torr", "Torr"));
            unitPairs.Add(new KeyValuePair<string, string>("Torr", "psi"));
            unitPairs.Add(new KeyValuePair<string, string>("Torr", "bar"));
            unitPairs.Add(new KeyValuePair<string, string>("Torr", "atm"));

            // The pairs ("bar","bar"), ("bar","atm"), ("atm","atm") and ("atm","bar") appear here
            // and again in the second block. Because the lookup keeps the last match, rows 20, 22,
            // 24 and 27 supply their factors, not rows 4, 7, 8 and 11.
            unitPairs.Add(new KeyValuePair<string, string>("bar", "bar"));
            unitPairs.Add(new KeyValuePair<string, string>("bar", "psi"));
            unitPairs.Add(new KeyValuePair<string, string>("bar", "Torr"));
            unitPairs.Add(new KeyValuePair<string, string>("bar", "atm"));

            unitPairs.Add(new KeyValuePair<string, string>("atm", "atm"));
            unitPairs.Add(new KeyValuePair<string, string>("atm", "psi"));
            unitPairs.Add(new KeyValuePair<string, string>("atm", "Torr"));
            unitPairs.Add(new KeyValuePair<string, string>("atm", "bar"));

            unitPairs.Add(new KeyValuePair<string, string>("psi", "psi"));
            unitPairs.Add(new KeyValuePair<string, string>("psi", "Torr"));
            unitPairs.Add(new KeyValuePair<string, string>("psi", "bar"));
            unitPairs.Add(new KeyValuePair<string, string>("psi", "atm"));

            //初始化换算数据
            unitFactors.Add(1000.0 / 7.500638);
            unitFactors.Add(1000.0 / 7.500638 * DensityHelper.PsiToPa);
            unitFactors.Add(1000.0 / 7.500638 * DensityHelper.BarToPa);
            unitFactors.Add(1000.0 / 7.500638 * DensityHelper.AtmToPa);

            unitFactors.Add(7.500638 / 1000);
            unitFactors.Add(7.500638 / 1000 * DensityHelper.PsiToPa);
            unitFactors.Add(7.500638 / 1000 * DensityHelper.BarToPa);
            unitFactors.Add(7.500638 / 1000 * DensityHelper.AtmToPa);

            unitFactors.Add(DensityHelper.PaToBar * 1000.0 / 7.500638 / DensityHelper.PsiToPa);
            unitFactors.Add(DensityHelper.PaToBar * 1000.0 / 7.500638);
            unitFactors.Add(DensityHelper.PaToBar * 1000.0 / 7.500638 * DensityHelper.BarToPa);
            unitFactors.Add(DensityHelper.PaToBar * 1000.0 / 7.500638 * DensityHelper.AtmToPa);

            unitFactors.Add(DensityHelper.PaToAtm * 1000.0 / 7.500638 / DensityHelper.PsiToPa);
            unitFactors.Add(DensityHelper.PaToAtm * 1000.0 / 7.500638);
            unitFactors.Add(DensityHelper.PaToAtm * 1000.0 / 7.500638 * DensityHelper.BarToPa);
            unitFactors.Add(DensityHelper.PaToAtm * 1000.0 / 7.500638 * DensityHelper.AtmToPa);


            // The second block covers rows 16 to 31, with Pa, bar, atm and mmHg as keys.
            unitPairs.Add(new KeyValuePair<string, string>("Pa", "Pa"));
            unitPairs.Add(new KeyValuePair<string, string>("Pa", "bar"));
            unitPairs.Add(new KeyValuePair<string, string>("Pa", "atm"));
            unitPairs.Add(new KeyValuePair<string, string>("Pa", "mmHg"));

            unitPairs.Add(new KeyValuePair<string, string>("bar", "bar"));
            unitPairs.Add(new KeyValuePair<string, string>("bar", "Pa"));
            unitPairs.Add(new KeyValuePair<string, string>("bar", "atm"));
            unitPairs.Add(new KeyValuePair<string, string>("bar", "mmHg"));

            unitPairs.Add(new KeyValuePair<string, string>("atm", "atm"));
            unitPairs.Add(new KeyValuePair<string, string>("atm", "mmHg"));
            unitPairs.Add(new KeyValuePair<string, string>("atm", "Pa"));
            unitPairs.Add(new KeyValuePair<string, string>("atm", "bar"));

            unitPairs.Add(new KeyValuePair<string, string>("mmHg", "mmHg"));
            unitPairs.Add(new KeyValuePair<string, string>("mmHg", "atm"));
            unitPairs.Add(new KeyValuePair<string, string>("mmHg", "Pa"));
            unitPairs.Add(new KeyValuePair<string, string>("mmHg", "bar"));

            // Factors 16 to 31 follow the same key order, and each group of four starts with 1 for
            // its same-unit row.
            unitFactors.Add(1);
            unitFactors.Add(1.0 / DensityHelper.BarToPa);
            unitFactors.Add(1.0 / DensityHelper.BarToPa * DensityHelper.AtmToPa);
            unitFactors.Add(1.0 / DensityHelper.BarToPa * DensityHelper.BarToMmHg);

            unitFactors.Add(1);
            unitFactors.Add(DensityHelper.BarToPa);
            unitFactors.Add(DensityHelper.AtmToPa);
            unitFactors.Add(DensityHelper.BarToMmHg);

            unitFactors.Add(1);
            unitFactors.Add(1.0 / DensityHelper.AtmToPa);
            unitFactors.Add(DensityHelper.PaToAtm / DensityHelper.BarToPa);
            unitFactors.Add(1.0 / DensityHelper.BarToPa * DensityHelper.BarToMmHg);

            unitFactors.Add(1);
            unitFactors.Add(DensityHelper.PaToMmHg);
            unitFactors.Add(DensityHelper.PaToMmHg * DensityHelper.AtmToPa);
            unitFactors.Add(DensityHelper.PaToMmHg / DensityHelper.BarToPa);


            // Each string needs at least one comma. Without one, f1[1] or f2[1] is out of range
            // and an IndexOutOfRangeException is thrown before any lookup. Text after a second
            // comma is ignored.
            String[] f1 = targetUnit.Split(','); //目标单位拆分
            String f1_0 = f1[0];
            String f1_1 = f1[1];

            String[] f2 = sourceUnit.Split(','); //原始单位拆分
            String f2_0 = f2[0];
            String f2_1 = f2[1];

            // There is no break, so when several rows match, the last one wins. Example: target
            // "bar,Pa" and source "atm,Pa" match rows 7 and 22 on the first parts, so fromFactor
            // ends as factor 22, DensityHelper.AtmToPa. The second parts match row 16, so toFactor
            // is 1.
            for (int i = 0; i < unitPairs.Count; i++)
            {
                KeyValuePair<String, String> kv = unitPairs[i];

                // Key is compared with the target part and Value with the source part, using
                // case-sensitive string equality, so "PSI" matches nothing.
                if (kv.Key == f1_0
                    && kv.Value == f2_0
                    )
                {
                    fromFactor = unitFactors[i];
                }


                // The second test is independent of the first, so a single row can supply both
                // factors.
                kv = unitPairs[i];

                if (kv.Key == f1_1
                    && kv.Value == f2_1)
                {
                    toFactor = unitFactors[i];
                }
            }
            //万一实在查不到转化的量纲
            if (fromFactor * toFactor == 0)
            {
                // Both factors start at 0, so a zero product means a part matched no row or
                // matched a zero factor.
                throw new TokenFormatException("[内部函数][GetExactValueInCurrentUnit]在换算表中找不到换算量纲");
            }
        }


        /// <summary>
        /// 目标单位值转化为标准值
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public double ScaleByToFactor(double value)
        {
            // With toFactor 1, from the ("Pa","Pa") row, the value comes back unchanged.
            return value * toFactor;
        }

        /// <summary>
        /// 用目标单位换算量纲的幂次换算结果
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public double ScaleByToFactorPower(double value)
        {
            // The exponent is read from ConstantTable entry 432 on every call; this class does not
            // fix its value.
            return value * Math.Pow(toFactor, ConstantTable.GetDouble(432));
        }
        /// <summary>
        /// 用目标单位换算量纲的另一幂次换算结果
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public double ScaleByToFactorPowerAlt(double value)
        {
            // This works like ScaleByToFactorPower, but the exponent comes from ConstantTable
            // entry 440.
            return value * Math.Pow(toFactor, ConstantTable.GetDouble(440));
        }

        /// <summary>
        /// 标准值转为目标单位值
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public double DivideByToFactor(double value)
        {
            // This undoes ScaleByToFactor. The constructor's zero check ensures toFactor is never
            // 0 here.
            return value / toFactor;
        }

        /// <summary>
        /// 将原始单位值转化为标准值
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public double ScaleByBothFactors(double value)
        {
            // Applies both stored factors at once. For the "bar,Pa"/"atm,Pa" example, this gives
            // value times AtmToPa.
            return value * toFactor * fromFactor;
        }

        /// <summary>
        /// 原始单位值转化为当前单位值
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public double ScaleByFromFactor(double value)
        {
            // Uses only the factor picked by the first parts of the two unit strings.
            return value * fromFactor;
        }

        /// <summary>
        /// 原始单位值转化为目标单位值
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public double ScaleByFromFactorOverToPower(double value)
        {
            // The value is multiplied by fromFactor, then divided by toFactor raised to the
            // exponent in ConstantTable entry 448.
            return value * fromFactor / Math.Pow(toFactor, ConstantTable.GetDouble(448));
        }
    }
}
