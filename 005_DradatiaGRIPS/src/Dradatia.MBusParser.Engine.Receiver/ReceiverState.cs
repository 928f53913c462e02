/*
 * Stages of the receiver polling state machine, from disconnected through requesting and waiting.
 */
namespace Dradatia.MBusParser.Engine.Receiver {
    public enum ReceiverState
    {
        Disconnected,
        Connecting,
        ConnectedRequesting,
        ConnectedWaiting,
        Disconnecting
    }
}
