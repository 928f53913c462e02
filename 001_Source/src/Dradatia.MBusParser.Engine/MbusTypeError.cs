namespace Dradatia.MBusParser.Engine
{
    /// <summary>
    /// NoValue separates an empty value from one that failed to decode.
    /// </summary>
    public enum MbusTypeError
    {
        /// <summary>
        /// No error
        /// </summary>
        NoError,

        /// <summary>
        /// No value set- value is empty
        /// </summary>
        NoValue,

        /// <summary>
        /// Decode error during decode
        /// </summary>
        DecodeError,

        /// <summary>
        /// Type is invalid
        /// </summary>
        InvalidError
    }
}
