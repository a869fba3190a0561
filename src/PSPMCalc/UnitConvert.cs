/*
 * Builds, once per instance, two scale factors for converting values between two combined
 * force-and-length unit strings, then applies them to quantities of different dimensions. The
 * constructor fills two parallel lists (32 unit pairs and 32 factors read from NumericConstants in
 * matching order). It splits each unit string into a force part and a length part and looks up the
 * factor whose pair matches each part. If either lookup fails or yields zero, construction throws,
 * so every instance that exists holds two nonzero factors. The conversion methods only read those
 * factors and raise them to the power each quantity carries in force and length.
 */
using System;
using System.Collections.Generic;
using App.Licensing;
namespace PSPMCalc
{
    /// <summary>
    /// Change unit method，現時刻只能支援長度單位和力的單位
    /// </summary>
    public class UnitConvert
    {
        #region fields
        /// <summary>
        /// Trimmed copies of the constructor arguments; only the constructor reads them.
        /// </summary>
        string fromUnit;
        string toUnit;
        double toUnitForceMDFactor; //轉換後的單位和轉換前的單位的比值，主要針對力單位，即：(力的比值,距離的比值)
        double toUnitLengthMDFactor;//轉換後的單位和轉換前的單位的比值，主要針對長度單位，即：(力的比值,距離的比值)
        /// <summary>
        /// Entry i here pairs with entry i of factorList, so adding or removing a pair without the
        /// matching factor shifts every later factor onto the wrong pair.
        /// </summary>
        List<KeyValuePair<string, string>> unitArray;
        List<double> factorList;
        #endregion
        #region 初始化
        //KeyValuePair表示Key和Value
        public UnitConvert(string _fromUnit, string _toUnit)
        {
            // Trim strips only leading and trailing whitespace, so spaces next to the separator
            // stay inside the parts and then match no unit name.
            this.fromUnit = _fromUnit.Trim();
            this.toUnit = _toUnit.Trim();
            unitArray = new List<KeyValuePair<string, string>>();//初始化 從後面的語句可以看出它是我們認為的二位數組,而它其實是兩個一維數組
            factorList = new List<double>();
            unitArray.Add(new KeyValuePair<string, string>("mm", "mm"));
            unitArray.Add(new KeyValuePair<string, string>("mm", "cm"));
            unitArray.Add(new KeyValuePair<string, string>("mm", "dm"));
            unitArray.Add(new KeyValuePair<string, string>("mm", "m"));
            unitArray.Add(new KeyValuePair<string, string>("dm", "dm"));
            unitArray.Add(new KeyValuePair<string, string>("dm", "cm"));
            unitArray.Add(new KeyValuePair<string, string>("dm", "mm"));
            unitArray.Add(new KeyValuePair<string, string>("dm", "m"));
            unitArray.Add(new KeyValuePair<string, string>("m", "m"));
            unitArray.Add(new KeyValuePair<string, string>("m", "cm"));
            unitArray.Add(new KeyValuePair<string, string>("m", "mm"));
            unitArray.Add(new KeyValuePair<string, string>("m", "dm"));
            unitArray.Add(new KeyValuePair<string, string>("cm", "cm"));
            unitArray.Add(new KeyValuePair<string, string>("cm", "mm"));
            unitArray.Add(new KeyValuePair<string, string>("cm", "dm"));
            unitArray.Add(new KeyValuePair<string, string>("cm", "m"));
            //初始化疊代過程中會用的常數array
            factorList.Add(NumericConstants.GetDouble(156));
            // The first sixteen factors line up, in order, with the sixteen length pairs added
            // above, and the second block of sixteen lines up with the force pairs.
            factorList.Add(NumericConstants.GetDouble(164));
            factorList.Add(NumericConstants.GetDouble(172));
            factorList.Add(NumericConstants.GetDouble(180));
            factorList.Add(NumericConstants.GetDouble(188));
            factorList.Add(NumericConstants.GetDouble(196));
            factorList.Add(NumericConstants.GetDouble(204));
            factorList.Add(NumericConstants.GetDouble(212));
            factorList.Add(NumericConstants.GetDouble(220));
            factorList.Add(NumericConstants.GetDouble(228));
            factorList.Add(NumericConstants.GetDouble(236));
            factorList.Add(NumericConstants.GetDouble(244));
            factorList.Add(NumericConstants.GetDouble(252));
            factorList.Add(NumericConstants.GetDouble(260));
            factorList.Add(NumericConstants.GetDouble(268));
            factorList.Add(NumericConstants.GetDouble(276));
            unitArray.Add(new KeyValuePair<string, string>("N", "N"));
            unitArray.Add(new KeyValuePair<string, string>("N", "kN"));
            unitArray.Add(new KeyValuePair<string, string>("N", "t"));
            unitArray.Add(new KeyValuePair<string, string>("N", "kg"));
            unitArray.Add(new KeyValuePair<string, string>("kN", "kN"));
            unitArray.Add(new KeyValuePair<string, string>("kN", "N"));
            unitArray.Add(new KeyValuePair<string, string>("kN", "t"));
            unitArray.Add(new KeyValuePair<string, string>("kN", "kg"));
            unitArray.Add(new KeyValuePair<string, string>("t", "t"));
            unitArray.Add(new KeyValuePair<string, string>("t", "kg"));
            unitArray.Add(new KeyValuePair<string, string>("t", "N"));
            unitArray.Add(new KeyValuePair<string, string>("t", "kN"));
            unitArray.Add(new KeyValuePair<string, string>("kg", "kg"));
            unitArray.Add(new KeyValuePair<string, string>("kg", "t"));
            unitArray.Add(new KeyValuePair<string, string>("kg", "N"));
            unitArray.Add(new KeyValuePair<string, string>("kg", "kN"));
            factorList.Add(NumericConstants.GetDouble(284));
            factorList.Add(NumericConstants.GetDouble(292));
            factorList.Add(NumericConstants.GetDouble(300));
            factorList.Add(NumericConstants.GetDouble(308));
            factorList.Add(NumericConstants.GetDouble(316));
            factorList.Add(NumericConstants.GetDouble(324));
            factorList.Add(NumericConstants.GetDouble(332));
            factorList.Add(NumericConstants.GetDouble(340));
            factorList.Add(NumericConstants.GetDouble(348));
            factorList.Add(NumericConstants.GetDouble(356));
            factorList.Add(NumericConstants.GetDouble(364));
            factorList.Add(NumericConstants.GetDouble(372));
            factorList.Add(NumericConstants.GetDouble(380));
            factorList.Add(NumericConstants.GetDouble(388));
            factorList.Add(NumericConstants.GetDouble(396));
            factorList.Add(NumericConstants.GetDouble(404));
            #region 得出toUnitMDFactor和toUnitForceMDFactor
            char[] fromSeparators = new char[1];
            fromSeparators[0] = (char)NumericConstants.GetInt32(420);
            // The string must contain the separator, because with none Split returns one element
            // and fromParts[1] throws IndexOutOfRangeException. Parts after the second are
            // ignored, the force part comes first and the length part second.
            string[] fromParts = this.fromUnit.Split(fromSeparators);
            string fromForceUnit = fromParts[0];
            string fromLengthUnit = fromParts[1];
            char[] toSeparators = new char[1];
            toSeparators[0] = (char)NumericConstants.GetInt32(440);
            // The target string is split on a separator read from its own constant, independently
            // of the source string's separator.
            string[] toParts = this.toUnit.Split(toSeparators);
            string toForceUnit = toParts[0];
            string toLengthUnit = toParts[1];
            // Zero means "not found", and the check after the loop relies on this.
            this.toUnitForceMDFactor = 0;
            this.toUnitLengthMDFactor = 0;
            // One pass over all 32 entries serves both lookups. Each pair appears once, so each
            // factor is assigned at most once.
            for(int i = 0; i < this.unitArray.Count; i++)//unitArray.Count==32
            {   //力的單位轉換循環
                KeyValuePair<string, string> aSetUnits = unitArray[i];
                // The comparison is exact and case-sensitive, so "KN" or "M" match nothing. A pair
                // is taken only when both its key and value match.
                if(aSetUnits.Key == fromForceUnit)
                {
                    aSetUnits = unitArray[i];
                    if(aSetUnits.Value == toForceUnit)
                    {
                        this.toUnitForceMDFactor = factorList[i];
                    }
                }
                //長度單位轉換循環
                KeyValuePair<string, string> _aSetUnits = unitArray[i];
                // The length lookup checks the same entry independently of the force lookup, so
                // one entry can set at most one of the two factors in a given pass.
                if(_aSetUnits.Key == fromLengthUnit)
                {
                    _aSetUnits = unitArray[i];
                    if(_aSetUnits.Value == toLengthUnit)
                    {
                        this.toUnitLengthMDFactor = factorList[i];
                    }
                }
            }
            #endregion
            //當fromUnit或者toUnit是一個未知的單位時，無法計算出乘積此項 這個法子再不能得出toUnitForceMDFactor和toUnitLengthMDFactor兩個比值時，錯誤 乘積則表示為0 不可以轉換
            if(toUnitForceMDFactor * toUnitLengthMDFactor == 0)
            {
                // A zero product means at least one lookup found no pair or its stored factor is
                // zero, so an unknown or mismatched unit stops construction here instead of
                // producing zero-scaled results later.
                throw new UnitConversionException("不可轉換");
            }
        }
        #endregion
        #region methods^_^
        // Length calss
        public double Length(double length)
        {
            // Length carries length to the first power, so it is scaled by the length factor once.
            return length * this.toUnitLengthMDFactor;
        }
        // Area class
        public double Area(double area)
        {
            // Area carries length squared: if the length factor were 10, an area of 3 would become
            // 3 × 10² = 300.
            return area * Math.Pow(toUnitLengthMDFactor, 2);
        }
        // Inertia class
        public double Inertia(double inertia)
        {
            // Second moment of area carries length to the fourth power: with a length factor of
            // 10, a value of 2 becomes 20000.
            return inertia * Math.Pow(toUnitLengthMDFactor, 4);
        }
        // Curvature class
        public double Curvature(double curvature)
        {
            // Curvature is per unit length, so it divides: with a length factor of 10, a curvature
            // of 5 becomes 0.5. The divisor cannot be zero because the constructor rejects a zero
            // factor.
            return curvature / toUnitLengthMDFactor;
        }
        // Moment class
        public double Moment(double moment)
        {
            // Moment is force times length, so both factors multiply: a force factor of 1000 and a
            // length factor of 10 turn 2 into 20000.
            return moment * toUnitLengthMDFactor * toUnitForceMDFactor;
        }
        // Force class
        public double Force(double force)
        {
            // Force carries no length, so only the force factor applies.
            return force * toUnitForceMDFactor;
        }
        // Stress class
        public double Stress(double stress)
        {
            // Stress is force per area, so it uses the force factor over the squared length
            // factor: 1000 / 10² turns 4 into 40.
            return stress * toUnitForceMDFactor / (Math.Pow(toUnitLengthMDFactor, 2));
        }
        #endregion
    }
}
