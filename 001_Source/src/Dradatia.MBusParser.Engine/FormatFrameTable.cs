namespace Dradatia.MBusParser.Engine
{
    /// <summary>
    /// A table containing the format frames, that describe the structure of the data in the message.
    /// </summary>
    /// <remarks>
    /// The key to the table is a 2 byte CRC of the format frames.
    /// </remarks>
    public partial class FormatFrameTable : MultiLookup<ushort, IFormatFrame>
    {
    }
}
