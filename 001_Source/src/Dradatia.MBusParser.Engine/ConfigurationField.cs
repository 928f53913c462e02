/*
 * Decodes a two-byte configuration field into a readable summary and a set of child nodes, one per
 * bit group. The encryption mode is read from bits 8 to 12 through ModeMask, and it selects a
 * nested decoder subtype. Only modes 0, 5 and 7 have a subtype; any other mode throws
 * ParserNotSupportedException. The Node constructor builds the 16-bit value from the node's raw
 * bytes, picks the subtype and at once calls its Dissect. Dissect appends text to the node's
 * Interpreted string and adds LazyNode children whose text is formatted from bytes later. The
 * subtypes keep only static masks and read the owning field's Value through a back-reference.
 */
using System;
using System.ComponentModel;
using Dradatia.MBusParser.Engine.Extensions.Enum;

namespace Dradatia.MBusParser.Engine
{
    /// <summary>
    /// Holds the raw 16-bit value and the subtype chosen from its mode. Both constructors assign
    /// Value before creating the subtype, because Dissect reads Value back through the reference
    /// the subtype is given.
    /// </summary>
    internal class ConfigurationField
    {
        /// <summary>
        /// Two-bit code for the message contents. Its four values, 0 to 3, match the range of the
        /// two-bit content masks used by the subtypes.
        /// </summary>
        [TypeConverter(typeof(DescriptionEnumConverter))]
        public enum ContentsOfMeterMessage : ushort
        {
            [Description("Standard data message")]
            StandardDataMessage = 0,
            [Description("Reserved for message prioritization")]
            ReservedForMessagePriorization = 1,
            [Description("Static message")]
            StaticMessage = 2,
            [Description("Reserved for future extensions")]
            Reserved = 3,
        }

        /// <summary>
        /// Five-bit mode code. Members 0 to 31 name every value the five-bit ModeMask can yield,
        /// though CreateSubType decodes only modes 0, 5 and 7 any further.
        /// </summary>
        [TypeConverter(typeof(DescriptionEnumConverter))]
        public enum EncryptionMode : byte
        {
            [Description("Mode 0 (No Encryption)")]
            Mode0_NoEncryption = 0,
            [Description("Mode 1 (Manufacturer specific usage)")]
            Mode1_ManufacturerSpecificUsage = 1,
            [Description("Mode 2 - Deprecated: DES with CBC (ANSI X3.106:1983) without Initialisation Vector")]
            Mode2_DesWithCbcAndIvZeroDeprecated = 2,
            [Description("Mode 3 - Deprecated: DES with CBC (ANSI X3.106:1983) with Initialisation Vector")]
            Mode3_DesWithCbcAndIvNotZeroDeprecated = 3,
            [Description("Mode 4 - Specific Usage")]
            Mode4_SpecificUsage = 4,
            [Description("Mode 5 - AES-CBC 128 with InitializationVector")]
            Mode5_AesCbc128IvNotZero = 5,
            [Description("Mode 6 - Reserved for future use")]
            Mode6_ReservedForFutureUse = 6,
            [Description("Mode 7 - AES-CBC 128 without Initialization Vector")]
            Mode7_AesCbc128IvZero = 7,
            [Description("Mode 8 - AES-CTR 128 with CMAC")]
            Mode8_AesCtr128Cmac = 8,
            [Description("Mode 9 - AES-GCM 128")]
            Mode9_AesGcm128 = 9,
            [Description("Mode 10 - AES-CCM 128")]
            Mode10_AesCcm128 = 10,
            [Description("Mode 11 - Reserved for future use")]
            Mode11_ReservedForFutureUse = 11,
            [Description("Mode 12 - Reserved for future use")]
            Mode12_ReservedForFutureUse = 12,
            [Description("Mode 13 - Specific usage")]
            Mode13_SpecificUsage = 13,
            [Description("Mode 14 - Reserved for future use")]
            Mode14_ReservedForFutureUse = 14,
            [Description("Mode 15 - Specific usage")]
            Mode15_SpecificUsage = 15,
            [Description("Mode 16 - Reserved for future use")]
            Mode16_ReservedForFutureUse = 16,
            [Description("Mode 17 - Reserved for future use")]
            Mode17_ReservedForFutureUse = 17,
            [Description("Mode 18 - Reserved for future use")]
            Mode18_ReservedForFutureUse = 18,
            [Description("Mode 19 - Reserved for future use")]
            Mode19_ReservedForFutureUse = 19,
            [Description("Mode 20 - Reserved for future use")]
            Mode20_ReservedForFutureUse = 20,
            [Description("Mode 21 - Reserved for future use")]
            Mode21_ReservedForFutureUse = 21,
            [Description("Mode 22 - Reserved for future use")]
            Mode22_ReservedForFutureUse = 22,
            [Description("Mode 23 - Reserved for future use")]
            Mode23_ReservedForFutureUse = 23,
            [Description("Mode 24 - Reserved for future use")]
            Mode24_ReservedForFutureUse = 24,
            [Description("Mode 25 - Reserved for future use")]
            Mode25_ReservedForFutureUse = 25,
            [Description("Mode 26 - Reserved for future use")]
            Mode26_ReservedForFutureUse = 26,
            [Description("Mode 27 - Reserved for future use")]
            Mode27_ReservedForFutureUse = 27,
            [Description("Mode 28 - Reserved for future use")]
            Mode28_ReservedForFutureUse = 28,
            [Description("Mode 29 - Reserved for future use")]
            Mode29_ReservedForFutureUse = 29,
            [Description("Mode 30 - Reserved for future use")]
            Mode30_ReservedForFutureUse = 30,
            [Description("Mode 31 - Reserved for future use")]
            Mode31_ReservedForFutureUse = 31,
        }

        /// <summary>
        /// Mode mask with shift 8 and width 5, so it covers bits 8 to 12 of the field. Example:
        /// value 0x0530 has 0x05 in those bits, which gives Mode5_AesCbc128IvNotZero. The mask is
        /// static, so all instances share it, and so do the Encryption Mode children through
        /// ModeStringExtended.
        /// </summary>
        public static BitMask<ushort, EncryptionMode> ModeMask = new BitMask<ushort, EncryptionMode>(bitShift: 8, bitCount: 5);

        /// <summary>
        /// Set in either constructor. On the Node path it stays null when the raw data is not
        /// exactly two bytes.
        /// </summary>
        internal ConfigurationFieldSubType SubType { get; }

        private Node ParentNode { get; }

        /// <summary>
        /// The field as one 16-bit number, and every mask in the subtypes is applied to it. The
        /// nested subtypes can read it although it is private, because they are declared inside
        /// this class. On the length-error path it keeps its default of zero.
        /// </summary>
        private ushort Value { get; }

        /// <summary>
        /// Delegates to the subtype, whose class returns one fixed mode. That mode equals
        /// ModeMask's result because CreateSubType picks the class from that result.
        /// </summary>
        public EncryptionMode Mode => SubType.Mode;

        /// <summary>
        /// Text form of the mode bits, as produced by ModeMask.ToString on the full value, without
        /// the mode's name.
        /// </summary>
        public string ModeString => ModeMask.ToString(Value);

        /// <summary>
        /// Adds the translated mode name and the mode number in hex and decimal. The enum format
        /// "X" pads to two digits for a byte-based enum, so mode 5 ends with "0x05 (5)".
        /// </summary>
        public string ModeStringExtended => $"{ModeMask.ToString(Value)} {Mode.ToStringTranslated()}: 0x{Mode:X} ({Mode:d})";

        /// <summary>
        /// Builds the field from a value that is already known, without touching any node. No
        /// Dissect runs here, so no text or children are produced.
        /// </summary>
        public ConfigurationField(ushort value)
        {
            Value = value;
            EncryptionMode mode = ModeMask.GetValue(value);
            SubType = CreateSubType(mode);
        }

        /// <summary>
        /// Builds the field from a node's relevant raw bytes and dissects it into that same node
        /// straight away. Value must be set before the subtype is created, since the subtype's
        /// Dissect reads it.
        /// </summary>
        public ConfigurationField(Node myParentNode)
        {
            // Exactly two bytes are required. Any other length assigns an error text to
            // Interpreted, replacing what it held, and leaves no subtype and no children.
            if (myParentNode.RawDataRelevant.Count != 2)
            {
                myParentNode.Interpreted = "ERROR Signature Byte Data has non-expected length";
            }
            else
            {
                byte[] bytes = myParentNode.RawDataRelevant.ToArray();
                // BitConverter follows the host's byte order. On a little-endian host the first
                // byte is the low byte, so the bytes 0x30 and 0x05 become 0x0530.
                Value = BitConverter.ToUInt16(bytes, 0);
                EncryptionMode mode = ModeMask.GetValue(Value);
                // Throws ParserNotSupportedException for modes other than 0, 5 and 7. In that case
                // Dissect is never reached and the node gets no children.
                SubType = CreateSubType(mode);
                // Writes the summary text and the child nodes into the same node whose bytes were
                // just decoded.
                SubType.Dissect(myParentNode);
            }
        }

        /// <summary>
        /// Maps the mode to its decoder class. It passes this instance so the subtype can reach
        /// Value later. Both constructors call it after Value is assigned.
        /// </summary>
        private ConfigurationFieldSubType CreateSubType(EncryptionMode mode)
        {
            switch (mode)
            {
                case EncryptionMode.Mode0_NoEncryption:
                    return new ConfigurationFieldSubTypeMode0(this);
                case EncryptionMode.Mode5_AesCbc128IvNotZero:
                    return new ConfigurationFieldSubTypeMode5(this);
                case EncryptionMode.Mode7_AesCbc128IvZero:
                    return new ConfigurationFieldSubTypeMode7(this);
                // Any mode without a decoder, reserved modes included, throws. The mode's
                // translated name goes into the message, and construction ends there.
                default:
                    throw new ParserNotSupportedException(mode.ToStringTranslated() + " not supported by this version of the parser.");
            }
        }

        #region subclasses

        /// <summary>
        /// Base for the per-mode decoders, needed because the bit layout differs from mode to mode.
        /// Each decoder reports its fixed mode and splits the owning field's bits into summary text
        /// and child nodes.
        /// </summary>
        internal abstract class ConfigurationFieldSubType
        {
            public abstract EncryptionMode Mode { get; }

            public abstract void Dissect(Node parentNode);

            /// <summary>
            /// Back-reference to the owning field. Dissect uses it to read Value, and the
            /// Encryption Mode child uses it to read ModeStringExtended.
            /// </summary>
            protected ConfigurationField ConfigurationField { get; }

            protected ConfigurationFieldSubType(ConfigurationField configurationField)
            {
                ConfigurationField = configurationField;
            }
        }

        /// <summary>
        /// Decoder for unencrypted fields. Bits 15, 14 and 13 are flags, bits 4 to 7 are reserved,
        /// bits 2 to 3 hold the message contents, bit 1 is repeated access and bit 0 is the hop
        /// counter.
        /// </summary>
        internal class ConfigurationFieldSubTypeMode0 : ConfigurationFieldSubType
        {
            public override EncryptionMode Mode => EncryptionMode.Mode0_NoEncryption;

            private static SingleBitMask<ushort> BidirectionalCommunicationMask { get; } = new SingleBitMask<ushort>(bitShift: 15, "Bidirectional communication");

            private static SingleBitMask<ushort> AccessibilityMask { get; } = new SingleBitMask<ushort>(bitShift: 14, "Accessibility");

            private static SingleBitMask<ushort> SynchronizedMask { get; } = new SingleBitMask<ushort>(bitShift: 13, "Synchronized");

            /// <summary>
            /// Covers bits 4 to 7, the same bits that mode 5 reads as the encrypted block count.
            /// Here they are shown in a child node but not interpreted.
            /// </summary>
            private static BitMask<ushort, byte> ReservedMask { get; } = new BitMask<ushort, byte>(bitShift: 4, bitCount: 4, "Reserved");

            private static BitMask<ushort, ContentsOfMeterMessage> ContentOfMessageMask { get; } = new BitMask<ushort, ContentsOfMeterMessage>(bitShift: 2, bitCount: 2, "Content of message");
            
            private static SingleBitMask<ushort> RepeatedAccessMask { get; } = new SingleBitMask<ushort>(bitShift: 1, "Repeated access");

            private static SingleBitMask<ushort> HopCounterMask { get; } = new SingleBitMask<ushort>(bitShift: 0, "Hop counter");

            /// <summary>
            /// First reads every bit group from Value. Then it appends a comma-separated summary to
            /// Interpreted and marks repeated telegrams on the telegram data. Last, it adds one
            /// LazyNode per bit group.
            /// </summary>
            public override void Dissect(Node parentNode)
            {
                // Each flag is one bit read from the full value. These locals drive the summary
                // text; the children format their own text from the bytes they are given.
                bool bidirectional = BidirectionalCommunicationMask.GetValue(ConfigurationField.Value);
                bool accessibility = AccessibilityMask.GetValue(ConfigurationField.Value);
                bool synchronized = SynchronizedMask.GetValue(ConfigurationField.Value);

                byte reserved = ReservedMask.GetValue(ConfigurationField.Value);
                ContentsOfMeterMessage contentsOfMeterMessage = ContentOfMessageMask.GetValue(ConfigurationField.Value);

                bool repeatedAccess = RepeatedAccessMask.GetValue(ConfigurationField.Value);
                bool hopCounter = HopCounterMask.GetValue(ConfigurationField.Value);

                // Appended rather than assigned, so any text already in Interpreted stays in front
                // of the mode name.
                parentNode.Interpreted += Mode.ToStringTranslated();
                // Bidirectional is the only flag that writes text in both states. Accessible and
                // Synchronized are appended only when their bit is set.
                if (bidirectional)
                    parentNode.Interpreted += ", Bidirectional";
                else
                    parentNode.Interpreted += ", Unidirectional";
                if (accessibility)
                    parentNode.Interpreted += ", Accessible";
                if (synchronized)
                    parentNode.Interpreted += ", Synchronized";
                // The contents name is appended in every case. Only ", Repeated Telegram" can
                // follow it.
                parentNode.Interpreted += ", " + contentsOfMeterMessage.ToStringTranslated();
                // A set hop counter bit also sets Repeated on the telegram's MbusData. That side
                // effect reaches beyond this node's text.
                if (hopCounter)
                {
                    parentNode.Interpreted += ", Repeated Telegram";
                    parentNode.Telegram.MbusData.Repeated = true;
                }

                // Each child spans the full two bytes (posStart 0, posLen 2) because all groups
                // are bits of the same field. The lambda passed as lazyBytes does not run here; it
                // receives bytes from LazyNode and formats them through the matching mask.
                LazyNode alleNode;
                alleNode = new LazyNode(
                    parentNode: parentNode,
                    id: parentNode.NodeId + ".B",
                    name: "Bidirectional Communication",
                    posStart: 0,
                    posLen: 2,
                    dissectDescription: "Bidirectional communication",
                    lazyBytes: bytes => BidirectionalCommunicationMask.ToStringExtended(bytes),
                    lazyOffset: 1);
                parentNode.AddChild(alleNode);

                alleNode = new LazyNode(
                    parentNode: parentNode,
                    id: parentNode.NodeId + ".A",
                    name: "Accessibility",
                    posStart: 0,
                    posLen: 2,
                    dissectDescription: "Accessibility",
                    lazyBytes: bytes => AccessibilityMask.ToStringExtended(bytes),
                    lazyOffset: 2);
                parentNode.AddChild(alleNode);

                alleNode = new LazyNode(
                    parentNode: parentNode,
                    id: parentNode.NodeId + ".S",
                    name: "Synchronous",
                    posStart: 0,
                    posLen: 2,
                    dissectDescription: "Synchronous",
                    lazyBytes: bytes => SynchronizedMask.ToStringExtended(bytes),
                    lazyOffset: 3);
                parentNode.AddChild(alleNode);

                // This child ignores its bytes argument and reads ModeStringExtended from the
                // owning field instead. The null check only supplies an empty text.
                alleNode = new LazyNode(
                    parentNode: parentNode,
                    id: parentNode.NodeId + ".M",
                    name: "Encryption Mode",
                    posStart: 0,
                    posLen: 2,
                    dissectDescription: "Encryption mode",
                    lazyBytes: bytes => ConfigurationField.ModeStringExtended ?? "",
                    lazyOffset: 5);
                parentNode.AddChild(alleNode);

                alleNode = new LazyNode(
                    parentNode: parentNode,
                    id: parentNode.NodeId + ".0",
                    name: "Reserved",
                    posStart: 0,
                    posLen: 2,
                    dissectDescription: "Number of encrypted blocks",
                    lazyBytes: bytes => ReservedMask.ToStringExtended(bytes),
                    lazyOffset: 9);
                parentNode.AddChild(alleNode);

                // Shows both the raw bit text and the translated contents name, decoding both
                // again from the bytes argument.
                alleNode = new LazyNode(
                    parentNode: parentNode,
                    id: parentNode.NodeId + ".C",
                    name: "Content of Telegram",
                    posStart: 0,
                    posLen: 2,
                    dissectDescription: "Content of telegram",
                    lazyBytes: bytes => ContentOfMessageMask.ToStringExtended(bytes) + " = " + ContentOfMessageMask.GetValue(bytes).ToStringTranslated(),
                    lazyOffset: 13);
                parentNode.AddChild(alleNode);

                alleNode = new LazyNode(
                    parentNode: parentNode,
                    id: parentNode.NodeId + ".R",
                    name: "Repeated access",
                    posStart: 0,
                    posLen: 2,
                    dissectDescription: "Repeated access",
                    lazyBytes: bytes => RepeatedAccessMask.ToStringExtended(bytes),
                    lazyOffset: 14);
                parentNode.AddChild(alleNode);

                alleNode = new LazyNode(
                    parentNode: parentNode,
                    id: parentNode.NodeId + ".H",
                    name: "Hop counter",
                    posStart: 0,
                    posLen: 2,
                    dissectDescription: "Hop counter",
                    lazyBytes: bytes => HopCounterMask.ToStringExtended(bytes),
                    lazyOffset: 15);
                parentNode.AddChild(alleNode);
            }

            /// <summary>
            /// Only stores the back-reference. No decoding happens until Dissect is called.
            /// </summary>
            public ConfigurationFieldSubTypeMode0(ConfigurationField configurationField) : base(configurationField) { }
        }

        /// <summary>
        /// Decoder for AES-CBC with an IV. Its bit layout is the same as mode 0, except that bits 4
        /// to 7 hold the number of encrypted blocks.
        /// </summary>
        internal class ConfigurationFieldSubTypeMode5 : ConfigurationFieldSubType
        {
            private static SingleBitMask<ushort> BidirectionalCommunicationMask { get; } = new SingleBitMask<ushort>(bitShift: 15, "Bidirectional communication");
            private static SingleBitMask<ushort> AccessibilityMask { get; } = new SingleBitMask<ushort>(bitShift: 14, "Accessibility");
            private static SingleBitMask<ushort> SynchronizedMask { get; } = new SingleBitMask<ushort>(bitShift: 13, "Synchronized");
            /// <summary>
            /// Four bits wide, so it allows counts from 0 to 15 blocks. Example: 0x0530 has 3 in
            /// bits 4 to 7, which means three blocks.
            /// </summary>
            private static BitMask<ushort, byte> NumberOfEncryptedBlocksMask { get; } = new BitMask<ushort, byte>(bitShift: 4, bitCount: 4, "Number of encrypted blocks");
            private static BitMask<ushort, ContentsOfMeterMessage> ContentOfMessageMask { get; } = new BitMask<ushort, ContentsOfMeterMessage>(bitShift: 2, bitCount: 2, "Content of message");
            private static SingleBitMask<ushort> RepeatedAccessMask { get; } = new SingleBitMask<ushort>(bitShift: 1, "Repeated access");
            private static SingleBitMask<ushort> HopCounterMask { get; } = new SingleBitMask<ushort>(bitShift: 0, "Hop counter");

            public ConfigurationFieldSubTypeMode5(ConfigurationField configurationField) : base(configurationField) { }

            public override EncryptionMode Mode { get { return Dradatia.MBusParser.Engine.ConfigurationField.EncryptionMode.Mode5_AesCbc128IvNotZero; } }

            /// <summary>
            /// Follows the same steps as mode 0, with two additions. A standard data message is
            /// labelled as OMS Profile A, and a zero block count puts a warning remark on its child
            /// node.
            /// </summary>
            public override void Dissect(Node parentNode)
            {
                bool bidirectional = BidirectionalCommunicationMask.GetValue(ConfigurationField.Value);
                bool accessibility = AccessibilityMask.GetValue(ConfigurationField.Value);
                bool synchronized = SynchronizedMask.GetValue(ConfigurationField.Value);

                byte numberOfEncryptedBlocks = NumberOfEncryptedBlocksMask.GetValue(ConfigurationField.Value);
                ContentsOfMeterMessage contentsOfMeterMessage = ContentOfMessageMask.GetValue(ConfigurationField.Value);

                bool repeatedAccess = RepeatedAccessMask.GetValue(ConfigurationField.Value);
                bool hopCounter = HopCounterMask.GetValue(ConfigurationField.Value);

                // Content code 0 means a standard data message. The node's Description then gains
                // " OMS", and the summary starts with "OMS (Profile A)" instead of the mode name.
                // Example: 0x0530 has 0 in bits 2 to 3, so it takes this branch.
                if (contentsOfMeterMessage == ContentsOfMeterMessage.StandardDataMessage)
                {
                    parentNode.Description += " OMS";
                    parentNode.Interpreted += "OMS (Profile A)";
                }
                else
                {
                    parentNode.Interpreted += Mode.ToStringTranslated();
                }
                if (bidirectional)
                    parentNode.Interpreted += ", Bidirectional";
                else
                    parentNode.Interpreted += ", Unidirectional";
                if (accessibility)
                    parentNode.Interpreted += ", Accessible";
                if (synchronized)
                    parentNode.Interpreted += ", Synchronized";
                parentNode.Interpreted += ", " + contentsOfMeterMessage.ToStringTranslated();
                // As in mode 0, the hop counter bit also sets Repeated on the telegram's MbusData.
                if (hopCounter)
                {
                    parentNode.Interpreted += ", Repeated Telegram";
                    parentNode.Telegram.MbusData.Repeated = true;
                }

                LazyNode alleNode;
                alleNode = new LazyNode(
                    parentNode: parentNode,
                    id: parentNode.NodeId + ".B",
                    name: "Bidirectional Communication",
                    posStart: 0,
                    posLen: 2,
                    dissectDescription: "Bidirectional communication",
                    lazyBytes: bytes => BidirectionalCommunicationMask.ToStringExtended(bytes),
                    lazyOffset: 1);
                parentNode.AddChild(alleNode);

                alleNode = new LazyNode(
                    parentNode: parentNode,
                    id: parentNode.NodeId + ".A",
                    name: "Accessibility",
                    posStart: 0,
                    posLen: 2,
                    dissectDescription: "Accessibility",
                    lazyBytes: bytes => AccessibilityMask.ToStringExtended(bytes),
                    lazyOffset: 2);
                parentNode.AddChild(alleNode);

                alleNode = new LazyNode(
                    parentNode: parentNode,
                    id: parentNode.NodeId + ".S",
                    name: "Synchronous",
                    posStart: 0,
                    posLen: 2,
                    dissectDescription: "Synchronous",
                    lazyBytes: bytes => SynchronizedMask.ToStringExtended(bytes),
                    lazyOffset: 3);
                parentNode.AddChild(alleNode);

                alleNode = new LazyNode(
                    parentNode: parentNode,
                    id: parentNode.NodeId + ".M",
                    name: "Encryption Mode",
                    posStart: 0,
                    posLen: 2,
                    dissectDescription: "Encryption mode",
                    lazyBytes: bytes => ConfigurationField.ModeStringExtended ?? "",
                    lazyOffset: 5);
                parentNode.AddChild(alleNode);

                // The text uses ToString rather than ToStringExtended. It then adds the block
                // count, decoded again from the bytes argument.
                alleNode = new LazyNode(
                    parentNode: parentNode,
                    id: parentNode.NodeId + ".N",
                    name: "Number of Encrypted Blocks",
                    posStart: 0,
                    posLen: 2,
                    dissectDescription: "Number of encrypted blocks",
                    lazyBytes: bytes => NumberOfEncryptedBlocksMask.ToString(bytes) + " Number of Encrypted Blocks = " + NumberOfEncryptedBlocksMask.GetValue(bytes),
                    lazyOffset: 9);
                    // The count was read from Value before this node was built, so the remark
                    // reflects the field itself. The node is still added, with the warning
                    // attached.
                    if (numberOfEncryptedBlocks == 0)
                        alleNode.Remark = new NodeRemark(NodeRemark.NodeRemarkLevel.Warning, "The configuration field indicated an encrypted part, but the indicated block count is 0.");
                parentNode.AddChild(alleNode);

                alleNode = new LazyNode(
                    parentNode: parentNode,
                    id: parentNode.NodeId + ".C",
                    name: "Content of Telegram",
                    posStart: 0,
                    posLen: 2,
                    dissectDescription: "Content of telegram",
                    lazyBytes: bytes => ContentOfMessageMask.ToStringExtended(bytes) + " = " + ContentOfMessageMask.GetValue(bytes).ToStringTranslated(),
                    lazyOffset: 13);
                parentNode.AddChild(alleNode);

                alleNode = new LazyNode(
                    parentNode: parentNode,
                    id: parentNode.NodeId + ".R",
                    name: "Repeated access",
                    posStart: 0,
                    posLen: 2,
                    dissectDescription: "Repeated access",
                    lazyBytes: bytes => RepeatedAccessMask.ToStringExtended(bytes),
                    lazyOffset: 14);
                parentNode.AddChild(alleNode);

                alleNode = new LazyNode(
                    parentNode: parentNode,
                    id: parentNode.NodeId + ".H",
                    name: "Hop counter",
                    posStart: 0,
                    posLen: 2,
                    dissectDescription: "Hop counter",
                    lazyBytes: bytes => HopCounterMask.ToStringExtended(bytes),
                    lazyOffset: 15);
                parentNode.AddChild(alleNode);

            }
        }

        /// <summary>
        /// Decoder for AES-CBC without an IV, with a layout unlike modes 0 and 5. Bits 14 to 15
        /// hold the message contents, bit 13 the counter size, bits 4 to 7 the block count and bits
        /// 0 to 3 a content index. There are no bits for direction, accessibility or hop counter.
        /// </summary>
        internal class ConfigurationFieldSubTypeMode7 : ConfigurationFieldSubType
        {
            /// <summary>
            /// The content code sits in the top two bits here, not in bits 2 to 3. Example: 0x4700
            /// has 01 in bits 14 to 15, which gives contents value 1, while bits 8 to 12 still give
            /// mode 7.
            /// </summary>
            private static BitMask<ushort, ContentsOfMeterMessage> ContentOfMessageMask { get; } = new BitMask<ushort, ContentsOfMeterMessage>(bitShift: 14, bitCount: 2, "Content of message");
            /// <summary>
            /// A single bit. Its child reports 4 bytes when the bit is set and 0 bytes when it is
            /// clear.
            /// </summary>
            private static SingleBitMask<ushort> CounterSizeMask { get; } = new SingleBitMask<ushort>(bitShift: 13, "Counter size");
            private static BitMask<ushort, byte> NumberOfEncryptedBlocksMask { get; } = new BitMask<ushort, byte>(bitShift: 4, bitCount: 4, "Number of encrypted blocks");
            /// <summary>
            /// The low four bits, holding 0 to 15. A value of 0 adds nothing to the summary.
            /// </summary>
            private static BitMask<ushort, byte> ContentIndexMask { get; } = new BitMask<ushort, byte>(bitShift: 0, bitCount: 4, "Content index");

            public ConfigurationFieldSubTypeMode7(ConfigurationField configurationField) : base(configurationField) { }

            public override EncryptionMode Mode { get { return Dradatia.MBusParser.Engine.ConfigurationField.EncryptionMode.Mode7_AesCbc128IvZero; } }

            /// <summary>
            /// Reads all four groups from Value, appends the summary, then adds five children.
            /// Unlike modes 0 and 5, it never marks the telegram as repeated and sets no remark for
            /// a zero block count.
            /// </summary>
            public override void Dissect(Node parentNode)
            {
                ContentsOfMeterMessage contentsOfMeterMessage = ContentOfMessageMask.GetValue(ConfigurationField.Value);
                bool counterSize = CounterSizeMask.GetValue(ConfigurationField.Value);
                byte numberOfEncryptedBlocks = NumberOfEncryptedBlocksMask.GetValue(ConfigurationField.Value);
                byte contentIndex = ContentIndexMask.GetValue(ConfigurationField.Value);

                // As in mode 5, a standard data message is labelled OMS, but here as Profile B.
                // Example: 0x0700 has 0 in bits 14 to 15, so Description gains " OMS".
                if (contentsOfMeterMessage == ContentsOfMeterMessage.StandardDataMessage)
                {
                    parentNode.Description += " OMS";
                    parentNode.Interpreted += "OMS (Profile B)";
                }
                else
                {
                    parentNode.Interpreted += Mode.ToStringTranslated();
                }
                parentNode.Interpreted += ", " + contentsOfMeterMessage.ToStringTranslated();
                // Example: 0x0713 has 3 in bits 0 to 3, so the summary gets ", Content index: 3".
                if (contentIndex > 0)
                {
                    parentNode.Interpreted += $", Content index: {contentIndex}";
                }

                LazyNode alleNode;

                alleNode = new LazyNode(
                    parentNode: parentNode,
                    id: parentNode.NodeId + ".C",
                    name: "Content of Telegram",
                    posStart: 0,
                    posLen: 2,
                    dissectDescription: "Content of telegram",
                    lazyBytes: bytes => ContentOfMessageMask.ToStringExtended(bytes) + " = " + ContentOfMessageMask.GetValue(bytes).ToStringTranslated(),
                    lazyOffset: 0);
                parentNode.AddChild(alleNode);

                // The byte count comes from counterSize, which was captured when Dissect ran, not
                // from the bytes passed in later. Only the bit text depends on those bytes.
                alleNode = new LazyNode(
                    parentNode: parentNode,
                    id: parentNode.NodeId + ".Z",
                    name: "Counter size",
                    posStart: 0,
                    posLen: 2,
                    dissectDescription: "Counter size",
                    lazyBytes: bytes => CounterSizeMask.ToString(bytes) + " Counter size: " + ((counterSize) ? 4 : 0) + " bytes",
                    lazyOffset: 1);
                parentNode.AddChild(alleNode);

                alleNode = new LazyNode(
                    parentNode: parentNode,
                    id: parentNode.NodeId + ".M",
                    name: "Encryption Mode",
                    posStart: 0,
                    posLen: 2,
                    dissectDescription: "Encryption mode",
                    lazyBytes: bytes => ConfigurationField.ModeStringExtended ?? "",
                    lazyOffset: 5);
                parentNode.AddChild(alleNode);

                alleNode = new LazyNode(
                    parentNode: parentNode,
                    id: parentNode.NodeId + ".N",
                    name: "Number of Encrypted Blocks",
                    posStart: 0,
                    posLen: 2,
                    dissectDescription: "Number of encrypted blocks",
                    lazyBytes: bytes => NumberOfEncryptedBlocksMask.ToString(bytes) + " Number of Encrypted Blocks = " + NumberOfEncryptedBlocksMask.GetValue(bytes),
                    lazyOffset: 9);
                parentNode.AddChild(alleNode);

                // The null check on the mask text only substitutes an empty string.
                alleNode = new LazyNode(
                    parentNode: parentNode,
                    id: parentNode.NodeId + ".I",
                    name: "Content index",
                    posStart: 0,
                    posLen: 2,
                    dissectDescription: "Content index",
                    lazyBytes: bytes => ContentIndexMask.ToStringExtended(bytes) ?? "",
                    lazyOffset: 14);
                parentNode.AddChild(alleNode);
            }
        }
        #endregion
    }
}
