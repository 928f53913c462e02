/*
 * Bit flags for M-Bus data types: fourteen single-bit members from 1 (bit 0) to 8192 (bit 13),
 * plus three named combinations of them. Each member has a localised text key and uses
 * DescriptionEnumConverter. No member equals 0, so default(MbusDataTypes) prints as "0" and
 * matches no name.
 */
using System;
using System.ComponentModel;

namespace Dradatia.MBusParser.Engine
{
    /// <summary>
    /// Unknown is 16383, which is 2^14 - 1, so every defined bit is set. (x &amp; Unknown) != 0
    /// holds for any nonzero x, but x.HasFlag(Unknown) holds only when all fourteen bits are set.
    /// </summary>
    [Flags]
    [TypeConverter(typeof(DescriptionEnumConverter))]
    public enum MbusDataTypes
    {
        /// <summary>
        /// Unknown type
        /// 0x3FFF = (TypeA_IntegerBCD + TypeB_BinaryInteger + TypeC_UnsignedInteger + 
        /// TypeD_Boolean + TypeE_Obsolete + TypeF_CompoundCP32DateTime + TypeG_CompoundCP16Date + 
        /// TypeH_FloatingPoint + TypeI_YearDownToSecond + TypeJ_TimeOfDay + 
        /// TypeK_DaylightSaving + TypeL_ListeningWindowManagement + TypeM_StringVariableLength)
        /// all type combined
        /// </summary>
        [LocalisableDescription("MbusDataTypesUnknown", LocalisationResourceType = typeof(Language))]
        Unknown = 16383,

        /// <summary>
        /// Datetime types
        /// 0x360 = (TypeI_YearDownToSecond + TypeJ_TimeOfDay + TypeF_CompoundCP32DateTime + TypeG_CompoundCP16Date)
        /// Includes all datetime values
        /// </summary>
        [LocalisableDescription("MbusDataTypesDatetimeTypes", LocalisationResourceType = typeof(Language))]
        DatetimeTypes = 864,

        /// <summary>
        /// VIF = 0xFC, 0x7C entries
        /// CompleteSecondaryAddress + TypeA_IntegerBCD
        /// </summary>
        [LocalisableDescription("MbusDataTypesEnhancedIdentification", LocalisationResourceType = typeof(Language))]
        EnhancedIdentificationTypes = 8193,

        /// <summary>
        /// Bit 0 is also part of EnhancedIdentificationTypes (8193 = 8192 + 1), so TypeA masked
        /// with that combination is nonzero.
        /// </summary>
        [LocalisableDescription("MbusDataTypesTypeA_IntegerBCD", LocalisationResourceType = typeof(Language))]
        TypeA_IntegerBCD = 1,

        [LocalisableDescription("MbusDataTypesTypeB_BinaryInteger", LocalisationResourceType = typeof(Language))]
        TypeB_BinaryInteger = 2,

        [LocalisableDescription("MbusDataTypesTypeC_UnsignedInteger", LocalisationResourceType = typeof(Language))]
        TypeC_UnsignedInteger = 4,

        [LocalisableDescription("MbusDataTypesTypeD_Boolean", LocalisationResourceType = typeof(Language))]
        TypeD_Boolean = 8,

        [LocalisableDescription("MbusDataTypesTypeE_Obsolete", LocalisationResourceType = typeof(Language))]
        TypeE_Obsolete = 16,

        /// <summary>
        /// Bits 5, 6, 8 and 9 (32 + 64 + 256 + 512 = 864) make up DatetimeTypes. Test membership
        /// with (x &amp; DatetimeTypes) != 0, because x == DatetimeTypes holds only when all four
        /// bits are set.
        /// </summary>
        [LocalisableDescription("MbusDataTypesTypeF_CompoundCP32_DateTime", LocalisationResourceType = typeof(Language))]
        TypeF_CompoundCP32_DateTime = 32,

        [LocalisableDescription("MbusDataTypesTypeG_CompoundCP16_Date", LocalisationResourceType = typeof(Language))]
        TypeG_CompoundCP16_Date = 64,

        [LocalisableDescription("MbusDataTypesTypeH_FloatingPoint", LocalisationResourceType = typeof(Language))]
        TypeH_FloatingPoint = 128,

        [LocalisableDescription("MbusDataTypesTypeI_YearDownToSecond", LocalisationResourceType = typeof(Language))]
        TypeI_YearDownToSecond = 256,

        [LocalisableDescription("MbusDataTypesTypeJ_TimeOfDay", LocalisationResourceType = typeof(Language))]
        TypeJ_TimeOfDay = 512,

        /// <summary>
        /// TypeK (1024) and TypeL (2048) are outside DatetimeTypes, so the datetime mask gives 0
        /// for them.
        /// </summary>
        [LocalisableDescription("MbusDataTypesTypeK_DaylightSaving", LocalisationResourceType = typeof(Language))]
        TypeK_DaylightSaving = 1024,

        [LocalisableDescription("MbusDataTypesTypeL_ListeningWindowManagement", LocalisationResourceType = typeof(Language))]
        TypeL_ListeningWindowManagement = 2048,

        /// <summary>
        /// Bit 12. The last member, CompleteSecondaryAddress at 8192, is bit 13, the top bit inside
        /// Unknown.
        /// </summary>
        [LocalisableDescription("MbusDataTypesLVAR_ISO8859_1_Text", LocalisationResourceType = typeof(Language))]
        LVAR_ISO8859_1_Text = 4096,

        /// <summary>
        /// Secondary Addressing
        /// </summary>
        [LocalisableDescription("MbusDataTypesCompleteSecondaryAddress", LocalisationResourceType = typeof(Language))]
        CompleteSecondaryAddress = 8192
    }
}
