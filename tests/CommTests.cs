using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Dradatia.Interfaces.Mbus.Com;
using Xunit;

namespace Dradatia.Tests
{
    public class CommTests
    {
        private const string MbusFrame = "681F1F680802727856341224400107550000000313153100DA023B13018B60043718021816";

        /// <summary>
        /// A receiver stand-in from stubs/receivers, linked under a fresh path (or on a fresh TCP port); killed on Dispose.
        /// </summary>
        internal sealed class StandIn : IDisposable
        {
            private static int _NextPort = 20000 + Process.GetCurrentProcess().Id % 20000;
            private readonly Process _Process;

            public string Channel { get; }

            public StandIn(string myScript, bool myTcp, params string[] myArguments)
            {
                var root = AppDomain.CurrentDomain.BaseDirectory;
                while (!Directory.Exists(Path.Combine(root, "stubs"))) root = Path.GetDirectoryName(root);
                Channel = myTcp ? "127.0.0.1:" + Interlocked.Increment(ref _NextPort) : Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
                var link = myTcp ? "tcp:" + Channel.Split(':')[1] : Channel;
                _Process = Process.Start(new ProcessStartInfo("python3", $"{Path.Combine(root, "stubs", "receivers", myScript)} {link} {string.Join(" ", myArguments)}")
                    { UseShellExecute = false, RedirectStandardOutput = true });
                _Process.StandardOutput.ReadLine();
            }

            public void Dispose()
            {
                if (!_Process.HasExited) _Process.Kill();
                _Process.WaitForExit();
                if (!Channel.Contains(':')) File.Delete(Channel);
            }
        }

        internal sealed class Message : iMessage
        {
            private readonly byte[] _Bytes;
            public Message(string myHex) { _Bytes = Enumerable.Range(0, myHex.Length / 2).Select(i => Convert.ToByte(myHex.Substring(2 * i, 2), 16)).ToArray(); }
            public bool isValid => true;
            public byte[] ToBytes() => _Bytes;
            public iMessage Copy() => this;
        }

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
            var standIn = new StandIn("mbus.py", myDevice == enuCommDeviceType.SerialOverTcpIp, MbusFrame);
            var log = Path.GetTempFileName();
            var received = new List<string>();
            var read = 0;
            using (var channel = CommChannelFactory.GetCommChannelInstance(new CommChannelParameters(standIn.Channel, myDevice, true)))
            {
                channel.Parity = enuParity.even;
                channel.DataReceived += (s, e) => { received.Add(e.DataHexPairs); read += channel.ReadExistingAsBytes().Length; };
                channel.Open();

                channel.Write(new Message("107BFE7916"));
                Assert.True(WaitFor(() => received.Count == 1));
                Thread.Sleep(300);
                Assert.Equal(new[] { Regex.Replace(MbusFrame, "..(?!$)", "$0 ") }, received);
                Assert.Equal(MbusFrame.Length / 2, read);
                channel.SaveCommLog(log);
                Assert.Matches(@"TX: 10 7B FE 79 16\r?\n.* RX: 68 1F 1F 68 08 02 72", File.ReadAllText(log));

                standIn.Dispose();
                Assert.True(WaitFor(() => !channel.IsOpen));
            }
        }
    }
}
