using System;

namespace Dradatia.MBusParser.Engine
{
    /// <summary>
    /// Identifies a meter by device type, manufacturer, version and address. Two ids of the same meter are equal.
    /// </summary>
    [Serializable]
    public class MeterId
    {
        public Devicetype DeviceType { get; }

        public string Manufacturer { get; }

        public byte Version { get; }

        public string IdString { get; }

        public MeterId(Devicetype deviceType, string manufacturer, byte version, string meterAddress)
        {
            DeviceType = deviceType;
            Manufacturer = manufacturer;
            Version = version;
            IdString = $"{manufacturer} {meterAddress} {version:X2} {deviceType}";
        }

        public override bool Equals(object obj)
        {
            return obj is MeterId other && IdString == other.IdString;
        }

        public override int GetHashCode()
        {
            return IdString.GetHashCode();
        }

        public override string ToString()
        {
            return IdString;
        }
    }
}
