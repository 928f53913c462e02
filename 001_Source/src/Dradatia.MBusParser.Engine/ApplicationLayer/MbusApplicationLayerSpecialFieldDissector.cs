using System;
using System.Linq;

namespace Dradatia.MBusParser.Engine.ApplicationLayer
{
    /// <summary>
    /// Dissects the fields at the start of an application layer that precede its data records
    /// </summary>
    internal class MbusApplicationLayerSpecialFieldDissector
    {
        private ParserParameters Parameters { get; }

        internal MbusApplicationLayerSpecialFieldDissector(ParserParameters parameters)
        {
            Parameters = parameters;
        }

        /// <summary>
        /// An application layer without special fields
        /// </summary>
        internal void None(Node myParentNode)
        {
        }

        /// <summary>
        /// Application error from the device: a single error code byte
        /// </summary>
        internal void GeneralError(Node myParentNode)
        {
            if (myParentNode.RemainingFreeLength < 1)
                return;
            Node errorNode = myParentNode.CreateChildNode("GeneralError", "Application Error", 1, "Application error code", e => $"0x{e[0]:X2}");
            errorNode.Remark = new NodeRemark(NodeRemark.NodeRemarkLevel.Error, "The device reports an application error.");
        }

        /// <summary>
        /// Format frame: format length and format signature precede the record headers
        /// </summary>
        internal void FormatFrame(Node myParentNode)
        {
            myParentNode.CreateChildNode("FormatLength", "Format Length", 1, "Length of the format", l => $"{l[0]} bytes");
            myParentNode.CreateChildNode("FormatSignature", "Format Signature", 2, "Format Signature", s => $"0x{BitConverter.ToUInt16(s.ToArray(), 0):X4}");
        }

        /// <summary>
        /// Compact frame: format signature and full frame CRC precede the record data; the data combined with
        /// the format frame of that signature is handed on as a full frame.
        /// </summary>
        internal void CompactFrame(Node myParentNode)
        {
            Node signatureNode = myParentNode.CreateChildNode("FormatSignature", "Format Signature", 2, "Format Signature", s => $"0x{BitConverter.ToUInt16(s.ToArray(), 0):X4}");
            Node crcNode = myParentNode.CreateChildNode("FullFrameCrc", "Full Frame CRC", 2, "CRC of the full frame", c => $"0x{BitConverter.ToUInt16(c.ToArray(), 0):X4}");
            var bytes = myParentNode.RawDataRelevant;
            var compactFrame = new CompactFrame
            {
                FormatSignature = BitConverter.ToUInt16(signatureNode.RawDataRelevant.ToArray(), 0),
                FullFrameCrc = BitConverter.ToUInt16(crcNode.RawDataRelevant.ToArray(), 0),
                DataBytes = bytes.GetRange(4, bytes.Count - 4)
            };

            foreach (IFormatFrame formatFrame in Parameters.FormatFrameTable[compactFrame.FormatSignature])
            {
                if (formatFrame.TryCombineToFullFrame(compactFrame, out FullFrame fullFrame))
                {
                    myParentNode.RawDataRelevant = bytes.Take(4).Concat(fullFrame.DataBytes).ToList();
                    return;
                }
            }

            Node dataNode = myParentNode.CreateChildNode("CompactData", "Compact Frame Data", myParentNode.RemainingFreeLength, "Data of unknown format");
            dataNode.Remark = new NodeRemark(NodeRemark.NodeRemarkLevel.Warning, $"No format frame with signature 0x{compactFrame.FormatSignature:X4} is known.");
        }
    }
}
