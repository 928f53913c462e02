using System;
using Dradatia.MBusParser.Engine.Extensions.Array;

namespace Dradatia.MBusParser.Engine
{
    /// <summary>
    /// Data that cannot be decoded, shown as hex
    /// </summary>
    [Serializable]
    public class MbusType_Undecoded : MbusType<byte[]>
    {
        /// <summary>
        /// Accepts any length, including empty. Value and Bytes refer to the same array given, and
        /// the text shows it as space-separated hex.
        /// </summary>
        public MbusType_Undecoded(byte[] myBytes)
        {
            Bytes = myBytes;
            Value = myBytes;
            ValueAsString = myBytes.ToStringHex(" ");
            Error = MbusTypeError.NoError;
        }
    }
}
