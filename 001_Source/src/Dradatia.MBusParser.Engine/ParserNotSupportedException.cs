/*
 * Internal NotSupportedException subtype, built either with no message or with a message.
 */
namespace Dradatia.MBusParser.Engine
{
    internal class ParserNotSupportedException : System.NotSupportedException
    {
        public ParserNotSupportedException()
        {
        }

        public ParserNotSupportedException(string message) : base(message)
        {
        }
    }
}
