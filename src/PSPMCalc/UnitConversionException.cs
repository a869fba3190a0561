/*
 * An Exception that carries only the message it is given.
 */
using System;

namespace PSPMCalc
{
    public class UnitConversionException:Exception
    {
        public UnitConversionException(string message)
            : base(message)
        {
        }
    }
}
