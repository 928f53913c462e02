namespace Dradatia.MBusParser.Engine
{
    using System.Collections.Generic;

    /// <summary>
    /// The data of a compact frame: the data bytes without their record headers, which the format frame with the same signature holds.
    /// </summary>
    public class CompactFrame
    {
        /// <summary>
        /// Gets or sets the signature of the format frame that belongs to the data.
        /// </summary>
        public ushort FormatSignature { get; set; }

        /// <summary>
        /// Gets or sets the data bytes of the records.
        /// </summary>
        public List<byte> DataBytes { get; set; }

        /// <summary>
        /// Gets or sets the CRC of the full frame that the data and the format frame combine to.
        /// </summary>
        public ushort FullFrameCrc { get; set; }
    }
}
