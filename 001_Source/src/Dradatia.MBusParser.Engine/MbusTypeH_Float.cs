/*
 * Reads the first four bytes as an IEEE 754 single with BitConverter in the platform's byte order
 * and shows it in the round-trip "R" format.
 */
using System;

namespace Dradatia.MBusParser.Engine
{
    [Serializable]
    public class MbusTypeH_Float : MbusType<float>, IMbusTypeNumeric
    {
        public MbusTypeH_Float(byte[] myBytes)
        {
            Bytes = myBytes;
            float floValue = BitConverter.ToSingle(myBytes, 0);
            Value = floValue;
            ValueAsString = floValue.ToString("R");
            Error = MbusTypeError.NoError;
        }
        public decimal
            ValueAsDecimal
        {
            get
            {
                // Throws when Invalid; the cast itself throws OverflowException for NaN,
                // infinities or values beyond the decimal range.
                if (Invalid)
                    throw new ApplicationException(string.Format("Cannot generate a decimal of an invalid mbus field. Error:{0}", Error));
                return (decimal)Value;
            }
        }
    }
}
