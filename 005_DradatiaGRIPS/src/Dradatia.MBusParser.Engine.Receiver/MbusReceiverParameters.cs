/*
 * Holds immutable M-Bus addressing settings for a receiver: a receiver type plus either a primary
 * address or a secondary address with manufacturer, version and generation. Each constructor picks
 * the addressing mode, and fields it does not set keep their initializer values. A primary-mode
 * instance therefore always carries the all-ones secondary defaults. Equality and hashing cover
 * every field, including those the chosen mode does not use.
 */
using System;
using System.Collections.Generic;

namespace Dradatia.MBusParser.Engine.Receiver
{
    public class MbusReceiverParameters : IReceiverParameters, IEquatable<MbusReceiverParameters>
    {
        public ReceiverType ReceiverType { get; }
        #region [Adressing]

        #region [Class-wide enumeration declarations]
        public enum AdressingType
        {
            Primary,
            Secondary
        };
        #endregion

        #endregion

        #region [Adressing]

        public AdressingType Adressing { get; } = AdressingType.Primary;

        #endregion

        #region [PrimaryAddress]

        public byte PrimaryAddress { get; } = 0xFE;

        #endregion

        #region [SecondaryAdress]

        public uint SecondaryAddress { get; } = 0xFFFFFFFF;

        #endregion

        #region [Manufacturer]

        public UInt16 Manufacturer { get; } = 0xFFFF;

        #endregion

        #region [Version]

        public byte Version { get; } = 0xFF;
        #endregion

        #region [Generation]

        public byte Generation { get; } = 0xFF;
        #endregion

        #region [Construktor]
        /// <summary>
        /// Sets only the type. Addressing stays Primary with PrimaryAddress 0xFE, so this instance
        /// equals one built by the primary constructor with 0xFE and the same type.
        /// </summary>
        public MbusReceiverParameters(ReceiverType receiverType)
        {
            ReceiverType = receiverType;
        }

        public MbusReceiverParameters(ReceiverType receiverType, byte primaryAddress)
        {
            ReceiverType = receiverType;
            Adressing = AdressingType.Primary;
            PrimaryAddress = primaryAddress;
        }

        /// <summary>
        /// Switches to secondary addressing. PrimaryAddress keeps its 0xFE default and still takes
        /// part in equality, though this mode does not use it.
        /// </summary>
        public MbusReceiverParameters(ReceiverType receiverType, uint secondaryAddress, ushort manufacturer = 0xFFFF, byte version = 0xFF, byte generation = 0xFF)
        {
            ReceiverType = receiverType;
            Adressing = AdressingType.Secondary;
            SecondaryAddress = secondaryAddress;
            Manufacturer = manufacturer;
            Version = version;
            Generation = generation;
        }
        #endregion

        public override bool Equals(object obj)
        {
            return Equals(obj as MbusReceiverParameters);
        }

        /// <summary>
        /// All seven values must match. Two secondary-mode instances that differ only in Version,
        /// say 0x01 against the default 0xFF, are unequal.
        /// </summary>
        public bool Equals(MbusReceiverParameters other)
        {
            return other != null &&
                   Adressing == other.Adressing &&
                   PrimaryAddress == other.PrimaryAddress &&
                   SecondaryAddress == other.SecondaryAddress &&
                   Manufacturer == other.Manufacturer &&
                   Version == other.Version &&
                   Generation == other.Generation &&
                   ReceiverType == other.ReceiverType;
        }

        public override int GetHashCode()
        {
            // Combines the fields in the same order Equals checks them. The multiplications
            // overflow and wrap in the default unchecked context, which is expected for a hash.
            var hashCode = -2079730890;
            hashCode = hashCode * -1521134295 + Adressing.GetHashCode();
            hashCode = hashCode * -1521134295 + PrimaryAddress.GetHashCode();
            hashCode = hashCode * -1521134295 + SecondaryAddress.GetHashCode();
            hashCode = hashCode * -1521134295 + Manufacturer.GetHashCode();
            hashCode = hashCode * -1521134295 + Version.GetHashCode();
            hashCode = hashCode * -1521134295 + Generation.GetHashCode();
            hashCode = hashCode * -1521134295 + ReceiverType.GetHashCode();
            return hashCode;
        }

        public static bool operator ==(MbusReceiverParameters parameters1, MbusReceiverParameters parameters2)
        {
            // EqualityComparer.Default deals with null on either side before calling the typed
            // Equals. So null == null is true, and the null test inside Equals does not recurse.
            return EqualityComparer<MbusReceiverParameters>.Default.Equals(parameters1, parameters2);
        }

        public static bool operator !=(MbusReceiverParameters parameters1, MbusReceiverParameters parameters2)
        {
            return !(parameters1 == parameters2);
        }
    }
}
