using System;
using Dradatia.MBusParser.Engine.Extensions.Array;

namespace Dradatia.Interfaces.Mbus.Com
{
    /// <summary>
    /// Bytes received from or sent to a comm channel.
    /// </summary>
    public class DataEventArgs : EventArgs
    {
        public byte[] Data { get; }

        public string DataHexPairs => Data.ToStringHex(" ");

        public DataEventArgs(byte[] myData)
        {
            Data = myData;
        }
    }
}
