/*
 * Decodes little-endian two's-complement integers of up to eight bytes by sign-extending them to
 * eight bytes and reading the result with BitConverter.ToInt64.
 */
using System;
using System.Collections.Generic;

namespace Dradatia.MBusParser.Engine
{
    [Serializable]
    public class MbusTypeB_Int : MbusType<Int64>, IMbusTypeNumeric
    {
        public MbusTypeB_Int(byte[] bytData)
        {
            ValueAsDecimal = -1;
            Bytes = bytData;
            byte[] bytSource = (byte[])bytData.Clone();
            // Longer input sets DecodeError and leaves Value 0, ValueAsString empty and
            // ValueAsDecimal -1.
            if (bytSource.Length > 8)                 //max 64 bits
            {
                Error = MbusTypeError.DecodeError; // cannot decode, error
            }
            else
            {
                List<byte> exBytes = new List<byte>(8);
                // The sign comes from the top bit of the last byte, which is the most significant
                // one.
                bool hasSign = (bytSource[bytSource.Length - 1] & 0x80) > 0; //first bit is negative/positive
                exBytes.AddRange(bytSource);
                byte fillByte = hasSign ? (byte)0xFF : (byte)0x00;
                // Fills the missing high bytes, e.g. {0xFE} gains seven 0xFF bytes and reads as
                // -2, while {0x7F} gains zeros and reads as 127.
                for (int i = 0; i < 8 - bytSource.Length; i++)
                {
                    exBytes.Add(fillByte);
                }
                Int64 tmp = BitConverter.ToInt64(exBytes.ToArray(), 0);
                if (hasSign && tmp == 0)
                {
                    Error = MbusTypeError.InvalidError; // You would say it is a valid argument but negative zero?
                }
                else
                {
                    Error = MbusTypeError.NoError;
                }
                this.Value = tmp;
                ValueAsString = tmp.ToString();
                ValueAsDecimal = (decimal)tmp;
            }
        }
        public decimal
            ValueAsDecimal { get; protected set; }
    }
}
