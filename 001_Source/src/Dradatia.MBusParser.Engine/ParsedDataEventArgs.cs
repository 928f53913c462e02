using System;

namespace Dradatia.MBusParser.Engine
{
    /// <summary>
    /// Carries the node tree of a dissected telegram
    /// </summary>
    public class ParsedDataEventArgs : EventArgs
    {
        public Node ParsedData { get; }

        /// <summary>
        /// Keeps the given node reference as passed, and null is not rejected.
        /// </summary>
        public ParsedDataEventArgs(Node parsedData)
        {
            ParsedData = parsedData;
        }
    }
}
