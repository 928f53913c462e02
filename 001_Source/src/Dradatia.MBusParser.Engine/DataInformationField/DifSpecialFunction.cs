/*
 * Internal codes for the special-function cases: eight values, 0x00 to 0x07, each bound to a
 * localised text key and converted through DescriptionEnumConverter. The enum has no [Flags], so
 * each value is one distinct code and not a combination of bits.
 */
using System.ComponentModel;

namespace Dradatia.MBusParser.Engine
{
    [TypeConverter(typeof(DescriptionEnumConverter))]
    internal enum DifSpecialFunction
    {
        [LocalisableDescription("DIFSpecialFunctionsManufacturerSpecificData", LocalisationResourceType = typeof(Language))]
        ManufacturerSpecificData = 0x00,

        [LocalisableDescription("DIFSpecialFunctionsManufacturerSpecificDataMoreRecordsFollowInNextDatagram", LocalisationResourceType = typeof(Language))]
        ManufacturerSpecificDataMoreRecordsFollowInNextDatagram = 0x01,

        [LocalisableDescription("DIFSpecialFunctionsIdleFiller", LocalisationResourceType = typeof(Language))]
        IdleFiller = 0x02,

        /// <summary>
        /// Reserved3F to Reserved6F hold 3 to 6, and the digit in each name matches its value.
        /// </summary>
        [LocalisableDescription("DIFSpecialFunctionsReserved3F", LocalisationResourceType = typeof(Language))]
        Reserved3F = 0x03,

        [LocalisableDescription("DIFSpecialFunctionsReserved4F", LocalisationResourceType = typeof(Language))]
        Reserved4F = 0x04,

        [LocalisableDescription("DIFSpecialFunctionsReserved5F", LocalisationResourceType = typeof(Language))]
        Reserved5F = 0x05,

        [LocalisableDescription("DIFSpecialFunctionsReserved6F", LocalisationResourceType = typeof(Language))]
        Reserved6F = 0x06,

        /// <summary>
        /// GlobalReadoutRequest is the last and largest value, 0x07.
        /// </summary>
        [LocalisableDescription("DIFSpecialFunctionsGlobalReadoutRequest", LocalisationResourceType = typeof(Language))]
        GlobalReadoutRequest = 0x07
    }
}
