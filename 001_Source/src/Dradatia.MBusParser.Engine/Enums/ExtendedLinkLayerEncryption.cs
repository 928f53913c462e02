/*
 * Byte-backed encryption-mode codes, each with a localised text key and DescriptionEnumConverter.
 * Only 0x00 and 0x01 name an actual mode; 0x02 to 0x07 are named as reserved.
 */
using System.ComponentModel;

namespace Dradatia.MBusParser.Engine
{
    /// <summary>
    /// Defines the valid encryption modes for Extended Link Layer Control Field Enc4,6,7 bits
    /// </summary>
    [TypeConverter(typeof(DescriptionEnumConverter))]
    internal enum ExtendedLinkLayerEncryption : byte
    {
        /// <summary>
        /// NoEncryption is 0, so a default or zero-filled value reads as no encryption.
        /// </summary>
        [LocalisableDescription("ELLEncryptionNoEncryption", LocalisationResourceType = typeof(Language))]
        NoEncryption = 0x00,

        [LocalisableDescription("ELLEncryptionAES128CounterMode", LocalisationResourceType = typeof(Language))]
        AES128CounterMode = 0x01,

        /// <summary>
        /// Each reserved name ends in its own value; for example, Reserved_0x5 is 5. All eight
        /// values fit in three bits, so a byte above 0x07 cast to this type has no name.
        /// </summary>
        [LocalisableDescription("ELLEncryptionReserved_0x2", LocalisationResourceType = typeof(Language))]
        Reserved_0x2 = 0x02,

        [LocalisableDescription("ELLEncryptionReserved_0x3", LocalisationResourceType = typeof(Language))]
        Reserved_0x3 = 0x03,

        [LocalisableDescription("ELLEncryptionReserved_0x4", LocalisationResourceType = typeof(Language))]
        Reserved_0x4 = 0x04,

        [LocalisableDescription("ELLEncryptionReserved_0x5", LocalisationResourceType = typeof(Language))]
        Reserved_0x5 = 0x05,

        [LocalisableDescription("ELLEncryptionReserved_0x6", LocalisationResourceType = typeof(Language))]
        Reserved_0x6 = 0x06,

        [LocalisableDescription("ELLEncryptionReserved_0x7", LocalisationResourceType = typeof(Language))]
        Reserved_0x7 = 0x07,
    }
}
