using System;
using System.Collections.Generic;
using System.Linq;
using Dradatia.MBusParser.Engine.Extensions.String;

namespace Dradatia.MBusParser.Engine
{
    /// <summary>
    /// A field of bitCount bits from bit bitShift on in a value (byte, ushort, ...), read as a <typeparamref name="TEnum"/>.
    /// </summary>
    public class BitMask<TValue, TEnum>
        where TValue : struct
        where TEnum : struct
    {
        /// <summary>
        /// This is the byte width of TValue. ToUInt64 reads only this many bytes and ToBytes keeps
        /// only this many, so value and mask arrays have equal length.
        /// </summary>
        private static readonly int _Size = System.Runtime.InteropServices.Marshal.SizeOf(typeof(TValue));

        private readonly ulong _Mask;

        public string Name { get; }

        public string Id { get; }

        /// <summary>
        /// The number of the lowest bit of the field.
        /// </summary>
        public int Offset { get; }

        public BitMask(int bitShift, int bitCount, string name = "", string id = "")
        {
            Offset = bitShift;
            // For example, bitShift 4 and bitCount 2 give ((1 << 2) - 1) << 4 = 0x30.
            _Mask = ((1UL << bitCount) - 1) << bitShift;
            Name = name;
            Id = id;
        }

        public TEnum GetValue(TValue value) => FromBits(Convert.ToUInt64(value));

        /// <summary>
        /// Reads the field from the value in little endian bytes.
        /// </summary>
        public TEnum GetValue(IEnumerable<byte> bytes) => FromBits(ToUInt64(bytes));

        /// <summary>
        /// The bit picture, e.g. "...1 1111 .... ....".
        /// </summary>
        public string ToString(TValue value) => Picture(Convert.ToUInt64(value));

        public string ToString(IEnumerable<byte> bytes) => Picture(ToUInt64(bytes));

        /// <summary>
        /// The bit picture, the name and the value of the field.
        /// </summary>
        public string ToStringExtended(IEnumerable<byte> bytes) => Name.ToStringBitDescription(ToBytes(ToUInt64(bytes)), ToBytes(_Mask));

        // ToStringBitDescription starts with the picture: a character per bit, a space after each 4 bits
        private string Picture(ulong value) => Name.ToStringBitDescription(ToBytes(value), ToBytes(_Mask)).Substring(0, _Size * 10 - 1);

        private TEnum FromBits(ulong value)
        {
            // For example, value 0xB5 with mask 0x30 gives 0x30 >> 4 = 3.
            ulong field = (value & _Mask) >> Offset;
            // Enum.ToObject also accepts numbers with no named member, so every field value
            // converts.
            return typeof(TEnum).IsEnum ? (TEnum)Enum.ToObject(typeof(TEnum), field) : (TEnum)Convert.ChangeType(field, typeof(TEnum));
        }

        /// <summary>
        /// Byte i goes to bits 8*i (little endian). Bytes beyond _Size are ignored, missing bytes
        /// count as zero, and an empty sequence gives 0.
        /// </summary>
        private static ulong ToUInt64(IEnumerable<byte> bytes) => bytes.Take(_Size).Select((b, i) => (ulong)b << (8 * i)).Aggregate(0UL, (a, b) => a | b);

        private static byte[] ToBytes(ulong value) => BitConverter.GetBytes(value).Take(_Size).ToArray();
    }
}
