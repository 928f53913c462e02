/*
 * Names the CI-field bytes a meter sends, stored as byte values so that MbusCiDissector.Ci can
 * cast a raw CI byte to this enum and show its name. A byte with no member here prints as its
 * decimal number instead of a name.
 */
namespace Dradatia.MBusParser.Engine
{
    /// <summary>
    /// CI-field values sent by a meter (EN 13757-3, EN 13757-4, EN 13757-7)
    /// </summary>
    public enum CiField : byte
    {
        /// <summary>
        /// 0x69 to 0x6B carry format frames, whose format length and signature FormatFrame reads
        /// before the record headers.
        /// </summary>
        ResponseFromDeviceNoHeaderFormatFrame = 0x69,
        ResponseFromDeviceShortHeaderFormatFrame = 0x6A,
        ResponseFromDeviceLongHeaderFormatFrame = 0x6B,
        TimeSyncToDeviceLongHeader6C = 0x6C,
        TimeSyncToDeviceLongHeader6D = 0x6D,
        ApplicationErrorFromDeviceShort = 0x6E,
        ApplicationErrorFromDeviceLong = 0x6F,
        ErrorFromDeviceNoHeader = 0x70,
        AlarmFromDeviceNoHeader = 0x71,
        ResponseFromDeviceLongHeader = 0x72,
        /// <summary>
        /// The compact frame values 0x73, 0x79 and 0x7B go with CompactFrame, which rebuilds a full
        /// frame from a known format frame signature.
        /// </summary>
        ResponseFromDeviceLongHeaderCompactFrame = 0x73,
        AlarmFromDeviceShortHeader = 0x74,
        AlarmFromDeviceLongHeader = 0x75,
        Reserved76 = 0x76,
        Reserved77 = 0x77,
        ResponseFromDeviceNoHeader = 0x78,
        ResponseFromDeviceNoHeaderCompactFrame = 0x79,
        ResponseFromDeviceShortHeader = 0x7A,
        ResponseFromDeviceShortHeaderCompactFrame = 0x7B,
        ResponseFromDeviceDlmsCosemLongHeader = 0x7C,
        ResponseFromDeviceDlmsCosemShortHeader = 0x7D,
        ResponseFromDeviceObisDescriptorLong = 0x7E,
        ResponseFromDeviceObisDescriptorShort = 0x7F,
        ExtendedLinkLayerI = 0x8C,
        ExtendedLinkLayerII = 0x8D,
        ExtendedLinkLayerIII = 0x8E,
        ExtendedLinkLayerIV = 0x8F,
        AuthenticationFragmentationLayer = 0x90
    }
}
