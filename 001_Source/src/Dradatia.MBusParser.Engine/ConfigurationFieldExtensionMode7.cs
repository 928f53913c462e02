using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Dradatia.MBusParser.Engine
{
    /// <summary>
    /// Description CI Fields: EN 13757-3:2018 Table 7
    /// </summary>
    internal static class ConfigurationFieldExtensionMode7
    {
        /// <summary>
        /// The id becomes the child node id suffix, e.g. parent "N" gives "N.0".
        /// </summary>
        private static SingleBitMask<byte> Reserved7Mask { get; } = new SingleBitMask<byte>(7, "Reserved", "0");
        private static SingleBitMask<byte> ReservedForVersionMask { get; } = new SingleBitMask<byte>(6, "Reserved for Version", "V");
        /// <summary>
        /// Bits 4 and 5, mask 0x30. All four values 0 to 3 are named in KdfSelectionEnum.
        /// </summary>
        private static BitMask<byte, KdfSelectionEnum> KdfSelectionMask { get; } = new BitMask<byte, KdfSelectionEnum>(4, 2, "KDF-Selection", "D");
        /// <summary>
        /// Bits 0 to 3, mask 0x0F. Every value 0 to 15 has a member in KeyIdEnum.
        /// </summary>
        private static BitMask<byte, KeyIdEnum> KeyIdMask { get; } = new BitMask<byte, KeyIdEnum>(0, 4, "Key-ID", "K");

        /// <summary>
        /// Expects exactly one byte in RawDataRelevant. Any other count sets an error text and adds
        /// no children.
        /// </summary>
        public static void Dissect(Node parentNode)
        {
            if (parentNode.RawDataRelevant.Count != 1)
            {
                parentNode.Interpreted = $"ERROR Configuration Field Extension Byte has non-expected length: {parentNode.RawDataRelevant.Count} bytes instead of 1 byte";
                return;
            }

            // Children are added from bit 7 down to bit 0, the same order the bit pictures print.
            parentNode.AddChild(CreateNodeFromBitmask(parentNode, Reserved7Mask));
            parentNode.AddChild(CreateNodeFromBitmask(parentNode, ReservedForVersionMask));
            parentNode.AddChild(CreateNodeFromBitmask(parentNode, KdfSelectionMask));
            parentNode.AddChild(CreateNodeFromBitmask(parentNode, KeyIdMask));
        }

        private static Node CreateNodeFromBitmask<TValue, TEnum>(Node parentNode, BitMask<TValue, TEnum> mask)
            where TValue : struct
            where TEnum : struct
        {
            // The text is built only when the lambda runs. The last argument is larger for lower
            // bits: 2147483647 for Key-ID at offset 0, 2147483640 for bit 7.
            return new LazyNode(
                parentNode,
                parentNode.NodeId + "." + mask.Id,
                mask.Name,
                0,
                1,
                mask.Name,
                (List<Byte> bytes) =>
                {
                    // For byte 0x25 with the Key-ID mask this gives ".... 0101  Key-ID: 0x05 (5)".
                    // With the KDF mask it gives "..10 ....  KDF-Selection: 0x02 (2)".
                    return mask.ToStringExtended(bytes) ?? "";
                },
                int.MaxValue - mask.Offset); 
        }

        /// <summary>
        /// KDF-Selection bits
        /// </summary>
        [TypeConverter(typeof(DescriptionEnumConverter))]
        public enum KdfSelectionEnum : byte
        {
            /// <summary>
            /// 0b00 = Persistent Key
            /// </summary>
            [Description("Persistent Key")]
            PersistentKey = 0,
            /// <summary>
            /// 0b01 = Key Derivation Function A
            /// </summary>
            [Description("Key Derivation Function A")]
            KeyDerivationFunctionA = 1,
            /// <summary>
            /// 0b10 = Key Derivation Function B [Reserved]
            /// </summary>
            [Description("Key Derivation Function B")]
            KeyDerivationFunctionBReserved = 2,
            /// <summary>
            /// 0b11 = Key Derivation Function C [Reserved]
            /// </summary>
            [Description("Key Derivation Function C")]
            KeyDerivationFunctionCReserved = 3
        }

        /// <summary>
        /// Key-ID bits.
        /// </summary>
        [TypeConverter(typeof(DescriptionEnumConverter))]
        public enum KeyIdEnum : byte
        {
            /// <summary>
            /// 0 = Master Key
            /// </summary>
            [Description("Master Key")]
            MasterKey = 0,
            /// <summary>
            /// 1 to 7 = Manufacturer Specific
            /// </summary>
            [Description("Manufacturer Specific 1")]
            ManufacturerSpecific1 = 1,
            /// <summary>
            /// Members 2 to 7 belong to the 1 to 7 range documented on ManufacturerSpecific1.
            /// </summary>
            [Description("Manufacturer Specific 2")]
            ManufacturerSpecific2 = 2,
            [Description("Manufacturer Specific 3")]
            ManufacturerSpecific3 = 3,
            [Description("Manufacturer Specific 4")]
            ManufacturerSpecific4 = 4,
            [Description("Manufacturer Specific 5")]
            ManufacturerSpecific5 = 5,
            [Description("Manufacturer Specific 6")]
            ManufacturerSpecific6 = 6,
            [Description("Manufacturer Specific 7")]
            ManufacturerSpecific7 = 7,
            /// <summary>
            /// 8 to 15 = Reserved for Harmonized AFL/TPL Keys
            /// </summary>
            [Description("Harmonised AFL/TPL Key 1")]
            ReservedForHarmonizeAflTplKeys1 = 8,
            /// <summary>
            /// Members 9 to 15 belong to the 8 to 15 range documented above. With 0 to 7 they cover
            /// every 4-bit value.
            /// </summary>
            [Description("Harmonised AFL/TPL Key 2")]
            ReservedForHarmonizeAflTplKeys2 = 9,
            [Description("Harmonised AFL/TPL Key 3")]
            ReservedForHarmonizeAflTplKeys3 = 10,
            [Description("Harmonised AFL/TPL Key 4")]
            ReservedForHarmonizeAflTplKeys4 = 11,
            [Description("Harmonised AFL/TPL Key 5")]
            ReservedForHarmonizeAflTplKeys5 = 12,
            [Description("Harmonised AFL/TPL Key 6")]
            ReservedForHarmonizeAflTplKeys6 = 13,
            [Description("Harmonised AFL/TPL Key 7")]
            ReservedForHarmonizeAflTplKeys7 = 14,
            [Description("Harmonised AFL/TPL Key 8")]
            ReservedForHarmonizeAflTplKeys8 = 15
        }
    }

	/// <summary>
	/// CRC-16 hash algorithm with the M-Bus polynomial.
	/// </summary>
	public class Crc16 : System.Security.Cryptography.HashAlgorithm
	{
		/// <summary>
		/// MbusPolynomial
		/// </summary>
		public const UInt16 MBusPolynomial = 15717; //0x3D65L;

		/// <summary>
		/// MbusSeed
		/// </summary>
		public const UInt16 MbusSeed = 0x0000;

		/// <summary>
		/// Value of DefaultPolynomial
		/// </summary>
		public const UInt16 DefaultPolynomial = 15717; //0x3D65;

		/// <summary>
		/// Value of DefaultSeed
		/// </summary>
		public const UInt16 DefaultSeed = 0x0000;

		/// <summary>
		/// Hash
		/// </summary>
		private UInt16 hash;

		/// <summary>
		/// Seed
		/// </summary>
		private UInt16 seed;

		/// <summary>
		/// Table
		/// </summary>
		private UInt16[] table;

		/// <summary>
		/// Default Table
		/// </summary>
		private static UInt16[] defaultTable;

		/// <summary>
		/// Crc16 constructor
		/// </summary>
		public Crc16()
		{
			// For the default polynomial, InitializeTable returns the cached static table after
			// the first build.
			this.table = InitializeTable(DefaultPolynomial);
			this.seed = DefaultSeed;
			this.Initialize();
		}

		/// <summary>
		/// Crc16 constructor
		/// </summary>
		/// <param name="polynomial">polynomial</param>
		/// <param name="seed">seed</param>
		public Crc16(ushort polynomial, ushort seed)
		{
			this.table = InitializeTable(polynomial);
			this.seed = seed;
			this.Initialize();
		}

		/// <summary>
		/// Initialize
		/// </summary>
		public override void Initialize()
		{
			// Resets the running hash to the seed. HashCore chains from this value, so data may
			// arrive in several chunks.
			this.hash = this.seed;
		}

		/// <summary>
		/// HashCore
		/// </summary>
		/// <param name="buffer">buffer</param>
		/// <param name="start">start</param>
		/// <param name="length">length</param>
		protected override void HashCore(byte[] buffer, int start, int length)
		{
			this.hash = CalculateHash(this.table, this.hash, buffer, start, length);
		}

		/// <summary>
		/// HashFinal
		/// </summary>
		/// <returns>Hash value</returns>
		protected override byte[] HashFinal()
		{
			// The high byte comes first, e.g. 0x1234 gives { 0x12, 0x34 }.
			var hashBuffer = this.UInt16ToBigEndianBytes(this.hash);
			this.HashValue = hashBuffer;
			return hashBuffer;
		}

		/// <summary>
		///  Gets HashSize
		/// </summary>
		public override int HashSize
		{
			// HashSize is in bits: 16 bits matches the 2 bytes that HashFinal returns.
			get { return 16; }
		}

        /// <summary>
        /// Compute CRC
        /// </summary>
        /// <param name="buffer">Buffer</param>
        /// <returns>Hash value</returns>
        public static ushort Compute(IList<byte> buffer)
        {
            // Returns the raw register with no final XOR. FormatFrame and FullFrame apply ~
            // themselves.
            return CalculateHash(InitializeTable(DefaultPolynomial), 0, buffer, 0, buffer.Count);
        }

		/// <summary>
		/// Compute CRC
		/// </summary>
		/// <param name="seed">Seed</param>
		/// <param name="buffer">Buffer</param>
		/// <returns>Hash value</returns>
		public static ushort Compute(UInt16 seed, IList<byte> buffer)
		{
			return CalculateHash(InitializeTable(DefaultPolynomial), seed, buffer, 0, buffer.Count);
		}

        /// <summary>
        /// Compute CRC
        /// </summary>
        /// <param name="polynomial">Polynomial</param>
        /// <param name="seed">Seed</param>
        /// <param name="buffer">Buffer</param>
        /// <returns>Hash value</returns>
        public static ushort Compute(UInt16 polynomial, UInt16 seed, IList<byte> buffer)
        {
            return CalculateHash(InitializeTable(polynomial), seed, buffer, 0, buffer.Count);
        }

		/// <summary>
		/// InitializeTable
		/// </summary>
		/// <param name="polynomial">Polynomial</param>
		/// <returns>Table</returns>
		private static UInt16[] InitializeTable(ushort polynomial)
		{
			// Only the default polynomial is cached. Any other polynomial rebuilds its table on
			// every call.
			if (polynomial == DefaultPolynomial && defaultTable != null)
				return defaultTable;

			var createTable = new UInt16[256];
			for (int i = 0; i < 256; i++)
			{
				// The table is MSB-first (not reflected). For example, i = 1 reaches 0x8000 after
				// seven shifts, and the eighth step gives 0x0000 ^ 0x3D65, so table[1] = 0x3D65.
				var entry = (UInt16)(i << 8);
				for (int j = 0; j < 8; j++)
					if ((entry & 0x8000) != 0)
						entry = (UInt16)((entry << 1) ^ polynomial);
					else
						entry = (UInt16)(entry << 1);
				createTable[i] = entry;
			}

			if (polynomial == DefaultPolynomial)
				defaultTable = createTable;

			return createTable;
		}

		/// <summary>
		/// CalculateHash
		/// </summary>
		/// <param name="table">table</param>
		/// <param name="seed">seed</param>
		/// <param name="buffer">buffer</param>
		/// <param name="start">start</param>
		/// <param name="size">size</param>
		/// <returns>hash value</returns>
		private static UInt16 CalculateHash(UInt16[] table, UInt16 seed, IList<byte> buffer, int start, int size)
		{
			// An empty range returns the seed unchanged.
			var hash = seed;
			for (int i = start; i < start + size; i++)
			{
				// The table index is the data byte XOR the high byte of the hash. The shifted hash
				// is cut to 16 bits.
				hash = (UInt16)((hash << 8) ^ table[buffer[i] ^ (hash >> 8 & 0xff)]);
			}
			return hash;
		}

		/// <summary>
		/// UInt16ToBigEndianBytes
		/// </summary>
		/// <param name="x">Unsigned integer</param>
		/// <returns>Bytes</returns>
		private byte[] UInt16ToBigEndianBytes(UInt16 x)
		{
			return new[] 
			{
				(byte)((x >> 8) & 0xff),
				(byte)(x & 0xff)
			};
		}
	}
}
