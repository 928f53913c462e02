using System;

namespace Dradatia.Interfaces.Mbus.Com
{
    /// <summary>
    /// Names the channel (port name, or "host:port") a comm channel talks through.
    /// </summary>
    public abstract class CommChannelParametersBase
    {
        public string Channel { get; }

        protected CommChannelParametersBase(string myChannel)
        {
            Channel = myChannel;
        }
    }

    /// <summary>
    /// Channel, device kind and logging of a comm channel; equal when all three are.
    /// </summary>
    public class CommChannelParameters : CommChannelParametersBase, IEquatable<CommChannelParameters>
    {
        public enuCommDeviceType CommDevice { get; }

        public bool LoggingEnabled { get; }

        public CommChannelParameters(string myChannel, enuCommDeviceType myCommDevice, bool myEnableCommLogging) : base(myChannel)
        {
            CommDevice = myCommDevice;
            LoggingEnabled = myEnableCommLogging;
        }

        public bool Equals(CommChannelParameters other)
        {
            return other != null && Channel == other.Channel && CommDevice == other.CommDevice && LoggingEnabled == other.LoggingEnabled;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as CommChannelParameters);
        }

        public override int GetHashCode()
        {
            return ((Channel?.GetHashCode() ?? 0) * 31 + CommDevice.GetHashCode()) * 31 + LoggingEnabled.GetHashCode();
        }
    }
}
