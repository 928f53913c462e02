/*
 * Keeps format frames grouped by signature and converts the whole table to and from a flat stream
 * of length-prefixed frames. Serialize writes each frame's data bytes after a one-byte count, and
 * Deserialize reads that layout back.
 */
using System.Collections.Generic;
using System.Linq;

namespace Dradatia.MBusParser.Engine
{
	public partial class FormatFrameTable : MultiLookup<ushort, IFormatFrame>
	{
		/// <summary>
		/// Uses this structure:
		///
		///	| Size     (1)
		///	| Fmtframe (Size)
		/// </summary>
		public IEnumerable<byte> Serialize() => this.SelectMany(formatFrameGrouping => formatFrameGrouping).SelectMany(formatFrame => new byte[] { (byte) formatFrame.DataBytes.Count }.Concat(formatFrame.DataBytes));

		public void Add(IFormatFrame frame) =>  Add(frame.Signature, frame);

		public void Add(FormatFrameTable frametable)
		{
			foreach (IFormatFrame frame in frametable.Values)
				Add(frame);
		}

		public static bool Deserialize(List<byte> sourceBytes, out FormatFrameTable formatTable)
		{
			formatTable = new FormatFrameTable();
			try
			{
				for (var head = 0; head < sourceBytes.Count; head++)
				{
					byte frameLength = sourceBytes[head];
					List<byte> formatBytes = sourceBytes.GetRange(head + 1, frameLength);
					// Skips the frame body so that the loop's increment lands on the next length
					// byte; a length of 3 at index 0 puts the next length at 4.
					head += frameLength;
					var fmtFrame = new FormatFrame(formatBytes);
					formatTable.Add(fmtFrame.Signature, fmtFrame);
				}
			}
			catch (System.Exception)
			{
				// A length running past the end makes GetRange throw, so truncated input returns
				// false while formatTable keeps the frames already read.
				return false;
			}

			return true;
		}
	}
}
