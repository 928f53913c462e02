/*
 * Turns raw bytes from several receiver dongles, gateways and bus formats into a tree of Node
 * objects, one node per field, and copies key values such as addresses, manufacturer, RSSI and the
 * key used into the telegram's MbusData. Each public Dissector wraps one entry method that checks
 * the outer framing, adds nodes for its header fields and hands the embedded wireless M-Bus frame
 * to DissectWmbusDataLinkLayer. That method parses the L, C, M and A fields, can check and strip
 * block CRCs, then asks GetNextLayerDissector to pick the next layer from the CI byte and the link
 * manufacturer. Extended link layers, the authentication and fragmentation layer and NES user data
 * call GetNextLayerDissector again for their payload, while transport layers are handed to the
 * MbusTransportLayerDissector built from the same Parameters. Parameters supplies the log, the AES
 * key table, the LoRa device table and the ExpectBlockCrc switch.
 */
using System;
using System.Diagnostics;
using Dradatia.MBusParser.Engine.Encryption;
using Dradatia.MBusParser.Engine.Extensions.Array;
using Dradatia.MBusParser.Engine.Extensions.Enum;
using Dradatia.MBusParser.Engine.Extensions.String;
using System.Collections.Generic;
using System.Linq;

namespace Dradatia.MBusParser.Engine
{
    /// <summary>
    /// Every telegram is built into the Node it is given. The only shared state written during
    /// dissection is the AES key table in Parameters, which remembers which key decrypted which
    /// meter so later telegrams find it first.
    /// </summary>
    public class Parser
    {
        /// <summary>
        /// Each public Dissector field is also reported by Dissectors() through reflection, so
        /// adding another public field of this type adds it to that list with no other change.
        /// </summary>
        public readonly Dissector HydrometerDissector;
        public readonly Dissector HydrometerXmlDissector;
        public readonly Dissector RacDissector;
        public readonly Dissector AmberDissector;
        public readonly Dissector EngelmannDissector;
        public readonly Dissector MbusDissector;
        public readonly Dissector WmbusDissector;
        public readonly Dissector NesDissector;
        public readonly Dissector FormatRecordDissector;
        public readonly Dissector ApplicationLayerDissector;
        public readonly Dissector LoRaDataMessageDissector;
        public readonly Dissector RdcBinaryDissector;

        /// <summary>
        /// Set once by Initialize; a private setter keeps callers from swapping it, so the
        /// transport layer helper built from it stays in step.
        /// </summary>
        public ParserParameters Parameters { get; private set; }

        /// <summary>
        /// Uses a fresh default ParserParameters, so log, key tables and ExpectBlockCrc take that
        /// type's default values.
        /// </summary>
        public Parser()
            : this(new ParserParameters())
        {
        }

        /// <summary>
        /// The dissector delegates are bound to this instance, so they use this Parser's Parameters
        /// and TransportLayerDissectors; Initialize runs after they are created.
        /// </summary>
        public Parser(ParserParameters myParameters)
        {
            HydrometerDissector = new Dissector(DissectReceiver868Data);
            HydrometerXmlDissector = new Dissector(DissectHydrometerXmlData);
            RacDissector = new Dissector(DissectReceiverRacdata);
            AmberDissector = new Dissector(DissectReceiverAmberdata);
            EngelmannDissector = new Dissector(DissectReceiverEngelmanndata);
            MbusDissector = new Dissector(DissectMbus);
            WmbusDissector = new Dissector(DissectWmbusDataLinkLayer);
            NesDissector = new Dissector(DissectNesRawData);
            FormatRecordDissector = new Dissector(DissectFormatFrame);
            ApplicationLayerDissector = new Dissector(DissectTransportLayer);
            LoRaDataMessageDissector = new Dissector(DissectLoRaDataMessage);
            RdcBinaryDissector = new Dissector(DissectRdcBinaryToken);
            Initialize(myParameters);
        }

        /// <summary>
        /// Returns every public instance field whose type can hold a Dissector; with the twelve
        /// fields declared above that is twelve delegates. The Select runs lazily, so the field
        /// values are read only when the result is enumerated, and the order is whatever reflection
        /// returns.
        /// </summary>
        public IEnumerable<Dissector> Dissectors()
        {
            // Only fields are found; Parameters is a property and so is never in the result.
            var fieldInfos = this.GetType().GetFields(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance);
            IEnumerable<Dissector> dissectors =
                fieldInfos.Where(f => f.FieldType.IsAssignableFrom(typeof(Dissector)))
                    .Select(f => (Dissector)f.GetValue(this));
            return dissectors;
        }

        /// <summary>
        /// Byte offsets of the seven timestamp bytes at the start of a NES frame, in the same order
        /// DissectNesTimestamp creates its child nodes.
        /// </summary>
        enum NesTimeStamp
        {
            Year = 0,
            Month = 1,
            Day = 2,
            Hour = 3,
            Minute = 4,
            Second = 5,
            Milisecond = 6
        }

        /// <summary>
        /// All transport layer wrappers below delegate to this helper, so it has to be created by
        /// Initialize before any dissection runs.
        /// </summary>
        private MbusTransportLayerDissector TransportLayerDissectors { get; set; }

        /// <summary>
        /// Stores the parameters and builds the transport layer helper from them; the LoRa MAC
        /// layer then gets the device table and the wireless M-Bus entry point it uses for payloads
        /// it recognises.
        /// </summary>
        private void Initialize(ParserParameters myParameters)
        {
            Parameters = myParameters;
            // Created after Parameters is set because the helper is constructed from it.
            TransportLayerDissectors = new MbusTransportLayerDissector(Parameters);

            // Provide reference to the Device Table of the current Parser instance to the LoRaMAC layer,
            // so that a node might search for a device based on its DevAddr field (partial match)
            LoRaMacLayer.DeviceTable = Parameters.LoraDeviceTable;
            // Provide a delegate to the Wireless mBus dissector for use by the LoRaMAC layer
            LoRaMacLayer.WirelessMbusDissector = DissectWmbusDataLinkLayer;
        }

        /// <summary>
        /// Wraps the whole telegram in a MAC layer node and lets LoRaMacLayer parse it; that layer
        /// can reach DissectWmbusDataLinkLayer through the delegate set in Initialize. The telegram
        /// root is returned, not the MAC node.
        /// </summary>
        private Node DissectLoRaDataMessage(Node rootNode)
        {
            var telegram = rootNode.Telegram;
            var macNode = NodeTelegram.CreateLayerNode(telegram, "MAC", "Media Access Control Layer (LoRa)");

            LoRaMacLayer.Dissect(macNode);

            return telegram;
        }

        /// <summary>
        /// Parses one RDC token: marker, 4-byte length, 4-byte receive time, one byte read as
        /// signed RSSI and a wireless M-Bus telegram in the rest. The fields are laid out one after
        /// another with CreateChildNode, and the tail is passed to DissectWmbusDataLinkLayer.
        /// </summary>
        private Node DissectRdcBinaryToken(Node rootNode)
        {
            var telegram = rootNode.Telegram;
            var tokenNode = NodeTelegram.CreateLayerNode(telegram, "RdcBinaryToken", "Single RDC WM-Bus Binary Token");

            // Reads the first four bytes little-endian as unsigned seconds since the Unix epoch
            // and returns the DateTime of that DateTimeOffset; for example 80 51 01 00 is
            // 0x00015180 = 86400, one day after the epoch.
            Func<List<byte>, DateTime> ToDateTime = b => (DateTimeOffset.FromUnixTimeSeconds(BitConverter.ToUInt32(b.ToArray(), 0))).DateTime;

            // Frame format:
            // Marker               1 byte
            // Length               4 bytes  (length excluding marker and length field)
            // Timestamp            4 bytes  (of packet rececpt in seconds since the Unix Epoch)
            // RSSI (?)             1 byte   (a guess)
            // Telegram             N bytes  (a Wireless mBus Telegram)

            tokenNode.CreateChildNode("StartByte", "Start Byte of RDC Battery Token", 1, "", "");
            // The length value is only shown; the telegram node below simply takes whatever bytes
            // remain, so a wrong length does not shift any later field.
            tokenNode.CreateChildNode("Length", "Length of Data", 4, "", b => BitConverter.ToUInt32(b.ToArray(), 0) + " bytes");
            // The same conversion feeds both the displayed text and the ReceptionTime stored
            // below.
            var timeNode = tokenNode.CreateChildNode("ReceptionTime", "Time of reception", 4, "", b => ToDateTime(b).ToString());

            telegram.Telegram.MbusData.ReceptionTime = ToDateTime(timeNode.RawDataRelevant);

            // The byte is cast to sbyte, so 0xB0 is shown and stored as -80 and values up to 0x7F
            // stay positive.
            var rssiNode = tokenNode.CreateChildNode("Unknown (Rssi?)", "Rssi?", 1, "", b => ((sbyte)b[0]).ToString());
            telegram.MbusData.RssiAbsolute = (sbyte)rssiNode.RawDataRelevant[0];

            // RemainingFreeLength gives the bytes after the ten header bytes, so the wireless
            // frame always runs to the end of the token.
            var wmbusNode = tokenNode.CreateChildNode("WMBus Telegram", "Wireless M-Bus Telegram", tokenNode.RemainingFreeLength,
                "", b => $"{b.Count} bytes");
            // The nested frame is parsed last, after the receive time and RSSI are stored on the
            // telegram.
            DissectWmbusDataLinkLayer(wmbusNode);

            return telegram;
        }

        /// <summary>
        /// Parses a GPRS receiver frame: 3-byte timestamp, 1-byte RSSI and a wireless M-Bus frame
        /// in the rest. A new frame node spanning the input is added to the telegram before any
        /// length check, so short input still gets that node.
        /// </summary>
        private Node DissectHydrometerXmlData(Node myRootNode)
        {
            NodeTelegram telegram = myRootNode.Telegram;

            var rootNode = new Node(telegram, "HydroGprsReceiver.Frame", "Hydro GPRS Receiver Frame", 0, myRootNode.Length);
            telegram.AddChild(rootNode);

            Parameters.Log.Debug("Received GPRS Receiver M-Bus Frame - starting dissection...");
            Parameters.Log.Debug("Received '{0}' bytes of data.", myRootNode.Length);
            // Five bytes is the timestamp, the RSSI and at least the L-field of the embedded
            // frame; shorter input is marked as no valid telegram.
            if (myRootNode.Length < 5)
            {
                telegram.Length = myRootNode.Length;
                telegram.Interpreted = "No Valid Telegram";
                Parameters.Log.Debug("No Valid Telegram - skipping dissection.");
                return telegram;
            }

            // Timestamp
            uint millis256 = (BitConverter.ToUInt32(new byte[] { rootNode.RawDataRelevant[0], rootNode.RawDataRelevant[1], rootNode.RawDataRelevant[2], 0x00 }, 0) * 256);
            
            // The first three bytes are read as a little-endian 24-bit count padded to 32 bits;
            // multiplying by 256 and dividing by 512 halves it, so each count is half a second.
            // Example: 64 00 00 is 100, 25600 / 512 gives 50 seconds. The product fits in a uint
            // because the count has only 24 bits.
            float timeStamp = millis256 / 512.0f;

            // Covers bytes 0 to 2 only; the value is shown as text, not stored in MbusData.
            rootNode.AddChild(new Node(rootNode, rootNode.NodeId + ".Timestamp", "Timestamp", 0, 3, "Timestamp", $"{timeStamp} seconds"));

            // RSSI
            int rssi = rootNode.RawDataRelevant[3];
            // Byte 3 is used unchanged as a relative percentage and also stored as RssiRelative.
            rootNode.AddChild(new Node(rootNode, rootNode.NodeId + ".RSSI", "RSSI", 3, 1, "RSSI", rssi.ToString() + " %"));
            telegram.MbusData.RssiRelative = rssi;

            // rest = W-Mbus Frame
            var wmbusNode = new Node(rootNode, "Rec868.WMbusFrame", "HydroReceiver.WirelessMBusFrame", 4, rootNode.Length - 4, "W-MBus Frame");
            // The wireless frame starts at offset 4 and takes the rest of the frame, so its first
            // byte is the frame's own L-field.
            rootNode.AddChild(wmbusNode);

            DissectWmbusDataLinkLayer(wmbusNode);

            return telegram;
        }

        /// <summary>
        /// Dissects raw data from a hydrometer RAC receiver and performes further dissection on the decoded data within the raw.
        /// </summary>
        /// <param name="myRootNode"></param>
        private Node DissectReceiverRacdata(Node myRootNode)
        {
            // Handles a RAC receiver frame: start bytes 01 FE, total length, command byte,
            // command-specific body and a trailing 2-byte CRC. Framing nodes and the CRC node are
            // added first, then the command byte and status byte 4 pick the body dissector.
            List<byte> bytRawBytes = myRootNode.RawDataRelevant;
            NodeTelegram telegram = myRootNode.Telegram;
            // The frame node spans the telegram length, not the length byte at offset 2.
            var racFrameNode = new Node(telegram, "Rac.Frame", "Rac Receiver Frame", 0, telegram.Length);
            telegram.AddChild(racFrameNode);

            Parameters.Log.Debug("Received Wireless M-Bus Frame - starting dissection...");
            Parameters.Log.Debug($"Received '{myRootNode.Length}' bytes of data.");
            // Seven bytes is the minimum for start bytes, length, command, status byte and CRC.
            if (myRootNode.Length < 7)
            {
                telegram.Length = myRootNode.Length;
                telegram.Interpreted = "No Valid Telegram";
                Parameters.Log.Debug("No Valid Telegram - skipping dissection.");
                return telegram;
            }

            // Any other start returns the telegram with only the empty frame node and no log
            // entry.
            if (!(bytRawBytes[0] == 0x01 && bytRawBytes[1] == 0xFE))
            {
                return telegram;
            }
            racFrameNode.AddChild(
                new Node(racFrameNode, "Rac.Start", "Start Bytes", 0, 2, "Start Bytes"));
            // Shows byte 2 and whether it equals the number of bytes received, as True or False;
            // the body is parsed either way.
            racFrameNode.AddChild(
                new Node(racFrameNode, "Rac.LL", "Length", 2, 1, "Telegram Length", $"Total Length = {bytRawBytes[2]}: {bytRawBytes.Count == bytRawBytes[2]}"));
            racFrameNode.AddChild(
                new Node(racFrameNode, "Rac.CD", "Command", 3, 1, "Commandbyte", ((RacTelegramType)bytRawBytes[3]).ToString()));

            // The CRC is run over the whole frame including its last two bytes, so a matching
            // checksum leaves a zero remainder and the stored value never has to be split out.
            var crcFailed = (Crc16.Compute(Crc16.MBusPolynomial, 0x0000, bytRawBytes) != 0);
            // The CRC node always covers the last two bytes, whatever the length byte says.
            var crcNode = new Node(racFrameNode, "Rac.CRC", "CRC", bytRawBytes.Count - 2, 2, "Telegram CRC", $"CRC Check: {(crcFailed ? "Failed" : "OK")}");
            racFrameNode.AddChild(crcNode);

            // The command byte chooses the body layout; for each of the three handled commands a
            // status byte of 0xFF at offset 4 means the receiver reported an error instead of
            // data.
            switch ((RacTelegramType)(bytRawBytes[3]))    //commandbyte
            {
                case RacTelegramType.ResponseTelegramLong:
                    if (bytRawBytes[4] == 0xFF)
                        DissectReceiverRacTelegramError(racFrameNode);
                    else
                        DissectReceiverRacDataTelegramLong(racFrameNode);
                    break;
                case RacTelegramType.ResponseTelegramShort:
                    if (bytRawBytes[4] == 0xFF)
                        DissectReceiverRacTelegramError(racFrameNode);
                    else
                        DissectReceiverRacDataTelegramShort(racFrameNode);
                    break;
                case RacTelegramType.ResponseFirmwareVersion:
                    if (bytRawBytes[4] == 0xFF)
                        DissectReceiverRacTelegramError(racFrameNode);
                    else
                        DissectReceiverRacDataFirmwareResponse(racFrameNode);
                    break;

                // Unknown commands are logged with the first four bytes and return; the framing
                // and CRC nodes added above stay in the tree.
                default:
                    Parameters.Log.Debug($"Telegram started with unexpected bytes '0x{bytRawBytes[0]:x2}{bytRawBytes[1]:x2}{bytRawBytes[2]:x2}{bytRawBytes[3]:x2}'");
                    return telegram;
            }

            return telegram;
        }

        /// <summary>
        /// An error response has the error byte at offset 4; anything between it and the CRC is
        /// shown as one block. Example: a 10-byte frame leaves 10 - 7 = 3 bytes at offsets 5 to 7,
        /// since 5 header bytes and 2 CRC bytes are excluded.
        /// </summary>
        private void DissectReceiverRacTelegramError(Node myParentNode)
        {
            byte[] bytRawBytes = myParentNode.RawDataRelevant.ToArray();
            myParentNode.AddChild(
                new Node(myParentNode, "Rac.Error", "Error", 4, 1, "Errorbyte", "Response Error"));
            if (bytRawBytes.Length > 7)
                myParentNode.AddChild(new Node(myParentNode, "Rac.ErrorBytes", "Error Bytes", 5, bytRawBytes.Length - 7, "Irrelevant Bytes"));
        }

        /// <summary>
        /// Long data layout: bytes 0 to 3 framing, 4 length, 5 to 9 a 40-bit timestamp, 10 header
        /// info, 11 RSSI, then the wireless frame from offset 12, optional filler and the 2-byte
        /// CRC.
        /// </summary>
        private void DissectReceiverRacDataTelegramLong(Node myParentNode)
        {
            byte[] bytRaw = myParentNode.RawDataRelevant.ToArray();
            // Byte 4 counts the 8 bytes from offset 4 to 11 plus the wireless frame, so
            // subtracting 8 gives the frame length: 0x30 = 48 leaves 40 bytes.
            byte bytRawDataRelevantCount = (byte)(bytRaw[4] - 8);


            myParentNode.AddChild(
                new Node(myParentNode, "Rac.TelegramLL", "Length Byte", 4, 1, "Length of Telegram Header and Telegram", $"Length: {bytRaw[4]} bytes"));
            Node timestampNode;
            long lngTimestamp;
            // The header info byte decides what the timestamp means; a value other than 0x00, 0xFE
            // or 0xFF adds neither a timestamp node nor a header info node.
            byte headerInfoValue = bytRaw[10];
            switch (headerInfoValue)
            {
                case 0x00:
                    timestampNode = new Node(myParentNode, "Rac.TimestampBootup", "Timestamp Bootup", 5, 5, "Timestamp since last Receiver Bootup");
                    // The five bytes combine little-endian with shifts of 0, 8, 16, 24 and 32
                    // bits; each is widened to long first so the fifth byte's 32-bit shift does
                    // not wrap. Example: 10 00 00 00 00 is 16 ticks, shown as 16 * 0.0000053
                    // seconds.
                    lngTimestamp = (long)timestampNode.RawDataRelevant[0] | (long)timestampNode.RawDataRelevant[1] << 2 * 4 | (long)timestampNode.RawDataRelevant[2] << 4 * 4 | (long)timestampNode.RawDataRelevant[3] << 6 * 4 | (long)timestampNode.RawDataRelevant[4] << 8 * 4;
                    timestampNode.Interpreted = $"{lngTimestamp} = {lngTimestamp * 0.0000053} seconds since Receiverbootup.";
                    myParentNode.AddChild(timestampNode);
                    myParentNode.AddChild(new Node(myParentNode, "Rac.00", "Telegram Header Info", 10, 1, "Telegram Header Info",
                        "Timestamp contains Time since last Receiver Bootup"));
                    break;
                case 0xFE:
                case 0xFF:
                    timestampNode = new Node(myParentNode, "Rac.TimestampDelta", "Timestamp Delta", 5, 5, "Time between Telegramreception and Bluetoothreadout");
                    // Same 40-bit little-endian decoding as the 0x00 case; only the meaning and
                    // node ID differ.
                    lngTimestamp = (long)timestampNode.RawDataRelevant[0] | (long)timestampNode.RawDataRelevant[1] << 2 * 4 | (long)timestampNode.RawDataRelevant[2] << 4 * 4 | (long)timestampNode.RawDataRelevant[3] << 6 * 4 | (long)timestampNode.RawDataRelevant[4] << 8 * 4;
                    timestampNode.Interpreted = $"{lngTimestamp} = {lngTimestamp * 0.0000053} seconds since Telegramtransmission.";
                    myParentNode.AddChild(timestampNode);
                    var headerInfoNode = new Node(myParentNode, "Rac.00", "Telegram Header Info", 10, 1, "Telegram Header Info", "dT since Transmission.");
                    // Mask 1 selects bit 0 of byte 10; the child sits at offset 0 of the header
                    // info node, which itself is the single byte at offset 10.
                    var batteryLowNode = new Node(headerInfoNode, "Rac.00.BatteryLow", "Receiver Battery Low", 0, 1, "Receivers Battery is low",
                        ExtensionsString.ToStringBitDescription("BatteryNotLow", bytRaw[10], 1)
                        );
                    headerInfoNode.AddChild(batteryLowNode);

                    // Appends the battery bit text to the header info text so both show on one
                    // line.
                    headerInfoNode.Interpreted += headerInfoNode.Children[0].Interpreted;
                    myParentNode.AddChild(headerInfoNode);
                    break;
            }

            // Byte 11 is stored both as a percentage and, minus 98, as dBm: 40 gives 40 % and -58
            // dBm.
            int rssi = bytRaw[11];
            myParentNode.Telegram.MbusData.RssiRelative = bytRaw[11];
            myParentNode.Telegram.MbusData.RssiAbsolute = bytRaw[11] - 98;
            myParentNode.AddChild(
                new Node(myParentNode, "Rac.Rssi", "Rssi", 11, 1, "Radiosignal Strength", $"RSSI: {myParentNode.Telegram.MbusData.RssiRelative}% ({myParentNode.Telegram.MbusData.RssiAbsolute} dBm)"));

            // Offset 12 and the length derived from byte 4 bound the frame, so trailing filler and
            // the CRC are never passed to the link layer.
            var wmbusNode = new Node(myParentNode, "Rac.WMbusFrame", "RacReceiver.WirelessMBusFrame", 12, bytRawDataRelevantCount, "W-MBus Frame");
            myParentNode.AddChild(wmbusNode);

            // If the wireless frame plus the 12 header bytes and 2 CRC bytes is shorter than the
            // whole frame, the gap before the CRC is shown as filler. Example: a 60-byte frame
            // with a 40-byte wireless frame gives 54 < 60, so 60 - 2 - 12 - 40 = 6 filler bytes at
            // offset 52.
            if (bytRawDataRelevantCount + 12 + 2 < myParentNode.Length)
            {
                // There seem to be random bytes attached to the end of radio messages from the RAC
                // dongle: "7f ff", "80 70", "7f 6b", "7f 6f" - do not dissect these as part of the telegram body
                myParentNode.AddChild(new Node(myParentNode, "Rac.FillerBytes", "Filler Bytes",
                    12 + bytRawDataRelevantCount, myParentNode.Length - 2 - 12 - bytRawDataRelevantCount, "Filler Bytes, unstructured"
                ));
            }

            // The embedded frame is parsed after all receiver fields, RSSI values and filler are
            // in place.
            DissectWmbusDataLinkLayer(wmbusNode);
        }

        private void DissectReceiverRacDataTelegramShort(Node myParentNode)
        {
            throw new ParserNotImplementedException();
        }

        private void DissectReceiverRacDataFirmwareResponse(Node myParentNode)
        {
            throw new ParserNotImplementedException();
        }

        /// <summary>
        /// Parses an Amber USB data indication: 0xFF start, 0x03 command, a length byte, the
        /// wireless frame, one RSSI byte and an XOR checksum. The length byte is reused as the
        /// frame's L-field, so a shifted copy of the data is passed to the link layer.
        /// </summary>
        private Node DissectReceiverAmberdata(Node myRootNode)
        {
            var bytRawBytes = myRootNode.RawDataRelevant;
            var telegram = myRootNode.Telegram;
            var rootNode = new Node(telegram, "Amber.Frame", "Amber USB Command Frame", 0, telegram.Length);
            telegram.AddChild(rootNode);

            Parameters.Log.Debug("Received Wireless M-Bus Frame Type Amber Command Frame - starting dissection...");
            Parameters.Log.Debug($"Received '{bytRawBytes.Count}' bytes of data.");
            // Four bytes is the minimum for start, command, length and checksum.
            if (bytRawBytes.Count < 4)
            {
                telegram.Length = bytRawBytes.Count;
                telegram.Interpreted = "No Valid Telegram";
                Parameters.Log.Debug("No Valid Telegram - skipping dissection.");
                return telegram;
            }

            // Only the start byte 0xFF followed by command 0x03 is accepted; other commands are
            // logged and the telegram keeps only the empty frame node.
            if (!(bytRawBytes[0] == 0xFF && bytRawBytes[1] == 0x03))
            {
                Parameters.Log.Debug($"Telegram started with unexpected bytes '0x{bytRawBytes[0]:x2} 0x{bytRawBytes[1]:x2}' - expected '0x{0xFF:x2} 0x{0x03:x2}'");
                return telegram;
            }

            rootNode.AddChild(
                new Node(rootNode, "Amber.Start", "Start Byte", 0, 1, "Start Byte"));
            rootNode.AddChild(
                new Node(rootNode, "Amber.Command", "Command Byte", 1, 1, "Command Byte", ((AmberCommand)(bytRawBytes[1])).ToString()));


            rootNode.AddChild(
                new Node(rootNode, "Amber.Length", "Length Byte", 2, 1, "Length of Data", bytRawBytes[2] + " bytes of Data"));


            // This byte counts the wireless frame bytes plus the trailing RSSI byte, but not the
            // checksum.
            byte bytLength = bytRawBytes[2];
            Parameters.Log.Debug("W-MBus Frame length:\t0x{0:x2} = {0}", bytLength);
            if (bytLength > 0) // Wireless mBus Frame contains Data
            {
                // The input must hold the data plus start, command, length and checksum, that is
                // at least bytLength + 4 bytes; otherwise dissection stops after the header nodes.
                if (bytRawBytes.Count - 4 < bytLength)
                {
                    Parameters.Log.Info("Expected length does not match effective length - skipping dissection.");
                    return telegram;
                }

                // This node only displays the data bytes from offset 3 and is the one added to the
                // tree.
                var wmbusRawDecodedNode = new Node(rootNode, "Amber.Data", "Amber.Data", 3, bytLength, "Data", "", 3);
                rootNode.AddChild(wmbusRawDecodedNode);

                // This second node starts one byte earlier, on the Amber length byte, so that byte
                // can serve as the L-field of the wireless frame; it is passed straight to the
                // link layer dissector.
                var wmbusNode = new Node(rootNode, "Amber.Data", "Amber.Data", 2, bytLength, "Data", "", 3);
                var wmbusRawBytes = wmbusNode.RawDataRelevant;
                // An L-field counts the bytes after itself within the frame, while the Amber
                // length also counts the RSSI byte, so one is taken off. Example: length 0x20 = 32
                // gives L-field 31, frame bytes 3 to 33, RSSI at 34 and checksum at 35.
                wmbusRawBytes[0] = (byte)(wmbusRawBytes[0] - 1);
                wmbusNode.RawDataRelevant = wmbusRawBytes;

                DissectWmbusDataLinkLayer(wmbusNode);

                // The RSSI byte is read as signed, halved with truncation toward zero, then 74 is
                // subtracted: 0xE0 is -32, giving -16 - 74 = -90 dBm, and 0xE1 is -31, giving -15
                // - 74 = -89 dBm.
                var amberRssiAbsolute = ((sbyte)bytRawBytes[2 + bytLength]) / 2 - 74;  // rssi value is 2 Complement of 2*dbm -> decoding in receiving module: subtract 255, divide by 2 and subtract 74 to get dBm value:
                telegram.MbusData.RssiAbsolute = amberRssiAbsolute;
                // The dBm value is mapped onto -110 to -65 dBm: -90 gives 100 * 20 / 45 = 44 %.
                telegram.MbusData.RssiRelative = CalculateRssiRelative(amberRssiAbsolute, -110, -65);
                wmbusRawDecodedNode = new Node(rootNode, "Amber.Rssi", "Rssi", 2 + bytLength, 1, "Radio Signal Strength", $"RSSI: {telegram.MbusData.RssiRelative}% ({amberRssiAbsolute} dBm)");
                rootNode.AddChild(wmbusRawDecodedNode);

                // The checksum is the XOR of every byte from the start byte through the RSSI byte,
                // indexes 0 to 2 + bytLength, and is compared with the byte right after it.
                byte bytCalculatedChecksum = 0;
                for (int i = 0; i < ((2 + bytLength) + 1); i++)
                {
                    bytCalculatedChecksum ^= bytRawBytes[i];
                }
                // A mismatch shows the computed value in hex next to FAILED; the wireless frame
                // has already been dissected by then.
                wmbusRawDecodedNode = new Node(rootNode, "Amber.Checksum", "Checksum", 2 + bytLength + 1, 1, "AMBER Checksum", "Checksum: " + ((bytCalculatedChecksum == bytRawBytes[2 + bytLength + 1]) ? "OK" : "FAILED (" + bytCalculatedChecksum.ToString("X2") + ")"))
                {
                    // A mismatch also adds an error remark; a match leaves Remark null.
                    Remark = (bytCalculatedChecksum != bytRawBytes[2 + bytLength + 1]) ? new NodeRemark(NodeRemark.NodeRemarkLevel.Error, "The checksum does not match! This data should not be processed further.") : null
                };
                rootNode.AddChild(wmbusRawDecodedNode);

                // The telegram is cut to start, command, length, data and checksum, so any bytes
                // after the checksum drop out of the tree.
                telegram.Length = 3 + bytLength + 1;
                rootNode.Length = telegram.Length;
            }
            else // No Wireless mBus Frame Content
            {
                // With a zero length byte the telegram is cut to 2 bytes and no data, RSSI or
                // checksum nodes are made.
                telegram.Length = 2 + bytLength;
                rootNode.Length = telegram.Length;
            }

            return telegram;
        }

        /// <summary>
        /// Linear map of rssi onto 0 to 100 between min and max, clamped at both ends; integer
        /// division truncates toward zero. Example: rssi -60 with -98 and -30 gives 100 * 38 / 68 =
        /// 55. min and max must differ or the division fails.
        /// </summary>
        private static int CalculateRssiRelative(int rssi, int min, int max)
        {
            return Math.Max(0, Math.Min(100, 100 * (rssi - min) / (max - min)));
        }

        /// <summary>
        /// Parses an Engelmann Sensostar frame: 0x68 start, length byte, wireless frame, RSSI byte
        /// and stop byte. A Stopwatch times the work and its result replaces the telegram text only
        /// when dissection reaches the end; the early returns leave the text as is.
        /// </summary>
        private Node DissectReceiverEngelmanndata(Node myRootNode)
        {
            var stopwatch = new Stopwatch();
            stopwatch.Start();

            var bytRawBytes = myRootNode.RawDataRelevant;
            var telegram = myRootNode.Telegram;
            var rootNode = new Node(telegram, "Engelmann.Frame", "Engelmann Sensostar Frame", 0, telegram.Length);
            telegram.AddChild(rootNode);

            Parameters.Log.Debug("Received Wireless M-Bus Frame Type Engelmann - starting dissection...");
            Parameters.Log.Debug("Received '{0}' bytes of data.", bytRawBytes.Count);
            // Three bytes is the minimum for start, length and one more byte.
            if (bytRawBytes.Count < 3)
            {
                telegram.Length = bytRawBytes.Count;
                telegram.Interpreted = "No Valid Telegram";
                Parameters.Log.Debug("No Valid Telegram - skipping dissection.");
                return telegram;
            }

            // Any other first byte is logged and the telegram keeps only the empty frame node.
            if (!(bytRawBytes[0] == 0x68))
            {
                Parameters.Log.Debug("Telegram started with unexpected byte '0x{0:x2}' - expected '0x{1:x2}'", bytRawBytes[0], 0x68);
                return telegram;
            }

            rootNode.AddChild(
                new Node(rootNode, "Engelmann.Start", "Start Byte", 0, 1, "Start Byte"));
            // As with the Amber frame, this byte counts the wireless frame plus the RSSI byte that
            // follows it.
            byte bytLength = bytRawBytes[1];
            Parameters.Log.Debug("W-MBus Frame length:\t0x{0:x2} = {0}", bytLength);
            if (bytLength > 0) // Wireless mBus Frame contains Data
            {
                // Requires at least bytLength bytes after the start and length bytes before going
                // on.
                if (bytRawBytes.Count - 2 < bytLength)
                {
                    Parameters.Log.Info("Expected length does not match effective length - skipping dissection.");
                    return telegram;
                }

                // The node starts at offset 1, on the length byte, so that byte becomes the
                // wireless frame's L-field.
                var wmbusNode = new Node(rootNode, "Engelmann.WMbusFrame", "Engelmann.WirelessMBusFrame", 1, bytLength, "W-MBus Frame");
                rootNode.AddChild(wmbusNode);

                // Reduction to have relative L-field correct
                var relevantRawbytes = wmbusNode.RawDataRelevant;
                // Taking one off drops the RSSI byte from the count: length 31 gives L-field 30,
                // frame bytes 2 to 31, RSSI at 32 and stop byte at 33.
                relevantRawbytes[0]--;
                wmbusNode.RawDataRelevant = relevantRawbytes;

                DissectWmbusDataLinkLayer(wmbusNode);

                // The RSSI byte is read unsigned, negated and halved with truncation: 120 and 121
                // both give -60 dBm.
                var engelmannRssiAbsolute = -bytRawBytes[1 + bytLength] / 2;
                telegram.MbusData.RssiAbsolute = engelmannRssiAbsolute;
                // Mapped onto -98 to -30 dBm: -60 gives 100 * 38 / 68 = 55 %.
                telegram.MbusData.RssiRelative = CalculateRssiRelative(engelmannRssiAbsolute, -98, -30);
                wmbusNode = new Node(rootNode, "Engelmann.Rssi", "Rssi", 1 + bytLength, 1, "Radio Signal Strength", $"RSSI: {telegram.MbusData.RssiRelative}% ({engelmannRssiAbsolute} dBm)");
                rootNode.AddChild(wmbusNode);

                wmbusNode = new Node(rootNode, "Engelmann.Stop", "Stop Byte", 2 + bytLength, 1, "Stop Byte");
                rootNode.AddChild(wmbusNode);
                
                // Start byte, bytLength bytes from offset 1, RSSI and stop: 1 + bytLength + 2, so
                // 31 gives 34 bytes.
                telegram.Length = 1 + bytLength + 2;
                rootNode.Length = telegram.Length;
            }
            else // No Wireless mBus Frame Content
            {
                telegram.Length = 2 + bytLength;
                rootNode.Length = telegram.Length;
            }
            // Only reached on the full path; the elapsed time overwrites any earlier telegram
            // text.
            stopwatch.Stop();
            telegram.Interpreted = $"Dissection time: {stopwatch.ElapsedMilliseconds} ms";

            return telegram;
        }

        /// <summary>
        /// Parses a Hydro 868 receiver frame: 0x11 start, a byte holding the wireless frame length,
        /// the wireless frame, then a receiver trailer that is parsed only when it is exactly 10
        /// bytes long.
        /// </summary>
        private Node DissectReceiver868Data(Node myRootNode)
        {
            var bytRawBytes = myRootNode.RawDataRelevant;
            NodeTelegram telegram = myRootNode.Telegram;
            var rootNode = new Node(telegram, "Rec868.Frame", "Hydro Receiver 868 Frame", 0, telegram.Length);
            telegram.AddChild(rootNode);

            Parameters.Log.Debug("Received Wireless M-Bus Frame - starting dissection...");
            Parameters.Log.Debug("Received '{0}' bytes of data.", bytRawBytes.Count);
            // Two bytes is the minimum for the start and length bytes.
            if (bytRawBytes.Count < 2)
            {
                telegram.Length = bytRawBytes.Count;
                telegram.Interpreted = "No Valid Telegram";
                Parameters.Log.Debug("No Valid Telegram - skipping dissection.");
                return telegram;
            }

            // Any start other than 0x11 returns without frame nodes; for the two-byte reply 22 00
            // the telegram length is first cut to those 2 bytes.
            if (!(bytRawBytes[0] == 0x11))
            {
                if (bytRawBytes[0] == 0x22 && bytRawBytes[1]==0x00)
                {
                    // Fluid Modul didn't work
                    telegram.Length = 2;
                }
                Parameters.Log.Debug("Telegram started with unexpected byte '0x{0:x2}' - expected '0x{1:x2}'", bytRawBytes[0], 0x11);
                return telegram;
            }

            rootNode.AddChild(
                new Node(rootNode, "Rec868.Start", "Start Byte", 0, 1, "Start Byte"));
            // The trailer is whatever follows the start, the length byte and the frame: 40 bytes
            // with a 28-byte frame leave 40 - 2 - 28 = 10.
            byte bytWirelessMbusFrameLength = bytRawBytes[1];
            byte bytTrailerLength = (byte)(bytRawBytes.Count - 2 - bytWirelessMbusFrameLength);
            rootNode.AddChild(
                new Node(rootNode, "Rec868.WMbusLength", "Wireless M-Bus Frame Length", 1, 1, "Length", $"{bytWirelessMbusFrameLength} bytes"));
            Parameters.Log.Debug("Total Payload length:\t{0,10}", bytRawBytes.Count - 2);
            Parameters.Log.Debug("W-MBus Frame length:\t0x{0:x2} = {0}", bytRawBytes[1]);
            Parameters.Log.Debug("Trailer length:\t0x{0:x2} = {0}", bytTrailerLength);
            // A zero length means there is no wireless frame and the telegram is cut to the two
            // header bytes.
            if (bytWirelessMbusFrameLength > 0) // Wireless mBus Frame contains Data
            {
                Parameters.Log.Debug("Receiver Extended Information:\t{0,10}", 0x0A);
                if (bytRawBytes.Count - 2 < bytWirelessMbusFrameLength)
                {
                    Parameters.Log.Info("Expected length does not match effective length - skipping dissection.");
                    return telegram;
                }

                // Unlike the Amber and Engelmann frames, the length byte lies outside this node,
                // so the frame's own first byte is its L-field and nothing is adjusted.
                var wmbusNode = new Node(rootNode, "Rec868.WMbusFrame", "HydroReceiver.WirelessMBusFrame", 2, bytWirelessMbusFrameLength, "W-MBus Frame");
                rootNode.AddChild(wmbusNode);

                DissectWmbusDataLinkLayer(wmbusNode);

                // The trailer node holds at most 10 bytes; DissectReceiver868dataTrailer adds
                // children only when all 10 are there.
                byte lngTrailerLength = Math.Min((byte)10, bytTrailerLength);
                wmbusNode = new Node(rootNode, "Rec868", "HydroReceiver FrameTrailer", 2 + bytWirelessMbusFrameLength, lngTrailerLength, "Trailer");
                rootNode.AddChild(wmbusNode);

                // The trailer is parsed after the frame, since its checksums are computed from the
                // frame node's bytes.
                DissectReceiver868dataTrailer(wmbusNode);
            }
            else // No Wireless mBus Frame Content
            {
                telegram.Length = 2 + bytWirelessMbusFrameLength;
                rootNode.Length = telegram.Length;
            }

            return telegram;
        }

        /// <summary>
        /// Trailer layout, all little-endian: bytes 0 and 1 a sum over the wireless frame, 2 and 3
        /// RSSI as a percentage, 4 to 7 a timestamp in 1/512 seconds, 8 and 9 a sum over the frame
        /// plus bytes 2 to 7.
        /// </summary>
        private void DissectReceiver868dataTrailer(Node myParentNode)
        {
            // Shorter trailers get no child nodes and leave MbusData untouched.
            if (myParentNode.RawDataRelevant.Count == 10)
            {
                ushort bytCrc = 0;
                ushort lngCrcTotal = 0;

                // If the frame node is not found, both sums stay 0 and are compared as 0.
                Node myDataFrameNode = myParentNode["Rec868.WMbusFrame"];
                if (myDataFrameNode != null)
                {
                    // A plain 16-bit additive sum that wraps modulo 65536, whatever the variable
                    // names suggest; it is not a CRC polynomial.
                    foreach (byte b in myDataFrameNode.RawDataRelevant)
                    {
                        bytCrc += b;
                    }

                    lngCrcTotal = bytCrc;

                    // The second sum continues from the first with trailer bytes 2 to 7, the RSSI
                    // and the timestamp. Example: frame sum 0x1234, RSSI 28 00 and timestamp 00 04
                    // 00 00 give 0x1234 + 0x28 + 0x04 = 0x1260.
                    for (int i = 2; i < 8; i++)
                    {
                        lngCrcTotal += myParentNode.RawDataRelevant[i];
                    }
                }

                var wmbusCrcExt = BitConverter.ToUInt16(new byte[] { myParentNode.RawDataRelevant[0], myParentNode.RawDataRelevant[1] }, 0);
                var rssi = BitConverter.ToUInt16(new byte[] { myParentNode.RawDataRelevant[2], myParentNode.RawDataRelevant[3] }, 0);
                // The raw count is divided by 512, so 00 04 00 00, which is 1024, shows as 2
                // seconds.
                var timestamp = BitConverter.ToUInt32(new byte[] { myParentNode.RawDataRelevant[4], myParentNode.RawDataRelevant[5], myParentNode.RawDataRelevant[6], myParentNode.RawDataRelevant[7] }, 0) / 512.0f;
                var crc = BitConverter.ToUInt16(new byte[] { myParentNode.RawDataRelevant[8], myParentNode.RawDataRelevant[9] }, 0);

                // A mismatch adds an error remark but does not stop anything; the frame was
                // already dissected.
                myParentNode.AddChild(new Node(myParentNode, myParentNode.NodeId + ".Checksum1", "Checksum over wMbusFrame", 0, 2, "Checksum over wMbusFrame", $"{wmbusCrcExt}: {(wmbusCrcExt == bytCrc ? "OK" : "FAILED")}")
                {
                    Remark = wmbusCrcExt != bytCrc ? new NodeRemark(NodeRemark.NodeRemarkLevel.Error, "The checksum does not match! This data should not be processed further.") : null
                });
                myParentNode.AddChild(new Node(myParentNode, myParentNode.NodeId + ".RSSI", "RSSI", 2, 2, "RSSI", $"{rssi} %"));
                myParentNode.AddChild(new Node(myParentNode, myParentNode.NodeId + ".Timestamp", "Timestamp", 4, 4, "Timestamp", $"{timestamp} seconds"));
                myParentNode.AddChild(new Node(myParentNode, myParentNode.NodeId + ".Checksum2", "Checksum over wMBusFrame + ExtendedData", 8, 2, "Checksum over wMBusFrame + ExtendedData", $"{crc}: {(crc == lngCrcTotal ? "OK" : "FAILED")}")
                {
                    Remark = crc != lngCrcTotal ? new NodeRemark(NodeRemark.NodeRemarkLevel.Error, "The checksum does not match! This data should not be processed further.") : null
                });

                // The 16-bit RSSI is stored as the relative value, truncated to int range only by
                // the property's type.
                myParentNode.Telegram.MbusData.RssiRelative = rssi;
            }
        }

        /// <summary>
        /// Handles wired M-Bus by its first byte: only the variable-length frame 68 L L 68 C A user
        /// data CS 16 is parsed; the fixed-length 0x10 frame, the single 0xE5 character and any
        /// other start throw ParserNotSupportedException instead of returning a partial tree.
        /// </summary>
        private Node DissectMbus(Node myRootNode)
        {
            List<byte> bytRawBytes = myRootNode.RawDataRelevant;

            NodeTelegram telegram = myRootNode.Telegram;
            // Empty input returns at once with the text "Data" and no nodes.
            if (bytRawBytes.Count < 1)
            {
                telegram.Length = bytRawBytes.Count;
                telegram.Interpreted = "Data";
                Parameters.Log.Debug("No Data");
                return telegram;
            }

            switch (bytRawBytes[0])
            {
                case 0x68:
                    {
                        Node linkLayer;
                        // The link layer node spans every received byte rather than the L-field's
                        // count, so the checksum and stop byte are found from its end.
                        linkLayer = new Node(telegram, "DLL", "MBus Frame (Variable Length)", 0, bytRawBytes.Count);
                        telegram.AddChild(linkLayer);

                        Parameters.Log.Debug("Received M-Bus Frame - starting dissection...");
                        Parameters.Log.Debug("Received '{0}' bytes of data.", bytRawBytes.Count);
                        // Eight bytes is the two start bytes, two length bytes, C, A, checksum and
                        // stop with no user data.
                        if (bytRawBytes.Count < 8)
                        {
                            telegram.Length = bytRawBytes.Count;
                            telegram.Interpreted = "No Valid Telegram";
                            Parameters.Log.Debug("No Valid Telegram - skipping dissection.");
                            return telegram;
                        }

                        if (!(bytRawBytes[0] == 0x68) || !(bytRawBytes[3] == 0x68))
                        {
                            Parameters.Log.Debug("Telegram header started with unexpected byte '0x{0:x2}' - expected '0x{1:x2}'", bytRawBytes[0], 0x68);
                            return telegram;
                        }

                        // The two length bytes must be equal; they are not compared with the
                        // number of bytes received.
                        if (!(bytRawBytes[1] == bytRawBytes[2]))
                        {
                            Parameters.Log.Debug("Telegram started with non identic length bytes '0x{0:x2}' and '0x{1:x2}'", bytRawBytes[1], bytRawBytes[2]);
                            return telegram;
                        }

                        if (!(bytRawBytes[3] == 0x68))
                        {
                            Parameters.Log.Debug("Telegram header ended with unexpected byte '0x{0:x2}' - expected '0x{1:x2}'", bytRawBytes[3], 0x68);
                            return telegram;
                        }

                        // Children are laid out one after another, so these four header nodes take
                        // offsets 0 to 3 and C and A follow at 4 and 5.
                        linkLayer.CreateChildNode("StartCharacter1", "StartCharacter", 1, "StartCharacter", "");
                        linkLayer.CreateChildNode("L1", "Length1", 1, "Length1", l => $"{l[0]}");
                        linkLayer.CreateChildNode("L2", "Length2", 1, "Length2", l => $"{l[0]}");
                        linkLayer.CreateChildNode("StartCharacter2", "StartCharacter", 1, "StartCharacter", "");
                        Node cField = linkLayer.CreateChildNode("C-Field", "Mbus.C-Field", 1, "C-Field", c => ExtensionsString.ToStringBitDescription("C-Field", c[0], 0xff));
                        // Adds the bit-level children and sets the C-field text from its function
                        // code.
                        DissectCField(cField);
                        linkLayer.CreateChildNode("A-Field", "Primary Adress", 1, "Primary Adress", p => $"{p[0]}");

                        // User data takes everything left except the last two bytes, the checksum
                        // and the stop byte.
                        Node userData = linkLayer.CreateChildNode("UserData", "M-Bus Userdata", linkLayer.RemainingFreeLength - 2, "Userdata of M-Bus Data Link Layer Frame", "");
                        // The first user-data byte is treated as the CI field and picks the next
                        // layer.
                        Action<Node> dissector = GetNextLayerDissector(userData);
                        dissector(userData);

                        // The checksum is the byte before the stop byte.
                        byte bytChecksum = bytRawBytes[linkLayer.Length - 2];
                        // The sum of bytes 4 to Count - 3, that is C, A and user data, modulo 256.
                        // Example: 68 03 03 68 08 01 72 7B 16 sums 0x08 + 0x01 + 0x72 = 0x7B,
                        // which matches.
                        byte bytCalculatedChecksum = (byte)(linkLayer.RawDataRelevant.GetRange(4, linkLayer.RawDataRelevant.Count - 6).Sum(b => b) % 256);
                        var checkauswertung = bytChecksum == bytCalculatedChecksum ? "OK" : $"FAILED - 0x{bytChecksum:X2} != 0x{bytCalculatedChecksum:X2}";
                        // A mismatch adds an error remark; the user data has already been
                        // dissected by then.
                        linkLayer.AddChild(new Node(linkLayer, "DLL.Checksum", "Mbus.Checksum", linkLayer.Length - 2, 1, "Checksum", checkauswertung)
                        {
                            Remark = bytChecksum != bytCalculatedChecksum ? new NodeRemark(NodeRemark.NodeRemarkLevel.Error, "The checksum does not match! This data should not be processed further.") : null
                        });

                        byte bytStopByte = bytRawBytes[linkLayer.Length - 1];
                        linkLayer.AddChild(new Node(linkLayer, "DLL.Stop", "M-Bus stop byte", linkLayer.Length - 1, 1, "Stop byte"));
                    }
                    break;

                case 0x10:
                    // Short frames and single characters throw, so callers get an exception rather
                    // than a tree.
                    throw new ParserNotSupportedException($"Fixed length Structure M-Bus Telegrams according to IEC 60870-5-2 FT1.2 are currently not supported.");

                case 0xE5:
                    throw new ParserNotSupportedException($"Single control characters like M-Bus ACK (0xE5) are currently not supported.");

                default:
                    // The message includes the whole input as hex to help find the bad data.
                    throw new ParserNotSupportedException($"Unknown M-Bus Telegram Type or invalid data.\r\n" +
                                                          $"{bytRawBytes.ToStringHex(" ")}");
            }

            return telegram;
        }

        /// <summary>
        /// Parses NES raw data: a 7-byte timestamp, the original CI byte, M-Bus application data
        /// and one end character. The user data node is placed over the CI byte with that byte
        /// forced to one value, so the next layer is chosen the same way for every NES frame.
        /// </summary>
        private Node DissectNesRawData(Node myRootNode)
        {
            List<byte> bytRawBytes = myRootNode.RawDataRelevant;

            NodeTelegram telegram = myRootNode.Telegram;
            var rootNode = new Node(telegram, "NES.Frame", "NES Frame (Variable Length)", 0, bytRawBytes.Count);
            telegram.AddChild(rootNode);

            Parameters.Log.Debug("Received NES Frame - starting dissection...");
            Parameters.Log.Debug("Received '{0}' bytes of data.", bytRawBytes.Count);
            // Eight bytes is the timestamp plus the CI byte.
            if (bytRawBytes.Count < 8)
            {
                telegram.Length = bytRawBytes.Count;
                telegram.Interpreted = "Data";
                Parameters.Log.Debug("Too short NES Rawdata string ({0} bytes) - Minimum size is 8 bytes.", telegram.Length);
                return telegram;
            }

            // Bytes 0 to 6; DissectNesTimestamp splits them into their parts.
            Node timeStampNode = rootNode.CreateChildNode("Timestamp", "NES Timestamp", 7, "Timestamp of Reception of the rawdata in NES", "");
            DissectNesTimestamp(timeStampNode);

            // Byte 7 keeps the original CI so it can still be read after the copy below is
            // overwritten.
            rootNode.CreateChildNode("UserDataCi", "Original CI of the userdata", 1, "", bytes => ((CiField)bytes[0]).ToString());

            // Starting one byte back puts the CI byte first in the user data, as
            // GetNextLayerDissector expects. RemainingFreeLength is Count - 8 at this point, so
            // the node spans offsets 7 to Count - 2 and the last byte stays free for the end
            // character.
            int userDataStart = rootNode.NextFreeChildStartPos - 1;
            int userDataLength = rootNode.RemainingFreeLength;

            var userDataNode = new Node(rootNode, "UserData", "Mbus Application Layer", userDataStart, userDataLength,
                                    "Userdata of M-Bus Application Layer Frame");
            var bytUserDataRaw = userDataNode.RawDataRelevant;
            // Forcing 0x72 makes GetNextLayerDissector choose by that value whatever the original
            // CI was; the original stays visible on the UserDataCi node.
            bytUserDataRaw[0] = 0x72;
            userDataNode.RawDataRelevant = bytUserDataRaw;

            Action<Node> userDataNodeDissector = GetNextLayerDissector(userDataNode);

            userDataNodeDissector.Invoke(userDataNode);

            // The end character is the last byte, outside the user data span worked out above; its
            // value is only shown.
            byte endcharacter = bytRawBytes[rootNode.Length - 1];
            rootNode.AddChild(new Node(rootNode, "Mbus.Frame.Endcharacter", "Mbus.Endcharacter", rootNode.Length - 1, 1, "Endcharacter"));

            return telegram;
        }

        /// <summary>
        /// Reads the seven timestamp bytes as year offset from 2000, month, day, hour, minute,
        /// second and milliseconds. The DateTime constructor throws ArgumentOutOfRangeException on
        /// an impossible value such as month 0 or 13, before any child node is made. The
        /// milliseconds byte is only shown, not added to the time.
        /// </summary>
        private void DissectNesTimestamp(Node myParentNode)
        {
            List<byte> times = myParentNode.RawDataRelevant;

            var time = new DateTime(times[0] + 2000, times[1], times[2], times[3], times[4], times[5]);
            myParentNode.Interpreted = time.ToString();

            myParentNode.CreateChildNode("Year", "Year", 1, "Year", l => $"{l[0] + 2000}");
            myParentNode.CreateChildNode("Month", "Month", 1, "Month", l => $"{l[0]}");
            myParentNode.CreateChildNode("Day", "Day", 1, "Day", l => $"{l[0]}");
            myParentNode.CreateChildNode("Hour", "Hour", 1, "Hour", l => $"{l[0]}");
            myParentNode.CreateChildNode("Minute", "Minute", 1, "Minute", l => $"{l[0]}");
            myParentNode.CreateChildNode("Second", "Second", 1, "Second", l => $"{l[0]}");
            myParentNode.CreateChildNode("Miliseconds", "Miliseconds", 1, "Miliseconds", l => $"{l[0]}");
        }

        /// <summary>
        /// Parses a wireless M-Bus data link layer: L-field, C-field, 2-byte manufacturer, 6-byte
        /// A-field, then the rest as the next layer. The A-field is parsed only after the next
        /// layer is chosen, because its layout depends on that layer.
        /// </summary>
        private Node DissectWmbusDataLinkLayer(Node myRootNode)
        {
            bool blnCrcFailed = false;
            var bytRawBytes = myRootNode.RawDataRelevant;

            var telegram = myRootNode.Telegram;
            var linkLayerNode = NodeTelegram.CreateLayerNode(myRootNode, "DLL", "Data Link Layer (W-MBus EN-13757-4)");
            // The raw hex is stored before any length check, so even a too-short frame keeps its
            // bytes in MbusData.
            telegram.MbusData.FrameRaw = bytRawBytes.ToStringHex(" ");

            // Empty input returns with only the empty layer node.
            if (bytRawBytes.Count < 1) return myRootNode;
            byte bytLength = bytRawBytes[0];
            linkLayerNode.CreateChildNode("L-Field", "Data Link Layer - Length Field", 1, "L-Field", $"Length = {bytLength} bytes");
            // The L-field counts the bytes after itself, so the node must hold at least L + 1
            // bytes before anything past it is read.
            if (bytRawBytes.Count < bytLength + 1) return myRootNode;

            // Ten bytes is L, C, M and A; anything shorter stops after the L-field node.
            if (bytRawBytes.Count < 10) return myRootNode;

            Node cFieldNode = linkLayerNode.CreateChildNode("C-Field", "Data Link Layer - C-Field", 1, "C-Field", b => ExtensionsString.ToStringBitDescription("C-Field", b[0], 0xff));
            DissectCField(cFieldNode);

            // Bytes 2 and 3 are decoded as ISO 646 text and stored as both link and application
            // manufacturer; GetNextLayerDissector reads the link value to pick
            // manufacturer-specific layers.
            var lngManufacturerRaw = new byte[] { bytRawBytes[2], bytRawBytes[3] };
            var lngManufacturer = new MbusType_Iso646_Text(lngManufacturerRaw).Value;
            linkLayerNode.CreateChildNode("M-Field", "Data Link Layer - M-Field", 2, "M-Field", lngManufacturer); //at(4)
            telegram.MbusData.LinkManufacturer = lngManufacturer;
            telegram.MbusData.Manufacturer = lngManufacturer;
            // Bytes 4 to 9; the node gets its children further down, once the next layer is known.
            Node AFieldNode = linkLayerNode.CreateChildNode("A-Field", "Data Link Layer - A-Field", 6, "A-Field", "");  //at(6)

            // A-Field in mbus: A[0]..[3] serialnumber, A[4] =version, A[5] = devicetype
            // A-Field in SPDE: A[0]..[2]='reference', A[3][4..0]=$SN[9..5], A[4][7..5]=$SN[4..2], A[4][4..0]=M[2..1], A[5][7..3]=M[1..3], A[5][2..0]=$SN[1..1], A[6..9]=$SN[7..0]

            Node mySubLayerNode = new Node(linkLayerNode, "WMbus.Link.NextLayer", "WMbus.Link.NextLayer", 10, linkLayerNode.Length - 10);

            // With ExpectBlockCrc set, block CRCs are used only if the first block matches: the
            // CRC over bytes 0 to 9, bit-inverted, is compared with bytes 10 and 11 read high byte
            // first. If it does not match, the sub layer keeps the CRC bytes and is parsed as if
            // there were none.
            if(Parameters.ExpectBlockCrc && (ushort)~Crc16.Compute(Crc16.MBusPolynomial, 0, linkLayerNode.RawDataRelevant.GetRange(0,10)) == (linkLayerNode.RawDataRelevant[10]<<8 ^ linkLayerNode.RawDataRelevant[11]))
            {
                // block 1 is okay 
                // check subsequent blocks if its the case
                if (!VerifyCrcs(linkLayerNode))
                    // the crc of a later block failed, so we continue with the raw uninterpreted node
                    return myRootNode;

                // overwrite the node value with the dissected blocks
                mySubLayerNode.RawDataRelevant =
                    mySubLayerNode.RawDataRelevant
                        .Where((b, i) => (i % 18 != 0) && ((i - 1) % 18 != 0) && (i < mySubLayerNode.RawDataRelevant.Count-2)).ToList();
            }
            // After stripping, only data bytes remain: the sub layer starts at link offset 10, so
            // each CRC pair sits where i % 18 is 0 and 1, and the last two bytes are the shorter
            // final block's CRC. Example: 27 bytes of sub layer lose 0, 1, 18, 19, 25 and 26,
            // leaving 21.
            Action<Node> mySubLayerlinkLayerDissector = GetNextLayerDissector(mySubLayerNode);

            //Special Dissector required for SPDE Mode 2
            if (mySubLayerlinkLayerDissector == new Action<Node>(DissectTransportLayerPrios) || mySubLayerlinkLayerDissector == new Action<Node>(DissectApplicationLayerRealdata)) //look ahead and see if we have Transport-Layer (PRIOS) or ApplicationLayer (KNX)
            {
                // Delegates compare equal when they wrap the same method on the same object, so
                // this tests which method was chosen; for the Prios and realdata layers the
                // A-field is read in the Prios layout, or the SPDE layout for manufacturer SAP.
                if (lngManufacturer != "SAP")
                {
                    DissectAFieldPrios(AFieldNode);
                }
                else
                {
                    DissectAFieldSpde(AFieldNode);
                }

            }
            else
            {
                // Every other next layer uses the standard layout: 4-byte identification, version,
                // device type.
                DissectWmbusAField(AFieldNode, "WMbus.Link");
            }

            // Runs after the A-field so MbusData already holds the address, version and device
            // type; extended link layers use them through GetMeterIdOf to find AES keys.
            mySubLayerlinkLayerDissector(mySubLayerNode);

            return myRootNode;
        }

        /// <summary>
        /// Checks every block CRC of a frame: the first block is 10 bytes, the next ones up to 16,
        /// each followed by two CRC bytes held high byte first. A node is added for every CRC pair
        /// whether it matches or not, and the result is false if any one fails.
        /// </summary>
        private bool VerifyCrcs(Node parentNode)
        {
            bool success = true;
            const int maxBlockSize = 16;

            Node node;
            List<byte> userdata = parentNode.RawDataRelevant;
            int restLength = userdata.Count;

            var crcStartPos = 10;
            var blockSize = 10;
            var blockNr = 0;
            var pos = 0;
            // The next block starts after the current one and its CRC; its size is 16 or what is
            // left before a final CRC. Example with 37 bytes: 10 at 0 (CRC at 10), 16 at 12 (CRC
            // at 28), 5 at 30 (CRC at 35), then 37 - 39 is negative and the loop ends.
            for (pos = 0; blockSize > 0; pos = pos + blockSize + 2, blockSize = Math.Min(maxBlockSize, restLength - pos-2))
            {
                var posCrc = pos + blockSize;

                // The block CRC is stored inverted, so the computed value is inverted before the
                // comparison.
                var crc = (ushort)~Crc16.Compute(Crc16.MBusPolynomial, 0, userdata.GetRange(pos, blockSize));
                var hasMatch = crc == ((userdata[posCrc] << 8) ^ (userdata[posCrc + 1]));
                blockNr += 1;
                success &= hasMatch;
                if (hasMatch)
                {   
                    // Matching CRC nodes get IDs WMbus.Block1, WMbus.Block2 and so on.
                    node = new Node(parentNode, $"WMbus.Block{blockNr}", "Crc-field", posCrc, 2, "Crc-field", "CRC OK");
                    parentNode.AddChild(node);
                }
                else
                {
                    // Failing nodes use the ID prefix WMbus.BlockNr, show the expected value in
                    // hex and carry an error remark.
                    node = new Node(parentNode, $"WMbus.BlockNr{blockNr}", "Crc-field", posCrc, 2, "Crc-field", $"CRC FAILED, expected {crc:X4}")
                    {
                        Remark = new NodeRemark(NodeRemark.NodeRemarkLevel.Error, $"Crc of Block{blockNr} failed!")
                    };
                    parentNode.AddChild(node);
                }

            }

            return success;
        }


        /// <summary>
        /// Parses a format frame: an L-field, then all remaining bytes as records for the
        /// format-frame record dissector. Like the wireless link layer, the raw hex is stored
        /// before the length checks.
        /// </summary>
        private Node DissectFormatFrame(Node myRootNode)
        {
            List<byte> bytRawBytes = myRootNode.RawDataRelevant;


            NodeTelegram telegram = myRootNode.Telegram;
            var linkLayerNode = NodeTelegram.CreateLayerNode(myRootNode, "Format.Frame", "M-Bus - FormatFrame");


            telegram.MbusData.FrameRaw = bytRawBytes.ToStringHex(" ");

            if (bytRawBytes.Count < 1) return myRootNode;
            byte bytLength = bytRawBytes[0];
            string strLength = $"Length = {bytLength} bytes";
            linkLayerNode.AddChild(new Node(linkLayerNode, "Format.Frame.L-Field", "Format.Frame.L-Field", 0, 1, "L-Field", strLength));
            // The node must hold at least L + 1 bytes; otherwise only the L-field node is added.
            if (bytRawBytes.Count < bytLength + 1) return myRootNode;

            Node bytesNode = linkLayerNode.CreateChildNode("Format.Frame.Records", "Frame Records",
                linkLayerNode.RemainingFreeLength, "Frame Records", "");
            // The records are always sent to the format-frame record dissector; no CI byte is
            // read.
            Action<Node> bytesDissector = DissectTransportLayerFormatFrameRecords;
            bytesDissector.Invoke(bytesNode);

            return myRootNode;
        }

        /// <summary>
        /// Tests the second signature byte: true when its low nibble is 8 or more, or when the low
        /// nibble is below 5 and the high nibble is not zero. Examples: 0x08 and 0x13 are true,
        /// 0x03 and 0x15 are false.
        /// </summary>
        private bool isRealData(byte[] mySignature)
        {
            return ((mySignature[1] & 0x0F) > 0x07) || (((mySignature[1] & 0x0F) < 0x05) && ((mySignature[1] & 0xF0) > 0x00));
        }

        /// <summary>
        /// Reads the standard 6-byte A-field: 4 BCD bytes of identification, then version and
        /// device type. Both the link and the application copies in MbusData are overwritten, and
        /// nodeId prefixes the child IDs so extended link layers can reuse it.
        /// </summary>
        private void DissectWmbusAField(Node myAFieldNode, string nodeId = "WMbus.Link")
        {
            var bytAFieldRaw = myAFieldNode.RawDataRelevant.ToArray();

            var telegram = myAFieldNode.Telegram;

            // Identification Number
            var bytAddressRaw = new byte[] { bytAFieldRaw[0], bytAFieldRaw[1], bytAFieldRaw[2], bytAFieldRaw[3] };
            // Leading zeros are trimmed from the decoded BCD text before it is shown and stored.
            var strAddress = new MbusTypeA_Bcd(bytAddressRaw).ToString().TrimStart('0');

            // {0}.Identification
            myAFieldNode.AddChild(new Node(myAFieldNode, nodeId + ".Identification", "ID", 0, 4, "Identification", strAddress));
            telegram.MbusData.LinkMeterAddress = strAddress;
            telegram.MbusData.MeterAddress = strAddress;

            // Version
            byte bytVersion = bytAFieldRaw[4];
            myAFieldNode.AddChild(new Node(myAFieldNode, nodeId + ".Version", "Version", 4, 1, "Version", "0x" + $"{bytVersion:X2}"));
            telegram.MbusData.LinkVersion = bytVersion;
            telegram.MbusData.Version = bytVersion;

            // Devicetype
            byte bytDevicetype = bytAFieldRaw[5];
            // The device type byte is cast to the enum directly; the shown text gives the hex byte
            // and the translated name.
            Devicetype eDevicetype = (Devicetype)bytDevicetype;
            myAFieldNode.AddChild(new Node(myAFieldNode, nodeId + ".Devicetype", "Devicetype", 5, 1, "Devicetype", "0x" + $"{bytDevicetype:X2}" + " - " + eDevicetype.ToStringTranslated()));
            telegram.MbusData.LinkDevicetype = eDevicetype;
            telegram.MbusData.Devicetype = eDevicetype;

            // Summary of identification, version in hex and device type, separated by vertical
            // bars.
            myAFieldNode.Interpreted = string.Format("{0:00000000}|0x{1:X2}|{2}", strAddress, bytVersion, eDevicetype.ToStringTranslated());
        }

        /// <summary>
        /// Reads the SPDE A-field layout from the byte-reversed A-field: a 3-letter reference
        /// packed across the first three bytes and an 8-digit number in the low 29 bits. Device
        /// type is set to water, and the address stored is the plain number, not the combined SPDE
        /// string.
        /// </summary>
        private void DissectAFieldSpde(Node myAFieldNode)
        {
            var telegram = myAFieldNode.Telegram;
            // Reversing the six bytes lets the bit arithmetic below work from the most significant
            // byte first.
            var bytAFieldRaw = myAFieldNode.RawDataRelevant.ToArray().Reverse().ToArray();

            myAFieldNode.Description = "WMbus.A-Field (SPDE)";

            long value;
            // The mask keeps the top four bits of the first reversed byte; value receives them and
            // any non-zero result marks the address as relying on reference tables.
            myAFieldNode.AddChild(new Node(myAFieldNode, "WMbus.Link.SPDEReference", "SPDE Reference", 0, 6, "Reference", ExtensionsString.ToStringBitDescription("0x", bytAFieldRaw, new byte[] { 0xF0, 0x00, 0x00, 0x00, 0x00, 0x00 }, out value), 1));

            if(value != 0)
            {
                myAFieldNode.Remark = new NodeRemark(NodeRemark.NodeRemarkLevel.Error, "The SPDE Adressmodel of this parser does not support reference Tables. The decoded address is propably invalid");
            }

            // The two text bytes are built from the low nibble of byte 0 and the three top bits of
            // byte 1, and from byte 1 shifted left three bits with the top three bits of byte 2,
            // truncated to a byte; together they are decoded as ISO 646 text.
            byte ReferenceB = (byte)((bytAFieldRaw[0] & 0x0F) << 3 | bytAFieldRaw[1] >> 5);
            byte ReferenceA = (byte)((bytAFieldRaw[1] << 3) | (bytAFieldRaw[2] >> 5));
            string ReferenceString = new MbusType_Iso646_Text(new byte[]{ReferenceA,ReferenceB}).Value;
            // Bytes 5, 4, 3 and the low five bits of byte 2 form a little-endian 29-bit number,
            // printed with at least eight digits.
            string IdString = BitConverter.ToUInt32(new byte[]{ bytAFieldRaw[5],bytAFieldRaw[4], bytAFieldRaw[3], (byte)(bytAFieldRaw[2]& 0b00011111)},0).ToString("00000000");

            telegram.MbusData.LinkDevicetype = Devicetype.Water;
            telegram.MbusData.Devicetype = Devicetype.Water;

            // Interleaves the parts as first letter, first two digits, the other two letters, the
            // last six digits: reference ABC with number 12345678 gives A12BC345678.
            string SpdeId = ReferenceString.Substring(0, 1) + IdString.Substring(0, 2) + ReferenceString.Substring(1, 2) + IdString.Substring(2, 6); 
        
            myAFieldNode.AddChild(new Node(myAFieldNode, "WMbus.Link.Identification", "ID (SPDE)", 0, 6, "SPDE-Identification", SpdeId, 2));

            // The plain number, not SpdeId, goes into MbusData, so key lookup uses the number.
            telegram.MbusData.LinkMeterAddress = IdString;
            telegram.MbusData.MeterAddress = IdString;

            myAFieldNode.Interpreted = string.Format(SpdeId);

        }

        /// <summary>
        /// Dissects Data Link A-Field of an MBus Frame with PRIOS transport layer
        /// 
        /// 6.2.1 Changes to EN13757-2 & EN13757-4 for Prios burst mode operation
        /// In Prios-Operation the DLL addressing field contains the values shown in Table 6.1
        /// </summary>
        /// <param name="myAFieldNode"></param>
        private void DissectAFieldPrios(Node myAFieldNode)
        {
            // Prios order differs from the standard A-field: version at byte 0, device type at
            // byte 1 and the 4-byte BCD identification at bytes 2 to 5. Both link and application
            // fields in MbusData are overwritten.
            NodeTelegram myNodeTelegram = myAFieldNode.Telegram;
            var bytAFieldRaw = myAFieldNode.RawDataRelevant.ToArray();
            myAFieldNode.Description = "WMbus.A-Field (Prios)";

            // Version
            byte bytVersion = bytAFieldRaw[0];
            myAFieldNode.AddChild(new Node(myAFieldNode, "WMbus.Link.Version", "Version", 0, 1, "Version", "0x" + $"{bytVersion:X2}"));
            myNodeTelegram.MbusData.LinkVersion = bytVersion;
            myNodeTelegram.MbusData.Version = bytVersion;

            // Devicetype
            byte bytDevicetype = bytAFieldRaw[1];
            Devicetype eDevicetype = (Devicetype)bytDevicetype;
            myAFieldNode.AddChild(new Node(myAFieldNode, "WMbus.Link.Devicetype", "Devicetype", 1, 1, "Devicetype", "0x" + $"{bytDevicetype:X2}" + " - " + eDevicetype.ToStringTranslated()));
            myNodeTelegram.MbusData.LinkDevicetype = eDevicetype;
            myNodeTelegram.MbusData.Devicetype = eDevicetype;

            // no harmonization of floats or ints in Prios, just decimal
            var bytAddressRaw = new byte[] { bytAFieldRaw[2], bytAFieldRaw[3], bytAFieldRaw[4], bytAFieldRaw[5] };
            // Read as a decimal value, so leading zeros drop out of the stored text; the summary
            // below pads back to eight digits.
            decimal bytAddress = new MbusTypeA_Bcd(bytAddressRaw).ValueAsDecimal; //As BCD (i.e. 0x76543210 <=> 76543210)
            myAFieldNode.AddChild(new Node(myAFieldNode, "WMbus.Link.Identification", "ID", 2, 4, "Identification", bytAddress.ToString()));
            myNodeTelegram.MbusData.LinkMeterAddress = bytAddress.ToString();
            myNodeTelegram.MbusData.MeterAddress = myNodeTelegram.MbusData.LinkMeterAddress;
            myAFieldNode.Interpreted = string.Format("{0:00000000}|0x{1:X2}|{2}", bytAddress, bytVersion, eDevicetype);
        }

        /// <summary>
        /// Splits the C-field into bit nodes: bit 7 DIR, bit 6 PRM, bits 5 and 4 whose meaning
        /// depends on PRM, and the function code in bits 0 to 3. The node's text becomes the
        /// function description.
        /// </summary>
        private void DissectCField(Node myParentNode)
        {
            //The C-Fields is defined in detail in EN 60870-5-2 and part 2 of this document.
            //See section 5.3.4.3 of EN 60870-5-2.
            byte bytCField = myParentNode.RawDataRelevant[0];

            Node bit7Node = new Node(myParentNode, "CField.DIR", "CField.DIR", 0, 1, "DIR", ExtensionsString.ToStringBitDescription("DIR", bytCField, 0x80), 1);
            myParentNode.AddChild(bit7Node);

            // PRM decides both the meaning of bits 5 and 4 and which function table
            // DecodeCFieldFnc uses.
            bool blnPrm = (0x40 & bytCField) > 0;
            bit7Node = new Node(myParentNode, "CField.PRM", "CField.PRM", 0, 1, "PRM", ExtensionsString.ToStringBitDescription("PRM", bytCField, 0x40), 2);
            myParentNode.AddChild(bit7Node);


            if (blnPrm)
            {
                bit7Node = new Node(myParentNode, "CField.FCB", "CField.FCB", 0, 1, "Frame Control Bit", ExtensionsString.ToStringBitDescription("FCB", bytCField, 0x20), 3);
                myParentNode.AddChild(bit7Node);
                bit7Node = new Node(myParentNode, "CField.FCV", "CField.FCV", 0, 1, "Frame Control Bit Valid", ExtensionsString.ToStringBitDescription("FCV", bytCField, 0x10), 4);
                myParentNode.AddChild(bit7Node);
            }
            else
            {
                bit7Node = new Node(myParentNode, "CField.ACD", "CField.ACD", 0, 1, "Access demand", ExtensionsString.ToStringBitDescription("ACD", bytCField, 0x20), 3);
                myParentNode.AddChild(bit7Node);
                bit7Node = new Node(myParentNode, "CField.DFC", "CField.DFC", 0, 1, "Data Flow Control", ExtensionsString.ToStringBitDescription("DFC", bytCField, 0x10), 4);
                myParentNode.AddChild(bit7Node);
            }

            // Only the low four bits are passed on: C = 0x44 has PRM set and function 4, SEND/NO
            // REPLY expected, while 0x08 has PRM clear and function 8, RESPOND (User data).
            byte bytFnc = (byte)(0x0F & bytCField);
            string visible = DecodeCFieldFnc(bytFnc, blnPrm);

            bit7Node = new Node(myParentNode, "CField.FNC", "CField.FNC", 0, 1, "Function", ExtensionsString.ToStringBitDescription(visible, bytCField, 0x0F), 5);
            myParentNode.AddChild(bit7Node);

            myParentNode.Interpreted = visible;
        }

        /// <summary>
        /// Looks up the function code in one of two tables, chosen by PRM. Both tables cover all
        /// sixteen values, so the default throw is reached only if a caller passes a value above
        /// 15.
        /// </summary>
        private static string DecodeCFieldFnc(byte FNC, bool PRM)
        {
            string str = "";
            if (PRM)
            {
                switch (FNC)
                {
                    case 0:
                        str = "SEND/CONFIRM expected (Reset of remote link)";
                        break;
                    case 1:
                        str = "SEND/CONFIRM expected (Reset of user process)";
                        break;
                    case 2:
                        str = "SEND/CONFIRM expected (Reserved for balanced transmission procedure)";
                        break;
                    case 3:
                        str = "SEND/CONFIRM expected (User data)";
                        break;
                    case 4:
                        str = "SEND/NO REPLY expected (User data)";
                        break;
                    case 5:
                    case 12:
                    case 13:
                        str = "Reserved";
                        break;
                    case 6:
                    case 7:
                    case 14:
                    case 15:
                        str = "Reserved for special use by agreement";
                        break;
                    case 8:
                        str = "REQUEST for access demand (Expected response specifies access demand)";
                        break;
                    case 9:
                        str = "REQUEST/RESPOND expected (Request status of link)";
                        break;
                    case 10:
                        str = "REQUEST/RESPOND expected (Request user data class 1)";
                        break;
                    case 11:
                        str = "REQUEST/RESPOND expected (Request user data class 2)";
                        break;
                    default:
                        throw new ParserException("Impossible C-Field Function value detected");
                }
            }
            else
            {
                switch (FNC)
                {
                    case 0:
                        str = "CONFIRM (ACK: positive acknowledgement)";
                        break;
                    case 1:
                        str = "CONFIRM (NACK: message not accepted, link busy)";
                        break;
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                    case 10:
                    case 12:
                        str = "Reserved";
                        break;
                    case 6:
                    case 7:
                    case 13:
                        str = "Reserved for special use by agreement";
                        break;
                    case 8:
                        str = "RESPOND (User data)";
                        break;
                    case 9:
                        str = "RESPOND (NACK: requested data not available)";
                        break;
                    case 11:
                        str = "RESPOND (Status of link or access demand)";
                        break;
                    case 14:
                        str = "- (Link service not functioning)";
                        break;
                    case 15:
                        str = "- (Link service not implemented)";
                        break;
                    default:
                        throw new ParserException("Impossible C-Field Function value detected");
                }
            }
            return str;
        }

        /// <summary>
        /// Each wrapper below adds a TPL layer node with its own description and passes that node,
        /// not the one given, to the matching method of the shared transport layer helper.
        /// </summary>
        private void DissectTransportLayerErrorNoHeader(Node myParentNode)
        {
            myParentNode = NodeTelegram.CreateLayerNode(myParentNode, "TPL", "Transport-Layer (Error)");
            TransportLayerDissectors.ErrorNoHeader(myParentNode);
        }

        /// <summary>
        /// Marks the data as unknown with an error remark; nothing inside it is parsed.
        /// </summary>
        private void DissectUnknownLayer(Node myParentNode)
        {
            var applicationLayerNode = NodeTelegram.CreateLayerNode(myParentNode, "Unknown Layer", "Unknown Data");
            applicationLayerNode.Remark = new NodeRemark(NodeRemark.NodeRemarkLevel.Error, "Unknown data found.");
        }

        /// <summary>
        /// A new format-frame record dissector context is built from Parameters on every call.
        /// </summary>
        private void DissectTransportLayerFormatFrameRecords(Node myParentNode)
        {
            myParentNode = NodeTelegram.CreateLayerNode(myParentNode, "TPL", "Transport Layer (Format Frame Records)");
            var dissector = MbusApplicationLayerDissector.MbusRecordDissectorContext.CreateMBusRecordFormatFrameDissectorContext(Parameters);
            dissector.Dissect(myParentNode);
        }

        private void DissectTransportLayerShortHeader(Node myParentNode)
        {
            myParentNode = NodeTelegram.CreateLayerNode(myParentNode, "TPL", "Transport Layer (Short Header)");
            TransportLayerDissectors.ShortHeaderDissect(myParentNode);
        }

        /// <summary>
        /// Marks the layer with an error remark and stops; no descriptor data is parsed.
        /// </summary>
        private void DissectTransportLayerObisDescriptorShortHeader(Node myParentNode)
        {
            myParentNode = NodeTelegram.CreateLayerNode(myParentNode, "TPL", "Transport Layer with OBIS descriptors (Short Header)");
            myParentNode.Remark = new NodeRemark(NodeRemark.NodeRemarkLevel.Error, "Data with OBIS descriptors cannot be decoded.");
        }

        private void DissectTransportLayerNoHeader(Node myParentNode)
        {
            myParentNode = NodeTelegram.CreateLayerNode(myParentNode, "TPL", "Transport Layer (No Header)");
            TransportLayerDissectors.NoHeaderDissect(myParentNode);
        }

        /// <summary>
        /// Entry point for ApplicationLayerDissector: the input is parsed as a transport layer
        /// without header whatever its first byte is, and the node that was given is returned.
        /// </summary>
        private Node DissectTransportLayer(Node rootNode)
        {
            var applicationLayerNode = NodeTelegram.CreateLayerNode(rootNode, "TPL", "Transport Layer (No Header)");
            TransportLayerDissectors.NoHeaderDissect(applicationLayerNode);
            return rootNode;
        }

        private void DissectTransportLayerLongHeaderFormatFrame(Node myParentNode)
        {
            myParentNode = NodeTelegram.CreateLayerNode(myParentNode, "TPL", "Transport-Layer (Format Frame with Long Header)");
            TransportLayerDissectors.LongHeaderFormatDissect(myParentNode);
        }

        private void DissectTransportLayerShortHeaderFormatFrame(Node myParentNode)
        {
            myParentNode = NodeTelegram.CreateLayerNode(myParentNode, "TPL", "Transport Layer (Format Frame with Short Header)");
            TransportLayerDissectors.ShortHeaderFormatDissect(myParentNode);
        }

        private void DissectTransportLayerNoHeaderFormatFrame(Node myParentNode)
        {
            myParentNode = NodeTelegram.CreateLayerNode(myParentNode, "TPL", "Transport Layer (Format Frame / No Header)");
            TransportLayerDissectors.NoHeaderFormatDissect(myParentNode);
        }

        private void DissectTransportLayerLongHeaderCompactFrame(Node myParentNode)
        {
            myParentNode = NodeTelegram.CreateLayerNode(myParentNode, "TPL", "Transport Layer (Compact Frame with Long Header)");
            TransportLayerDissectors.LongHeaderCompactDissect(myParentNode);
        }

        private void DissectTransportLayerShortHeaderCompactFrame(Node myParentNode)
        {
            myParentNode = NodeTelegram.CreateLayerNode(myParentNode, "TPL", "Transport Layer (Compact Frame with Short Header)");
            TransportLayerDissectors.ShortHeaderCompactDissect(myParentNode);
        }

        /// <summary>
        /// Extended link layer type I: CI, CC and access number in bytes 0 to 2, then any payload
        /// is passed on by its first byte through GetNextLayerDissector. The CI also goes into
        /// MbusData.
        /// </summary>
        private void DissectWmbusExtendedLinkLayerI(Node myParentNode)
        {
            myParentNode = NodeTelegram.CreateLayerNode(myParentNode, "ELL", "Extended Link Layer (Type I)");
            Node ellLayerNode;
            var rawData = myParentNode.RawDataRelevant.ToArray();

            //CI-Field
            byte bytCIField = rawData[0];
            Node ellCINode = new Node(myParentNode, "ExtendedLinkLayer.CI-Field", "ExtendedLinkLayer.CI-Field", 0, 1, "CI-Field", $"0x{bytCIField:X2} ({bytCIField}): {((CiField)bytCIField).ToString()}");
            myParentNode.AddChild(ellCINode);
            myParentNode.Telegram.MbusData.CIField = bytCIField;

            //CC-Field
            ellLayerNode = new Node(myParentNode, "ExtendedLinkLayer.CCfield", "CC-field", 1, 1, "CC", $"0x{rawData[1]:X2}");  //at(11)
            // Bit children are added before the CC node joins its parent.
            DissectWmbusExtendedLinkLayerCCField(ellLayerNode);
            myParentNode.AddChild(ellLayerNode);

            //AccessNr
            byte bytAccessNr = rawData[2];
            myParentNode.AddChild(new Node(myParentNode, "ExtendedLinkLayer.AccessNr", "AccessNr", 2, 1, "AccessNr", $"0x{bytAccessNr:X2}"));  //at(11)

            // Exactly three bytes means no payload and no further layer.
            if (myParentNode.Length > 3)
            {
                ellLayerNode = new Node(myParentNode, "Payload", "", 3, myParentNode.Length - 3);
                Action<Node> userDataNodeDissector = GetNextLayerDissector(ellLayerNode);
                userDataNodeDissector(ellLayerNode);
            }
        }

        /// <summary>
        /// Extended link layer type II: CI, CC, access number, then a 4-byte session number whose
        /// top three bits of its last byte select the encryption. Without encryption the payload
        /// CRC is read in place; with AES counter mode the rest is decrypted first and the CRC and
        /// payload become children of the decrypted part.
        /// </summary>
        private void DissectWmbusExtendedLinkLayerII(Node myParentNode)
        {
            Node ellLayerNode;
            var bPayloadValid = false;
            myParentNode = NodeTelegram.CreateLayerNode(myParentNode, "ELL", "Extended Link Layer (Type II)");
            var rawData = myParentNode.RawDataRelevant.ToArray();


            //CI-Field
            byte bytCIField = rawData[0];
            Node ellCINode = new Node(myParentNode, "ExtendedLinkLayer.CI-Field", "ExtendedLinkLayer.CI-Field", 0, 1, "CI-Field", $"0x{bytCIField:X2} ({bytCIField}): {((CiField)bytCIField).ToString()}");
            myParentNode.AddChild(ellCINode);
            myParentNode.Telegram.MbusData.CIField = bytCIField;

            //CC-Field
            ellLayerNode = new Node(myParentNode, "ExtendedLinkLayer.CCfield", "CC-field", 1, 1, "CC", $"0x{rawData[1]:X2}");  //at(11)
            DissectWmbusExtendedLinkLayerCCField(ellLayerNode);
            myParentNode.AddChild(ellLayerNode);

            // AccessNr
            byte bytAccessNr = rawData[2];
            myParentNode.AddChild(new Node(myParentNode, "ExtendedLinkLayer.AccessNr", "AccessNr", 2, 1, "AccessNr", $"0x{bytAccessNr:X2}"));  //at(12)


            //SN-Field
            ellLayerNode = new Node(myParentNode, "ExtendedLinkLayer.SN-field", "SN-field", 3, 4, "Session Number Field");
            DissectWmbusExtendedLinkLayerSNfield(ellLayerNode);
            myParentNode.AddChild(ellLayerNode);

            // The encryption code is bits 5 to 7 of the last SN byte: 0x60 gives 3.
            ExtendedLinkLayerEncryption encrypt = (ExtendedLinkLayerEncryption)((ellLayerNode.RawDataRelevant[3] & 0b_1110_0000) >> 5);

            switch (encrypt)
            {
                // Plain layout: payload CRC at offsets 7 and 8 and payload from 9; the CRC check
                // result only sets the text on the CRC node.
                case ExtendedLinkLayerEncryption.NoEncryption:
                    //PayloadCRC-Field                	
                    var rawPayload = myParentNode.RawDataRelevant.GetRange(7, myParentNode.Length - 7);
                    var rawPayload2 = rawData.SubArray(7, myParentNode.Length - 7);
                    ellLayerNode = new Node(myParentNode, "ExtendedLinkLayer.PayloadCRC", "PayloadCRC-field", 7, 2,
                        CheckEllPayloadCrc(rawPayload2) ? "CRC OK" : "CRC Failed");
                    myParentNode.AddChild(ellLayerNode);
                    //Payload
                    ellLayerNode = new Node(myParentNode, "Payload", "Payload", 9, myParentNode.Length - 9);
                    myParentNode.AddChild(ellLayerNode);
                    bPayloadValid = true;
                    break;

                // Builds the initial counter from the telegram's DLL manufacturer and A-field, the
                // CC byte, the session number and three zero bytes.
                case ExtendedLinkLayerEncryption.AES128CounterMode:
                    var bytCounter0 = new List<byte>(16);
                    bytCounter0.AddRange(myParentNode.Telegram["DLL.M-Field"].RawDataRelevant);
                    bytCounter0.AddRange(myParentNode.Telegram["DLL.A-Field"].RawDataRelevant);
                    bytCounter0.Add((byte)(myParentNode.Telegram["ExtendedLinkLayer.CCfield"].RawDataRelevant[0] & ~(0b_0001_0010))); // Clear H and R Bits 
                    bytCounter0.AddRange(myParentNode.Telegram["ExtendedLinkLayer.SN-field"].RawDataRelevant);
                    // Two manufacturer bytes, six A-field bytes, one CC byte, four SN bytes and
                    // three zeros make 16 bytes, one AES block.
                    bytCounter0.AddRange(new byte[] { 0x00, 0x00, 0x00 });

                    ellLayerNode = new Node(myParentNode, "EncryptedPart", "EncryptedPart", 7, myParentNode.Length - 7);
                    myParentNode.AddChild(ellLayerNode);
                    // On success the encrypted part's bytes are replaced by the plain bytes, so
                    // the CRC and payload children below read decrypted data.
                    bPayloadValid = TryDecryptNodeWithAesKeys(ellLayerNode, bytCounter0.ToArray());

                    var parent = ellLayerNode;
                    //PayloadCRC-Field
                    ellLayerNode = new Node(parent, "PayloadCRC", "PayloadCRC-field", 0, 2, bPayloadValid ? "CRC OK" : "CRC FAIL");
                    parent.AddChild(ellLayerNode);

                    //Payload
                    ellLayerNode = new Node(parent, "Payload", "Payload", 2, parent.Length - 2);
                    parent.AddChild(ellLayerNode);

                    break;
                case ExtendedLinkLayerEncryption.Reserved_0x2:
                case ExtendedLinkLayerEncryption.Reserved_0x4:
                case ExtendedLinkLayerEncryption.Reserved_0x5:
                case ExtendedLinkLayerEncryption.Reserved_0x6:
                case ExtendedLinkLayerEncryption.Reserved_0x7:
                default:
                    //PayloadCRC-Field                	
                    var rawPayload3 = rawData.SubArray(7, myParentNode.Length - 7);
                    // Reserved codes are read as if unencrypted, and a CRC mismatch here stops the
                    // payload from being parsed.
                    bPayloadValid = CheckEllPayloadCrc(rawPayload3);
                    ellLayerNode = new Node(myParentNode, "ExtendedLinkLayer.PayloadCRC", "PayloadCRC-field", 7, 2,
                        bPayloadValid ? "CRC OK" : "CRC Failed");
                    myParentNode.AddChild(ellLayerNode);
                    //Payload
                    ellLayerNode = new Node(myParentNode, "Payload", "Payload", 9, myParentNode.Length - 9);
                    myParentNode.AddChild(ellLayerNode);
                    break;
            }


            // The payload is parsed only when it has bytes and is marked valid; with AES that
            // means a key decrypted it to a matching CRC.
            if (ellLayerNode.Length > 0 & bPayloadValid == true)
            {
                Action<Node> userDataNodeDissector = GetNextLayerDissector(ellLayerNode);
                userDataNodeDissector(ellLayerNode);
            }
        }


        /// <summary>
        /// Extended link layer type III: CI, CC, access number, a second manufacturer and a second
        /// A-field, then any payload from offset 11. The payload goes to GetNextLayerDissector
        /// whatever its content.
        /// </summary>
        private void DissectWmbusExtendedLinkLayerIII(Node myParentNode)
        {
            Node ellLayerNode;
            myParentNode = NodeTelegram.CreateLayerNode(myParentNode, "ELL", "Extended Link Layer (Type III)");
            var rawData = myParentNode.RawDataRelevant.ToArray();

            //CI-Field
            byte bytCIField = rawData[0];
            ellLayerNode = new Node(myParentNode, "ExtendedLinkLayer.CI-Field", "ExtendedLinkLayer.CI-Field", 0, 1,
                "CI-Field", $"0x{bytCIField:X2} ({bytCIField}): {((CiField)bytCIField).ToString()}");
            myParentNode.AddChild(ellLayerNode);
            myParentNode.Telegram.MbusData.CIField = bytCIField;

            //CC-Field
            ellLayerNode = new Node(myParentNode, "ExtendedLinkLayer.CCfield", "CC-field", 1, 1, "CC", $"0x{rawData[1]:X2}");  //at(11)
            DissectWmbusExtendedLinkLayerCCField(ellLayerNode);
            myParentNode.AddChild(ellLayerNode);

            //AccessNr
            byte bytAccessNr = rawData[2];
            myParentNode.AddChild(new Node(myParentNode, "ExtendedLinkLayer.AccessNr", "AccessNr", 2, 1, "AccessNr", $"0x{bytAccessNr:X2}"));  //at(11)
            var lngManufacturerRaw = new byte[] { rawData[3], rawData[4] };

            // The second manufacturer is only shown; MbusData keeps the data link manufacturer.
            var lngManufacturer = new MbusType_Iso646_Text(lngManufacturerRaw).Value;
            myParentNode.AddChild(new Node(myParentNode, "ExtendedLinkLayer.M-Field", "ExtendedLinkLayer.M2-Field", 3, 2, "M2-Field", lngManufacturer));  //at(12)



            //A-Field for 1st block
            ellLayerNode = new Node(myParentNode, "ExtendedLinkLayer.A2-Field", "ExtendedLinkLayer.A2-Field", 5, 6,"A2-Field");
            // The standard A-field reader also writes link and application address, version and
            // device type into MbusData, so the second address replaces the data link one.
            DissectWmbusAField(ellLayerNode, "ExtendedLinkLayer");
            myParentNode.AddChild(ellLayerNode);

            //PayLoad
            if (myParentNode.Length > 11)
            {
                // More than 11 bytes means a payload is present; its first byte picks the layer.
                ellLayerNode = new Node(myParentNode, "Payload", "Payload", 11, myParentNode.Length - 11);
                Action<Node> userDataNodeDissector = GetNextLayerDissector(ellLayerNode);
                userDataNodeDissector(ellLayerNode);
            }
        }

        /// <summary>
        /// Extended link layer type IV: CI, CC, access number, second manufacturer, second A-field,
        /// 4-byte session number at 11 to 14, then the payload CRC at 15 and 16 and the payload
        /// from 17, or the encrypted part from 15 when AES counter mode is chosen.
        /// </summary>
        private void DissectWmbusExtendedLinkLayerIV(Node myParentNode)
        {
            Node ellLayerNode;
            var bPayloadValid = false;
            myParentNode = NodeTelegram.CreateLayerNode(myParentNode, "ELL", "Extended Link Layer (Type IV)");
            var rawData = myParentNode.RawDataRelevant.ToArray();

            //CI-Field
            byte bytCIField = rawData[0];
            Node ellCINode = new Node(myParentNode, "ExtendedLinkLayer.CI-Field", "ExtendedLinkLayer.CI-Field", 0, 1, "CI-Field", $"0x{bytCIField:X2} ({bytCIField}): {((CiField)bytCIField).ToString()}");
            myParentNode.AddChild(ellCINode);
            myParentNode.Telegram.MbusData.CIField = bytCIField;

            //CC-Field
            ellLayerNode = new Node(myParentNode, "ExtendedLinkLayer.CCfield", "CC-field", 1, 1, "CC", $"0x{rawData[1]:X2}");  //at(11)
            DissectWmbusExtendedLinkLayerCCField(ellLayerNode);
            myParentNode.AddChild(ellLayerNode);

            //AccessNr
            byte bytAccessNr = rawData[2];
            myParentNode.AddChild(new Node(myParentNode, "ExtendedLinkLayer.AccessNr", "AccessNr", 2, 1, "AccessNr", $"0x{bytAccessNr:X2}"));  //at(12)
            var lngManufacturerRaw = new byte[] { rawData[3], rawData[4] };

            var lngManufacturer = new MbusType_Iso646_Text(lngManufacturerRaw).Value;
            myParentNode.AddChild(new Node(myParentNode, "ExtendedLinkLayer.M-Field", "ExtendedLinkLayer.M2-Field", 3, 2, "M2-Field", lngManufacturer));  //at(13)

            //A-Field for 1st block
            Node a2FieldNode = new Node(myParentNode, "ExtendedLinkLayer.A2-Field", "ExtendedLinkLayer.A2-Field", 5, 6,
                "A2-Field");
            // Parsing the second A-field also overwrites the address, version and device type in
            // MbusData.
            DissectWmbusAField(a2FieldNode, "WMbus.ExtendedLinkLayer");

            ellLayerNode = new Node(myParentNode, "ExtendedLinkLayer.SN-field", "SN-field", 11, 4, "Session Number Field");
            DissectWmbusExtendedLinkLayerSNfield(ellLayerNode);
            myParentNode.AddChild(ellLayerNode);

            // Same encryption code as type II, here taken from the SN node at offset 11.
            ExtendedLinkLayerEncryption encrypt = (ExtendedLinkLayerEncryption)((ellLayerNode.RawDataRelevant[3] & 0b_1110_0000) >> 5);

            switch (encrypt)
            {
                // A payload CRC mismatch in the plain case stops the payload from being parsed.
                case ExtendedLinkLayerEncryption.NoEncryption:
                    //PayloadCRC-Field                	
                    var rawPayload = rawData.SubArray(15, myParentNode.Length - 15);
                    bPayloadValid = CheckEllPayloadCrc(rawPayload);
                    ellLayerNode = new Node(myParentNode, "ExtendedLinkLayer.PayloadCRC", "PayloadCRC-field", 15, 2,
                        bPayloadValid ? "CRC OK" : "CRC Failed");
                    myParentNode.AddChild(ellLayerNode);
                    //Payload
                    ellLayerNode = new Node(myParentNode, "Payload", "Payload", 17, myParentNode.Length - 17);
                    myParentNode.AddChild(ellLayerNode);
                    break;

                case ExtendedLinkLayerEncryption.AES128CounterMode:
                    var bytCounter0 = new List<byte>(16);
                    // The counter uses the DLL manufacturer and A-field nodes found on the
                    // telegram, not the second ones in this layer, and again makes 16 bytes.
                    bytCounter0.AddRange(myParentNode.Telegram["DLL.M-Field"].RawDataRelevant);
                    bytCounter0.AddRange(myParentNode.Telegram["DLL.A-Field"].RawDataRelevant);
                    bytCounter0.Add((byte)(myParentNode.Telegram["ExtendedLinkLayer.CCfield"].RawDataRelevant[0] & ~(0b_0001_0010))); // Clear H and R Bits 
                    bytCounter0.AddRange(myParentNode.Telegram["ExtendedLinkLayer.SN-field"].RawDataRelevant);
                    bytCounter0.AddRange(new byte[] { 0x00, 0x00, 0x00 });

                    ellLayerNode = new Node(myParentNode, "EncryptedPart", "EncryptedPart", 15, myParentNode.Length - 15);
                    myParentNode.AddChild(ellLayerNode);
                    // On success the encrypted part is replaced with the decrypted bytes before
                    // its CRC and payload children are laid over it.
                    bPayloadValid = TryDecryptNodeWithAesKeys(ellLayerNode, bytCounter0.ToArray());

                    var parent = ellLayerNode;
                    //PayloadCRC-Field
                    ellLayerNode = new Node(parent, "PayloadCRC", "PayloadCRC-field", 0, 2, bPayloadValid ? "CRC OK" : "CRC Failed");
                    parent.AddChild(ellLayerNode);

                    //Payload
                    ellLayerNode = new Node(parent, "Payload", "Payload", 2, parent.Length - 2);
                    parent.AddChild(ellLayerNode);

                    break;

                case ExtendedLinkLayerEncryption.Reserved_0x2:
                case ExtendedLinkLayerEncryption.Reserved_0x4:
                case ExtendedLinkLayerEncryption.Reserved_0x5:
                case ExtendedLinkLayerEncryption.Reserved_0x6:
                case ExtendedLinkLayerEncryption.Reserved_0x7:
                default:
                    //PayloadCRC-Field                	
                    var rawPayload2 = rawData.SubArray(15, myParentNode.Length - 15);
                    bPayloadValid = CheckEllPayloadCrc(rawPayload2);
                    ellLayerNode = new Node(myParentNode, "ExtendedLinkLayer.PayloadCRC", "PayloadCRC-field", 15, 2,
                        bPayloadValid ? "CRC OK" : "CRC Failed");
                    myParentNode.AddChild(ellLayerNode);

                    //Payload
                    ellLayerNode = new Node(myParentNode, "Payload", "Payload", 17, myParentNode.Length - 17);
                    myParentNode.AddChild(ellLayerNode);

                    break;
            }


            // The next layer runs only on a non-empty payload that passed its CRC or was
            // decrypted.
            if (ellLayerNode.Length > 0 & bPayloadValid == true)
            {
                Action<Node> userDataNodeDissector = GetNextLayerDissector(ellLayerNode);
                userDataNodeDissector(ellLayerNode);
            }
        }

        /// <summary>
        /// Splits the CC byte into eight one-bit nodes from bit 7 down to bit 0: B, D, S, H, P, A,
        /// R and a reserved bit. Anything other than exactly one byte is only flagged in the node
        /// text.
        /// </summary>
        private void DissectWmbusExtendedLinkLayerCCField(Node myParentNode)
        {
            //The CC-Fields contains indentically the same subfields contained in the C-Fields of a link layer frame.
            //See section 5.3.4.3 of EN 60870-5-2.
            if (myParentNode.RawDataRelevant.Count != 1)
            {
                myParentNode.Interpreted = "ERROR unexpected CC-Field Length";
                return;
            }

            Node subFieldNode;
            byte bytCCfieldRaw = myParentNode.RawDataRelevant[0];

            subFieldNode = new Node(myParentNode, myParentNode.NodeId + ".Bfield", "B-field", 0, 1, "Bi-directional Subfield", ExtensionsString.ToStringBitDescription("Bi-directional Subfield", bytCCfieldRaw, 0x80), 1);
            myParentNode.AddChild(subFieldNode);
            subFieldNode = new Node(myParentNode, myParentNode.NodeId + ".Dfield", "D-field", 0, 1, "Response Delay Subfield", ExtensionsString.ToStringBitDescription("Response Delay Subfield", bytCCfieldRaw, 0x40), 2);
            myParentNode.AddChild(subFieldNode);

            subFieldNode = new Node(myParentNode, myParentNode.NodeId + ".Sfield", "S-field", 0, 1, "Synchronised Subfield", ExtensionsString.ToStringBitDescription("Synchronised Subfield", bytCCfieldRaw, 0x20), 3);
            myParentNode.AddChild(subFieldNode);

            subFieldNode = new Node(myParentNode, myParentNode.NodeId + ".Hfield", "H-field", 0, 1, "Hop Count Subfield", ExtensionsString.ToStringBitDescription("Hop Count Subfield", bytCCfieldRaw, 0x10), 4);
            myParentNode.AddChild(subFieldNode);

            subFieldNode = new Node(myParentNode, myParentNode.NodeId + ".Pfield", "P-field", 0, 1, "Priority Subfield", ExtensionsString.ToStringBitDescription("Priority Subfield", bytCCfieldRaw, 0x08), 5);
            myParentNode.AddChild(subFieldNode);

            subFieldNode = new Node(myParentNode, myParentNode.NodeId + ".Afield", "A-field", 0, 1, "Accessibility Subfield", ExtensionsString.ToStringBitDescription("Accessibility Subfield", bytCCfieldRaw, 0x04), 6);
            myParentNode.AddChild(subFieldNode);

            subFieldNode = new Node(myParentNode, myParentNode.NodeId + ".Rfield", "R-field", 0, 1, "Repeated Access Subfield", ExtensionsString.ToStringBitDescription("Repeated Access Subfield", bytCCfieldRaw, 0x02), 7);
            myParentNode.AddChild(subFieldNode);

            subFieldNode = new Node(myParentNode, myParentNode.NodeId + ".RFU", "(RFU)", 0, 1, "reserved for future use", ExtensionsString.ToStringBitDescription("reserved", bytCCfieldRaw, 0x01), 8);
            myParentNode.AddChild(subFieldNode);
        }

        /// <summary>
        /// Splits the 4-byte session number into the encryption code in the top three bits of byte
        /// 3, a time value in the masked bits across all four bytes, and a session value in the low
        /// nibble of byte 0. Any other length is only flagged in the node text.
        /// </summary>
        private void DissectWmbusExtendedLinkLayerSNfield(Node myParentNode)
        {
            if (myParentNode.RawDataRelevant.Count != 4)
            {
                myParentNode.Interpreted = "ERROR unexpected SN-Field Length";
                return;
            }

            var bytSNfieldRaw = myParentNode.RawDataRelevant.ToArray();
            var encrt = ((ExtendedLinkLayerEncryption)((bytSNfieldRaw[3] & 0b_1110_0000) >> 5)).ToStringTranslated();
            Node subFieldNode;

            // The masks are given per byte in stored order, so the encryption mask only touches
            // byte 3.
            subFieldNode = new Node(myParentNode, myParentNode.NodeId + ".ENCfield", "ENC-field", 0, 4, "Encryption Subfield", ExtensionsString.ToStringBitDescription(encrt, bytSNfieldRaw, new byte[] { 0x00, 0x00, 0x00, 0b_1110_0000 }), 1);
            myParentNode.AddChild(subFieldNode);
            subFieldNode = new Node(myParentNode, myParentNode.NodeId + ".Timesubfield", "Time-subfield", 0, 4, "Time Subfield", ExtensionsString.ToStringBitDescription("Time Subfield", bytSNfieldRaw, new byte[] { 0b_1111_0000, 0b_1111_1111, 0b_1111_1111, 0b_0001_1111 }), 2);
            myParentNode.AddChild(subFieldNode);
            subFieldNode = new Node(myParentNode, myParentNode.NodeId + ".Sessionsubfield", "Session-subfield", 0, 4, "Session Subfield", ExtensionsString.ToStringBitDescription("Session Subfield", bytSNfieldRaw, new byte[] { 0b_0000_1111, 0x00, 0x00, 0x00 }), 3);
            myParentNode.AddChild(subFieldNode);
            myParentNode.Interpreted = "Session-Nr: " + bytSNfieldRaw.ToStringHex(" ") + " Algorithm: " + encrt;
        }

        /// <summary>
        /// Decrypts an encrypted payload in place. If its CRC already matches, the data is taken as
        /// plain; otherwise each key the table lists for this meter is tried in turn, and the first
        /// whose output passes the CRC replaces the node's bytes. The result tells the caller
        /// whether the payload can be parsed.
        /// </summary>
        private bool TryDecryptNodeWithAesKeys(Node myNode, byte[] myCounter)
        {
            int lngPayloadLength = myNode.Length;
            byte[] arrDecryptedTelegram;
            // The meter ID comes from the addresses already in MbusData, which is why the A-field
            // has to be parsed before this layer runs.
            MeterId meter = GetMeterIdOf(myNode);
            int attempts = 0;


            // A payload that already passes the CRC is kept unchanged and marked as not encrypted.
            if (CheckEllPayloadCrc(myNode.RawDataRelevant.ToArray()))
            {
                myNode.Telegram.MbusData.Encrypted = false;
                Parameters.Log.Debug($"Decryption of {meter.IdString} bytes was not required - the telegram was already decrypted.");
                myNode.Interpreted = $"Decryption of {lngPayloadLength} bytes not required. Data was already decrypted. ";
                return true;
            }

            // Keys are tried in the order KeysFor returns them; attempts counts them for the log.
            foreach (TelegramKey key in Parameters.AesKeyTable.KeysFor(meter))
            {
                attempts++;
                // Each attempt decrypts a fresh copy of the encrypted bytes, so a wrong key leaves
                // the node untouched.
                if (DecryptNodeWithVerification(myNode.RawDataRelevant.ToArray(), key.Key, myCounter, out arrDecryptedTelegram, CheckEllPayloadCrc))
                {
                    myNode.Telegram.MbusData.Encrypted = false;
                    myNode.Telegram.MbusData.Key = key;
                    // Links the working key to this meter in the table so later lookups can use
                    // it.
                    Parameters.AesKeyTable.AddMeterKeyReference(meter, key);
                    Parameters.Log.Debug($"Found key {key.Name}, after {attempts} attempts.");
                    myNode.Interpreted = $"Decrypted {lngPayloadLength} bytes with key '{key.Name}'. ";
                    // The node's bytes are replaced, so children added afterwards read the plain
                    // data.
                    myNode.RawDataRelevant = new List<byte>(arrDecryptedTelegram);
                    return true;
                }
            }

            Parameters.Log.Debug($"Decryption of {meter.IdString} failed after {attempts} attempts.");
            // On failure the node keeps its encrypted bytes and gets an Info remark, not an error.
            myNode.Interpreted = $"Decryption of {lngPayloadLength} bytes failed. Wrong key? ";
            myNode.Remark = new NodeRemark(NodeRemark.NodeRemarkLevel.Info, myNode.Interpreted);
            return false;
        }

        /// <summary>
        /// Decrypts with AES counter mode and passes the output to the check function; the
        /// decrypted bytes are returned even when the check fails.
        /// </summary>
        bool DecryptNodeWithVerification(byte[] bytEncryptedTelegram, byte[] bytKey, byte[] bytCounter, out byte[] bytDecryptedTelegram, Func<byte[], bool> verificationFunc)
        {
            bytDecryptedTelegram = AesCtr.decryptBytesToBytes_AES(bytEncryptedTelegram, bytKey, bytCounter);
            return verificationFunc(bytDecryptedTelegram);
        }

        /// <summary>
        /// Checks a payload whose first two bytes hold its CRC: the data from byte 2 onward is
        /// followed by the complemented stored bytes in reverse order, and one CRC pass over all of
        /// it must end at zero. At least two bytes are needed.
        /// </summary>
        static bool CheckEllPayloadCrc(byte[] bytDecryptedTelegram)
        {
            var wholeBlock = bytDecryptedTelegram.SubArray(2, bytDecryptedTelegram.Length - 2);
            var data = new List<byte>(wholeBlock);
            data.AddRange(new[] { (byte)~bytDecryptedTelegram[1], (byte)~bytDecryptedTelegram[0] });
            bool blnCrcFailed = Crc16.Compute(Crc16.MBusPolynomial, 0x0000, data) != 0;
            return !blnCrcFailed;
        }

        /// <summary>
        /// Prefers the application-level address fields and falls back to the link-level ones when
        /// MeterAddress is empty; version is cast to a byte.
        /// </summary>
        private MeterId GetMeterIdOf(Node myNode)
        {
            MbusTelegram mbus = myNode.Telegram.MbusData;
            if (mbus.MeterAddress != "")
                return new MeterId(mbus.Devicetype, mbus.Manufacturer, (byte)mbus.Version, mbus.MeterAddress);
            return new MeterId(mbus.LinkDevicetype, mbus.LinkManufacturer, (byte)mbus.LinkVersion, mbus.LinkMeterAddress);
        }

        /// <summary>
        /// Reads the 2-byte fragmentation control field little-endian and adds one node per flag or
        /// bit group; all children cover the same two bytes and differ only in the bits shown.
        /// </summary>
        private AflFcl DissectAFL_FCL(Node myParentNode)
        {
            // Little-endian: bytes 05 24 give 0x2405, with MessageControlPresent and MacPresent
            // set and fragment ID 5.
            var aflFcl = new AflFcl(BitConverter.ToUInt16(new byte[] { myParentNode.RawDataRelevant[0], myParentNode.RawDataRelevant[1] }, 0));

            myParentNode.AddChild(new Node(myParentNode, "AFL.FCL.RESF", "Reserved Bit 15", 0, 2, "Reserved", aflFcl.ReservedFBitDescription, 0));
            myParentNode.AddChild(new Node(myParentNode, "AFL.FCL.MF", "More Fragments", 0, 2, "More Fragments", aflFcl.MoreFragmentsBitDescription, 1));
            myParentNode.AddChild(new Node(myParentNode, "AFL.FCL.MCLP", "Message Control is Present", 0, 2, "Message Control is Present", aflFcl.MessageControlPresentBitDescription, 2));
            myParentNode.AddChild(new Node(myParentNode, "AFL.FCL.MLP", "Message Length is Present", 0, 2, "Message Length is Present", aflFcl.MessageLengthPresentBitDescription, 3));
            myParentNode.AddChild(new Node(myParentNode, "AFL.FCL.MCRP", "Message Counter is Present", 0, 2, "Message Counter is Present", aflFcl.MessageCounterPresentBitDescription, 4));
            myParentNode.AddChild(new Node(myParentNode, "AFL.FCL.MACP", "MAC is Present", 0, 2, "MAC is Present", aflFcl.MacPresentBitDescription, 5));
            myParentNode.AddChild(new Node(myParentNode, "AFL.FCL.RES9", "Reserved Bit 9", 0, 2, "Reserved", aflFcl.Reserved9BitDescription, 6));
            myParentNode.AddChild(new Node(myParentNode, "AFL.FCL.RES8", "Reserved Bit 8", 0, 2, "Reserved", aflFcl.Reserved8BitDescription, 7));
            myParentNode.AddChild(new Node(myParentNode, "AFL.FCL.FID", "Fragment-ID", 0, 2, "Fragment-ID", aflFcl.FragmentIdBitDescription, 8));

            return aflFcl;
        }

        /// <summary>
        /// Reads the 1-byte message control field and adds nodes for its flags and the
        /// authentication type with options; all children cover the same byte.
        /// </summary>
        private AflMcl DissectAFL_MCL(Node parentNode)
        {
            var aflMcl = new AflMcl(parentNode.RawDataRelevant[0]);

            parentNode.AddChild(new Node(parentNode, "AFL.MCL.RES7", "Reserved Bit 7", 0, 1, "Reserved", aflMcl.Reserved7BitDescription, 0));
            parentNode.AddChild(new Node(parentNode, "AFL.MCL.MLMP", "MLMP", 0, 1, "Message-Length in Message Present", aflMcl.MessageLengthInMessagePresentBitDescription, 1));
            parentNode.AddChild(new Node(parentNode, "AFL.MCL.MCMP", "MLCP", 0, 1, "Message-Counter in Message Present", aflMcl.MessageCounterInMessagePresentBitDescription, 2));
            parentNode.AddChild(new Node(parentNode, "AFL.MCL.RES4", "RES4", 0, 1, "Reserved Bit 4", aflMcl.Reserved4BitDescription, 3));
            parentNode.AddChild(new Node(parentNode, "AFL.MCL.ATATO", "ATATO", 0, 1, "Authentication Type with options", aflMcl.AuthenticationTypeWithOptionsBitDescription, 4));

            return aflMcl;
        }

        /// <summary>
        /// Wraps the 16-bit fragmentation control value; each Present flag tells
        /// DissectAuthenticationFragmentationLayer whether the matching optional field follows.
        /// </summary>
        private class AflFcl
        {
            public string MacPresentBitDescription => ExtensionsString.ToStringBitDescription("MACP", (ushort)Bitfield, (ushort)AflFclBitfield.MacPresent);
            public string ReservedFBitDescription => ExtensionsString.ToStringBitDescription("RES8", (ushort)Bitfield, (ushort)AflFclBitfield.Reserved15);
            public string MoreFragmentsBitDescription => ExtensionsString.ToStringBitDescription("MF", (ushort)Bitfield, (ushort)AflFclBitfield.MoreFragments);
            public string MessageControlPresentBitDescription => ExtensionsString.ToStringBitDescription("MCLP", (ushort)Bitfield, (ushort)AflFclBitfield.MessageControlPresent);
            public string MessageLengthPresentBitDescription => ExtensionsString.ToStringBitDescription("MLP", (ushort)Bitfield, (ushort)AflFclBitfield.MessageLengthPresent);
            public string MessageCounterPresentBitDescription => ExtensionsString.ToStringBitDescription("MCRP", (ushort)Bitfield, (ushort)AflFclBitfield.MessageCounterPresent);
            public string Reserved9BitDescription => ExtensionsString.ToStringBitDescription("RES9", (ushort)Bitfield, (ushort)AflFclBitfield.Reserved9);
            public string Reserved8BitDescription => ExtensionsString.ToStringBitDescription("RES8", (ushort)Bitfield, (ushort)AflFclBitfield.Reserved8);
            public string FragmentIdBitDescription => ExtensionsString.ToStringBitDescription("FID", (ushort)Bitfield, (ushort)AflFclBitfield.Fid);
            public bool MacPresent => (Bitfield & AflFclBitfield.MacPresent) != 0;
            public bool MessageCounterPresent => (Bitfield & AflFclBitfield.MessageCounterPresent) != 0;
            public bool MessageLengthPresent => (Bitfield & AflFclBitfield.MessageLengthPresent) != 0;
            public bool MessageControlPresent => (Bitfield & AflFclBitfield.MessageControlPresent) != 0;
            public bool MoreFragments => (Bitfield & AflFclBitfield.MoreFragments) != 0;
            /// <summary>
            /// The fragment ID is the low eight bits, 0 to 255.
            /// </summary>
            public byte FragmentId => (byte)((ushort)Bitfield & (ushort)AflFclBitfield.Fid);

            public AflFclBitfield Bitfield { get; }

            public AflFcl(ushort bitfield)
            {
                Bitfield = (AflFclBitfield)bitfield;
            }

            /// <summary>
            /// Bits 0 to 7 are the fragment ID, bits 8 to 15 one flag each.
            /// </summary>
            [Flags]
            public enum AflFclBitfield : ushort
            {
                FidBit0 = 0b_0000_0000_0000_0001,
                FidBit1 = 0b_0000_0000_0000_0010,
                FidBit2 = 0b_0000_0000_0000_0100,
                FidBit3 = 0b_0000_0000_0000_1000,
                FidBit4 = 0b_0000_0000_0001_0000,
                FidBit5 = 0b_0000_0000_0010_0000,
                FidBit6 = 0b_0000_0000_0100_0000,
                FitBit7 = 0b_0000_0000_1000_0000,

                Fid = FidBit0 | FidBit1 | FidBit2 | FidBit3 | FidBit4 | FidBit5 | FidBit6 | FitBit7,

                Reserved8 = 0b_0000_0001_0000_0000,
                Reserved9 = 0b_0000_0010_0000_0000,
                MacPresent = 0b_0000_0100_0000_0000,
                MessageCounterPresent = 0b_0000_1000_0000_0000,
                MessageLengthPresent = 0b_0001_0000_0000_0000,
                MessageControlPresent = 0b_0010_0000_0000_0000,
                MoreFragments = 0b_0100_0000_0000_0000,
                Reserved15 = (ushort)0b_1000_0000_0000_0000
            }
        }

        /// <summary>
        /// Wraps the 1-byte message control value; its low nibble selects the authentication type,
        /// which sets the MAC field size.
        /// </summary>
        private class AflMcl
        {
            public bool Reserved7 => (Bitfield & AflMclBitfield.Reserved7) != 0;
            public bool MessageLengthInMessagePresent => (Bitfield & AflMclBitfield.MessageLengthInMessagePresent) != 0;
            public bool MessageCounterInMessagePresent => (Bitfield & AflMclBitfield.MessageCounterInMessagePresent) != 0;
            public bool Reserved4 => (Bitfield & AflMclBitfield.Reserved4) != 0;
            /// <summary>
            /// The low four bits are cast to the enum by position, so 0 to 15 map to the sixteen
            /// members in the order declared.
            /// </summary>
            public AflMclAtAto AuthenticationTypeWithOptions => (AflMclAtAto)((byte)Bitfield & (byte)AflMclBitfield.AuthenticationTypeWithOptions);

            public string Reserved7BitDescription => ExtensionsString.ToStringBitDescription("RES7", (byte)Bitfield, (byte)AflMclBitfield.Reserved7);
            public string MessageLengthInMessagePresentBitDescription => ExtensionsString.ToStringBitDescription("MLMP", (byte)Bitfield, (byte)AflMclBitfield.MessageLengthInMessagePresent);
            public string MessageCounterInMessagePresentBitDescription => ExtensionsString.ToStringBitDescription("MCMP", (byte)Bitfield, (byte)AflMclBitfield.MessageCounterInMessagePresent);
            public string Reserved4BitDescription => ExtensionsString.ToStringBitDescription("RES4", (byte)Bitfield, (byte)AflMclBitfield.Reserved4);
            public string AuthenticationTypeWithOptionsBitDescription
                => ExtensionsString.ToStringBitDescription("AT_ATO", (byte)Bitfield, (byte)AflMclBitfield.AuthenticationTypeWithOptions) + $" {AuthenticationTypeWithOptions}";

            public AflMclBitfield Bitfield { get; }

            public AflMcl(byte bitfield)
            {
                Bitfield = (AflMclBitfield)bitfield;
            }

            /// <summary>
            /// MAC sizes per authentication type: only CmacAes128_8Bytes and
            /// CmacAes128_Reserved7ForMaxLength, values 5 and 7, give 8 bytes; every other value
            /// gives none.
            /// </summary>
            public static readonly Dictionary<AflMclAtAto, byte> AflMacFieldSize =
                new Dictionary<AflMclAtAto, byte>
                {
                    { AflMclAtAto.None_Default,             0 },
                    { AflMclAtAto.None_NotAllowed1,         0 },
                    { AflMclAtAto.None_NotAllowed2,         0 },
                    { AflMclAtAto.None_NotAllowed3,         0 },
                    { AflMclAtAto.CmacAes128_Reserved0,     0 },
                    { AflMclAtAto.CmacAes128_8Bytes,        8 },
                    { AflMclAtAto.CmacAes128_Reserved3,     0 },
                    { AflMclAtAto.CmacAes128_Reserved7ForMaxLength, 8 },
                    { AflMclAtAto.Reserved2_Undefined0,     0 },
                    { AflMclAtAto.Reserved2_Undefined1,     0 },
                    { AflMclAtAto.Reserved2_Undefined2,     0 },
                    { AflMclAtAto.Reserved2_Undefined3,     0 },
                    { AflMclAtAto.Reserved3_Undefined0,     0 },
                    { AflMclAtAto.Reserved3_Undefined1,     0 },
                    { AflMclAtAto.Reserved3_Undefined2,     0 },
                    { AflMclAtAto.Reserved3_Undefined3,     0 }
                };

            /// <summary>
            /// The two low 2-bit groups together form the 4-bit authentication type with options
            /// used above.
            /// </summary>
            [Flags]
            public enum AflMclBitfield : byte
            {
                Reserved7 = 0b_1000_0000,
                MessageLengthInMessagePresent = 0b_0100_0000,
                MessageCounterInMessagePresent = 0b_0010_0000,
                Reserved4 = 0b_0001_0000,
                AuthenticationType = 0b_0000_1100,
                AuthenticationTypeOptions = 0b_0000_0011,
                AuthenticationTypeWithOptions = AuthenticationType | AuthenticationTypeOptions
            }

            /// <summary>
            /// Members are numbered 0 to 15 in declaration order, in groups of four.
            /// </summary>
            public enum AflMclAtAto : int
            {
                // Without Authentication
                None_Default,
                None_NotAllowed1,
                None_NotAllowed2,
                None_NotAllowed3,
                // With Authentication, specified
                CmacAes128_Reserved0,
                CmacAes128_8Bytes,
                CmacAes128_Reserved3,
                CmacAes128_Reserved7ForMaxLength,
                // Reserved and undefined
                Reserved2_Undefined0,
                Reserved2_Undefined1,
                Reserved2_Undefined2,
                Reserved2_Undefined3,
                Reserved3_Undefined0,
                Reserved3_Undefined1,
                Reserved3_Undefined2,
                Reserved3_Undefined3
            }
        }

        /// <summary>
        /// Command codes used only to name the Amber command byte; the Amber dissector itself
        /// accepts only 0x03.
        /// </summary>
        internal enum AmberCommand : byte
        {
            CMD_DATA_REQ = 0x01,
            CMD_DATARETRY_REQ = 0x02,
            CMD_DATA_IND = 0x03,
            CMD_RESET_REQ = 0x05,
            CMD_SET_CHANNEL_REQ = 0x06,
            CMD_SET_REQ = 0x09,
            CMD_GET_REQ = 0x0A,
            CMD_SERIALNO_REQ = 0x0B,
            CMD_RSSI_REQ = 0x0D,
            CMD_SETUARTSPEED_REQ = 0x10,
            CMD_FACTORYRESET_REQ = 0x11
        }

        /// <summary>
        /// Picks the method for the next layer from the node's first byte as CI and the link
        /// manufacturer. Two manufacturer-specific checks run before the general CI table, so for
        /// the listed manufacturers those CI values never reach the table.
        /// </summary>
        private Action<Node> GetNextLayerDissector(Node myLayerNode)
        {
            // An empty node gets no dissector; callers that invoke the result need a non-empty
            // node.
            if (myLayerNode.Length == 0)
                return null;

            string manufacturer = myLayerNode.Telegram.MbusData.LinkManufacturer;
            byte ciValue = myLayerNode.RawDataRelevant[0];
            // For manufacturers HYD, GWF, SAP and DME with at least five bytes, any CI from 0xA0
            // upward is taken as Prios: 0xA1, 0xA2, 0xA3, 0xA7 and 0xB2 return the Prios
            // dissector, every other value throws ParserNotSupportedException.
            if (myLayerNode.Length >= 5 &&
                ((manufacturer == "HYD") || (manufacturer == "GWF") || (manufacturer == "SAP") || (manufacturer == "DME")) &&
                (ciValue >= 0xA0))
            {
                switch (ciValue)
                {
                    case 0xA0:
                        throw new ParserNotSupportedException();
                    case 0xA1:
                    case 0xA2:
                    case 0xA3:
                    case 0xA7:
                    case 0xB2:
                        return DissectTransportLayerPrios;
                    case 0xA4:
                        throw new ParserNotSupportedException();
                    case 0xA5:
                        throw new ParserNotSupportedException();
                    case 0xA6:
                        throw new ParserNotSupportedException();
                    default:
                        throw new ParserNotSupportedException();
                }
            }

            // For manufacturers HYD, GWF, SAP and AMT, CI 0x7A is split by the signature at
            // payload bytes 3 and 4 into realdata or a short header.
            if (myLayerNode.Length >= 5 &&
                ((manufacturer == "HYD") || (manufacturer == "GWF") || (manufacturer == "SAP") || (manufacturer == "AMT")) &&
                (ciValue == 0x7A))
            {
                var signature = new byte[] { myLayerNode.RawDataRelevant[3], myLayerNode.RawDataRelevant[4] };
                if (isRealData(signature))
                    return DissectApplicationLayerRealdata;
                return DissectTransportLayerShortHeader;
            }

            // Every other case is chosen from the CI value as the CiField enum; values with no
            // case fall to the unknown layer.
            var ciField = (CiField)ciValue;
            switch (ciField)
            {
                //Format Frame needs no Transport Layer for data parsing
                case CiField.ResponseFromDeviceNoHeaderFormatFrame:
                    return DissectTransportLayerNoHeaderFormatFrame;
                case CiField.ResponseFromDeviceShortHeaderFormatFrame:
                    return DissectTransportLayerShortHeaderFormatFrame;
                case CiField.ResponseFromDeviceLongHeaderFormatFrame:
                    return DissectTransportLayerLongHeaderFormatFrame;

                //Application Layer force to No Header
                case CiField.ErrorFromDeviceNoHeader:
                    return DissectTransportLayerErrorNoHeader;
                case CiField.ResponseFromDeviceLongHeader:
                    return DissectTransportLayerLongHeader;
                case CiField.ResponseFromDeviceLongHeaderCompactFrame:
                    return DissectTransportLayerLongHeaderCompactFrame;
                case CiField.ResponseFromDeviceNoHeader:
                    return DissectTransportLayerNoHeader;
                case CiField.ResponseFromDeviceNoHeaderCompactFrame:
                    return DissectTransportLayerNoHeaderCompactFrame;
                case CiField.ResponseFromDeviceShortHeader:
                    return DissectTransportLayerShortHeader;
                case CiField.ResponseFromDeviceShortHeaderCompactFrame:
                    return DissectTransportLayerShortHeaderCompactFrame;
                case CiField.ResponseFromDeviceObisDescriptorLong:
                    return DissectTransportLayerObisDescriptorLongHeader;
                case CiField.ResponseFromDeviceObisDescriptorShort:
                    return DissectTransportLayerObisDescriptorShortHeader;

                //ExtendedLinkLayer force to DataLayer
                case CiField.ExtendedLinkLayerI:
                    return DissectWmbusExtendedLinkLayerI;
                case CiField.ExtendedLinkLayerII:
                    return DissectWmbusExtendedLinkLayerII;
                case CiField.ExtendedLinkLayerIII:
                    return DissectWmbusExtendedLinkLayerIII;
                case CiField.ExtendedLinkLayerIV:
                    return DissectWmbusExtendedLinkLayerIV;
                case CiField.AuthenticationFragmentationLayer:
                    return DissectAuthenticationFragmentationLayer;

                //Not supported
                case CiField.TimeSyncToDeviceLongHeader6C:
                case CiField.TimeSyncToDeviceLongHeader6D:
                case CiField.ApplicationErrorFromDeviceShort:
                case CiField.ApplicationErrorFromDeviceLong:
                case CiField.AlarmFromDeviceNoHeader:
                case CiField.AlarmFromDeviceShortHeader:
                case CiField.AlarmFromDeviceLongHeader:
                case CiField.Reserved76:
                case CiField.Reserved77:
                default:
                    return DissectUnknownLayer;

                //Currently not supported DLMS/COSEM Parts
                case CiField.ResponseFromDeviceDlmsCosemLongHeader:
                case CiField.ResponseFromDeviceDlmsCosemShortHeader:
                    break;
            }

            return DissectUnknownLayer;
        }

        /// <summary>
        /// Same pattern as the other wrappers: a TPL layer node, then the matching helper method.
        /// </summary>
        private void DissectTransportLayerNoHeaderCompactFrame(Node myParentNode)
        {
            myParentNode = NodeTelegram.CreateLayerNode(myParentNode, "TPL", "Transport Layer (Compact Frame)");
            TransportLayerDissectors.NoHeaderCompactDissect(myParentNode);
        }

        private void DissectTransportLayerLongHeader(Node myParentNode)
        {
            myParentNode = NodeTelegram.CreateLayerNode(myParentNode, "TPL", "Transport Layer (Long Header)");
            TransportLayerDissectors.LongHeaderDissect(myParentNode);
        }

        private void DissectTransportLayerObisDescriptorLongHeader(Node myParentNode)
        {
            myParentNode = NodeTelegram.CreateLayerNode(myParentNode, "TPL", "Transport Layer with OBIS Descriptors (Long Header)");
            myParentNode.Remark = new NodeRemark(NodeRemark.NodeRemarkLevel.Error, "Data with OBIS descriptors cannot be decoded.");
        }

        private void DissectApplicationLayerRealdata(Node myParentNode)
        {
            // Realdata is parsed as an application layer node, not a TPL node, but still by the
            // transport layer helper.
            myParentNode = NodeTelegram.CreateLayerNode(myParentNode, "Application", "Application-Layer (Realdata)");
            TransportLayerDissectors.RealdataDissect(myParentNode);
        }

        /// <summary>
        /// Dissect Transport-Layer according to EN 13 757-4 for PRIOS-enabled devices
        /// </summary>
        /// <param name="myParentNode"></param>
        private void DissectTransportLayerPrios(Node myParentNode)
        {
            // Prios data gets its own layer node named Prios.
            myParentNode = NodeTelegram.CreateLayerNode(myParentNode, "Prios", "Transport-Layer (Prios)");
            TransportLayerDissectors.PriosDissect(myParentNode);
        }

        /// <summary>
        /// Parses the authentication and fragmentation layer: CI, length, fragmentation control,
        /// then the optional message control, counter, MAC and message length in that order as the
        /// control flags allow, each placed right after the one before. What remains is passed to
        /// the next layer by its first byte.
        /// </summary>
        private void DissectAuthenticationFragmentationLayer(Node myLayerNode)
        {
            myLayerNode = NodeTelegram.CreateLayerNode(myLayerNode, "AFL", "Authentification and Fragmentation Layer");
            Node node;
            AflFcl aflFcl;
            AflMcl aflMcl = null;
            uint aflMessageCounter = 0;
            byte[] bytMacValue;
            ushort aflMessageLength = 0;

            // Fields are created one after another, so each optional field that is left out moves
            // the next one up.
            myLayerNode.CreateChildNode
            ("CI",
                "AFL-CI Field",
                1,
                "Indicates that an Authentication and Fragmentation Layer follows",
                l => $"0x{l[0]:X2} ({l[0]}): {((CiField)l[0]).ToStringTranslated()}");
            myLayerNode.CreateChildNode
            ("AFLL",
                "AFL-Length Field",
                1,
                "Describes the number of bytes within the AFL following the field AFL.AFLL",
                l => $"{l[0]} bytes");

            node = myLayerNode.CreateChildNode
                ("FCL",
                    "AFL Fragmentation Control Field",
                    2,
                    "Indicates size and presence of the folliwing fields in the current fragment",
                    "");
            // The control flags returned here decide which optional fields follow.
            aflFcl = DissectAFL_FCL(node);

            if (aflFcl.MessageControlPresent)
            {
                node = myLayerNode.CreateChildNode
                ("MCL",
                    "AFL Message Control Field",
                    1,
                    "Message Control Field",
                    "");
                aflMcl = DissectAFL_MCL(node);
            }

            if (aflFcl.MessageCounterPresent)
            {
                node = myLayerNode.CreateChildNode
                    ("MCR",
                    "AFL Message Counter Field",
                    4,
                    "Strictly monotonously increasing counter starting with 1 used for the KDF method for mode 7 encryption",
                    "");
                // Four bytes read little-endian as the message counter; it stays 0 when the field
                // is absent.
                aflMessageCounter = BitConverter.ToUInt32(node.RawDataRelevant.ToArray(), 0);
                node.Interpreted = $"Counter: {aflMessageCounter}";
            }

            // The MAC size comes from the message control field, so without that field no MAC node
            // is made and the next fields start where the MAC would have been.
            if (aflFcl.MacPresent)
            {
                if (aflMcl != null)
                {
                    // Sizes come from AflMacFieldSize: 8 for two of the authentication types, 0
                    // otherwise.
                    var lngAFLMacFieldLength = AflMcl.AflMacFieldSize[aflMcl.AuthenticationTypeWithOptions];
                    node = myLayerNode.CreateChildNode
                    ("MAC",
                        "AFL Mac-Field",
                        lngAFLMacFieldLength,
                        "AFL MAC Field",
                        l => $"MAC: {l.ToStringHex(" ")}");
                    bytMacValue = node.RawDataRelevant.ToArray();
                }
            }

            if (aflFcl.MessageLengthPresent)
            {
                node = myLayerNode.CreateChildNode
                    ("ML",
                    "AFL Message Length Field",
                    2,
                    "This field declares the number of bytes following AFL.ML until the end of the ungragmented message",
                    "");
                // Two bytes read little-endian as the message length; it stays 0 when the field is
                // absent.
                aflMessageLength = BitConverter.ToUInt16(node.RawDataRelevant.ToArray(), 0);
                node.Interpreted = $"{aflMessageLength} bytes";
            }

            // One leading byte, four counter bytes in machine order, the first four A-field bytes
            // and seven more bytes make one 16-byte block; block B below differs only in its first
            // byte.
            var blockA = new List<byte>(16);
            blockA.Add(0x00);
            blockA.AddRange(BitConverter.GetBytes(aflMessageCounter));
            // node here is the last field created, and its Telegram gives the data link A-field.
            blockA.AddRange(node.Telegram["DLL.A-Field"].RawDataRelevant.GetRange(0, 4));
            blockA.AddRange(new byte[] { 0x07, 0x07, 0x07, 0x07, 0x07, 0x07, 0x07 });

            var keyBlockA = new byte[16];
            var cmacA = AesCbc.AesCmac(keyBlockA, blockA.ToArray());

            var blockB = new List<byte>(16);
            blockB.Add(0x01);
            blockB.AddRange(BitConverter.GetBytes(aflMessageCounter));
            blockB.AddRange(node.Telegram["DLL.A-Field"].RawDataRelevant.GetRange(0, 4));
            blockB.AddRange(new byte[] { 0x07, 0x07, 0x07, 0x07, 0x07, 0x07, 0x07 });


            var keyBlockB = new byte[16];

            var cmacB = AesCbc.AesCmac(keyBlockB, blockB.ToArray());

            //DissectNextLayer
            node = myLayerNode.CreateChildNode("NextLayer", "NextLayer", myLayerNode.RemainingFreeLength, "", "");
            Action<Node> userDataNodeDissector = GetNextLayerDissector(node);
            // The data for the MAC starts with whichever optional fields are present, in field
            // order, followed by the next-layer bytes.
            var data = new List<byte>();
            //Add fields that might not be present to the authentication block (Meta Data)
            if (aflFcl.MessageControlPresent)
                data.Add((byte)aflMcl.Bitfield);
            if (aflFcl.MessageCounterPresent)
                data.AddRange(BitConverter.GetBytes(aflMessageCounter));
            if (aflFcl.MessageLengthPresent)
                data.AddRange(BitConverter.GetBytes(aflMessageLength));
            data.AddRange(node.RawDataRelevant);
            
            byte[] bytMacCalculatedRaw = AesCbc.AesCmac(cmacB, data.ToArray());

            // The next layer is parsed after the MAC data has been gathered from its bytes.
            userDataNodeDissector(node);
        }
    }
}
