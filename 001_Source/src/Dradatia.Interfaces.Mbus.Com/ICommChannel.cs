using System;

namespace Dradatia.Interfaces.Mbus.Com
{
    /// <summary>
    /// A byte channel to a device. Incoming bytes are collected and one DataReceived is raised per burst,
    /// from the channel's reader thread: when no byte came for MaxTimeToWaitForNewCharacterBeforeSendingDataReceivedEvent ms,
    /// or when the burst has lasted MaxTimeToWaitBeforeSendingDataReceivedEvent ms.
    /// </summary>
    public interface ICommChannel : IDisposable
    {
        event EventHandler<DataEventArgs> DataReceived;
        event EventHandler<DataEventArgs> DataSent;

        bool IsOpen { get; }
        int BaudRate { get; set; }
        enuParity Parity { get; set; }
        bool LoggingEnabled { get; set; }

        /// <summary>
        /// Restart the burst timers when a message is written.
        /// </summary>
        bool AutoResetSendTimers { get; set; }
        int MaxTimeToWaitForNewCharacterBeforeSendingDataReceivedEvent { get; set; }
        int MaxTimeToWaitBeforeSendingDataReceivedEvent { get; set; }

        void Open();
        void Close();

        /// <summary>
        /// Returns and clears the bytes received so far.
        /// </summary>
        byte[] ReadExistingAsBytes();

        void Write(iMessage myMessage);

        /// <summary>
        /// Writes the time-stamped TX/RX log kept while LoggingEnabled is on.
        /// </summary>
        void SaveCommLog(string strPath);
    }
}
