/*
 * Bundles what a receiver needs to start: comm-channel settings, receiver-specific settings, the
 * SynchronizationContext of the constructing thread, and a log. The long constructor takes these
 * directly. The short one derives the receiver settings and the default device type from a
 * ReceiverType through the two static helpers, then chains to the long one. Construction must run
 * on a thread that has a current SynchronizationContext, such as a Windows Forms UI thread, or it
 * throws. Equality compares the channel settings by value and the other three members by
 * reference.
 */
using System;
using System.Threading;
using Dradatia.Interfaces.Mbus.Com;
using Dradatia.Logging;
using Dradatia.MBusParser.Engine.Receiver;

namespace Dradatia.MBusParser.Engine.Receiver
{
    public class CommChannelReceiverParameters : IEquatable<CommChannelReceiverParameters>
    {
        public CommChannelParameters CommChannelParameters { get; private set; }
        public IReceiverParameters ReceiverParameters { get; }
        public SynchronizationContext SynchronizationContext { get; private set; }
        public ILog Log { get; private set; }

        /// <summary>
        /// Both M-Bus receiver types get MbusReceiverParameters in primary addressing with address
        /// 0xFE. Every other type, including values with no case here, gets plain
        /// ReceiverParameters.
        /// </summary>
        public static IReceiverParameters CreateReceiverParameters(ReceiverType type)
        {
            switch (type)
            {
                case ReceiverType.MbusSerialReceiver:
                    return new MbusReceiverParameters(type, 0xFE);
                case ReceiverType.MBusNetworkReceiver:
                    return new MbusReceiverParameters(type, 0xFE);

                    case ReceiverType.HydrometerReceiver:
                    case ReceiverType.RacReceiver:
                    case ReceiverType.EngelmannReceiver:
                    case ReceiverType.AmberReceiver:
                    case ReceiverType.RacReceiverUsb:
                    default:
                    return new ReceiverParameters(type);
            }
        }

        /// <summary>
        /// Types without their own case, such as AmberReceiver or EngelmannReceiver, fall to
        /// SimpleSerialCommDev, the same device the serial M-Bus receiver uses.
        /// </summary>
        public static enuCommDeviceType GetDefaultCommDeviceType(ReceiverType myType)
        {
            switch (myType)
            {
                case ReceiverType.MBusNetworkReceiver: return enuCommDeviceType.SerialOverTcpIp;
                case ReceiverType.MbusSerialReceiver: return enuCommDeviceType.SimpleSerialCommDev;
                case ReceiverType.HydrometerReceiver: return enuCommDeviceType.SerialEventDriven;
                case ReceiverType.RacReceiver: return enuCommDeviceType.SerialEventDrivenRac;
                case ReceiverType.RacReceiverUsb: return enuCommDeviceType.Serial;
                default: return enuCommDeviceType.SimpleSerialCommDev;
            }
        }

        public CommChannelReceiverParameters(ReceiverType receiverType, string channel, ILog log, bool enableCommLogging) : this(CreateReceiverParameters(receiverType), new CommChannelParameters(channel, GetDefaultCommDeviceType(receiverType), enableCommLogging), log)
        {
        }

        public CommChannelReceiverParameters(IReceiverParameters receiverParameters,
                                    CommChannelParameters commChannelParameters, ILog log)
        {
            CommChannelParameters = commChannelParameters;
            ReceiverParameters = receiverParameters;
            // The context comes from the calling thread. The same arguments used on two different
            // threads can therefore produce instances that compare unequal.
            SynchronizationContext = SynchronizationContext.Current;
            if (SynchronizationContext == null) throw new ArgumentNullException(nameof(SynchronizationContext));
            Log = log;
        }

        public static bool operator ==(CommChannelReceiverParameters left, CommChannelReceiverParameters right)
        {
            if (left is null)
            {
                return right is null;
            }

            // Equals handles case of null on right side.
            return left.Equals(right);
        }

        public static bool operator !=(CommChannelReceiverParameters left, CommChannelReceiverParameters right)
        {
            return !(left == right);
        }

        /// <summary>
        /// The null test goes through operator !=, whose null-left branch answers directly, so a
        /// null argument returns false without recursing. ReceiverParameters,
        /// SynchronizationContext and Log must be the very same instances. Only
        /// CommChannelParameters uses its own Equals, and on this side it must be non-null.
        /// </summary>
        public bool Equals(CommChannelReceiverParameters other)
        {
            if (other != null)
            {
            return CommChannelParameters.Equals(other.CommChannelParameters) &&
                    ReferenceEquals(ReceiverParameters, other.ReceiverParameters) &&
                    ReferenceEquals(SynchronizationContext, other.SynchronizationContext) &&
                    ReferenceEquals(Log, other.Log);
            }

            return false;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as CommChannelReceiverParameters);
        }

        public override int GetHashCode()
        {
            int hashcode = 17;
            if (CommChannelParameters != null)
            {
                hashcode = hashcode * 31 + CommChannelParameters.GetHashCode();
            }
            // ReceiverParameters is hashed without a null check, so hashing needs it set. The
            // other members are skipped when null.
            hashcode = hashcode * 31 + ReceiverParameters.GetHashCode();
            if (SynchronizationContext != null)
            {
                hashcode = hashcode * 31 + SynchronizationContext.GetHashCode();
            }
            if (Log != null)
            {
                hashcode = hashcode * 31 + Log.GetHashCode();
            }
            return hashcode;
        }
    }
}
