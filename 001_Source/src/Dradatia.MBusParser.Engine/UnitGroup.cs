/*
 * Sixteen implicitly numbered groups, from NoGroup = 0 to Frequency = 15, so a default value is
 * NoGroup.
 */
namespace Dradatia.MBusParser.Engine
{
    public enum UnitGroup
    {
        NoGroup,

        Energy,

        Volume,

        Mass,

        Duration,

        Power,

        VolumeFlow,

        MassFlow,

        Temperature,

        Pressure,

        Datetime,

        Voltage,

        Current,

        Currency,

        Humidity,

        Frequency
    }

}
