/*
 * Splits an 8-byte secondary address into a BCD identification, a three-letter manufacturer code,
 * a version byte and a device type byte, then joins them into one string.
 */
using Dradatia.MBusParser.Engine.Extensions.Array;
using System;

namespace Dradatia.MBusParser.Engine
{
    /// <summary>
    /// Coded Secondary Address 
    /// </summary>
    [Serializable]
    public class MbusType_CompleteSecondaryAddress : MbusType<string>
    {
        /// <summary>
        /// Serial Number
        /// </summary>
        public MbusTypeA_Bcd Identification { get; protected set; }
        /// <summary>
        /// 3-Letter manufacturer code in ISO 646 encoded in EN 1434-3 2 Bytes
        /// </summary>
        public MbusType_Iso646_Text Manufacturer { get; protected set; }
        /// <summary>
        /// Device Type
        /// </summary>
        public Devicetype Devicetype { get; protected set; }
        /// <summary>
        /// Version
        /// </summary>
        public byte Version { get; protected set; }
        public MbusType_CompleteSecondaryAddress(byte[] myBytes)
        {
            Bytes = myBytes;
            // Any other length sets DecodeError and leaves Identification and Manufacturer null.
            if (myBytes.Length != 8)
            {
                Error = MbusTypeError.DecodeError;
            }
            else
            {
                Identification = new MbusTypeA_Bcd(myBytes.SubArray(0, 4));
                Manufacturer = new MbusType_Iso646_Text(myBytes.SubArray(4, 2));
                Version = myBytes[6];
                Devicetype = (Devicetype)myBytes[7];
                // Identification prints without leading zeroes and version and device type as two
                // hex digits each, e.g. 12345678, "ABC", 0x01 and 0x07 give "12345678ABC0107".
                ValueAsString = string.Format("{0}{1}{2:X2}{3:X2}", Identification, Manufacturer, Version, (byte)Devicetype);
                Value = ValueAsString;
                Error = MbusTypeError.NoError;
            }
        }
    }
}
