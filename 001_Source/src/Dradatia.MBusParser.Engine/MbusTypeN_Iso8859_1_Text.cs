/*
 * Decodes the bytes in reverse order as ISO-8859-1 text.
 */
using System;
using System.Text;

namespace Dradatia.MBusParser.Engine
{
    [Serializable]
    public class MbusType_Iso8859_1_Text : MbusType<string>
    {
        public MbusType_Iso8859_1_Text(byte[] myBytes)
        {
            Bytes = myBytes;
            // Reverses the caller's array in place, so Bytes, the same array, ends up reversed
            // too; {0x43, 0x42, 0x41} gives "ABC".
            Array.Reverse(myBytes);
            Encoding iso = Encoding.GetEncoding("iso-8859-1");
            ValueAsString = iso.GetString(myBytes);
            Value = ValueAsString;
            Error = MbusTypeError.NoError;
        }
    }
}
