/*
 * Decodes packed BCD bytes, stored least significant byte first, into a signed 64-bit value. The
 * constructor does the parsing; decode returns its result unchanged, while
 * decodepreserveLeadingZeroes reformats the text to two digits per byte.
 */
using System;
using System.Text;

namespace Dradatia.MBusParser.Engine
{
    [Serializable]
    public class MbusTypeA_Bcd : MbusType<Int64>, IMbusTypeNumeric
    {
        public decimal
            ValueAsDecimal { get; protected set; }

        /// <summary>
        /// decodes and preserves the Leading Zeroes
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static MbusTypeA_Bcd decodepreserveLeadingZeroes(byte[] bytes)
        {
            MbusTypeA_Bcd decodedType = new MbusTypeA_Bcd(bytes);
            // The pattern has one '0' per nibble, so four bytes holding 1234 give "00001234".
            decodedType.ValueAsString = decodedType.ValueAsDecimal.ToString(new string('0', bytes.Length * 2));
            return decodedType;
        }

        /// <summary>
        /// decodes but removed the leading zeroes
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static MbusTypeA_Bcd decode(byte[] bytes) => new MbusTypeA_Bcd(bytes);

        public MbusTypeA_Bcd(byte[] myBytes)
        {
            ValueAsDecimal = -1;
            Bytes = myBytes;
            Int64 val;
            StringBuilder strB = new StringBuilder();
            // Bytes are read last to first, e.g. {0x34, 0x12} gives "1234".
            for (int i = myBytes.Length - 1; i >= 0; i--)
            {
                strB.Append(String.Format("{0:X2}", myBytes[i]));
            }
            if (strB.Length > 0)
                if (strB[0] == 'F') strB[0] = '-';
            ValueAsString = strB.ToString();
            // Any other non-decimal nibble, or an empty array, fails the parse: Error becomes
            // InvalidError, Value stays 0, ValueAsDecimal stays -1 and ValueAsString keeps the hex
            // text.
            if (!Int64.TryParse(ValueAsString, out val))
            {
                Error = MbusTypeError.InvalidError;
            }
            else
            {
                // Reformatting the parsed number drops leading zeroes, so "0012" becomes "12".
                ValueAsString = val.ToString();
                ValueAsDecimal = (decimal)val;
                this.Value = val;
                Error = MbusTypeError.NoError;
            }
        }
    }
}
