namespace Dradatia.MBusParser.Engine.Extensions.Array
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System;

    public static class ExtensionsArray
    {
        /// <summary>
        /// Determines occurance of element in array
        /// </summary>
        public static int GetOccurance<T>(this T[] array, T element)
        {
            // Returns the zero-based index of the first match, or -1 when the element is absent;
            // it does not count matches.
            return Array.IndexOf(array, element);
        }

        /// <summary>
        /// Determins occurance of element in array from a given start index.
        /// </summary>
        public static int GetOccurance<T>(this T[] array, T element, int startIndex)
        {
            return Array.IndexOf(array, element, startIndex);
        }

        /// <summary>
        /// Excerpts a subarray of the given byte array.
        /// Starting from the given index until the end of the array.
        /// </summary>
        /// <typeparam name="T">Type of data byte to excerpt.</typeparam>
        /// <param name="data">Original byte array to excerpt from.</param>
        /// <param name="index">Start index of excerpt.</param>
        /// <returns>Byte array</returns>
        public static T[] SubArray<T>(this T[] data, int index)
        {
            // An index equal to data.Length yields an empty array.
            return data.SubArray<T>(index, data.Length - index);
        }

        /// <summary>
        /// Excerpts a subarray of the given byte array.
        /// </summary>
        /// <typeparam name="T">Type of data byte to excerpt.</typeparam>
        /// <param name="data">Original byte array to excerpt from.</param>
        /// <param name="index">Start index of excerpt.</param>
        /// <param name="length">Length of new byte subarray.</param>
        /// <returns>Byte array</returns>
        public static T[] SubArray<T>(this T[] data, int index, int length)
        {
            T[] result = new T[length];
            // Throws when index plus length runs past the end of data, so callers must check
            // bounds.
            Array.Copy(data, index, result, 0, length);
            return result;
        }

        /// <summary>
        /// Masks last bit of the provided array.
        /// Sets flag to this byte to indicate there
        /// are no extension frames.
        /// </summary>
        /// <param name="array">Array of bytes.</param>
        /// <returns>Array of bytes with masked last byte.</returns>
        public static byte[] MaskLastExtensionBit(this byte[] array)
        {
            if (array.Length > 0)
            {
                // Clears bit 7 of the last byte in place, e.g. 0x8A becomes 0x0A; the caller's
                // array is changed and returned.
                array[array.Length - 1] = (byte)(array[array.Length - 1] & ~0x80);
            }
            return array;
        }

        public static string ToStringIso8859_1(this System.Collections.Generic.IEnumerable<byte> bytData)
        {
            byte[] resultArray = bytData.ToArray();
            // Bytes are decoded last to first, so { 0x41, 0x42 } gives "BA".
            Array.Reverse(resultArray);
            Encoding iso = Encoding.GetEncoding("iso-8859-1");
            return iso.GetString(resultArray);
        }

        public static string ToStringHex(this System.Collections.Generic.IEnumerable<byte> array, string delimiter = " ")
        {
            // BitConverter writes "0A-FF", so the dashes are swapped for the delimiter.
            var theString = BitConverter.ToString(array.ToArray());
            return (theString.Replace("-", delimiter));
        }
    }

    public static class ExtensionsMBusCommandUtils
    {
        /// <summary>
        /// Embeds bytes in M-Bus Variable length datagram
        /// </summary>
        /// <param name="userDataBytes">Bytes</param>
        /// <returns>M-Bus Datagram</returns>
        public static byte[] EmbedBytesInFT12VariableLength(this IEnumerable<byte> userDataBytes)
        {
            // overflow check
            int length = userDataBytes.Count();
            // The L field is a single byte and counts only the user data, so more than 255 bytes
            // cannot be encoded.
            if (length > 255) throw new Exception(string.Format("{0} is not a valid amount of bytes. M-bus Frames allow a maximum of 256 bytes.", length.ToString()));

            byte l = (byte)length;
            IEnumerable<byte> bytes = userDataBytes.MbusAppendChecksumAndEndbyte();
            // Frame layout is 0x68, L, L, 0x68, user data, checksum, 0x16.
            return new byte[] { 104, l, l, 104 }.Concat(bytes).ToArray();
        }

        /// <summary>
        /// Embeds bytes in M-Bus FT1.2 Fixed length datagram
        /// </summary>
        /// <param name="userDataBytes">Bytes</param>
        /// <returns>M-Bus Datagram</returns>
        public static IEnumerable<byte> EmbedBytesInFT12FixedLength(this IEnumerable<byte> userDataBytes)
        {
            // The checksum is appended before the start byte is prepended, so the start byte is
            // left out of the sum.
            return userDataBytes.MbusAppendChecksumAndEndbyte().MbusPrependStartByte();
        }

        public static IEnumerable<byte> MbusPrependStartByte(this IEnumerable<byte> bytes) => new byte[] { 16 }.Concat(bytes);
        public static IEnumerable<byte> MbusAppendChecksumAndEndbyte(this IEnumerable<byte> bytes) => bytes.Concat(new byte[] { bytes.MbusCalcCheckSum(), 22 }).ToArray();

        public static IEnumerable<byte> MbusAppendChecksumAndEndbyte(this byte[] bytes) => bytes.Concat(new byte[] { bytes.MbusCalcCheckSum(), 22 }).ToArray();

        /// <summary>
        /// Sum modulo 256, e.g. 0x08 + 0xFE gives 0x06; empty input throws because Aggregate needs
        /// at least one element.
        /// </summary>
        private static byte MbusCalcCheckSum(this IEnumerable<byte> bytes) => bytes.Aggregate((b1, b2) => (byte)(b1 + b2));
    }
}
