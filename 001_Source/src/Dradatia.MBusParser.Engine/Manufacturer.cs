namespace Dradatia.MBusParser.Engine
{
    /// <summary>
    /// A manufacturer of M-Bus devices: its three letter code and its name.
    /// </summary>
    public class Manufacturer
    {
        public string Code { get; }

        public string Name { get; }

        /// <summary>
        /// Both values are stored as given, with no check for null or for the code's length.
        /// </summary>
        public Manufacturer(string code, string name)
        {
            Code = code;
            Name = name;
        }
    }
}
