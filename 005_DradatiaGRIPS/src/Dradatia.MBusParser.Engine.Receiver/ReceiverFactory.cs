/*
 * Builds the receiver class that matches the configured receiver type.
 */
using System;

namespace Dradatia.MBusParser.Engine.Receiver
{
    public class ReceiverFactory
    {
        /// <summary>
        /// Two pairs of types share a class: two variants of one receiver kind, and the serial and
        /// network M-Bus types. Any other value throws ApplicationException naming the type.
        /// </summary>
        public static IReceiver CreateReceiver(CommChannelReceiverParameters myParameters, Parser myParser)
        {
            switch (myParameters.ReceiverParameters.ReceiverType)
            {
                case ReceiverType.HydrometerReceiver:
                    return new ReceiverHydrometer( myParser, myParameters);
                case ReceiverType.RacReceiver:
                    return new ReceiverRac(myParser, myParameters);
                case ReceiverType.EngelmannReceiver:
                    return new ReceiverEngelmann(myParser, myParameters);
                case ReceiverType.AmberReceiver:
                    return new ReceiverAmber(myParser, myParameters);
                case ReceiverType.RacReceiverUsb:
                    return new ReceiverRac(myParser, myParameters);
                case ReceiverType.MbusSerialReceiver:
                case ReceiverType.MBusNetworkReceiver:
                    return new ReceiverMBus(myParser, myParameters);
                default:
                    throw new ApplicationException(string.Format("The receiver type '{0}' is not implemented", myParameters.ReceiverParameters.ReceiverType.ToString()));
            }
        }

    }
}
