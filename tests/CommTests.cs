using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using Dradatia.Interfaces.Mbus.Com;
using Dradatia.Logging;
using Dradatia.MBusParser.Engine;
using Dradatia.MBusParser.Engine.Extensions.Array;
using Dradatia.MBusParser.Engine.Extensions.String;
using Dradatia.MBusParser.Engine.Receiver;
using Xunit;

namespace Dradatia.Tests
{
    public class CommTests
    {
        private const string PlainEls = "2E4493157856341233037A2A0000002F2F0C1427048502046D32371F1502FD1700002F2F2F2F2F2F2F2F2F2F2F2F2F";
        private const string MbusFrame = "681F1F680802727856341224400107550000000313153100DA023B13018B60043718021816";

        /// <summary>
        /// A receiver stand-in from stubs/receivers, linked under a fresh path (or on a fresh TCP port); killed on Dispose.
        /// </summary>
        internal sealed class StandIn : IDisposable
        {
            private static int _NextPort = 20000 + Process.GetCurrentProcess().Id % 20000;
            private readonly Process _Process;

            public string Channel { get; }

            /// <summary>
            /// Walks up from the test binary directory until it finds a folder containing stubs,
            /// then starts the named script with the link and extra arguments.
            /// </summary>
            public StandIn(string myScript, bool myTcp, params string[] myArguments)
            {
                var root = AppDomain.CurrentDomain.BaseDirectory;
                while (!Directory.Exists(Path.Combine(root, "stubs"))) root = Path.GetDirectoryName(root);
                Channel = myTcp ? "127.0.0.1:" + Interlocked.Increment(ref _NextPort) : Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
                // The script is told "tcp:" plus the port for TCP, or the bare path otherwise.
                var link = myTcp ? "tcp:" + Channel.Split(':')[1] : Channel;
                _Process = Process.Start(new ProcessStartInfo("python3", $"{Path.Combine(root, "stubs", "receivers", myScript)} {link} {string.Join(" ", myArguments)}")
                    { UseShellExecute = false, RedirectStandardOutput = true });
                _Process.StandardOutput.ReadLine();
            }

            public void Dispose()
            {
                // Kill is only attempted while the process still runs, so Dispose can be called
                // twice, as the first test does.
                if (!_Process.HasExited) _Process.Kill();
                _Process.WaitForExit();
                // Only file-path channels contain no colon, so only those leave a file to remove.
                if (!Channel.Contains(':')) File.Delete(Channel);
            }
        }

        internal sealed class Message : iMessage
        {
            private readonly byte[] _Bytes;
            public Message(string myHex) { _Bytes = myHex.ToByteArray(); }
            public bool isValid => true;
            public byte[] ToBytes() => _Bytes;
            /// <summary>
            /// Returns this same instance rather than building a new one.
            /// </summary>
            public iMessage Copy() => this;
        }

        /// <summary>
        /// Polls every 10 ms until the condition holds or the time runs out, then evaluates it once
        /// more so a late success still counts.
        /// </summary>
        internal static bool WaitFor(Func<bool> myCondition, int myMilliseconds = 5000)
        {
            var watch = Stopwatch.StartNew();
            while (!myCondition() && watch.ElapsedMilliseconds < myMilliseconds) Thread.Sleep(10);
            return myCondition();
        }

        [Theory]
        [InlineData(enuCommDeviceType.SimpleSerialCommDev)]
        [InlineData(enuCommDeviceType.SerialOverTcpIp)]
        public void ChannelRaisesOneDataReceivedPerAnswerLogsBothAndClosesWhenTheDeviceGoes(enuCommDeviceType myDevice)
        {
            var log = Path.GetTempFileName();
            var received = new List<string>();
            var read = 0;
            using (var standIn = new StandIn("mbus.py", myDevice == enuCommDeviceType.SerialOverTcpIp, MbusFrame))
            using (var channel = CommChannelFactory.GetCommChannelInstance(new CommChannelParameters(standIn.Channel, myDevice, true)))
            {
                channel.Parity = enuParity.even;
                // Records the event's hex text and drains the buffer, counting the bytes actually
                // read.
                channel.DataReceived += (s, e) => { received.Add(e.DataHexPairs); read += channel.ReadExistingAsBytes().Length; };
                channel.Open();

                channel.Write(new Message("107BFE7916"));
                Assert.True(WaitFor(() => received.Count == 1));
                // Gives any further DataReceived event time to arrive, so the next assertion
                // catches a duplicate.
                Thread.Sleep(300);
                // The regex puts a space after every hex pair except the last, turning "681F1F"
                // into "68 1F 1F".
                Assert.Equal(new[] { Regex.Replace(MbusFrame, "..(?!$)", "$0 ") }, received);
                // Two hex digits per byte, so the drained byte count must equal half the string
                // length.
                Assert.Equal(MbusFrame.Length / 2, read);
                channel.SaveCommLog(log);
                Assert.Matches(@"TX: 10 7B FE 79 16\r?\n.* RX: 68 1F 1F 68 08 02 72", File.ReadAllText(log));

                standIn.Dispose();
                Assert.True(WaitFor(() => !channel.IsOpen));
            }
        }

        [Theory]
        [InlineData(ReceiverType.AmberReceiver, "amber.py", PlainEls, 28504.27)]
        [InlineData(ReceiverType.RacReceiver, "rac.py", PlainEls, 28504.27)]
        [InlineData(ReceiverType.RacReceiverUsb, "rac.py", PlainEls, 28504.27)]
        [InlineData(ReceiverType.HydrometerReceiver, "btr.py", PlainEls, 28504.27)]
        [InlineData(ReceiverType.EngelmannReceiver, "engelmann.py", PlainEls, 28504.27)]
        [InlineData(ReceiverType.MbusSerialReceiver, "mbus.py", MbusFrame, 12.565)]
        [InlineData(ReceiverType.MBusNetworkReceiver, "mbus.py", MbusFrame, 12.565)]
        public void ReceiverParsesItsStandInsTelegramAnswersTheTestLogsAndStopsOnDisable(ReceiverType myType, string myScript, string myTelegram, double myValue)
        {
            var parsed = new List<NodeTelegram>();
            var log = Path.GetTempFileName();
            using (var standIn = new StandIn(myScript, myType == ReceiverType.MBusNetworkReceiver, myTelegram, "--every", "0.5"))
            using (var receiver = ReceiverFactory.CreateReceiver(new CommChannelReceiverParameters(myType, standIn.Channel, new DummyLog(), true), new Parser()))
            {
                // The handler and the assertion both lock the list, since the event may be raised
                // on another thread.
                receiver.DataParsed += (s, e) => { lock (parsed) parsed.Add((NodeTelegram)e.ParsedData); };
                Assert.Equal(ReceiverState.Disconnected, receiver.ReceiverState);

                receiver.EnableReceiver();
                Assert.True(WaitFor(() => parsed.Count > 0, 10000));
                // InlineData cannot carry a decimal, so the double is cast to decimal to get the
                // text form compared with ValueAsString.
                lock (parsed) Assert.Equal(("12345678", $"{(decimal)myValue}"), (parsed[0].MbusData.MeterAddress, parsed[0].MbusData.GetPrimaryRecord().Data.ValueAsString));
                Assert.True(receiver.TestReceiver(10000)); // the polled drivers sample a state that lasts a few ms: give them time
                receiver.SaveCommLog(log);
                Assert.Matches(" TX: .*\\n.* RX: ", File.ReadAllText(log));

                receiver.DisableReceiver();
                Assert.True(WaitFor(() => receiver.ReceiverState == ReceiverState.Disconnected));
            }
        }

        [Fact]
        public void RacAsksAgainWhenARequestGoesUnanswered()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // Port 0 lets the OS choose a free port, which is read back from LocalEndpoint.
            var parameters = new CommChannelReceiverParameters(CommChannelReceiverParameters.CreateReceiverParameters(ReceiverType.RacReceiver),
                new CommChannelParameters("127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port, enuCommDeviceType.SerialOverTcpIp, false), new DummyLog());
            using (var receiver = ReceiverFactory.CreateReceiver(parameters, new Parser()))
            {
                receiver.EnableReceiver();
                using (var rac = listener.AcceptTcpClient()) // hears the read requests and answers none
                {
                    rac.ReceiveTimeout = 5000;
                    var requests = new byte[12];
                    // Reads until 12 bytes have arrived or Read returns 0 at end of stream.
                    for (int read = 0, count = 1; read < requests.Length && count > 0; read += count)
                        count = rac.GetStream().Read(requests, read, requests.Length - read);
                    // The same request is expected twice in a row, showing it was sent again after
                    // going unanswered.
                    Assert.Equal("01 FE 06 10 45 09 01 FE 06 10 45 09", requests.ToStringHex(" "));
                }
                listener.Stop();
            }
        }

        [Fact]
        public void ReceiversOnAPortThatDoesNotExistKeepTryingToConnect()
        {
            // Builds one receiver per ReceiverType value: the network type gets loopback port 1,
            // and the rest get a nonexistent path under the temp directory.
            var receivers = Enum.GetValues(typeof(ReceiverType)).Cast<ReceiverType>().Select(t => ReceiverFactory.CreateReceiver(
                new CommChannelReceiverParameters(t, t == ReceiverType.MBusNetworkReceiver ? "127.0.0.1:1" : Path.Combine(Path.GetTempPath(), "COM99"), new DummyLog(), false), new Parser())).ToList();
            receivers.ForEach(r => r.EnableReceiver());
            // After 1.5 s every receiver must still be in Connecting, not Disconnected.
            Thread.Sleep(1500);

            Assert.All(receivers, r => Assert.Equal(ReceiverState.Connecting, r.ReceiverState));
            receivers.ForEach(r => r.Dispose());
        }
    }
}
