/*
 * Lists the supported receiver kinds with explicit numeric values, so stored numbers stay valid if
 * members are reordered. Each member's LocalisableDescription attribute names a resource key in
 * Language for its display text, and the enum carries a DescriptionEnumConverter type converter.
 */
using System.ComponentModel;

namespace Dradatia.MBusParser.Engine.Receiver
{
    [TypeConverter(typeof(DescriptionEnumConverter))]
    public enum ReceiverType
    {
        [LocalisableDescription("ReceiverTypeHydrometer", LocalisationResourceType = typeof(Language))]
        HydrometerReceiver = 0,
        [LocalisableDescription("ReceiverTypeRac", LocalisationResourceType = typeof(Language))]
        RacReceiver = 1,
        [LocalisableDescription("ReceiverTypeEngelmann", LocalisationResourceType = typeof(Language))]
        EngelmannReceiver = 2,
        [LocalisableDescription("ReceiverTypeAmber", LocalisationResourceType = typeof(Language))]
        AmberReceiver = 3,
        [LocalisableDescription("ReceiverTypeRacUsb", LocalisationResourceType = typeof(Language))]
        RacReceiverUsb = 4,
        [LocalisableDescription("ReceiverTypeMbusSerial", LocalisationResourceType = typeof(Language))]
        MbusSerialReceiver = 5,
        [LocalisableDescription("ReceiverTypeMbusNetwork", LocalisationResourceType = typeof(Language))]
        MBusNetworkReceiver = 6
    }
}
