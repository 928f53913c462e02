namespace Dradatia.MBusParser.Engine
{
    /// <summary>
    /// A node holding one data record of the telegram
    /// </summary>
    public class NodeDataRecord : Node
    {
        /// <summary>
        /// Every node gets its own record, never null.
        /// </summary>
        public IMbusDataRecord DataRecord { get; } = new MbusDataRecord();

        public NodeDataRecord(Node parent, string nodeId, string description, int startPos, int length, string dataDescription = "", string interpreted = "", int childId = 0)
            : base(parent, nodeId, description, startPos, length, dataDescription, interpreted, childId)
        {
        }

        /// <summary>
        /// Reduces the length to the extent of the children
        /// </summary>
        public void Trim()
        {
            // Cuts the length to the end of the furthest child; without children it becomes 0.
            Length = NextFreeChildStartPos;
        }
    }
}
