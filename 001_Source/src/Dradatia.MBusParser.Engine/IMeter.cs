namespace Dradatia.MBusParser.Engine
{
    /// <summary>
    /// Implementations process the telegram node that is handed in as the parent.
    /// </summary>
    public interface IMeter
    {
        /// <summary>
        /// Handles the node.
        /// </summary>
        /// <param name="myParentNode">My parent node.</param>
        void HandleNode(NodeTelegram myParentNode);
    }
}
