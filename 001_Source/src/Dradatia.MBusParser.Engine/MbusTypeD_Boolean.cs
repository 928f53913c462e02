/*
 * Expands the bytes into a bit string and a matching bool array, starting at the most significant
 * bit of the last byte.
 */
using System;
using System.Linq;
using System.Text;

namespace Dradatia.MBusParser.Engine
{
    [Serializable]
    public class MbusTypeD_Boolean : MbusType<bool[]>
    {
        public MbusTypeD_Boolean(byte[] myBytes)
        {
            Bytes = myBytes;
            StringBuilder strBin = new StringBuilder();
            for (int i = myBytes.Length - 1; i >= 0; i--)
            {
                // Each byte gives exactly eight digits, e.g. {0x01, 0x80} gives
                // "1000000000000001", so Value[0] is bit 7 of the last byte.
                strBin.Append(Convert.ToString(myBytes[i], 2).PadLeft(8, '0'));
            }
            ValueAsString = strBin.ToString();
            Value = ValueAsString.ToCharArray().Select(x => (x == '1')).ToArray();
            Error = MbusTypeError.NoError;
        }
    }
}
