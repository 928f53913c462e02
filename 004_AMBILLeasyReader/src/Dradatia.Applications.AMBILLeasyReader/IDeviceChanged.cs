/*
 * Lets a type announce through DeviceChanged that its device changed.
 */
namespace Dradatia.Applications.AMBILLeasyReader {
    using System;

    public interface IDeviceChangedObserver {
        event EventHandler DeviceChanged;
    }
}
