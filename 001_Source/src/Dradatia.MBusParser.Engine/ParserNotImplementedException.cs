/*
 * NotImplementedException subtype without a message, internal to this assembly.
 */
namespace Dradatia.MBusParser.Engine
{
    internal class ParserNotImplementedException : System.NotImplementedException
    {
        public ParserNotImplementedException()
        {
        }
    }
}
