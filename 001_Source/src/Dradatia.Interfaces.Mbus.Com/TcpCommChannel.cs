/*
 * Implements the port methods over a TCP socket that is connected in OpenPort. Reads wait with
 * Socket.Poll for the reader's timeout, and a closed connection is reported by throwing, which
 * makes the reader loop close the channel.
 */
using System.IO;
using System.Net.Sockets;

namespace Dradatia.Interfaces.Mbus.Com
{
    /// <summary>
    /// A TCP connection to the "host:port" named by the channel (serial over TCP/IP).
    /// </summary>
    public class TcpCommChannel : CommChannel
    {
        private Socket _Socket;

        public TcpCommChannel(CommChannelParameters myParameters) : base(myParameters)
        {
        }

        public override bool IsOpen => _Socket != null && _Socket.Connected;

        protected override void OpenPort()
        {
            // Splits at the last colon, so "a:b:2000" gives host "a:b" and port 2000; without a
            // colon, Substring throws.
            var separator = Parameters.Channel.LastIndexOf(':');
            var client = new TcpClient(Parameters.Channel.Substring(0, separator), int.Parse(Parameters.Channel.Substring(separator + 1)));
            _Socket = client.Client;
        }

        protected override int ReadPort(byte[] myBuffer, int myTimeout)
        {
            var socket = _Socket;
            // Poll takes microseconds, so 50 ms becomes 50000.
            if (!socket.Poll(myTimeout * 1000, SelectMode.SelectRead)) return 0;
            var count = socket.Receive(myBuffer);
            if (count == 0) throw new IOException("The connection was closed.");
            return count;
        }

        protected override void WritePort(byte[] myData)
        {
            _Socket.Send(myData);
        }

        protected override void ClosePort()
        {
            _Socket?.Close();
            _Socket = null;
        }
    }
}
