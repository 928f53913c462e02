using System.ComponentModel;

namespace Dradatia.MBusParser.Engine
{
    /// <summary>
    /// Values are DIF bits 4 and 5. For example, DIF 0x14 gives (0x14 &gt;&gt; 4) &amp; 0x03 = 1,
    /// MaximumValue. The four members cover every two-bit pattern, so Invalid never results from a
    /// masked byte.
    /// </summary>
    [TypeConverter(typeof(DescriptionEnumConverter))]
    public enum DifFunctionField
    {
        /// <summary>
        /// Invalid type
        /// </summary>
        [LocalisableDescription("DIFFunctionInvalid", LocalisationResourceType = typeof(Language))]
        Invalid = -1,

        /// <summary>
        /// Instantaneous value
        /// </summary>
        [LocalisableDescription("DIFFunctionInstantaneousValue", LocalisationResourceType = typeof(Language))]
        InstantaneousValue = 0x00,

        /// <summary>
        /// Maximum value during current period
        /// </summary>
        [LocalisableDescription("DIFFunctionMaximumValue", LocalisationResourceType = typeof(Language))]
        MaximumValue = 0x01,

        /// <summary>
        /// Minimum value during current period
        /// </summary>
        [LocalisableDescription("DIFFunctionMinimumValue", LocalisationResourceType = typeof(Language))]
        MinimumValue = 0x02,

        /// <summary>
        /// Value during error state
        /// </summary>
        [LocalisableDescription("DIFFunctionValueDuringErrorState", LocalisationResourceType = typeof(Language))]
        ValueDuringErrorState = 0x03
    }
}
