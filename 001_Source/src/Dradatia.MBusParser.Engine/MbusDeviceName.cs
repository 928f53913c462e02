using System.Collections.Generic;

namespace Dradatia.MBusParser.Engine
{
    /// <summary>
    /// The model name of an M-Bus device of a manufacturer and version, for the listed device types (null: any device type).
    /// </summary>
    public class MbusDeviceName
    {
        public string Manufacturer { get; }

        public byte Version { get; }

        public string Name { get; }

        public string Variant { get; }

        public string Description { get; }

        public List<byte> DeviceTypes { get; }

        public MbusDeviceName(string manufacturer, byte version, string name, string variant, string description, List<byte> deviceTypes)
        {
            Manufacturer = manufacturer;
            Version = version;
            Name = name;
            Variant = variant;
            Description = description;
            // The list is stored as passed, not copied, so later edits to it change what
            // IsMatchingDevice accepts.
            DeviceTypes = deviceTypes;
        }

        /// <summary>
        /// A null list matches every device type. Otherwise the meter's device type is cast to byte
        /// before it is looked up.
        /// </summary>
        public bool IsMatchingDevice(MeterId meterId)
        {
            return DeviceTypes == null || DeviceTypes.Contains((byte)meterId.DeviceType);
        }
    }
}
