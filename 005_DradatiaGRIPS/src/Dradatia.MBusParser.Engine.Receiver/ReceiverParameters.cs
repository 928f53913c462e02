/*
 * Holds a receiver type that is set once in the constructor and cannot change afterwards.
 */
namespace Dradatia.MBusParser.Engine.Receiver
{
    public class ReceiverParameters : IReceiverParameters
    {
        public ReceiverType ReceiverType { get; }

        public ReceiverParameters(ReceiverType receiverType)
        {
            ReceiverType = receiverType;
        }
    }
}
