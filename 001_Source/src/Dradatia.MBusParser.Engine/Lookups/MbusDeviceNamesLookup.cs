
/*
 * Binds the key type string to the value type MbusDeviceName.
 */
namespace Dradatia.MBusParser.Engine
{
    class MbusDeviceNamesLookup : MultiLookup<string, MbusDeviceName>
    {
        public MbusDeviceNamesLookup()
        {
        }
    }
}
