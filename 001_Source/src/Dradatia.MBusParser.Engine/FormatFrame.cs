/*
 * Two format-frame types hold the record headers of an M-Bus format frame. FormatFrame splits its
 * raw bytes into records lazily, on first use. FormatFrameEn13757_3_2011_5 splits them at
 * construction. Either type can also be filled record by record through AddRecord. Both expose the
 * joined header bytes as DataBytes, derive Length as that count plus 2, and cache a 16-bit
 * signature computed as the bitwise complement of Crc16; AddRecord clears that cache. Equality and
 * hash codes use only DataBytes, so record data sizes never affect whether two frames match.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace Dradatia.MBusParser.Engine
{
    public class FormatFrame : IFormatFrame
    {
        private bool Dissected { get; set; } = false;
        /// <summary>
        /// Stays true while dissection runs, so a Records read made during dissection returns the
        /// list being filled instead of starting dissection again.
        /// </summary>
        private bool Dissecting { get; set; } = false;

        private readonly List<FormatFrameRecord> _Records = new List<FormatFrameRecord>();

        private readonly ByteArrayComparer _Comparer = new ByteArrayComparer();

        /// <summary>
        /// The out frame is assigned even when it is not valid; only the return value tells the
        /// caller whether to use it.
        /// </summary>
        bool IFormatFrame.TryCombineToFullFrame(CompactFrame compactFrame, out FullFrame fullFrame)
        {
            fullFrame = new FullFrame(this, compactFrame);
            return fullFrame.Valid;
        }

        public byte Length
        {
            get
            {
                // Before dissection the raw bytes stand in for the headers; afterwards only header
                // bytes are summed.
                if (Dissected)
                    return (byte)(Records.Sum(r => r.RecordHeader.Count) + 2);
                else
                    return (byte)(DataBytesRaw.Count + 2);
            }
        }

        private List<byte> DataBytesRaw { get; } = new List<byte>();

        public List<byte> DataBytes
        {
            get
            {
                if (Dissected)
                    return Records.SelectMany(r => r.RecordHeader).ToList();
                else
                    return DataBytesRaw;
            }
        }

        /// <summary>
        /// Cached signature; AddRecord clears _SignatureValid so the next read recomputes it.
        /// </summary>
        private ushort _Signature;
        private bool _SignatureValid = false;
        public ushort Signature
        {
            get
            {
                if (_SignatureValid)
                    return _Signature;
                else
                {
                    _Signature = CalculateSignature();
                    _SignatureValid = true;
                    return _Signature;
                }
            }
            private set
            {
                _Signature = value;
                _SignatureValid = true;
            }
        }

        public FormatFrame(List<byte> formatBytes)
        {
            // The caller's list is stored by reference, not copied.
            DataBytesRaw = formatBytes;
        }

        private ushort CalculateSignature()
        {
            var bytes = DataBytes;
            // CRC over the bytes with polynomial 15717 and seed 0, then complemented; for example,
            // an empty list leaves the CRC at 0 and yields signature 0xFFFF.
            return (ushort)~Crc16.Compute((ushort)15717, (ushort)0, bytes);
        }


        public List<FormatFrameRecord> Records
        {
            get
            {
                // Dissection happens once, on the first Records read, and runs on DataBytesRaw
                // with default ParserParameters.
                if (!Dissected && !Dissecting)
                {
                    Dissecting = true;
                    var parserParameters = new ParserParameters();
                    var frameDissector = MbusApplicationLayerDissector.MbusRecordDissectorContext.CreateMBusRecordFormatFrameDissectorContext(parserParameters);
                    var node = new NodeTelegram(DataBytesRaw);
                    frameDissector.Dissect(node, this);
                    // Once this is set, Length and DataBytes switch from the raw bytes to the
                    // dissected record headers.
                    Dissected = true;
                    Dissecting = false;
                }
                return _Records;
            }
        }

        public FormatFrame()
        {
        }

        public void AddRecord(List<byte> bytes, int sizeOfData)
        {
            Records.Add(new FormatFrameRecord(bytes, sizeOfData));
            _SignatureValid = false;
        }

        public override bool Equals(object obj)
        {
            var that = obj as FormatFrame;
            if (that == null)
                return false;
            else
                return _Comparer.Equals(this.DataBytes.ToArray(), that.DataBytes.ToArray());
        }

        public override int GetHashCode()
        {
            return _Comparer.GetHashCode(this.DataBytes.ToArray());
        }
    }

    public class FormatFrameEn13757_3_2011_5 : IFormatFrame
    {
        private readonly ByteArrayComparer _Comparer = new ByteArrayComparer();

        bool IFormatFrame.TryCombineToFullFrame(CompactFrame compactFrame, out FullFrame fullFrame)
        {
            fullFrame = new FullFrame(this, compactFrame);
            return fullFrame.Valid;
        }

        public byte Length
        {
            get
            {
                return (byte)(Records.Sum(r => r.RecordHeader.Count) + 2);
            }
        }

        public List<byte> DataBytes
        {
            get
            {
                return Records.SelectMany(r => r.RecordHeader).ToList();
            }
        }

        private ushort _Signature;
        private bool _SignatureValid = false;
        public ushort Signature
        {
            get
            {
                if (_SignatureValid)
                    return _Signature;
                else
                {
                    _Signature = CalculateSignature();
                    _SignatureValid = true;
                    return _Signature;
                }
            }
            private set
            {
                _Signature = value;
                _SignatureValid = true;
            }
        }

        public FormatFrameEn13757_3_2011_5(List<byte> formatBytes)
        {
            // The list is created before dissection, because the dissector receives this frame
            // while it is still being constructed.
            Records = new List<FormatFrameRecord>();

            var parserParameters = new ParserParameters();
            var frameDissector = MbusApplicationLayerDissector.MbusRecordDissectorContext.CreateMBusRecordFormatFrameDissectorContext(parserParameters);
            var node = new NodeTelegram(formatBytes);
            frameDissector.Dissect(node, this);
        }

        private ushort CalculateSignature()
        {
            // Unlike FormatFrame, this CRC runs over two 0x2f bytes followed by the headers.
            var bytes = new List<byte>(new byte[2] { 0x2f, 0x2f });
            bytes.AddRange(DataBytes);
            return (ushort)~Crc16.Compute((ushort)15717, (ushort)0, bytes);
        }

        public List<FormatFrameRecord> Records { get; private set; }

        public FormatFrameEn13757_3_2011_5()
        {
            // Starts with no records; they arrive through AddRecord.
            Records = new List<FormatFrameRecord>();
        }

        public void AddRecord(List<byte> bytes, int sizeOfData)
        {
            Records.Add(new FormatFrameRecord(bytes, sizeOfData));
            _SignatureValid = false;
        }

        public override bool Equals(object obj)
        {
            var that = obj as FormatFrameEn13757_3_2011_5;
            if (that == null)
                return false;
            else
                return _Comparer.Equals(this.DataBytes.ToArray(), that.DataBytes.ToArray());
        }

        /// <summary>
        /// Hashes the same DataBytes that Equals compares, so frames that are equal also hash
        /// alike.
        /// </summary>
        public override int GetHashCode()
        {
            return _Comparer.GetHashCode(this.DataBytes.ToArray());
        }
    }

    public class FormatFrameRecord
    {
        public List<byte> RecordHeader { get; private set; }
        /// <summary>
        /// Count of data bytes belonging to this header; it is kept here but is not part of
        /// DataBytes, Length or the signature.
        /// </summary>
        public int RecordDataSize { get; private set; }

        public FormatFrameRecord(List<byte> bytes, int sizeOfData)
        {
            RecordHeader = bytes;
            RecordDataSize = sizeOfData;
        }
    }
}
