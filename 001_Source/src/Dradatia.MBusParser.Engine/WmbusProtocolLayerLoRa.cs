/*
 * Dissects a LoRaWAN data frame into a node tree. The frame is split into a one-byte MAC header,
 * the MAC payload and a four-byte MIC, and the header's message type picks an uplink or downlink
 * payload dissector. That dissector splits out the frame header, the port and the encrypted frame
 * payload. Decryption needs the sender's entry in the static DeviceTable: candidate 32-bit frame
 * counters are built from the 16 transmitted bits and the device's last stored counter, and the
 * first one whose AES-CMAC matches the MIC is used to AES-CTR decrypt the payload and is stored
 * back on the device. DeviceTable and WirelessMbusDissector are static and must be assigned before
 * a frame reaches the code that uses them.
 */
using Dradatia.MBusParser.Engine.Extensions.Array;
using Dradatia.MBusParser.Engine.Encryption;
using System;
using System.Collections.Generic;
using System.Text;
using Dradatia.MBusParser.Engine.Extensions.Enum;
using System.Linq;
using System.ComponentModel;

namespace Dradatia.MBusParser.Engine {
    /// <summary>
    /// Entry point for one LoRaWAN PHY payload. The nested types hold the per-field parsers, and
    /// both static properties are shared by every call in the process.
    /// </summary>
    internal class LoRaMacLayer {

        /// <summary>
        /// Hook for a decrypted payload whose device selects the wireless M-Bus dissector. It is
        /// invoked without a null check, so it must be assigned before such a device's frame is
        /// parsed.
        /// </summary>
        public static Func<Node, Node> WirelessMbusDissector { get; set; }

        /// <summary>
        /// Devices keyed by the device address as a hex string in reversed byte order. Each entry
        /// supplies NwkSKey and AppSKey and keeps the last up and down frame counters, which
        /// successful dissections overwrite, so results depend on the order in which frames are
        /// parsed.
        /// </summary>
        public static LoraDeviceTable DeviceTable { get; set; }
        /// <summary>
        /// Carves the node into MHDR, MACPayload and MIC before any field is interpreted, so that
        /// PhyPayload can capture the raw bytes the MIC is computed over.
        /// </summary>
        public static void Dissect(Node parentNode) {
            Node nodeMacHeader = parentNode.CreateChildNode("MHDR", "MAC Header", 1, "", "");
            // Reserves the last four bytes for the MIC. For example, with 24 bytes left after the
            // MHDR, the MAC payload gets 20 and the MIC gets 4.
            Node nodeMacPayload = parentNode.CreateChildNode("MACPayload", "MAC Payload of Data Messages", parentNode.RemainingFreeLength - 4, "data frame", "");
            Node nodeMIC = parentNode.CreateChildNode("MIC", "Message Integrity Code", 4, "", "");

            // Captures the header byte, payload and MIC as arrays. VerifyMic and the B0 length
            // byte later use these, independent of how the nodes are subdivided afterwards.
            PhyPayload phyPayload = new PhyPayload(nodeMacHeader.RawDataRelevant[0], nodeMacPayload.RawDataRelevant.ToArray(), nodeMIC.RawDataRelevant.ToArray());

            MacHeader macHeader = MacHeader.Dissect(nodeMacHeader);
            // Join request, join accept, RFU and proprietary types throw
            // ParserNotSupportedException here. By then the three top-level nodes and the MHDR
            // children already exist, but the MIC and payload have not been dissected.
            MacPayload.IMacPayload macPayload = MacPayload.GetDissector(macHeader);
            MIC.Dissect(nodeMIC);

            // Runs last because it needs both the payload node and the PhyPayload built above.
            macPayload.Dissect(nodeMacPayload, phyPayload);
        }
        
        /// <summary>
        /// The three bit fields of the single MHDR byte, decoded once and kept as an immutable
        /// value. Only MessageType is used later, to choose the payload dissector.
        /// </summary>
        internal class MacHeader {

            private MacHeader(MessageTypeEnum messageType, ReservedForFutureUseEnum reservedForFutureUse, MajorEnum major) {
                MessageType = messageType; ReservedForFutureUse = reservedForFutureUse; Major = major;
            }

            /// <summary>
            /// Read as lowest bit and width, these place MType in bits 7–5, RFU in bits 4–2 and
            /// Major in bits 1–0, which together cover the whole byte.
            /// </summary>
            public static BitMask<byte, MessageTypeEnum> MessageTypeMask { get; } = new BitMask<byte, MessageTypeEnum>(5, 3, "MessageType", "");
            public static BitMask<byte, ReservedForFutureUseEnum> ReservedForFutureUseMask { get; } = new BitMask<byte, ReservedForFutureUseEnum>(2, 3, "ReserveForFutureUse", "");
            public static BitMask<byte, MajorEnum> MajorMask { get; } = new BitMask<byte, MajorEnum>(0, 2, "Major", "");

            public MessageTypeEnum MessageType { get; }
            public ReservedForFutureUseEnum ReservedForFutureUse { get; }
            public MajorEnum Major { get; }

            /// <summary>
            /// The values 0–7 cover all eight combinations of the three MType bits. Only the two
            /// unconfirmed data types carry Description text.
            /// </summary>
            [System.ComponentModel.TypeConverter(typeof(DescriptionEnumConverter))]
            internal enum MessageTypeEnum : byte {
                JoinRequest = 0,
                JoinAccept = 1,
                [System.ComponentModel.Description("Unconfirmed data up")]
                UnconfirmedDataUp = 2,
                [System.ComponentModel.Description("Unconfirmed data down")]
                UnconfirmedDataDown = 3,
                ConfirmedDataUp = 4,
                ConfirmedDataDown = 5,
                ReservedFutureUse = 6,
                Proprietary = 7
            };
            /// <summary>
            /// One name for each of the eight possible values of the three RFU bits, so any byte
            /// decodes to a defined member.
            /// </summary>
            internal enum ReservedForFutureUseEnum : byte {
                Reserved0 = 0,
                Reserved1 = 1,
                Reserved2 = 2,
                Reserved3 = 3,
                Reserved4 = 4,
                Reserved5 = 5,
                Reserved6 = 6,
                Reserved7 = 7
            };
            /// <summary>
            /// One name for each of the four values of the two Major bits, with only 0 standing for
            /// LoRaWAN R1.
            /// </summary>
            internal enum MajorEnum : byte {
                LoRaWANR1 = 0,
                ReservedForFutureUse1 = 1,
                ReservedForFutureUse2 = 2,
                ReservedForFutureUse3 = 3
            };

            /// <summary>
            /// Adds one lazily formatted child node for each bit field over the same single header
            /// byte. Each value is read from that node's raw data with the matching mask. The child
            /// nodes are added in MType, RFU, Major order.
            /// </summary>
            public static MacHeader Dissect(Node parentNode) {
                LazyNode messageType = new LazyNode(parentNode, "MType", "Message Type", 0, 1, "MAC message type", (l) => LoRaMacLayer.MacHeader.MessageTypeMask.ToStringExtended(l), 0);
                parentNode.AddChild(messageType);
                LoRaMacLayer.MacHeader.MessageTypeEnum msgType = LoRaMacLayer.MacHeader.MessageTypeMask.GetValue(messageType.RawDataRelevant);

                // The variable is reused for each field. Each new LazyNode is added to the parent
                // before the variable is reassigned, so no earlier node is lost.
                messageType = new LazyNode(parentNode, "RFU", "Reserved for future use", 0, 1, "Reserved for future use", (l) => LoRaMacLayer.MacHeader.ReservedForFutureUseMask.ToStringExtended(l), 1);
                parentNode.AddChild(messageType);
                LoRaMacLayer.MacHeader.ReservedForFutureUseEnum rfu = LoRaMacLayer.MacHeader.ReservedForFutureUseMask.GetValue(messageType.RawDataRelevant);

                messageType = new LazyNode(parentNode, "Major", "Major bit field", 0, 1, "Major version of data message", (l) => LoRaMacLayer.MacHeader.MajorMask.ToStringExtended(l), 2);
                parentNode.AddChild(messageType);
                LoRaMacLayer.MacHeader.MajorEnum major = LoRaMacLayer.MacHeader.MajorMask.GetValue(messageType.RawDataRelevant);

                return new MacHeader(msgType, rfu, major);
            }
        }
        internal class MacPayload {
            /// <summary>
            /// Maps both confirmed and unconfirmed data up to the uplink dissector, and both data
            /// down types to the downlink dissector. Every other message type throws.
            /// </summary>
            public static LoRaMacLayer.MacPayload.IMacPayload GetDissector(MacHeader macHeader) {
                switch (macHeader.MessageType) {
                    case MacHeader.MessageTypeEnum.UnconfirmedDataUp:
                    case MacHeader.MessageTypeEnum.ConfirmedDataUp:
                        return MacPayloadDataUp;
                    case MacHeader.MessageTypeEnum.UnconfirmedDataDown:
                    case MacHeader.MessageTypeEnum.ConfirmedDataDown:
                        return MacPayloadDataDown;
                    default:
                        throw new ParserNotSupportedException($"No LoRa Payload Dissector defined for {macHeader.MessageType}");
                }
            }
            /// <summary>
            /// The byte value of this enum is copied into the direction byte of the A1 and B0
            /// blocks, so Uplink must stay 0 and Downlink 1.
            /// </summary>
            internal enum Dir : byte { UplinkFrame = 0, DownlinkFrame = 1 };
            /// <summary>
            /// Single shared instances. They hold no per-frame state, because counters are read
            /// from and written to the LoraDevice instead.
            /// </summary>
            private static IMacPayload MacPayloadDataUp { get; } = new MacPayloadDataMessageUp();
            private static IMacPayload MacPayloadDataDown { get; } = new MacPayloadDataMessageDown();

            internal class FrameHeader {
                /// <summary>
                /// Pairs the raw four DevAddr bytes, as received, with the 16-bit frame counter
                /// taken from FCnt.
                /// </summary>
                public class FrameHeaderTuple : Tuple<Byte[], FrameCounter> {
                    public FrameHeaderTuple(Byte[] DevAddr, FrameCounter FCount) : base(DevAddr, FCount) { }
                    public byte[] DevAddr => Item1;
                    public FrameCounter FCount => Item2;
                }
                /// <summary>
                /// Consumes DevAddr (4 bytes), FCtrl (1), FCnt (2) and then FOpts in wire order, so
                /// each child starts where the previous one ended. FOpts is skipped as opaque
                /// bytes, and its length comes from the FCtrl byte.
                /// </summary>
                public static FrameHeaderTuple Dissect(Node parentNode) {
                    Node devAddr = parentNode.CreateChildNode("DevAddr", "Short device address of the end-device", 4, "", (l) => l.ToStringHex("-"));
                    byte[] devAddrBytes = devAddr.RawDataRelevant.ToArray();
                    Node fCtrl = parentNode.CreateChildNode("FCtrl", "Frame control", 1, "", ""); FCtrlUplink.Dissect(fCtrl);
                    // A four-bit field, so FOpts can take 0 to 15 bytes. It must be read before
                    // FCnt is created, because FOpts follows FCnt in the frame.
                    byte FoptsLength = FCtrlUplink.FOptsLen.GetValue(fCtrl.RawDataRelevant); // length of data in FOpts field. we just need to know we should skip it.
                    // Displayed with BitConverter, which uses the platform byte order. That
                    // matches the little-endian wire order on little-endian machines.
                    Node fCnt = parentNode.CreateChildNode("FCnt", "Frame counter up", 2, "", (l) => BitConverter.ToUInt16(l.ToArray(), 0).ToString());
                    FrameCounter fCount = new FrameCounter(fCnt.RawDataRelevant.ToArray());
                    // When FOptsLen is 0, no FOpts node is created, so the following FPort byte
                    // starts right after FCnt.
                    if (FoptsLength > 0) parentNode.CreateChildNode("FOpts", "", FoptsLength, "", "");

                    return new FrameHeaderTuple(devAddrBytes, fCount);
                }

                /// <summary>
                /// Bit masks for the FCtrl byte. The four flags occupy bits 7, 6, 5 and 4, and
                /// FOptsLen occupies bits 3–0. The frame header parser applies these masks to every
                /// data frame.
                /// </summary>
                internal class FCtrlUplink {
                    /// <summary> Adaptive data rate control </summary>
                    public static SingleBitMask<byte> Adr { get; } = new SingleBitMask<byte>(7, "Adaptive data rate control", "");
                    /// <summary> Adaptive data rate acknowledgment request </summary>
                    public static SingleBitMask<byte> AdrAckReq { get; } = new SingleBitMask<byte>(6, "Adaptive data rate acknowledgment request", "");
                    /// <summary> Ack </summary>
                    public static SingleBitMask<byte> Ack { get; } = new SingleBitMask<byte>(5, "Ack", "");
                    /// <summary> RFU for future use </summary>
                    public static SingleBitMask<byte> Rfu { get; } = new SingleBitMask<byte>(4, "RFU", "");
                    /// <summary> length of the FOpts field </summary>
                    public static BitMask<byte, byte> FOptsLen { get; } = new BitMask<byte, byte>(0, 4, "FOptsLen", "");
                    /// <summary>
                    /// Adds five lazily formatted children over the same FCtrl byte, one for each
                    /// flag and one for FOptsLen. The values themselves are read separately by the
                    /// caller.
                    /// </summary>
                    public static void Dissect(Node parentNode) {
                        LazyNode ctrl = new LazyNode(
                            parentNode, "ADR", "Adaptive data rate", 0, 1, "",
                            (l) => FCtrlUplink.Adr.ToStringExtended(l), 0);
                        parentNode.AddChild(ctrl);
                        ctrl = new LazyNode(
                            parentNode, "ADRACKReq", "ADR acknowledgement request", 0, 1, "",
                            (l) => FCtrlUplink.AdrAckReq.ToStringExtended(l), 1);
                        parentNode.AddChild(ctrl);
                        ctrl = new LazyNode(
                            parentNode, "ACK", "Acknowledgenet", 0, 1, "",
                            (l) => FCtrlUplink.Ack.ToStringExtended(l), 2);
                        parentNode.AddChild(ctrl);
                        ctrl = new LazyNode(
                            parentNode, parentNode.NodeId + ".RFU", "Reserved for future use", 0, 1, "",
                            (l) => FCtrlUplink.Rfu.ToStringExtended(l), 3);
                        parentNode.AddChild(ctrl);
                        ctrl = new LazyNode(
                            parentNode, "FOptsLen", "", 0, 1, "",
                            (l) => FCtrlUplink.FOptsLen.ToStringExtended(l), 4);
                        parentNode.AddChild(ctrl);
                    }
                }
                internal class FCtrlDownlink {

                }
            }

            internal class FramePayload {
                /// <summary>
                /// Decrypts the node's entire raw data as one AES-CTR stream, using the given
                /// 16-byte initial counter block.
                /// </summary>
                public static byte[] TryDecrypt(Node node, byte[] key, byte[] counter) {
                    byte[] decryptedApplicationPayload = AesCtr.decryptBytesToBytes_AES(node.RawDataRelevant.ToArray(), key, counter);
                    return decryptedApplicationPayload;
                }
                /// <summary>
                /// Picks the key from the port, decrypts the whole FRMPayload node and attaches the
                /// plaintext as a child. It is called only after the MIC has matched, with the
                /// counter that produced that match.
                /// </summary>
                public static void Dissect(Node parentNode, FPort fPort, Dir dir, byte[] devAddr, FrameCounter frameCounter, LoraDevice device) {
                    byte[] keyBytes;
                    // Port 0 carries MAC commands and uses the network session key. Ports 1–223
                    // are application data and use the application session key.
                    if (fPort == FPort.MacCommandsOnly) {
                        keyBytes = device.NwkSKey.Key;
                    } else if (fPort > FPort.MacCommandsOnly && fPort <= FPort.ApplicationSpecific223) {
                        keyBytes = device.AppSKey.Key;
                    } else {
                        // Ports 224–255 fall through to here, and the frame is rejected.
                        throw new ParserNotSupportedException($"Handling of messages with FPort>{fPort} not supported.");
                    }
                    try {
                        // The counter block is built from the same direction, address and verified
                        // frame counter as the MIC's B0 block, so the payload is decrypted with
                        // the counter that authenticated it.
                        byte[] decryptedApplicationPayload = TryDecrypt(parentNode, keyBytes, A1CounterBytes(dir, devAddr, frameCounter));
                        // The child spans the parent's full length, and its raw data is then
                        // replaced with the plaintext. Since CTR mode keeps the length, both stay
                        // the same size.
                        Node node = parentNode.CreateChildNode("DecryptedFrmPayload", "Decrypted frame payload", parentNode.Length, "", $"Decrypted {parentNode.Length} bytes of data with sequence nr {(uint)frameCounter}");
                        node.RawDataRelevant = decryptedApplicationPayload.ToList();
                        // Only devices configured for wireless M-Bus get their plaintext passed
                        // on. For all others the decrypted bytes remain the final node.
                        if (device.PayloadDissector == LoraDevice.LoraPayloadDissector.WmbusDissector) {
                            node = WirelessMbusDissector.Invoke(node);
                        }
                    } catch (Exception _e) {
                        // The exception is written to the console and then rethrown unchanged, so
                        // callers still see the failure.
                        Console.WriteLine(_e);
                        throw;
                    }
      
                }
            }

            /// <summary>
            /// A frame counter held as 32 bits. The implicit conversions let it be used as a 16-bit
            /// value, a 32-bit value or its four-byte encoding.
            /// </summary>
            public class FrameCounter {

                public uint Value { get; set; } = 0;

                /// <summary>
                /// Keeps only the low 16 bits. For example, a Value of 0x00030005 converts to
                /// 0x0005.
                /// </summary>
                public static implicit operator UInt16(FrameCounter frameCounter) => (UInt16)frameCounter.Value;

                public static implicit operator UInt32(FrameCounter frameCounter) => frameCounter.Value;

                public FrameCounter() { }

                /// <summary>
                /// A 2-byte array is read as UInt16 and any other array as UInt32. The transmitted
                /// FCnt field is always 2 bytes.
                /// </summary>
                public FrameCounter(byte[] bytes) {
                    if (bytes.Length == 2)
                        Value = BitConverter.ToUInt16(bytes, 0);
                    else
                        Value = BitConverter.ToUInt32(bytes, 0);
                }
                public FrameCounter(uint value) => Value = value;

                /// <summary>
                /// Always yields four bytes in platform byte order. Those four bytes form the
                /// counter field of both the A1 and B0 blocks.
                /// </summary>
                public static implicit operator byte[] (FrameCounter frameCounter) => BitConverter.GetBytes(frameCounter.Value);

                /// <summary>
                /// Lazily yields candidate full counters whose low 16 bits equal the transmitted
                /// value. These are: the raw value; that value under the upper half of
                /// lastSequenceNr; nine more, each 0x10000 higher; then steps of 0x10000 from the
                /// raw value until lastSequenceNr is reached. Duplicates are possible. For example,
                /// with transmitted 0x0005 and last 0x0003FFF0, the candidates are 0x5, then
                /// 0x30005 through 0xC0005, then 0x10005, 0x20005, 0x30005 and 0x40005.
                /// </summary>
                public IEnumerable<UInt32> GetSequenceNrs(UInt32 lastSequenceNr) {
                    //return all frame counters with the same LSB
                    yield return (uint)this;

                    //join the last 16 bits and transmitted 16 bits
                    UInt32 testCounter = (((UInt16)this & 0xFFFFu) | ((lastSequenceNr & 0xFFFF0000)));
                    yield return testCounter;
                    for (int i = 1; i < 10; i++) {
                        yield return testCounter += 0x10000;
                    }
                    //try the min conter
                    testCounter = (uint)this;
                    // The loop yields before comparing again, so the last value it yields is the
                    // first one at or above lastSequenceNr.
                    while (testCounter < lastSequenceNr) {
                        yield return testCounter += 0x10000;
                    }

                }
            }


            /// <summary>
            /// Common shape of the uplink and downlink payload parsers that GetDissector returns.
            /// </summary>
            public interface IMacPayload {
                void Dissect(Node node, PhyPayload payload);
            }
            /// <summary>
            /// Shared data-message logic. Subclasses only fix the direction and which of the
            /// device's last counters is read and written.
            /// </summary>
            private abstract class MacPayloadDataMessage : IMacPayload {
                public abstract Dir Dir { get; }
                public void Dissect(Node parentNode, PhyPayload phyPayload) {
                    // Created with length 0, and FrameHeader.Dissect adds the FHDR fields as its
                    // children.
                    Node fHeader = parentNode.CreateChildNode("FHDR", "Frame header", 0, "", "");
                    FrameHeader.FrameHeaderTuple fhTuple = FrameHeader.Dissect(fHeader);
                    // A frame that ends after FHDR has no FPort or FRMPayload, and nothing is
                    // decrypted.
                    if (parentNode.RemainingFreeLength > 0) {
                        Node fPort = parentNode.CreateChildNode("FPort", "Port field", 1, "", (l) => ((FPort)l[0]).ToStringTranslated());
                        FPort fPortOut = (FPort)fPort.RawDataRelevant[0];
                        // The encrypted payload takes every byte left before the MIC.
                        Node frmPayload = parentNode.CreateChildNode("FRMPayload", "Frame Payload Encrypted", parentNode.RemainingFreeLength, "", "");
                        // DevAddr arrives least significant byte first. Reversing it gives the
                        // table key, so bytes 04 03 02 01 look up the key for 01020304.
                        string devAddrKey = fhTuple.DevAddr.Reverse().ToStringHex("");
                        if (!DeviceTable.ContainsKey(devAddrKey)) {
                            // Unknown devices only get an Info remark. Their payload node stays
                            // encrypted and no counter is stored.
                            parentNode.Remark = new NodeRemark(NodeRemark.NodeRemarkLevel.Info, "LoRa device not in DeviceTable. Not able to decrypt frame payload or verify message integrity (MIC) without NwkSKey and/or AppSKey");
                        } else {
                            LoraDevice device = DeviceTable[devAddrKey];
                            byte[] nwkSKey = device.NwkSKey.Key;
                            // Candidates are produced lazily, and the loop stops at the first MIC
                            // match, so later candidates are never computed. If none matches,
                            // nothing is decrypted, no remark is set and the device counter stays
                            // unchanged.
                            foreach (var possibleSequenceNr in fhTuple.FCount.GetSequenceNrs(GetSequenceNr(device))) {
                                // MessageLength counts the MHDR plus MACPayload, which is the byte
                                // count the MIC covers.
                                byte[] b0CounterBytes = B0CounterBytes(Dir, fhTuple.DevAddr, new FrameCounter(possibleSequenceNr), phyPayload.MessageLength);
                                if (phyPayload.VerifyMic(nwkSKey, b0CounterBytes)) {
                                    FramePayload.Dissect(frmPayload, fPortOut, Dir, fhTuple.DevAddr, new FrameCounter(possibleSequenceNr), device);
                                    phyPayload.SequenceNr = possibleSequenceNr;
                                    // The matched counter becomes the device's new base, which
                                    // makes the next frame's candidates start near it.
                                    SetSequenceNr(device, possibleSequenceNr);
                                    break;
                                }
                            }
                        }
                    }
                }
                /// <summary>
                /// The last counter for this message's direction, used as the base for candidate
                /// generation.
                /// </summary>
                public abstract UInt32 GetSequenceNr(LoraDevice device);
                public abstract void SetSequenceNr(LoraDevice device, UInt32 sequenceNr);
            }
            /// <summary>
            /// Uplink frames use the uplink direction byte and the device's LastSequenceUp.
            /// </summary>
            private sealed class MacPayloadDataMessageUp : MacPayloadDataMessage {
                public override Dir Dir => Dir.UplinkFrame;
                public override UInt32 GetSequenceNr(LoraDevice device) => device.LastSequenceUp;
                public override void SetSequenceNr(LoraDevice device, UInt32 sequenceNr) => device.LastSequenceUp = sequenceNr;
            }
            /// <summary>
            /// Downlink frames use the downlink direction byte and the device's LastSequenceDown.
            /// </summary>
            private sealed class MacPayloadDataMessageDown : MacPayloadDataMessage {
                public override Dir Dir => Dir.DownlinkFrame;
                public override UInt32 GetSequenceNr(LoraDevice device) => device.LastSequenceDown;
                public override void SetSequenceNr(LoraDevice device, UInt32 sequenceNr) => device.LastSequenceDown = sequenceNr;
            }
            /// <summary>
            /// Covers every byte value. 0 means MAC commands only, 1–223 are application ports and
            /// 224–255 are reserved. FramePayload.Dissect relies on the enum's numeric ordering for
            /// its range checks.
            /// </summary>
            public enum FPort : byte {
                MacCommandsOnly = 0,
                ApplicationSpecific1 = 1,
                ApplicationSpecific2 = 2,
                ApplicationSpecific3 = 3,
                ApplicationSpecific4 = 4,
                ApplicationSpecific5 = 5,
                ApplicationSpecific6 = 6,
                ApplicationSpecific7 = 7,
                ApplicationSpecific8 = 8,
                ApplicationSpecific9 = 9,
                ApplicationSpecific10 = 10,
                ApplicationSpecific11 = 11,
                ApplicationSpecific12 = 12,
                ApplicationSpecific13 = 13,
                ApplicationSpecific14 = 14,
                ApplicationSpecific15 = 15,
                ApplicationSpecific16 = 16,
                ApplicationSpecific17 = 17,
                ApplicationSpecific18 = 18,
                ApplicationSpecific19 = 19,
                ApplicationSpecific20 = 20,
                ApplicationSpecific21 = 21,
                ApplicationSpecific22 = 22,
                ApplicationSpecific23 = 23,
                ApplicationSpecific24 = 24,
                ApplicationSpecific25 = 25,
                ApplicationSpecific26 = 26,
                ApplicationSpecific27 = 27,
                ApplicationSpecific28 = 28,
                ApplicationSpecific29 = 29,
                ApplicationSpecific30 = 30,
                ApplicationSpecific31 = 31,
                ApplicationSpecific32 = 32,
                ApplicationSpecific33 = 33,
                ApplicationSpecific34 = 34,
                ApplicationSpecific35 = 35,
                ApplicationSpecific36 = 36,
                ApplicationSpecific37 = 37,
                ApplicationSpecific38 = 38,
                ApplicationSpecific39 = 39,
                ApplicationSpecific40 = 40,
                ApplicationSpecific41 = 41,
                ApplicationSpecific42 = 42,
                ApplicationSpecific43 = 43,
                ApplicationSpecific44 = 44,
                ApplicationSpecific45 = 45,
                ApplicationSpecific46 = 46,
                ApplicationSpecific47 = 47,
                ApplicationSpecific48 = 48,
                ApplicationSpecific49 = 49,
                ApplicationSpecific50 = 50,
                ApplicationSpecific51 = 51,
                ApplicationSpecific52 = 52,
                ApplicationSpecific53 = 53,
                ApplicationSpecific54 = 54,
                ApplicationSpecific55 = 55,
                ApplicationSpecific56 = 56,
                ApplicationSpecific57 = 57,
                ApplicationSpecific58 = 58,
                ApplicationSpecific59 = 59,
                ApplicationSpecific60 = 60,
                ApplicationSpecific61 = 61,
                ApplicationSpecific62 = 62,
                ApplicationSpecific63 = 63,
                ApplicationSpecific64 = 64,
                ApplicationSpecific65 = 65,
                ApplicationSpecific66 = 66,
                ApplicationSpecific67 = 67,
                ApplicationSpecific68 = 68,
                ApplicationSpecific69 = 69,
                ApplicationSpecific70 = 70,
                ApplicationSpecific71 = 71,
                ApplicationSpecific72 = 72,
                ApplicationSpecific73 = 73,
                ApplicationSpecific74 = 74,
                ApplicationSpecific75 = 75,
                ApplicationSpecific76 = 76,
                ApplicationSpecific77 = 77,
                ApplicationSpecific78 = 78,
                ApplicationSpecific79 = 79,
                ApplicationSpecific80 = 80,
                ApplicationSpecific81 = 81,
                ApplicationSpecific82 = 82,
                ApplicationSpecific83 = 83,
                ApplicationSpecific84 = 84,
                ApplicationSpecific85 = 85,
                ApplicationSpecific86 = 86,
                ApplicationSpecific87 = 87,
                ApplicationSpecific88 = 88,
                ApplicationSpecific89 = 89,
                ApplicationSpecific90 = 90,
                ApplicationSpecific91 = 91,
                ApplicationSpecific92 = 92,
                ApplicationSpecific93 = 93,
                ApplicationSpecific94 = 94,
                ApplicationSpecific95 = 95,
                ApplicationSpecific96 = 96,
                ApplicationSpecific97 = 97,
                ApplicationSpecific98 = 98,
                ApplicationSpecific99 = 99,
                ApplicationSpecific100 = 100,
                ApplicationSpecific101 = 101,
                ApplicationSpecific102 = 102,
                ApplicationSpecific103 = 103,
                ApplicationSpecific104 = 104,
                ApplicationSpecific105 = 105,
                ApplicationSpecific106 = 106,
                ApplicationSpecific107 = 107,
                ApplicationSpecific108 = 108,
                ApplicationSpecific109 = 109,
                ApplicationSpecific110 = 110,
                ApplicationSpecific111 = 111,
                ApplicationSpecific112 = 112,
                ApplicationSpecific113 = 113,
                ApplicationSpecific114 = 114,
                ApplicationSpecific115 = 115,
                ApplicationSpecific116 = 116,
                ApplicationSpecific117 = 117,
                ApplicationSpecific118 = 118,
                ApplicationSpecific119 = 119,
                ApplicationSpecific120 = 120,
                ApplicationSpecific121 = 121,
                ApplicationSpecific122 = 122,
                ApplicationSpecific123 = 123,
                ApplicationSpecific124 = 124,
                ApplicationSpecific125 = 125,
                ApplicationSpecific126 = 126,
                ApplicationSpecific127 = 127,
                ApplicationSpecific128 = 128,
                ApplicationSpecific129 = 129,
                ApplicationSpecific130 = 130,
                ApplicationSpecific131 = 131,
                ApplicationSpecific132 = 132,
                ApplicationSpecific133 = 133,
                ApplicationSpecific134 = 134,
                ApplicationSpecific135 = 135,
                ApplicationSpecific136 = 136,
                ApplicationSpecific137 = 137,
                ApplicationSpecific138 = 138,
                ApplicationSpecific139 = 139,
                ApplicationSpecific140 = 140,
                ApplicationSpecific141 = 141,
                ApplicationSpecific142 = 142,
                ApplicationSpecific143 = 143,
                ApplicationSpecific144 = 144,
                ApplicationSpecific145 = 145,
                ApplicationSpecific146 = 146,
                ApplicationSpecific147 = 147,
                ApplicationSpecific148 = 148,
                ApplicationSpecific149 = 149,
                ApplicationSpecific150 = 150,
                ApplicationSpecific151 = 151,
                ApplicationSpecific152 = 152,
                ApplicationSpecific153 = 153,
                ApplicationSpecific154 = 154,
                ApplicationSpecific155 = 155,
                ApplicationSpecific156 = 156,
                ApplicationSpecific157 = 157,
                ApplicationSpecific158 = 158,
                ApplicationSpecific159 = 159,
                ApplicationSpecific160 = 160,
                ApplicationSpecific161 = 161,
                ApplicationSpecific162 = 162,
                ApplicationSpecific163 = 163,
                ApplicationSpecific164 = 164,
                ApplicationSpecific165 = 165,
                ApplicationSpecific166 = 166,
                ApplicationSpecific167 = 167,
                ApplicationSpecific168 = 168,
                ApplicationSpecific169 = 169,
                ApplicationSpecific170 = 170,
                ApplicationSpecific171 = 171,
                ApplicationSpecific172 = 172,
                ApplicationSpecific173 = 173,
                ApplicationSpecific174 = 174,
                ApplicationSpecific175 = 175,
                ApplicationSpecific176 = 176,
                ApplicationSpecific177 = 177,
                ApplicationSpecific178 = 178,
                ApplicationSpecific179 = 179,
                ApplicationSpecific180 = 180,
                ApplicationSpecific181 = 181,
                ApplicationSpecific182 = 182,
                ApplicationSpecific183 = 183,
                ApplicationSpecific184 = 184,
                ApplicationSpecific185 = 185,
                ApplicationSpecific186 = 186,
                ApplicationSpecific187 = 187,
                ApplicationSpecific188 = 188,
                ApplicationSpecific189 = 189,
                ApplicationSpecific190 = 190,
                ApplicationSpecific191 = 191,
                ApplicationSpecific192 = 192,
                ApplicationSpecific193 = 193,
                ApplicationSpecific194 = 194,
                ApplicationSpecific195 = 195,
                ApplicationSpecific196 = 196,
                ApplicationSpecific197 = 197,
                ApplicationSpecific198 = 198,
                ApplicationSpecific199 = 199,
                ApplicationSpecific200 = 200,
                ApplicationSpecific201 = 201,
                ApplicationSpecific202 = 202,
                ApplicationSpecific203 = 203,
                ApplicationSpecific204 = 204,
                ApplicationSpecific205 = 205,
                ApplicationSpecific206 = 206,
                ApplicationSpecific207 = 207,
                ApplicationSpecific208 = 208,
                ApplicationSpecific209 = 209,
                ApplicationSpecific210 = 210,
                ApplicationSpecific211 = 211,
                ApplicationSpecific212 = 212,
                ApplicationSpecific213 = 213,
                ApplicationSpecific214 = 214,
                ApplicationSpecific215 = 215,
                ApplicationSpecific216 = 216,
                ApplicationSpecific217 = 217,
                ApplicationSpecific218 = 218,
                ApplicationSpecific219 = 219,
                ApplicationSpecific220 = 220,
                ApplicationSpecific221 = 221,
                ApplicationSpecific222 = 222,
                ApplicationSpecific223 = 223,
                ReservedForFutureStandardizedApplicationExtensions224 = 224,
                ReservedForFutureStandardizedApplicationExtensions225 = 225,
                ReservedForFutureStandardizedApplicationExtensions226 = 226,
                ReservedForFutureStandardizedApplicationExtensions227 = 227,
                ReservedForFutureStandardizedApplicationExtensions228 = 228,
                ReservedForFutureStandardizedApplicationExtensions229 = 229,
                ReservedForFutureStandardizedApplicationExtensions230 = 230,
                ReservedForFutureStandardizedApplicationExtensions231 = 231,
                ReservedForFutureStandardizedApplicationExtensions232 = 232,
                ReservedForFutureStandardizedApplicationExtensions233 = 233,
                ReservedForFutureStandardizedApplicationExtensions234 = 234,
                ReservedForFutureStandardizedApplicationExtensions235 = 235,
                ReservedForFutureStandardizedApplicationExtensions236 = 236,
                ReservedForFutureStandardizedApplicationExtensions237 = 237,
                ReservedForFutureStandardizedApplicationExtensions238 = 238,
                ReservedForFutureStandardizedApplicationExtensions239 = 239,
                ReservedForFutureStandardizedApplicationExtensions240 = 240,
                ReservedForFutureStandardizedApplicationExtensions241 = 241,
                ReservedForFutureStandardizedApplicationExtensions242 = 242,
                ReservedForFutureStandardizedApplicationExtensions243 = 243,
                ReservedForFutureStandardizedApplicationExtensions244 = 244,
                ReservedForFutureStandardizedApplicationExtensions245 = 245,
                ReservedForFutureStandardizedApplicationExtensions246 = 246,
                ReservedForFutureStandardizedApplicationExtensions247 = 247,
                ReservedForFutureStandardizedApplicationExtensions248 = 248,
                ReservedForFutureStandardizedApplicationExtensions249 = 249,
                ReservedForFutureStandardizedApplicationExtensions250 = 250,
                ReservedForFutureStandardizedApplicationExtensions251 = 251,
                ReservedForFutureStandardizedApplicationExtensions252 = 252,
                ReservedForFutureStandardizedApplicationExtensions253 = 253,
                ReservedForFutureStandardizedApplicationExtensions254 = 254,
                ReservedForFutureStandardizedApplicationExtensions255 = 255
            }; // 0x00-0xFF


            /// <summary>
            /// A byte list whose extra Add overload accepts a whole sequence. This lets collection
            /// initializers and Add calls mix single bytes and arrays when building blocks.
            /// </summary>
            public class ByteCollection : List<byte> {
                public void Add(IEnumerable<byte> bytes) {
                    AddRange(bytes);
                }
            }

            /// <summary>
            /// Builds the 16-byte initial counter block for payload encryption: 0x01, four zero
            /// bytes, direction, DevAddr, the four counter bytes, 0x00, and 0x01 as the block
            /// index. The 16-byte size holds only when devAddr has exactly 4 bytes.
            /// </summary>
            public static byte[] A1CounterBytes(Dir dir, byte[] devAddr, FrameCounter fCount) {
                ByteCollection counter = new ByteCollection {
                    0x01, 0x00, 0x00, 0x00, 0x00,
                    (byte)dir
                };
                counter.Add(devAddr);
                counter.Add((byte[])fCount);
                counter.Add(0x00);
                counter.Add(0x01);
                return counter.ToArray();
            }
            /// <summary>
            /// Builds the 16-byte B0 block that is prefixed to the MIC input: 0x49, four zero
            /// bytes, direction, DevAddr, the four counter bytes, 0x00, and the message length. For
            /// a 20-byte MAC payload, the last byte is 21.
            /// </summary>
            public static byte[] B0CounterBytes(Dir dir, byte[] devAddr, FrameCounter fCount, byte lengthOfMessage) {
                ByteCollection counter = new ByteCollection {
                    0x49, 0x00, 0x00, 0x00, 0x00,
                    (byte)dir
                };
                counter.Add(devAddr);
                counter.Add((byte[])fCount);
                counter.Add(0x00);
                counter.Add(lengthOfMessage);
                return counter.ToArray();
            }

        }

        internal class MIC {
            public static void Dissect(Node parentNode) {
                //not checked for now
            }
        }
        /// <summary>
        /// Raw bytes of one frame, captured before dissection, plus the sequence number that
        /// verified it.
        /// </summary>
        public class PhyPayload {
            public byte MacHeader { get; }
            public byte[] MacPayload { get; }
            public byte[] MacIntegrityCode { get; }
            public byte MessageLength { get; }
            /// <summary>
            /// Set only after a MIC match. Otherwise it keeps its default of 0.
            /// </summary>
            public UInt32 SequenceNr { get; set; }

            /// <summary>
            /// Computes AES-CMAC over B0 followed by MHDR and MACPayload with the network session
            /// key. It compares only the first four bytes of the MAC with the received MIC.
            /// </summary>
            public bool VerifyMic(byte[] key, byte[] prefix) {
                LoRaMacLayer.MacPayload.ByteCollection bytes = new LoRaMacLayer.MacPayload.ByteCollection {
                    prefix,
                    this.MacHeader
                };
                bytes.Add(this.MacPayload);
                byte[] data = bytes.ToArray();
                byte[] expectedMic = AesCbc.AesCmac(key, data).SubArray(0, 4);
                return ByteArrayComparer.AreEqual(expectedMic, this.MacIntegrityCode);
            }
            public PhyPayload(byte macHeader, byte[] macPayload, byte[] macIntegrityCode) {
                this.MacHeader = macHeader; this.MacPayload = macPayload; this.MacIntegrityCode = macIntegrityCode;
                // Counts the header byte plus the MAC payload. The cast to byte keeps only the low
                // eight bits, so a 255-byte payload gives 0.
                this.MessageLength = (byte)(this.MacPayload.Length + 1);
            }
        }
    }
}
