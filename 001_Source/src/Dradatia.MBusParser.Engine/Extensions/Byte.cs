namespace Dradatia.MBusParser.Engine.Extensions.Byte
{
    using System;

    internal static class ExtensionsByte
    {
        /// <summary>
        /// Resolves a single byte to a <see cref="VifCode"/>.
        /// </summary>
        /// <param name="vif">byte to convert</param>
        public static VifCode ToVifCode(this byte vif)
        {
            return VifCodes.GetVifFromTable(vif);
        }

        public static byte MaskExtensionBit(this byte myByte)
        {
            // Keeps the low seven bits and drops the extension flag, e.g. 0xFD becomes 0x7D.
            return (byte)(myByte & ~0x80);
        }
    }
}
