/*
 * Wires fixed transport-layer dissection pipelines and exposes each one as a Dissect delegate.
 * Each pipeline runs CI, header, special-field and record stages. The public constructor builds
 * twelve private instances, one per header and frame combination, and binds each property to that
 * instance's Dissect method. Dissect first runs the CI stage, then asks the header stage for a
 * decryptor. When decryption succeeds, it parses the application layer together with any trailing
 * unencrypted bytes. Otherwise only the trailing bytes are parsed, under a warning.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Dradatia.Logging;
using Dradatia.MBusParser.Engine.ApplicationLayer;

namespace Dradatia.MBusParser.Engine
{
	[ExcludeFromCodeCoverage]
	internal class MbusTransportLayerDissector
	{
		#region internal members

		/// <summary>
		/// Pairs no header with the general-error special fields and full-frame records.
		/// </summary>
		internal Dissect ErrorNoHeader { get; private set; }

		internal Dissect NoHeaderDissect { get; private set; }
		internal Dissect NoHeaderFormatDissect { get; private set; }
		/// <summary>
		/// The compact variants pair CompactFrame special fields with full-frame records, while the
		/// format variants use format-frame records.
		/// </summary>
		internal Dissect NoHeaderCompactDissect { get; private set; }
		internal Dissect ShortHeaderDissect { get; private set; }
		internal Dissect ShortHeaderFormatDissect { get; private set; }
		internal Dissect ShortHeaderCompactDissect { get; private set; }
		internal Dissect LongHeaderDissect { get; private set; }
		internal Dissect LongHeaderFormatDissect { get; private set; }
		internal Dissect LongHeaderCompactDissect { get; private set; }
		internal Dissect PriosDissect { get; private set; }
		internal Dissect RealdataDissect { get; private set; }

		private ParserParameters Parameters { get; set; }
		private Dissect DissectRecords { get; set; }
		/// <summary>
		/// Returns a function whose call yields the application-layer node through its out
		/// parameter and reports success as a bool.
		/// </summary>
		private DissectHeaderFunc DissectDataHeader { get; set; }
		private Dissect DissectSpecialFields { get; set; }
		private Dissect DissectCi { get; set; }

		#endregion

		#region private members

		/// <summary>
		/// Only used to build the per-combination instances. Their own pipeline properties stay
		/// null; just their stage delegates are set.
		/// </summary>
		private MbusTransportLayerDissector(ParserParameters parameters,
			Dissect dissectCi,
			Dissect dissectSpecialFields,
			DissectHeaderFunc dissectDataHeader,
			Dissect dissectRecords)
		{
			Parameters = parameters;
			DissectCi = dissectCi;
			DissectSpecialFields = dissectSpecialFields;
			DissectDataHeader = dissectDataHeader;
			DissectRecords = dissectRecords;
		}
		#endregion

		#region constructors

		internal MbusTransportLayerDissector(ParserParameters parameters)
		{
			// One header, application and special-field dissector is shared by all twelve
			// pipelines.
			var header = new MbusTransportLayerHeaderDissector(parameters);
			var app = new MbusApplicationLayerDissector(parameters);
			var specialFields = new MbusApplicationLayerSpecialFieldDissector(parameters);

			ErrorNoHeader = new Dissect(new MbusTransportLayerDissector(
				parameters,
				new Dissect(MbusCiDissector.Ci),
				new Dissect(specialFields.GeneralError),
				header.DissectNoHeader,
				app.FullFrameDissect).Dissect);
			NoHeaderDissect = new Dissect(new MbusTransportLayerDissector(
				parameters,
				new Dissect(MbusCiDissector.Ci),
				new Dissect(specialFields.None),
				header.DissectNoHeader,
				app.FullFrameDissect).Dissect);
			NoHeaderFormatDissect = new Dissect(new MbusTransportLayerDissector(
				parameters,
				new Dissect(MbusCiDissector.Ci),
				new Dissect(specialFields.FormatFrame),
				header.DissectNoHeader,
				app.FormatFrameDissect).Dissect);
			NoHeaderCompactDissect = new Dissect(new MbusTransportLayerDissector(
				parameters,
				new Dissect(MbusCiDissector.Ci),
				new Dissect(specialFields.CompactFrame),
				header.DissectNoHeader,
				app.FullFrameDissect).Dissect);

			ShortHeaderDissect = new Dissect(new MbusTransportLayerDissector(
				parameters,
				new Dissect(MbusCiDissector.Ci),
				new Dissect(specialFields.None),
				header.DissectShortHeader,
				app.FullFrameDissect).Dissect);
			ShortHeaderFormatDissect = new Dissect(new MbusTransportLayerDissector(
				parameters,
				new Dissect(MbusCiDissector.Ci),
				new Dissect(specialFields.FormatFrame),
				header.DissectShortHeader,
				app.FormatFrameDissect).Dissect);
			ShortHeaderCompactDissect = new Dissect(new MbusTransportLayerDissector(
				parameters,
				new Dissect(MbusCiDissector.Ci),
				new Dissect(specialFields.CompactFrame),
				header.DissectShortHeader,
				app.FullFrameDissect).Dissect);

			LongHeaderDissect = new Dissect(new MbusTransportLayerDissector(
				parameters,
				new Dissect(MbusCiDissector.Ci),
				new Dissect(specialFields.None),
				header.DissectLongHeader,
				app.FullFrameDissect).Dissect);
			LongHeaderFormatDissect = new Dissect(new MbusTransportLayerDissector(
				parameters,
				new Dissect(MbusCiDissector.Ci),
				new Dissect(specialFields.FormatFrame),
				header.DissectLongHeader,
				app.FormatFrameDissect).Dissect);
			LongHeaderCompactDissect = new Dissect(new MbusTransportLayerDissector(
				parameters,
				new Dissect(MbusCiDissector.Ci),
				new Dissect(specialFields.CompactFrame),
				header.DissectLongHeader,
				app.FullFrameDissect).Dissect);

			// The only pipeline with the CiPrios stage and the Prios header and frame dissectors.
			PriosDissect = new Dissect(new MbusTransportLayerDissector(
				parameters,
				new Dissect(MbusCiDissector.CiPrios),
				new Dissect(specialFields.None),
				header.DissectPriosHeader,
				app.PriosFrameDissect).Dissect);

			RealdataDissect = new Dissect(new MbusTransportLayerDissector(
				parameters,
				new Dissect(MbusCiDissector.Ci),
				new Dissect(specialFields.None),
				header.DissectRealdataHeader,
				app.FullFrameDissect).Dissect);
		}
		#endregion

		public void Dissect(Node myParentNode)
		{
			DissectCi(myParentNode);
			Node apl;
			var decryptor = DissectDataHeader(myParentNode);
			if (decryptor(out apl))
			{
				var contentStart = apl.StartPos;
				var plainLength = apl.Length;
				// Counts the bytes between the end of the decrypted content and the parent's next
				// free child position. With StartPos 10, Length 20 and NextFreeChildStartPos 40,
				// the result is 10.
				var remainingLength = apl.Parent.NextFreeChildStartPos - plainLength - apl.StartPos;
				// Length is captured before the node is wrapped as the APL layer node and then
				// reassigned, so the wrapper keeps the decryptor node's length.
				var myLength = apl.Length;
				apl = NodeTelegram.CreateLayerNode(apl, "APL", "Application Layer");
				apl.Length = myLength;

				// Bytes still free in the parent after decryption form an unencrypted tail that
				// gets appended to the application layer.
				if (myParentNode.RemainingFreeLength > 0)
				{
					// The APL node grows by the gap and the tail. With Length 20, a gap of 10 and
					// 5 free bytes, it becomes 35.
					apl.Length += remainingLength + myParentNode.RemainingFreeLength;
					var decrypted = new List<byte>(apl.RawDataRelevant);
					// Dropping the gap bytes from a copy places the tail directly after the
					// decrypted content in the APL raw data.
					decrypted.RemoveRange(plainLength, remainingLength);
					myParentNode.CreateChildNode("Records", "Unencrypted Part", myParentNode.RemainingFreeLength, "Unencrypted Part", "");
					apl.RawDataRelevant = decrypted;
				}

				// Special fields and records are parsed from the APL node, including any appended
				// tail bytes.
				DissectSpecialFields(apl);
				DissectRecords(apl);
			}
			else
			{
				// When the decryptor fails, only leftover unencrypted bytes are dissected, as
				// records under a warning remark. With no leftover bytes, nothing more is parsed.
				if (myParentNode.RemainingFreeLength > 0)
				{
					var remaining = myParentNode.CreateChildNode("Records", "Unencrypted Part", myParentNode.RemainingFreeLength, "Unencrypted Part", "");
					remaining.Remark = new NodeRemark(NodeRemark.NodeRemarkLevel.Warning, "Data contains unencrypted records. This is a security issue, because mailicous senders could have attached these records!");
					DissectRecords(remaining);
				}
			}
		}
	}
}
