/*
 * Decodes little-endian unsigned integers of up to eight bytes by zero-padding them for
 * BitConverter.ToUInt64; longer input gives DecodeError with Value 0 and ValueAsDecimal -1.
 */
using System;
using System.Collections.Generic;

namespace Dradatia.MBusParser.Engine
{
    [Serializable]
    public class MbusTypeC_Uint : MbusType<UInt64>, IMbusTypeNumeric
    {
        public MbusTypeC_Uint(byte[] myBytes)
        {
            ValueAsDecimal = -1;
            Bytes = myBytes;
            if (myBytes.Length > 8)
            {
                Error = MbusTypeError.DecodeError; // cannot decode, error
            }
            else
            {
                List<byte> exBytes = new List<byte>(8);
                exBytes.AddRange(myBytes);
                // Adds one zero byte per missing high byte, e.g. {0x10, 0x27} becomes 0x2710 =
                // 10000.
                for (int i = 8 - myBytes.Length; i > 0; i--)
                {
                    exBytes.Add(0x00);
                }
                UInt64 tmp = BitConverter.ToUInt64(exBytes.ToArray(), 0);
                ValueAsString = tmp.ToString();
                Value = tmp;
                ValueAsDecimal = (decimal)tmp;
                Error = MbusTypeError.NoError;
            }
        }
        public decimal
            ValueAsDecimal { get; protected set; }
    }
}
