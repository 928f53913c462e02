/*
 * Byte-sized status flags: NoError is 0, eight members each take one bit from 1 to 128, and
 * AbnormalConditionAlarm is 3. Each member has a localised text key and uses
 * DescriptionEnumConverter.
 */
using System;
using System.ComponentModel;

namespace Dradatia.MBusParser.Engine
{
    [Flags]
    [TypeConverter(typeof(DescriptionEnumConverter))]
    public enum MbusStatuses : byte
    {
        /// <summary>
        /// Because NoError is 0, status.HasFlag(NoError) is true for every value, so test for it
        /// with status == NoError.
        /// </summary>
        [LocalisableDescription("MbusStatusesNoError", LocalisationResourceType = typeof(Language))]
        NoError = 0,

        [LocalisableDescription("MbusStatusesApplicationBusy", LocalisationResourceType = typeof(Language))]
        ApplicationBusy = 1,

        [LocalisableDescription("MbusStatusesAnyApplicationError", LocalisationResourceType = typeof(Language))]
        AnyApplicationError = 2,

        /// <summary>
        /// 3 = ApplicationBusy | AnyApplicationError. A status with both low bits set equals
        /// AbnormalConditionAlarm, and HasFlag(AbnormalConditionAlarm) needs both bits, not just
        /// one.
        /// </summary>
        [LocalisableDescription("MbusStatusesAbnormalConditionAlarm", LocalisationResourceType = typeof(Language))]
        AbnormalConditionAlarm = 3,

        [LocalisableDescription("MbusStatusesPowerLow", LocalisationResourceType = typeof(Language))]
        PowerLow = 4,

        [LocalisableDescription("MbusStatusesPermanentError", LocalisationResourceType = typeof(Language))]
        PermanentError = 8,

        [LocalisableDescription("MbusStatusesTemporaryError", LocalisationResourceType = typeof(Language))]
        TemporaryError = 16,

        [LocalisableDescription("MbusStatusesSpecificToManufacturer1", LocalisationResourceType = typeof(Language))]
        SpecificToManufacturer1 = 32,

        [LocalisableDescription("MbusStatusesSpecificToManufacturer2", LocalisationResourceType = typeof(Language))]
        SpecificToManufacturer2 = 64,

        /// <summary>
        /// 128 is the top bit of the byte, so all named bits together give 0xFF.
        /// </summary>
        [LocalisableDescription("MbusStatusesSpecificToManufacturer3", LocalisationResourceType = typeof(Language))]
        SpecificToManufacturer3 = 128,
    }
}
