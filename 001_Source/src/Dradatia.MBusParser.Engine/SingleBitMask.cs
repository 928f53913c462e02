namespace Dradatia.MBusParser.Engine
{
    /// <summary>
    /// A single bit of a value, read as a flag.
    /// </summary>
    public class SingleBitMask<TValue> : BitMask<TValue, bool>
        where TValue : struct
    {
        /// <summary>
        /// Width is fixed at one bit, starting at bitShift.
        /// </summary>
        public SingleBitMask(int bitShift, string name, string id = "") : base(bitShift, 1, name, id)
        {
        }
    }
}
