using System.Collections.Generic;

namespace Dradatia.MBusParser.Engine
{
    /// <summary>
    /// key is the device address
    /// </summary>
    public class LoraDeviceTable : Dictionary<string, LoraDevice>
    {
        /// <summary>
        /// Keys the entry by DeviceAddr, so a second device with the same address throws
        /// ArgumentException.
        /// </summary>
        public void Add(LoraDevice loraDevice) => Add(loraDevice.DeviceAddr, loraDevice);
    }
}
