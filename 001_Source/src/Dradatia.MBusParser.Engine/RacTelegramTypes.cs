namespace Dradatia.MBusParser.Engine
{
    /// <summary>
    /// Telegram types in frame 'r'
    /// </summary>
    internal enum RacTelegramType : byte
    {
        /// <summary>
        /// Firmware Version
        /// </summary>
        ResponseFirmwareVersion = 0x09,

        /// <summary>
        /// Telegram short data
        /// </summary>
        ResponseTelegramShort = 0x06,

        /// <summary>
        /// Telegram long data
        /// </summary>
        ResponseTelegramLong = 0x10,

        /// <summary>
        /// Unknown type
        /// </summary>
        Unknown = 0x11,
    }
}
