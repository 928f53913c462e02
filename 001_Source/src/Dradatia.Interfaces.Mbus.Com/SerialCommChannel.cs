/*
 * Implements the port methods over a SerialPort or, when opening it fails with an IOException and
 * the channel names an existing file, over separate read and write file streams on that path. The
 * mode in use follows from whether those streams are set: reads wait with the port's read timeout
 * or with libc poll, and writes go to the port or to the flushed write stream. Baud rate and
 * parity are passed straight to the SerialPort.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Runtime.InteropServices;

namespace Dradatia.Interfaces.Mbus.Com
{
    /// <summary>
    /// A serial port named by the channel. Where SerialPort.Open fails on a path that exists (Mono on a pseudo-terminal:
    /// "Inappropriate ioctl for device", once parity was set "Invalid argument"), the path is read and written as a file.
    /// </summary>
    public class SerialCommChannel : CommChannel
    {
        private readonly SerialPort _Port;
        private FileStream _PtyIn;
        private FileStream _PtyOut;

        public SerialCommChannel(CommChannelParameters myParameters) : base(myParameters)
        {
            _Port = new SerialPort(myParameters.Channel);
        }

        /// <summary>
        /// In file mode the SerialPort stays closed, so the read stream marks the channel as open.
        /// </summary>
        public override bool IsOpen => _Port.IsOpen || _PtyIn != null;

        public override int BaudRate
        {
            get => _Port.BaudRate;
            set => _Port.BaudRate = value;
        }

        public override enuParity Parity
        {
            get => (enuParity)_Port.Parity;
            set => _Port.Parity = (System.IO.Ports.Parity)value;
        }

        protected override void OpenPort()
        {
            try
            {
                _Port.Open();
            }
            catch (IOException) when (File.Exists(Parameters.Channel))
            {
                // Buffer size 1 turns off FileStream buffering, and ReadWrite sharing lets the
                // second stream open the path the first already holds.
                _PtyIn = new FileStream(Parameters.Channel, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1);
                _PtyOut = new FileStream(Parameters.Channel, FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1);
            }
        }

        protected override int ReadPort(byte[] myBuffer, int myTimeout)
        {
            // A local copy makes the null check and the read use the same stream even if ClosePort
            // clears the field meanwhile.
            var ptyIn = _PtyIn;
            if (ptyIn == null)
            {
                // Set on each call because the reader alternates between 50 and 2 ms; a timeout
                // counts as no data.
                _Port.ReadTimeout = myTimeout;
                try
                {
                    return _Port.Read(myBuffer, 0, myBuffer.Length);
                }
                catch (TimeoutException)
                {
                    return 0;
                }
            }
            // Events 1 asks poll for readable data (POLLIN); a result of 0 (timeout) or below 0
            // (error) is treated as no data.
            var pollFd = new PollFd { Fd = ptyIn.SafeFileHandle.DangerousGetHandle().ToInt32(), Events = 1 };
            if (poll(ref pollFd, 1, myTimeout) <= 0) return 0;
            var count = ptyIn.Read(myBuffer, 0, myBuffer.Length);
            // Reading 0 bytes after poll reported data means end of file; throwing makes the
            // reader loop close the channel.
            if (count == 0) throw new IOException("The pseudo-terminal was closed.");
            return count;
        }

        protected override void WritePort(byte[] myData)
        {
            if (_PtyOut == null)
            {
                _Port.Write(myData, 0, myData.Length);
                return;
            }
            _PtyOut.Write(myData, 0, myData.Length);
            _PtyOut.Flush();
        }

        protected override void ClosePort()
        {
            if (_Port.IsOpen) _Port.Close();
            _PtyIn?.Dispose();
            _PtyOut?.Dispose();
            // With the streams cleared, IsOpen turns false and the next OpenPort tries the
            // SerialPort first again.
            _PtyIn = _PtyOut = null;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct PollFd
        {
            /// <summary>
            /// Field order and sizes follow the C struct pollfd: descriptor, requested events,
            /// returned events.
            /// </summary>
            public int Fd;
            public short Events;
            public short REvents;
        }

        [DllImport("libc")]
        private static extern int poll(ref PollFd fds, uint count, int timeout);
    }
}
