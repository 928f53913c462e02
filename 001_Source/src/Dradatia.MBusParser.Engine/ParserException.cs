/*
 * Exception carrying a message, visible only inside this assembly.
 */
namespace Dradatia.MBusParser.Engine
{
    internal class ParserException : System.Exception
    {
        public ParserException(string message) : base(message)
        {
        }
    }
}
