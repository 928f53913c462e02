using System;

namespace Dradatia.MBusParser.Engine.Receiver {
    /// <summary>
    /// Implementations are IDisposable, so whoever creates a receiver must dispose it when it is no
    /// longer needed.
    /// </summary>
    public interface IReceiver : ITelegramProvider, IDisposable
    {
        /// <summary>
        /// Handlers get both the old and the new state, so they can react to one specific
        /// transition.
        /// </summary>
        event EventHandler<ReceiverStateChangingEventArgs> ReceiverStateChanging;

        /// <summary>
        /// Contains parameters of receiver and channel required to work.
        /// </summary>
        CommChannelReceiverParameters Parameters { get; set; }

        /// <summary>
        /// Current state of the receiver.
        /// </summary>
        ReceiverState ReceiverState { get; }

        /// <summary>
        /// True if the receiver is enabled.
        /// </summary>
        bool Enabled { get; }

        /// <summary>
        /// Turns receiver off.
        /// </summary>
        void TurnOff();

        bool DisableReceiver();
        bool EnableReceiver();
        void ClearBuffer();

        /// <summary>
        /// Tests if receiver works (i.e. communication works).
        /// </summary>
        /// <returns>True if receiver okay.</returns>
        bool TestReceiver(int maxTime);

        void SaveCommLog(string strPath);
    }
}
