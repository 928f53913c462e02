/*
 * Reads the CI byte of a transport layer into a one byte child node at the parent's next free
 * position and stores it in the telegram's CIField. Ci and CiPrios differ only in the name shown.
 */
namespace Dradatia.MBusParser.Engine
{
    /// <summary>
    /// Consumes the CI-field of a transport layer
    /// </summary>
    internal static class MbusCiDissector
    {
        /// <summary>
        /// An unnamed byte such as 0x8A shows as "0x8A (138): 138".
        /// </summary>
        internal static void Ci(Node myParentNode) => Dissect(myParentNode, ci => ((CiField)ci).ToString());

        internal static void CiPrios(Node myParentNode) => Dissect(myParentNode, ci => "Prios");

        private static void Dissect(Node myParentNode, System.Func<byte, string> ciName)
        {
            Node ciNode = myParentNode.CreateChildNode("CI-Field", "CI-Field", 1, "CI-Field", ci => $"0x{ci[0]:X2} ({ci[0]}): {ciName(ci[0])}");
            // Read back from the node so that CIField is the byte the node holds.
            myParentNode.Telegram.MbusData.CIField = ciNode.RawDataRelevant[0];
        }
    }
}
