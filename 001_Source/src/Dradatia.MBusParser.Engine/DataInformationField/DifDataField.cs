/*
 * Names the sixteen data-field codes 0x00 to 0x0F, plus Invalid at -1, each tied to a localised
 * text key through LocalisableDescription. The TypeConverter attribute makes
 * DescriptionEnumConverter the converter for this enum, so conversions that go through
 * TypeDescriptor use it instead of the default enum converter.
 */
using System.ComponentModel;

namespace Dradatia.MBusParser.Engine
{
    [TypeConverter(typeof(DescriptionEnumConverter))]
    public enum DifDataField
    {
        /// <summary>
        /// -1 lies outside 0x00 to 0x0F, so no decoded 4-bit code equals Invalid. Casting an
        /// out-of-range int such as 0x10 gives an unnamed value, not Invalid.
        /// </summary>
        [LocalisableDescription("DIFDataFieldInvalid", LocalisationResourceType = typeof(Language))]
        Invalid = -1,

        [LocalisableDescription("DIFDataFieldNoData", LocalisationResourceType = typeof(Language))]
        NoData = 0x00,

        [LocalisableDescription("DIFDataFieldIntegerBinary8Bit", LocalisationResourceType = typeof(Language))]
        IntegerBinary8Bit = 0x01,

        [LocalisableDescription("DIFDataFieldIntegerBinary16Bit", LocalisationResourceType = typeof(Language))]
        IntegerBinary16Bit = 0x02,

        [LocalisableDescription("DIFDataFieldIntegerBinary24Bit", LocalisationResourceType = typeof(Language))]
        IntegerBinary24Bit = 0x03,

        [LocalisableDescription("DIFDataFieldIntegerBinary32Bit", LocalisationResourceType = typeof(Language))]
        IntegerBinary32Bit = 0x04,

        [LocalisableDescription("DIFDataFieldReal32Bit", LocalisationResourceType = typeof(Language))]
        Real32Bit = 0x05,

        [LocalisableDescription("DIFDataFieldIntegerBinary48Bit", LocalisationResourceType = typeof(Language))]
        IntegerBinary48Bit = 0x06,

        [LocalisableDescription("DIFDataFieldIntegerBinary64Bit", LocalisationResourceType = typeof(Language))]
        IntegerBinary64Bit = 0x07,

        /// <summary>
        /// SelectionForReadout at 0x08 separates 0x00 to 0x07 from the BCD codes. So value &lt;=
        /// 0x07 covers exactly NoData, the binary integer sizes and Real32Bit.
        /// </summary>
        [LocalisableDescription("DIFDataFieldSelectionForReadout", LocalisationResourceType = typeof(Language))]
        SelectionForReadout = 0x08,

        [LocalisableDescription("DIFDataFieldBCD2Digit", LocalisationResourceType = typeof(Language))]
        BCD2Digit = 0x09,

        [LocalisableDescription("DIFDataFieldBCD4Digit", LocalisationResourceType = typeof(Language))]
        BCD4Digit = 0x0A,

        [LocalisableDescription("DIFDataFieldBCD6Digit", LocalisationResourceType = typeof(Language))]
        BCD6Digit = 0x0B,

        [LocalisableDescription("DIFDataFieldBCD8Digit", LocalisationResourceType = typeof(Language))]
        BCD8Digit = 0x0C,

        /// <summary>
        /// VariableLength at 0x0D breaks the BCD run, so the BCD codes are 0x09 to 0x0C and 0x0E,
        /// not one contiguous range.
        /// </summary>
        [LocalisableDescription("DIFDataFieldVariableLength", LocalisationResourceType = typeof(Language))]
        VariableLength = 0x0D,

        [LocalisableDescription("DIFDataFieldBCD12Digit", LocalisationResourceType = typeof(Language))]
        BCD12Digit = 0x0E,

        /// <summary>
        /// 0x0F is the highest code, the one with all four low bits set.
        /// </summary>
        [LocalisableDescription("DIFDataFieldSpecialFunctions", LocalisationResourceType = typeof(Language))]
        SpecialFunctions = 0x0F,
    }
}
