using System;
using System.Collections.Generic;

namespace Dradatia.MBusParser.Engine
{
    /// <summary>
    /// Dissector
    /// </summary>
    public class Dissector
    {
        private Func<Node, Node> _dissector;

        /// <summary>
        /// Shows the delegate's method name, so lists display dissectors by method.
        /// </summary>
        public override string ToString() => Name;

        /// <summary>
        /// Name of the dissector
        /// </summary>
        public string Name => _dissector?.Method?.Name;

        /// <summary>
        /// Dissect
        /// </summary>
        /// <param name="bytes">IEnumerable of bytes</param>
        /// <returns>Root node of dissected tree</returns>
        public Node Dissect(IEnumerable<byte> bytes)
        {
            // Each call wraps the bytes in a new NodeTelegram root. The result is whatever node
            // the delegate returns, not necessarily that root.
            return _dissector(new NodeTelegram(bytes));
        }

        /// <summary>
        /// Dissector constructor
        /// </summary>
        /// <param name="dissectorMethod">Dissector method</param>
        public Dissector(Func<Node, Node> dissectorMethod)
        {
            _dissector = dissectorMethod;
        }
    }
}
