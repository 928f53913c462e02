namespace Dradatia.MBusParser.Engine
{
    public delegate void Dissect(Node myParentNode);
    
    internal delegate DecryptorFunc DissectHeaderFunc(Node myParentNode);
}
