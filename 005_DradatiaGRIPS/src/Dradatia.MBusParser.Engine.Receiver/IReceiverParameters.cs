/*
 * Lets receiver parameter objects report which kind of receiver they configure.
 */
namespace Dradatia.MBusParser.Engine.Receiver {
    public interface IReceiverParameters
    {
        ReceiverType ReceiverType { get; }
    }
}
