/*
 * Runs a background reader loop over a device that subclasses reach through four port methods, and
 * cuts the incoming bytes into bursts. Open opens the port and then starts the reader, while Close
 * stops the loop, waits for it and then closes the port. Each received chunk goes both to a buffer
 * that ReadExistingAsBytes drains and to the open burst, which becomes one DataReceived once a
 * time limit passes. While logging is on, written messages and received bursts go into a bounded
 * in-memory log.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Dradatia.MBusParser.Engine.Extensions.Array;

namespace Dradatia.Interfaces.Mbus.Com
{
    /// <summary>
    /// Reads on its own thread, cuts the incoming bytes into bursts, raises the events and keeps the comm log.
    /// The device is reached through OpenPort, ReadPort, WritePort and ClosePort.
    /// </summary>
    public abstract class CommChannel : ICommChannel
    {
        /// <summary>
        /// The log keeps at most this many lines, and the oldest line is dropped once one more is
        /// added.
        /// </summary>
        private const int MaxLogLines = 10000;

        /// <summary>
        /// Holds every received byte until ReadExistingAsBytes takes it; it is locked on each
        /// access because callers read it from other threads.
        /// </summary>
        private readonly List<byte> _Received = new List<byte>();
        /// <summary>
        /// Only the reader thread uses the open burst, so it needs no lock.
        /// </summary>
        private readonly List<byte> _Burst = new List<byte>();
        private readonly Queue<string> _Log = new Queue<string>();
        private Thread _Reader;
        /// <summary>
        /// Volatile so that the reader loop sees Close clearing the flag.
        /// </summary>
        private volatile bool _Reading;
        private long _FirstByteTicks;
        private long _LastByteTicks;

        public event EventHandler<DataEventArgs> DataReceived;
        public event EventHandler<DataEventArgs> DataSent;

        public CommChannelParameters Parameters { get; }
        public abstract bool IsOpen { get; }
        public virtual int BaudRate { get; set; } = 9600;
        public virtual enuParity Parity { get; set; }
        public bool LoggingEnabled { get; set; }
        public bool AutoResetSendTimers { get; set; }
        public int MaxTimeToWaitForNewCharacterBeforeSendingDataReceivedEvent { get; set; } = 50;
        public int MaxTimeToWaitBeforeSendingDataReceivedEvent { get; set; } = 200;

        protected CommChannel(CommChannelParameters myParameters)
        {
            Parameters = myParameters;
            LoggingEnabled = myParameters.LoggingEnabled;
        }

        protected abstract void OpenPort();

        /// <summary>
        /// Reads what has come within myTimeout ms: 0 bytes if nothing came; throws if the device is gone.
        /// </summary>
        protected abstract int ReadPort(byte[] myBuffer, int myTimeout);

        protected abstract void WritePort(byte[] myData);

        protected abstract void ClosePort();

        public void Open()
        {
            if (IsOpen) return;
            OpenPort();
            // Set before the thread starts, so the loop does not exit at once.
            _Reading = true;
            _Reader = new Thread(Receive) { IsBackground = true, Name = "CommChannel " + Parameters.Channel };
            _Reader.Start();
        }

        public void Close()
        {
            _Reading = false;
            // Joining is skipped when Close runs on the reader thread itself, for example from a
            // DataReceived handler, because there it would wait forever.
            if (_Reader != null && _Reader != Thread.CurrentThread) _Reader.Join();
            _Reader = null;
            ClosePort();
        }

        public void Dispose()
        {
            Close();
        }

        public byte[] ReadExistingAsBytes()
        {
            lock (_Received)
            {
                var data = _Received.ToArray();
                _Received.Clear();
                return data;
            }
        }

        public void Write(iMessage myMessage)
        {
            var data = myMessage.ToBytes();
            WritePort(data);
            // While a burst is pending, resetting both tick counts makes the gap and length limits
            // count from this write.
            if (AutoResetSendTimers) _FirstByteTicks = _LastByteTicks = TickCounter.GetTicks();
            AddToLog("TX", data);
            DataSent?.Invoke(this, new DataEventArgs(data));
        }

        public void SaveCommLog(string strPath)
        {
            lock (_Log) File.WriteAllLines(strPath, _Log);
        }

        private void AddToLog(string myDirection, byte[] myData)
        {
            if (!LoggingEnabled) return;
            lock (_Log)
            {
                _Log.Enqueue($"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} {myDirection}: {myData.ToStringHex(" ")}");
                if (_Log.Count > MaxLogLines) _Log.Dequeue();
            }
        }

        private void Receive()
        {
            var buffer = new byte[4096];
            while (_Reading)
            {
                int count;
                try
                {
                    // Waits up to 50 ms while idle but only 2 ms while a burst is open, so the gap
                    // check runs about every 2 ms.
                    count = ReadPort(buffer, _Burst.Count == 0 ? 50 : 2);
                }
                catch (Exception)
                {
                    // the device is gone: the channel closes, its owner sees IsOpen false and reconnects
                    if (_Reading) ClosePort();
                    break;
                }
                var now = TickCounter.GetTicks();
                if (count > 0)
                {
                    if (_Burst.Count == 0) _FirstByteTicks = now;
                    _LastByteTicks = now;
                    var chunk = new byte[count];
                    // Copied because buffer is reused by the next read.
                    Array.Copy(buffer, chunk, count);
                    _Burst.AddRange(chunk);
                    lock (_Received) _Received.AddRange(chunk);
                }
                // With the defaults 50 and 200: bytes at 0, 10 and 20 ms end the burst at 70 ms by
                // the gap, while bytes every 10 ms end it at 200 ms by its length.
                if (_Burst.Count > 0 && (now - _LastByteTicks >= MaxTimeToWaitForNewCharacterBeforeSendingDataReceivedEvent
                                         || now - _FirstByteTicks >= MaxTimeToWaitBeforeSendingDataReceivedEvent))
                {
                    // The burst is copied and cleared before the event is raised; the handler runs
                    // on the reader thread, so no reading happens until it returns.
                    var burst = _Burst.ToArray();
                    _Burst.Clear();
                    AddToLog("RX", burst);
                    DataReceived?.Invoke(this, new DataEventArgs(burst));
                }
            }
        }
    }
}
