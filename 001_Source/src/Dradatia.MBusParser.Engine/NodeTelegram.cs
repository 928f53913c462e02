using System.Collections.Generic;

namespace Dradatia.MBusParser.Engine
{
    /// <summary>
    /// The root node of a dissected telegram, holding the telegram's bytes and its meter data
    /// </summary>
    public class NodeTelegram : Node
    {
        public MbusTelegram MbusData { get; } = new MbusTelegram();

        public NodeTelegram(IEnumerable<byte> bytes)
            : this(new List<byte>(bytes))
        {
        }

        private NodeTelegram(List<byte> bytes)
            : base(null, "Telegram", "Telegram", 0, bytes.Count)
        {
            // Sets the root's own bytes; the base call already fixed Length to the same count.
            RawDataRelevant = bytes;
        }

        /// <summary>
        /// Starts a protocol layer over the data of <paramref name="source"/> and lists it on the top level of the telegram
        /// </summary>
        public static Node CreateLayerNode(Node source, string id, string description)
        {
            // The layer's parent is source, so it reads source's bytes, including bytes set on
            // source later, yet it is listed under the root. Its length is source's length at this
            // moment.
            var layer = new Node(source, id, description, 0, source.Length);
            source.Telegram.AddChild(layer);
            return layer;
        }
    }
}
