/*
 * A header dissector returns a DecryptorFunc, which reports success and outputs a Node.
 */
namespace Dradatia.MBusParser.Engine
{
    public delegate void Dissect(Node myParentNode);
    
    internal delegate DecryptorFunc DissectHeaderFunc(Node myParentNode);

    internal delegate bool DecryptorFunc(out Node node);
}
