namespace Dradatia.MBusParser.Engine
{
    using System.Collections.Generic;

    /// <summary>
    /// Is the combination of a compact frame and a format frame to a full frame of data.
    /// </summary>
    public class FullFrame
    {
        internal FullFrame(FormatFrame formatFrame, CompactFrame compactFrame)
        {
            this.Valid = false;
            // On a signature mismatch, Valid stays false and DataBytes stays null.
            if (!(formatFrame.Signature == compactFrame.FormatSignature))
            {
                return;
            }

            var data = compactFrame.DataBytes;
            var position = 0;

            this.DataBytes = new List<byte>();
            foreach (var rec in formatFrame.Records)
            {
                // Each record's header is followed by its data, record by record, in format-frame
                // order.
                this.DataBytes.AddRange(rec.RecordHeader);
                // GetRange throws ArgumentException if the compact data is shorter than the sum of
                // the record sizes. Bytes beyond that sum are ignored.
                this.DataBytes.AddRange(data.GetRange(position, rec.RecordDataSize));
                position += rec.RecordDataSize;
            }

            this.FullFrameCrc = this.CalculateCrc(this.DataBytes);
            this.Valid = this.FullFrameCrc == compactFrame.FullFrameCrc;
        }


        internal FullFrame(FormatFrameEn13757_3_2011_5 formatFrame, CompactFrame compactFrame)
        {
            this.Valid = false;
            if (!(formatFrame.Signature == compactFrame.FormatSignature))
            {
                return;
            }

            var data = compactFrame.DataBytes;
            var position = 0;

            this.DataBytes = new List<byte>();
            foreach (var rec in formatFrame.Records)
            {
                this.DataBytes.AddRange(rec.RecordHeader);
                this.DataBytes.AddRange(data.GetRange(position, rec.RecordDataSize));
                position += rec.RecordDataSize;
            }
            // This uses the same 0x2F 0x2F prefix as the signature of this format type. The prefix
            // enters only the CRC, not DataBytes.
            List<byte> databytesEN = new List<byte>(new byte[] { 0x2F, 0x2F, });
            databytesEN.AddRange(DataBytes);
            this.FullFrameCrc = this.CalculateCrc(databytesEN);
            this.Valid = this.FullFrameCrc == compactFrame.FullFrameCrc;
        }

        /// <summary>
        /// Gets the data in the full frame.
        /// </summary>
        /// <remarks>
        /// We are exposing the internal list directly as we don't expect that anyone will add/remove any elements.
        /// </remarks>
        public List<byte> DataBytes { get; private set; }

        /// <summary>
        /// Gets the CRC calculated over the data of the combined frame.
        /// </summary>
        internal ushort FullFrameCrc { get; }

        /// <summary>
        /// Gets a value indicating whether the full frame CRC (copied from the compact frame) is valid for thes data in the combined frame.
        /// </summary>
        public bool Valid { get; private set; }

        private ushort CalculateCrc(List<byte> dataBytes)
        {
            // This is the complemented CRC with seed 0, the same form as the format frame
            // signature.
            return (ushort)~Crc16.Compute(Crc16.MBusPolynomial, ushort.MinValue, dataBytes);
        }
    }
}
