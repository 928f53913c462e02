namespace Dradatia.MBusParser.Engine
{
    /// <summary>
    /// A remark on a node, e.g. an error found while dissecting it
    /// </summary>
    public class NodeRemark
    {
        /// <summary>
        /// Declared from least to most severe, so a numeric comparison orders remarks by severity.
        /// </summary>
        public enum NodeRemarkLevel
        {
            Info,
            Warning,
            Error
        }

        public NodeRemarkLevel Level { get; }

        public string Text { get; }

        public NodeRemark(NodeRemarkLevel level, string text)
        {
            Level = level;
            Text = text;
        }
    }
}
