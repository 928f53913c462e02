namespace Dradatia.MBusParser.Engine
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Converts the 7-bit ASCII text to/from a byte array using 5 bits per character.
    /// </summary>
    /// <see href="ISO/IEC 646, "Information technology — ISO 7-bit coded character set for information interchange"/>
    public static class Iso646Text
    {
        /// <summary>
        /// Compresses the input text by using 5 bits per character.
        /// </summary>
        /// <param name="myText">The 7-bit ASCII text to be compressed.</param>
        /// <returns>The bytes containing the compressed text.</returns>
        /// <seealso href="m-bus ISO646-Encoding explanation">See the source text for an explanation of the encoding (page 2)</seealso>
        public static byte[] ToBytes(string myText)
        {
            var availableBits = (byte)0;
            var nextByte = (byte)0;
            var remainingBits = (byte)0;

            List<byte> ByteList = new List<byte>();

            // Characters are packed in reverse order, so the last character lands in the low bits
            // of the first byte.
            foreach (char unpackedChar in myText.ToCharArray().Reverse())
            {
                // Only the low 5 bits are kept, so 'A' (0x41) becomes 1. The decoder ORs 0x40
                // back, so only 0x40–0x5F round-trip.
                var fiveBitUnpacked = (byte)(unpackedChar & 0x1f);

                nextByte |= (byte)(fiveBitUnpacked << availableBits);
                // These are the bits that overflow the current byte. For "AB", 'B' gives 0x02 and
                // then 'A' adds 0x20, giving 0x22.
                remainingBits = (byte)(fiveBitUnpacked >> (8 - availableBits));

                availableBits += 5;

                if (availableBits > 7)
                {
                    availableBits %= 8;
                    ByteList.Add(nextByte);
                    nextByte = remainingBits;
                    remainingBits = 0;
                }
            }

            // The pending byte is always appended, so empty text yields one zero byte.
            ByteList.Add(nextByte);

            return ByteList.ToArray();
        }

        /// <summary>
        /// Expands input text that was compressed by using 5 bits per character.
        /// </summary>
        /// <param name="myBytes">The bytes containing the compressed text.</param>
        /// <returns>The 7-bit ASCII text.</returns>
        /// <seealso href="m-bus ISO646-Encoding explanation">See the source text for an explanation of the encoding (page 2)</seealso>
        /// <remarks>The code is hard to read; hence marked obsolete.</remarks>
        [Obsolete("Use MbusType_Iso646_Text instead")]
        public static string ToString(byte[] myBytes)
        {
            var fiveBitUnPacked = new List<char>();

            var remainingBits = (byte)0;

            byte currentByte;
            // An empty array throws here.
            byte nextPendingByte = myBytes[0];
            for (int i = 1; i < myBytes.Length; i++)
            {
                currentByte = nextPendingByte;
                nextPendingByte = myBytes[i];
                while (remainingBits < 8)
                {
                    // Inserting at the front undoes the reversal done by ToBytes.
                    fiveBitUnPacked.Insert(0, (char)(0x40 | ((currentByte >> remainingBits) & 0x1f) | ((nextPendingByte << (8 - remainingBits)) & 0x1f)));
                    remainingBits += 5;
                }

                remainingBits %= 8;
            }

            currentByte = nextPendingByte;
            // The last byte yields a character only while at least 5 unread bits remain.
            while (remainingBits <= 3)
            {
                fiveBitUnPacked.Insert(0, (char)(0x40 | ((currentByte >> remainingBits) & 0x1f) | ((nextPendingByte << (8 - remainingBits)) & 0x1f)));
                remainingBits += 5;
            }

            return new string(fiveBitUnPacked.ToArray());
        }
    }
}
