using System.Collections.Generic;

namespace Dradatia.MBusParser.Engine
{
    /// <summary>
    /// Implementations are used as dictionary keys, so two frames that compare equal must return
    /// the same hash code. Length is a byte, which caps a format at 255 bytes, and Signature holds
    /// 16 bits.
    /// </summary>
    public interface IFormatFrame
    {
        /// <summary>
        /// Try to combine a compact frame with this full frame to a new full frame.
        /// The result can be used to parse this new format frame
        /// and a telegram afterwards
        /// </summary>
        /// <param name="compactFrame">compact frame to combine</param>
        /// <param name="fullFrame">combined full frame</param>
        /// <returns>true if sucessful combined, else false</returns>
        bool TryCombineToFullFrame(CompactFrame compactFrame, out FullFrame fullFrame);

        /// <summary>
        /// Data bytes that inherited classes can process
        /// </summary>
        List<byte> DataBytes { get; }
        /// <summary>
        /// Length of the format string in bytes
        /// </summary>
        byte Length { get; }
        /// <summary>
        /// Stores extracted format frame records
        /// </summary>
        List<FormatFrameRecord> Records { get; }
        /// <summary>
        /// Signature of the format string
        /// </summary>
        ushort Signature { get; }

       
        /// <summary>
        /// Check equality of a frame to this frameFormat
        /// </summary>
        /// <param name="obj">Object to compare to</param>
        /// <returns>true if obj is similar</returns>
        bool Equals(object obj);

        /// <summary>
        /// Get a hash based on Desription for efficient dictionary(HashMap)-access of frames
        /// </summary>
        /// <returns>hash of this frame as int</returns>
        int GetHashCode();

       /// <summary>
       /// Add a record to the records of this frame
       /// </summary>
       /// <param name="bytes">bytes to add</param>
       /// <param name="sizeOfData">size of data</param>
       void AddRecord(List<byte> bytes, int sizeOfData);
    }
}
