/*
 * Splits the record area of an M-Bus application layer into a tree of child nodes, one
 * NodeDataRecord per data record with DIB, VIB and data nodes beneath it. A per-call context runs
 * a small state machine. Each state object reads from the shared DataBytes list at CurrentBytePos,
 * fills the shared ParserMbusRecord and returns the next state, until the record consumer returns
 * the null End entry after the last byte. The full-frame context decodes data values; the
 * format-frame context sends ConsumeData straight to the record consumer, so only DIB and VIB
 * bytes are read. Finished records are copied into their node's DataRecord and into a FormatFrame
 * that is stored in the parameters' table under its signature, while a separate method lays out
 * the Prios layout at fixed offsets without the state machine.
 */
using Dradatia.MBusParser.Engine.Extensions.Array;
using Dradatia.MBusParser.Engine.Extensions.Enum;
using Dradatia.MBusParser.Engine.Extensions.String;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dradatia.MBusParser.Engine
{
    /// <summary>
    /// Exposes delegates that dissect a node's application-layer bytes. The constructor builds one
    /// context per delegate and picks the BCD decoder stored in the shared static field.
    /// </summary>
    public class MbusApplicationLayerDissector  
    {
        /// <summary>
        /// Holds all mutable state of one dissection run: the byte list, the read position, the
        /// record being built and its node. The state classes have no fields of their own and work
        /// only through this context, so the order in which they run is what links one step to the
        /// next.
        /// </summary>
        internal class MbusRecordDissectorContext
        {
            /// <summary>
            /// Index of the record being built, used only for the two-digit suffix of record node
            /// ids, e.g. 0 gives "Record00" and 12 gives "Record12". Dissect resets it and the
            /// record consumer raises it before each new record.
            /// </summary>
            public int RecordCount { get; set; } = 0;

            /// <summary>
            /// Keys of the Transitions table. Each state's Dissect returns the entry for the next
            /// key, and End maps to null, which is what stops the loop in Dissect.
            /// </summary>
            public enum StateTransition : int
            {
                ConsumeDib = 0,
                ConsumeVib,
                ConsumeData,
                ConsumeRecord,
                End
            }

            /// <summary>
            /// Supplies FormatFrameTable, where the finished format frame is stored, and is shared
            /// by both contexts built in the constructor.
            /// </summary>
            public ParserParameters Parameters { get; private set; }

            /// <summary>
            /// Maps each step to the state object that runs it; the two factory methods differ only
            /// in the object behind ConsumeData.
            /// </summary>
            public Dictionary<StateTransition, IMbusRecordState> Transitions { get; private set; }

            /// <summary>
            /// Parse results for the current record; a fresh instance is created before each
            /// record, so no values carry over from the previous one.
            /// </summary>
            public ParserMbusRecord Record { get; set; }

            /// <summary>
            /// Collects the header bytes and data size of every record that has data; it is added
            /// to Parameters.FormatFrameTable once the last record is closed.
            /// </summary>
            public IFormatFrame FormatFrame { get; set; }

            public int CurrentBytePosInParentNode { get; set; }

            /// <summary>
            /// Set by Dissect for each call; the state objects and the catch block in Dissect read
            /// it from here.
            /// </summary>
            public Node ParentNode { get; private set; }

            /// <summary>
            /// Node of the record being parsed. It is created spanning from its start to the end of
            /// the parent and is narrowed later, by the data consumer or by the idle-filler branch.
            /// </summary>
            public NodeDataRecord CurrentRecordNode { get; set; }

            /// <summary>
            /// Index into DataBytes of the next unread byte. The DIB, VIB and data consumers each
            /// move it past the bytes they read, and the record consumer compares it with
            /// DataBytes.Count to detect the end.
            /// </summary>
            public int CurrentBytePos { get; set; }

            /// <summary>
            /// List built from the parent's relevant bytes, indexed from the start of the parent,
            /// so CurrentBytePos and the record nodes' start offsets share one origin.
            /// </summary>
            public List<byte> DataBytes { get; private set; }

            /// <summary>
            /// Holds the state engine for the MBus record processing
            /// </summary> 
            private MbusRecordDissectorContext(ParserParameters parameters, Dictionary<StateTransition, IMbusRecordState> transitions)
            {
                Transitions = transitions;
                Parameters = parameters;
                CurrentBytePosInParentNode = 0;
            }

            /// <summary>
            /// Context for format frames: ConsumeData maps to the record consumer, so after the VIB
            /// the record is closed at once and no data bytes are read or decoded.
            /// </summary>
            public static MbusRecordDissectorContext CreateMBusRecordFormatFrameDissectorContext(ParserParameters parameters)
            {
                var transitions = new Dictionary<StateTransition, IMbusRecordState>
                {
                    { StateTransition.ConsumeDib, new MbusRecordDibConsumer() },
                    { StateTransition.ConsumeVib, new MbusRecordVibConsumer() },
                    { StateTransition.ConsumeData, new MbusRecordRecordConsumer() },
                    { StateTransition.ConsumeRecord, new MbusRecordRecordConsumer() },
                    { StateTransition.End, null }
                };
                return new MbusRecordDissectorContext(parameters, transitions);
            }

            /// <summary>
            /// Context for full frames, where ConsumeData runs the data consumer that sizes,
            /// decodes and attaches the data field before the record is closed.
            /// </summary>
            public static MbusRecordDissectorContext CreateMBusRecordDissectorContext(ParserParameters parameters)
            {
                var transitions = new Dictionary<StateTransition, IMbusRecordState>
                {
                    { StateTransition.ConsumeDib, new MbusRecordDibConsumer() },
                    { StateTransition.ConsumeVib, new MbusRecordVibConsumer() },
                    { StateTransition.ConsumeData, new MbusRecordDataConsumer() },
                    { StateTransition.ConsumeRecord, new MbusRecordRecordConsumer() },
                    { StateTransition.End, null }
                };
                return new MbusRecordDissectorContext(parameters, transitions);
            }

            /// <summary>
            /// Parses every record in the part of myParentNode not yet covered by its children and
            /// adds one child node per record. Exceptions thrown by the states are caught here and
            /// turned into an error remark on the parent, and records closed before the failure
            /// stay in the tree.
            /// </summary>
            internal void Dissect(Node myParentNode, IFormatFrame formatFrame)
            {
                try
                {
                    FormatFrame = formatFrame;
                    ParentNode = myParentNode;
                    // Reset on every call because the same context object is reused each time the
                    // delegate built in the constructor is invoked.
                    RecordCount = 0;
                    CurrentBytePos = 0;

                    // skip the bytes already covered by existing child nodes
                    foreach (Node child in myParentNode.Children)
                    {
                        CurrentBytePos += child.LengthOriginal;
                    }

                    DataBytes = myParentNode.RawDataRelevant.ToList();

                    // Nothing to parse when the parent has no bytes or its children already cover
                    // its full length; in that case no record count text is written either.
                    if (DataBytes.Count == 0 || myParentNode.Length - CurrentBytePos <= 0)
                        return;

                    // The first record starts right after the existing children and provisionally
                    // spans the rest of the parent, e.g. a 40-byte parent with children covering
                    // 10 bytes gives start 10 and length 30.
                    CurrentRecordNode = new NodeDataRecord(myParentNode, myParentNode.NodeId + ".Record" + RecordCount.ToString("00"), "Record", CurrentBytePos, myParentNode.Length - CurrentBytePos);
                    Record = new ParserMbusRecord();

                    // Parsing always begins with a DIB. Each state returns the next one; the loop
                    // ends when the record consumer returns the End entry, which is null, or when
                    // a state throws.
                    IMbusRecordState state = Transitions[StateTransition.ConsumeDib];
                    while (state != null)
                    {
                        state = state.Dissect(this);
                    }
                }
                catch (Exception)
                {
                    // Summed before the partial record is added, so the byte figure in the message
                    // covers only the children that were already in place.
                    int decodedBytes = ParentNode.Children.Sum(myChild => myChild.Length);

                    // The record in progress is kept only if its DataRecord.Data was assigned,
                    // which happens in the record consumer.
                    if (CurrentRecordNode != null && CurrentRecordNode.DataRecord.Data != null)
                        ParentNode.AddChild(CurrentRecordNode);

                    // Appends to the existing interpretation text; the record figure is the
                    // parent's full child count, including children that were present before this
                    // call.
                    myParentNode.Interpreted += string.Format("Corrupted Data found! Decoded {0} records containing {1} of {2} bytes!", myParentNode.Children.Count, decodedBytes, myParentNode.Length);
                    myParentNode.Remark = new NodeRemark(NodeRemark.NodeRemarkLevel.Error, myParentNode.Interpreted);
                }
            }

            /// <summary>
            /// Overload bound by the constructor's delegates; each call starts with a new, empty
            /// FormatFrame.
            /// </summary>
            public void Dissect(Node myParentNode)
            {
                Dissect(myParentNode, new FormatFrame());
            }

            /// <summary>
            /// Closes the current record: copies the parsed values into the node's DataRecord,
            /// attaches the node to the parent, and then either ends the run or sets up the next
            /// record.
            /// </summary>
            private class MbusRecordRecordConsumer : IMbusRecordState
            {
                public IMbusRecordState Dissect(MbusRecordDissectorContext myContext)
                {
                    var myParentNode = myContext.ParentNode;
                    var myRecordNode = myContext.CurrentRecordNode;
                    var myRecord = myContext.Record;

                    myRecordNode.DataRecord.DataField = myRecord.DifDataField;
                    // The stored type is the record's data type intersected with the types the VIF
                    // allows.
                    myRecordNode.DataRecord.DataType = myRecord.MbusDataType & myRecord.Vif.AllowedDataTypes;
                    // Built from the record node's first SizeOfDib raw bytes, so it shows the DIF
                    // together with every DIFE.
                    myRecordNode.DataRecord.DIF = ExtensionsArray.ToStringHex(myRecordNode.RawDataRelevant.GetRange(0, myRecord.SizeOfDib), " ");
                    myRecordNode.DataRecord.FunctionField = myRecord.DifFunctionField;
                    myRecordNode.DataRecord.StorageNr = myRecord.DifStorageNumber;
                    myRecordNode.DataRecord.Tariff = myRecord.DifTariff;
                    myRecordNode.DataRecord.Subunit = myRecord.DifSubunit;
                    myRecordNode.DataRecord.Data = new MbusData(myRecord.DecodedValue, myRecord.Vif);
                    myRecordNode.Trim();

                    // Only records carrying data enter the format frame, keyed by their DIB, VIB
                    // and plain-text VIF bytes together with the data size.
                    if (myRecord.SizeOfData > 0)
                        myContext.FormatFrame.AddRecord(myRecordNode.RawDataRelevant.GetRange(0, myRecord.SizeOfDib + myRecord.SizeOfVib + myRecord.SizeOfPlaintextVif), myRecord.SizeOfData);

                    myParentNode.AddChild(myRecordNode);

                    // Reaching or passing the end of DataBytes ends the run: the record count text
                    // is appended, the format frame is stored under its signature, and End, which
                    // is null, stops the loop.
                    if (myContext.CurrentBytePos >= myContext.DataBytes.Count)
                    {
                        // Counts only NodeDataRecord children, so other kinds of children of the
                        // parent are left out of the figure.
                        myParentNode.Interpreted += string.Format("{0} records", myParentNode.Children.Where(r => r is NodeDataRecord).Count());
                        myContext.Parameters.FormatFrameTable.Add(myContext.FormatFrame.Signature, myContext.FormatFrame);
                        return myContext.Transitions[StateTransition.End];
                    }

                    myContext.RecordCount++;
                    // The next record starts right after this one, and its length is provisional
                    // until its data is sized, e.g. a record at 10 with final length 6 in a
                    // 40-byte parent gives start 16 and length 24.
                    int nextStartPos = myRecordNode.StartPos + myRecordNode.Length;
                    myContext.CurrentRecordNode = new NodeDataRecord(myParentNode, myParentNode.NodeId + ".Record" + myContext.RecordCount.ToString("00"), "Record", nextStartPos, myParentNode.Length - nextStartPos);
                    myContext.Record = new ParserMbusRecord();
                    return myContext.Transitions[StateTransition.ConsumeDib];
                }
            }

            /// <summary>
            /// Reads the DIF and its DIFEs, builds the DIB node, and picks the next state from the
            /// low nibble of the DIF.
            /// </summary>
            private class MbusRecordDibConsumer : IMbusRecordState
            {
                public IMbusRecordState Dissect(MbusRecordDissectorContext myContext)
                {
                    var myRecord = myContext.Record;
                    var myRecordNode = myContext.CurrentRecordNode;

                    myRecord.SizeOfDib = 1; // at least the first Byte is dissected by design
                    byte dib;

                    // The first byte is kept before the loop, because the loop moves
                    // CurrentBytePos past it.
                    dib = myContext.DataBytes[myContext.CurrentBytePos];

                    // The post-increment moves past every DIB byte, including the last one without
                    // bit 7. E.g. for 0x84 0x01, 0x84 has bit 7 set so SizeOfDib becomes 2, 0x01
                    // ends the loop, and CurrentBytePos has moved by 2.
                    while ((myContext.DataBytes[myContext.CurrentBytePos++] & 0x80) > 0) // check if Extension bit is set
                    {
                        myRecord.SizeOfDib++;
                    }

                    // Only the first byte's low nibble selects the data field; the DIFEs do not
                    // affect this choice.
                    switch ((DifDataField)(dib & 0x0f))
                    {
                        case DifDataField.SpecialFunctions:
                            // check for possible ManufacturerSpecific
                            switch ((DifSpecialFunction)(dib >> 4))
                            {
                                // The case value is dib >> 4, the whole upper nibble including the
                                // extension bit; a value that matches none of the three cases
                                // throws in the default branch.
                                case DifSpecialFunction.ManufacturerSpecificData:
                                    myRecordNode.Interpreted = Language.DIFSpecialFunctionsManufacturerSpecificData;
                                    myRecord.SizeOfVib = 0;
                                    // Manufacturer data has no VIB: everything in the record node
                                    // after one byte is taken as data. Because the record node
                                    // spans to the end of the parent, this takes the rest of the
                                    // parent, e.g. 25 bytes left gives 24 data bytes.
                                    myRecord.SizeOfData = myRecordNode.Length - 1;
                                    CreateDibNode(myRecordNode, myRecord);
                                    // With no bytes left for data, the data step is skipped and
                                    // the record is closed directly.
                                    if (myRecord.SizeOfData > 0)
                                        return myContext.Transitions[StateTransition.ConsumeData];
                                    return myContext.Transitions[StateTransition.ConsumeRecord];

                                // Same handling as the case above; only the interpreted text
                                // differs.
                                case DifSpecialFunction.ManufacturerSpecificDataMoreRecordsFollowInNextDatagram:
                                    myRecordNode.Interpreted = Language.DIFSpecialFunctionsManufacturerSpecificDataMoreRecordsFollowInNextDatagram;
                                    myRecord.SizeOfVib = 0;
                                    myRecord.SizeOfData = myRecordNode.Length - 1;
                                    CreateDibNode(myRecordNode, myRecord);
                                    if (myRecord.SizeOfData > 0)
                                        return myContext.Transitions[StateTransition.ConsumeData];
                                    return myContext.Transitions[StateTransition.ConsumeRecord];

                                case DifSpecialFunction.IdleFiller:
                                    // An idle filler consists only of its DIB bytes, so the record
                                    // node shrinks to that size and the next record starts right
                                    // after it.
                                    myRecordNode.Length = myRecord.SizeOfDib;
                                    myRecordNode.Interpreted = Language.DIFSpecialFunctionsIdleFiller;
                                    myRecord.SizeOfVib = 0;
                                    myRecord.SizeOfData = 0;
                                    CreateDibNode(myRecordNode, myRecord);
                                    return myContext.Transitions[StateTransition.ConsumeRecord];

                                default:
                                    // Thrown to the loop in Dissect, whose catch marks the parent
                                    // as corrupted.
                                    throw new ParserException("Unknown Special DIF detected");
                            }
                        case DifDataField.NoData:
                        case DifDataField.IntegerBinary8Bit:
                        case DifDataField.IntegerBinary16Bit:
                        case DifDataField.IntegerBinary24Bit:
                        case DifDataField.IntegerBinary32Bit:
                        case DifDataField.Real32Bit:
                        case DifDataField.IntegerBinary48Bit:
                        case DifDataField.IntegerBinary64Bit:
                        case DifDataField.SelectionForReadout:
                        case DifDataField.BCD2Digit:
                        case DifDataField.BCD4Digit:
                        case DifDataField.BCD6Digit:
                        case DifDataField.BCD8Digit:
                        case DifDataField.VariableLength:
                        case DifDataField.BCD12Digit:
                            // CreateDibNode must run first, because it sets myRecord.DifDataField,
                            // which CalculateSizeOfData reads. VariableLength yields -1 here and
                            // is sized later from its LVAR byte.
                            CreateDibNode(myRecordNode, myRecord);
                            myRecord.SizeOfData = CalculateSizeOfData(myRecord.DifDataField);
                            return myContext.Transitions[StateTransition.ConsumeVib];
                    }

                    // Reached only when the low nibble matches none of the listed data fields.
                    throw new ParserException("Programming Error: Unreachable Code reached!");
                }

                /// <summary>
                /// Adds the DIB node at offset 0 of the record with SizeOfDib bytes, then decodes
                /// it, which fills the record's DIF fields.
                /// </summary>
                private static void CreateDibNode(NodeDataRecord myRecordNode, ParserMbusRecord myRecord)
                {
                    Node dibNode = new Node(myRecordNode, myRecordNode.NodeId + ".DIB", "DIB", 0, myRecord.SizeOfDib, "Date Information Block");
                    myRecordNode.AddChild(dibNode);
                    DissectMbusDib(dibNode, myRecord);
                }

                /// <summary>
                /// Fixed byte count per data field. -1 marks fields whose size the DIF alone does
                /// not give, which is every field not listed here, VariableLength included.
                /// </summary>
                private static int CalculateSizeOfData(DifDataField myDataField)
                {
                    switch (myDataField)
                    {
                        case DifDataField.NoData:
                        case DifDataField.SelectionForReadout:
                            return 0;

                        case DifDataField.IntegerBinary8Bit:
                        case DifDataField.BCD2Digit:
                            return 1;

                        case DifDataField.IntegerBinary16Bit:
                        case DifDataField.BCD4Digit:
                            return 2;

                        case DifDataField.IntegerBinary24Bit:
                        case DifDataField.BCD6Digit:
                            return 3;

                        case DifDataField.IntegerBinary32Bit:
                        case DifDataField.Real32Bit:
                        case DifDataField.BCD8Digit:
                            return 4;

                        case DifDataField.IntegerBinary48Bit:
                        case DifDataField.BCD12Digit:
                            return 6;

                        case DifDataField.IntegerBinary64Bit:
                            return 8;

                        case DifDataField.SpecialFunctions:
                        default:
                            return -1;
                    }
                }

                /// <summary>
                /// Splits a DIB node into bit-field child nodes and stores the decoded values in
                /// myRecord; the return value is the data field that is also written to
                /// myRecord.DifDataField.
                /// </summary>
                private static DifDataField DissectMbusDib(Node myParentNode, ParserMbusRecord myRecord)
                {
                    if (myParentNode.Length < 1)
                        throw new ArgumentException("DissectMbusDib expects at least a single byte to analyse", "myDIB");

                    // All DIB bytes as one array, so each field can be read across the DIF and
                    // every DIFE with a single mask of the same length.
                    var fullparent = myParentNode.RawDataRelevant.ToArray();
                    Node newNode;

                    int infoBlockLength = myParentNode.Length;
                    byte dif = myParentNode.RawDataRelevant[0];
                    int difDataField = dif & 0x0f;

                    if ((DifDataField)difDataField == DifDataField.SpecialFunctions)
                    {
                        // A special-function DIF gets three children, all over byte 0: the
                        // extension bit under 0x80, the function bits under 0x70 and the data
                        // field bits under 0x0f.
                        newNode = new Node(myParentNode, myParentNode.NodeId + ".DIF.Extension", "DIF.Extension", 0, 1, "Extension", ExtensionsString.ToStringBitDescription("Extension", dif, 0x80), 1);
                        myParentNode.AddChild(newNode);

                        var result = ExtensionsString.ToStringBitDescription("Special Function", dif, 0x70, out long intvalue);
                        // The first call only yields intvalue; the second call repeats the
                        // description using that value's enum name as the label.
                        result = ExtensionsString.ToStringBitDescription(((DifSpecialFunction)(int)intvalue).ToString(), dif, 0x70, out intvalue);
                        newNode = new Node(myParentNode, myParentNode.NodeId + ".DIF.SpecialFunction", "DIF.SpecialFunction", 0, 1, ((DifSpecialFunction)(int)intvalue).ToString(), result, 3);
                        myParentNode.AddChild(newNode);

                        newNode = new Node(myParentNode, myParentNode.NodeId + ".DIF.DataField", "DIF.DataField", 0, 1, "Data Field", ExtensionsString.ToStringBitDescription(DifDataField.SpecialFunctions.ToString(), dif, 0x0f), 4);
                        myParentNode.AddChild(newNode);

                        // The three bits give 0 to 7, the full range handled by
                        // DecodeMbusDifCodingForSpecialFunctions; e.g. 0x2F & 0x70 = 0x20, and
                        // shifted right by 4 this gives 2, which that method names Idle Filler.
                        int mbusDifSpecialFuntions = (dif & 0x70) >> 4;

                        myParentNode.Interpreted = string.Format("Special Function ({0})", DecodeMbusDifCodingForSpecialFunctions(mbusDifSpecialFuntions));

                        // Special functions carry no storage number, tariff or subunit, so these
                        // are set to 0 and the function field to Invalid.
                        myRecord.DifStorageNumber = 0;
                        myRecord.DifFunctionField = DifFunctionField.Invalid;
                        myRecord.DifDataField = DifDataField.SpecialFunctions;
                        myRecord.DifSubunit = 0;
                        myRecord.DifTariff = 0;
                    }
                    else
                    {
                        // Each mask covers all DIB bytes: the second argument is the mask for the
                        // DIF and the third is repeated for every DIFE. E.g. for a 2-byte DIB the
                        // storage mask is {0x40, 0x0F} and the subunit mask is {0x00, 0x40}, so
                        // the subunit comes only from DIFEs.
                        var subunitInformationBlockMask = GenerateInformationBlockBitmask(infoBlockLength, 0x00, 0x40);
                        var tariffInformationBlockMask = GenerateInformationBlockBitmask(infoBlockLength, 0x00, 0x30);
                        var storageInformationBlockMask = GenerateInformationBlockBitmask(infoBlockLength, 0x40, 0x0f);
                        var functionInformationBlockMask = GenerateInformationBlockBitmask(infoBlockLength, 0x30, 0x00);
                        var datafieldInformationBlockMask = GenerateInformationBlockBitmask(infoBlockLength, 0x0f, 0x00);

                        // Each field node spans the whole DIB, because its bits can sit in several
                        // bytes.
                        newNode = new Node(myParentNode, myParentNode.NodeId + ".Subunit", "Subunit", 0, myParentNode.Length, "Subunit", ExtensionsString.ToStringBitDescription("Subunit", fullparent, subunitInformationBlockMask, out long subunitValue), 0);
                        newNode.Value = subunitValue;
                        myParentNode.AddChild(newNode);
                        myRecord.DifSubunit = subunitValue;

                        newNode = new Node(myParentNode, myParentNode.NodeId + ".Tariff", "Tariff", 0, myParentNode.Length, "Tariff", ExtensionsString.ToStringBitDescription("Tariff", fullparent, tariffInformationBlockMask, out long tariffValue), 1);
                        newNode.Value = tariffValue;
                        myParentNode.AddChild(newNode);
                        myRecord.DifTariff = tariffValue;

                        newNode = new Node(myParentNode, myParentNode.NodeId + ".StorageNumber", "Storage Number", 0, myParentNode.Length, "Storage Number", ExtensionsString.ToStringBitDescription("Storage Number", fullparent, storageInformationBlockMask, out long storageNumberValue), 2);
                        newNode.Value = storageNumberValue;
                        myParentNode.AddChild(newNode);
                        myRecord.DifStorageNumber = storageNumberValue;

                        var functionFieldDescription = ExtensionsString.ToStringBitDescription("Function Field", fullparent, functionInformationBlockMask, out long functionValue);
                        // The numeric function value is followed by its enum name in the
                        // description.
                        functionFieldDescription += " = " + (DifFunctionField)(int)functionValue;
                        newNode = new Node(myParentNode, myParentNode.NodeId + ".FunctionField", "Function Field", 0, myParentNode.Length, "Function Field", functionFieldDescription, 3);
                        newNode.Value = (DifFunctionField)functionValue;
                        myParentNode.AddChild(newNode);
                        myRecord.DifFunctionField = (DifFunctionField)functionValue;

                        long datafieldValue = 0;
                        var datafieldResult = ExtensionsString.ToStringBitDescription("Data Field", fullparent, datafieldInformationBlockMask, out datafieldValue);
                        datafieldResult += " = " + DecodeDifDataField((DifDataField)(int)datafieldValue);
                        newNode = new Node(myParentNode, myParentNode.NodeId + ".DataField", "Data Field", 0, myParentNode.Length, "Data Field", datafieldResult, 4);
                        newNode.Value = (DifDataField)(int)datafieldValue;
                        myParentNode.AddChild(newNode);
                        myRecord.DifDataField = (DifDataField)(int)datafieldValue;

                        // One-line summary of the DIB: subunit, tariff, storage number, the
                        // function field name and the data field text.
                        myParentNode.Interpreted = string.Format("Subunit: {0}, Tariff: {1}, StorageNr: {2}, {3}, {4}", subunitValue, tariffValue, storageNumberValue, (DifFunctionField)(int)functionValue, DecodeDifDataField((DifDataField)(int)datafieldValue));
                    }

                    return myRecord.DifDataField;
                }

                /// <returns>Returns description of DifDataField as DIN EN 13757-3:2013 Annex A</returns>
                private static string DecodeDifDataField(DifDataField DataField)
                {
                    // Unlisted codes return an error text instead of throwing.
                    string difCoding = "";

                    switch (DataField)
                    {
                        case DifDataField.NoData:
                            difCoding = "No data";
                            break;

                        case DifDataField.IntegerBinary8Bit:
                            difCoding = "8 Bit Integer/Binary";
                            break;

                        case DifDataField.IntegerBinary16Bit:
                            difCoding = "16 Bit Integer/Binary";
                            break;

                        case DifDataField.IntegerBinary24Bit:
                            difCoding = "24 Bit Integer/Binary";
                            break;

                        case DifDataField.IntegerBinary32Bit:
                            difCoding = "32 Bit Integer/Binary";
                            break;

                        case DifDataField.Real32Bit:
                            difCoding = "32 Bit Real";
                            break;

                        case DifDataField.IntegerBinary48Bit:
                            difCoding = "48 Bit Integer/Binary";
                            break;

                        case DifDataField.IntegerBinary64Bit:
                            difCoding = "64 Bit Integer/Binary";
                            break;

                        case DifDataField.SelectionForReadout:
                            difCoding = "Selection for Readout";
                            break;

                        case DifDataField.BCD2Digit:
                            difCoding = "2 digit BCD";
                            break;

                        case DifDataField.BCD4Digit:
                            difCoding = "4 digit BCD";
                            break;

                        case DifDataField.BCD6Digit:
                            difCoding = "6 digit BCD";
                            break;

                        case DifDataField.BCD8Digit:
                            difCoding = "8 digit BCD";
                            break;

                        case DifDataField.VariableLength:
                            difCoding = "variable length";
                            break;

                        case DifDataField.BCD12Digit:
                            difCoding = "12 digit BCD";
                            break;

                        case DifDataField.SpecialFunctions:
                            difCoding = "Special Functions";
                            break;

                        default:
                            difCoding = "ERROR: unknown Data Field Code";
                            break;
                    }
                    return difCoding;
                }

                /// <summary>
                /// Returns sizeOfMask bytes, with firstMaskByte at index 0 and nthMaskByte in every
                /// later slot, e.g. (3, 0x40, 0x0F) gives {0x40, 0x0F, 0x0F}. A size of 1 gives
                /// only the first byte; index 0 needs a size of at least 1, which DissectMbusDib
                /// checks first.
                /// </summary>
                private static byte[] GenerateInformationBlockBitmask(int sizeOfMask, byte firstMaskByte, byte nthMaskByte)
                {
                    byte[] bytes = new byte[sizeOfMask];
                    bytes[0] = firstMaskByte;
                    for (int i = 1; i < sizeOfMask; i++)
                    {
                        bytes[i] = nthMaskByte;
                    }
                    return bytes;
                }

                /// <summary>
                /// Names a 3-bit special-function code, with codes 3 to 6 sharing "Reserved".
                /// DissectMbusDib passes values from 0 to 7 only, so its calls never reach the
                /// default branch.
                /// </summary>
                private static string DecodeMbusDifCodingForSpecialFunctions(int specialFunction)
                {
                    string difCoding = "";

                    switch (specialFunction)
                    {
                        case 0:
                            difCoding = "Manufacturer Specific Data";
                            break;
                        case 1:
                            difCoding = "Manufacturer Specific Data, More records follow in next telegram.";
                            break;
                        case 2:
                            difCoding = "Idle Filler";
                            break;
                        case 3:
                        case 4:
                        case 5:
                        case 6:
                            difCoding = "Reserved";
                            break;
                        case 7:
                            difCoding = "Global readout request";
                            break;


                        default:
                            difCoding = "ERROR - impossible SpecialFunction";
                            break;
                    }
                    return difCoding;
                }
            }
            /// <summary>
            /// Reads the VIF and its VIFEs, resolves the VIF and any combinables, reads a trailing
            /// plain-text VIF block, and builds the VIB node.
            /// </summary>
            private class MbusRecordVibConsumer : IMbusRecordState
            {
                public IMbusRecordState Dissect(MbusRecordDissectorContext myContext)
                {
                    var myRecord = myContext.Record;
                    var myRecordNode = myContext.CurrentRecordNode;
                    Node plainvifNode = null;

                    myRecord.SizeOfVib = 1;
                    myRecord.SizeOfPlaintextVif = 0;

                    //peek for all bytes that belong to this VIB
                    int tempBytePos = myContext.CurrentBytePos;
                    byte veryfirstvif = myContext.DataBytes[myContext.CurrentBytePos];
                    // Only tempBytePos moves here, so CurrentBytePos still points at the VIB start
                    // and tempBytePos ends one past the last VIB byte. E.g. for 0x93 0x3C, 0x93
                    // has bit 7 set, so SizeOfVib is 2 and tempBytePos is start + 2.
                    while ((myContext.DataBytes[tempBytePos++] & 0x80) > 0)
                        myRecord.SizeOfVib++;

                    switch (veryfirstvif) //first vib byte - check all special cases
                    {

                        case 0xEF: // Alternate extension Byte
                        case 0xFB: // Alternate extension Byte
                        case 0xFD: // Alternate extension Byte
                            // These first bytes are looked up together with the byte after them,
                            // so two bytes are consumed; any further bytes up to tempBytePos are
                            // handled below as combinables.
                            myRecord.Vif = VifCodes.GetVifFromTable(myContext.DataBytes.GetRange(myContext.CurrentBytePos, 2));
                            myContext.CurrentBytePos += 2;
                            break;

                        case 0x7C: // VIF in Following String (length in first byte)
                            // The VIF name is not known yet: only the first byte is consumed here,
                            // and the name is read later from the plain-text block after the VIB.
                            myRecord.hasPlainTextVif = true;
                            myContext.CurrentBytePos++;
                            break;

                        case 0xFC: // Variable Primary VIF, VIFExtension 0xFC
                            myRecord.hasPlainTextVif = true;
                            myContext.CurrentBytePos++;
                            break;

                        case 0x7E: //ANY VIF
                        case 0xFE: //ANY VIF
                            // The VIF comes from the first byte alone, the whole VIB is skipped,
                            // and the combinable step below is bypassed.
                            myRecord.Vif = VifCodes.GetVifFromTable(myContext.DataBytes[myContext.CurrentBytePos]);

                            CreateVibNode(myRecordNode, myRecord, null);
                            myRecordNode.Remark = new NodeRemark(NodeRemark.NodeRemarkLevel.Warning, "Usage of AnyVIF is not defined in slave to master direction.");
                            myContext.CurrentBytePos += myRecord.SizeOfVib;

                            return myContext.Transitions[StateTransition.ConsumeData];

                        case 0x7F: // MFG Specific
                        case 0xFF: // MFG Specific
                            myRecord.hasManufacturerSpecificVifAndData = true;
                            // All bytes from the current position up to tempBytePos form the
                            // manufacturer-specific VIF, and the whole VIB is then skipped.
                            myRecord.Vif = VifCodes.CreateManufacturerSpecificVif(myContext.DataBytes.GetRange(myContext.CurrentBytePos, tempBytePos - myContext.CurrentBytePos));

                            CreateVibNode(myRecordNode, myRecord, null);
                            myContext.CurrentBytePos += myRecord.SizeOfVib;
                            return myContext.Transitions[StateTransition.ConsumeData];

                        default: // normal Vif in Table
                            myRecord.Vif = VifCodes.GetVifFromTable(myContext.DataBytes[myContext.CurrentBytePos]);
                            myContext.CurrentBytePos++;
                            break;
                    }


                    //if the vifs are the only thing that was here, we are done with the VIB.
                    if (myContext.CurrentBytePos == tempBytePos && myRecord.hasPlainTextVif == false)
                    {
                        // With a plain-text VIF this shortcut is skipped even when the VIB is used
                        // up, e.g. a lone 0x7C, because the text block after the VIB still has to
                        // be read.
                        CreateVibNode(myRecordNode, myRecord, null);
                        return myContext.Transitions[StateTransition.ConsumeData];
                    }

                    /*****
                        * here we are only if the easy parts are all done, if there are only some VIF bytes left
                        * to be inspected.
                        * 
                        * the plain text decoder has been moved below this line because it gets 
                        * the values out of the VIF combinables.
                    *****/

                    //iterate over the VIF bits, create VIF combinables
                    while (myContext.CurrentBytePos < tempBytePos)
                    {
                        // Each remaining VIB byte becomes a combinable; the loop ends once
                        // CurrentBytePos reaches tempBytePos.
                        byte chk = myContext.DataBytes[myContext.CurrentBytePos];
                        switch (chk)
                        {
                            case 0xFC: // VIFE 0xFC takes a second byte
                                myRecord.VifCombinables.Add(VifCodes.GetVifFromTableCombinables(myContext.DataBytes.GetRange(myContext.CurrentBytePos, 2)));
                                myContext.CurrentBytePos += 2;
                                break;

                            case 0x7F:
                            case 0xFF:
                                myRecord.hasManufacturerSpecificVifAndData = true;
                                // A manufacturer-specific VIFE takes all remaining VIB bytes into
                                // one unknown combinable and ends the loop.
                                myRecord.VifCombinables.Add(VifCodes.CreateUnknownVifCodeCombinable(myContext.DataBytes.GetRange(myContext.CurrentBytePos, tempBytePos - myContext.CurrentBytePos)));
                                myContext.CurrentBytePos = tempBytePos;
                                break;

                            default: // other VIFE's are one byte
                                myRecord.VifCombinables.Add(VifCodes.GetVifFromTableCombinables(chk));
                                myContext.CurrentBytePos++;
                                break;
                        }
                    }


                    /*****
                     * Plain text VIF - decode the plaintext VIF, set this node inside the
                     * plaintextVIF region.
                     *****/
                    // add variable length plain text VIF to Vif Name, adjust Sizeof VIB, adjust vifValueName, AND create new Vif Node
                    if (myRecord.hasPlainTextVif)
                    {
                        // The byte right after the VIB gives the text length; the block is that
                        // byte plus the text, e.g. a length byte of 3 gives SizeOfPlaintextVif 4
                        // and moves CurrentBytePos by 4.
                        myRecord.SizeOfPlaintextVif = 1 + myContext.DataBytes[myContext.CurrentBytePos];
                        myContext.CurrentBytePos += myRecord.SizeOfPlaintextVif;

                        // The block sits right after the DIB and VIB inside the record node.
                        Node plainVif = new Node(myRecordNode, myRecordNode.NodeId + ".PlainAsciiVif", "PlainAsciiVif", myRecord.SizeOfDib + myRecord.SizeOfVib, myRecord.SizeOfPlaintextVif);
                        plainVif.AddChild(new Node(plainVif, plainVif.NodeId + ".LVIF", "LVIF", 0, 1, "Length of Plaintext VIF", string.Format("Length: {0} bytes", plainVif.RawDataRelevant[0])));
                        plainvifNode = new Node(plainVif, plainVif.NodeId + ".PlaintextVif", "Plain ASCII VIF", 1, myRecord.SizeOfPlaintextVif - 1, "VIF");
                        // The text is decoded as ISO-8859-1 and becomes the VIF name.
                        plainvifNode.Interpreted = plainvifNode.RawDataRelevant.ToStringIso8859_1();
                        plainVif.Interpreted = plainvifNode.Interpreted;
                        plainVif.AddChild(plainvifNode);

                        // The code byte stored with the VIF depends on whether combinables were
                        // collected, not on the first VIB byte.
                        if (myRecord.VifCombinables.Count > 0)
                            myRecord.Vif = new VifCode(Dradatia.Quantities.PhysicalQuantity.None, new byte[] { 0xfc }, VifDescription.PlainASCIIVIF, plainvifNode.Interpreted, MbusDataTypes.Unknown);
                        else
                            myRecord.Vif = new VifCode(Dradatia.Quantities.PhysicalQuantity.None, new byte[] { 0x7c }, VifDescription.PlainASCIIVIF, plainvifNode.Interpreted, MbusDataTypes.Unknown);

                    }

                    // apply VIF combinations
                    foreach (var vifComb in myRecord.VifCombinables)
                    {
                        // Combinables apply in VIB order, each to the result of the previous one,
                        // so they start from the plain-text VIF when one was set above.
                        myRecord.Vif = vifComb.combineVif(myRecord.Vif);
                    }

                    CreateVibNode(myRecordNode, myRecord, plainvifNode);
                    return myContext.Transitions[StateTransition.ConsumeData];
                }

                /// <summary>
                /// Adds the VIB node at offset SizeOfDib with SizeOfVib bytes, labelled with the
                /// final VIF name, so it must run after myRecord.Vif is set. When a plain-text node
                /// is given, it is placed beneath the VIB node.
                /// </summary>
                private static void CreateVibNode(NodeDataRecord myRecordNode, ParserMbusRecord myRecord, Node plainTextNode = null)
                {
                    Node vibNode = new Node(myRecordNode, myRecordNode.NodeId + ".VIB", "VIB", myRecord.SizeOfDib, myRecord.SizeOfVib, "Value Information Block", myRecord.Vif.FullName);
                    if (plainTextNode != null) vibNode.AddChild(plainTextNode);
                    myRecordNode.AddChild(vibNode);
                }
            }

            /// <summary>
            /// Sizes, decodes and attaches the data field, then sets the record node's final length
            /// and moves CurrentBytePos past the data.
            /// </summary>
            private class MbusRecordDataConsumer : IMbusRecordState
            {
                public IMbusRecordState Dissect(MbusRecordDissectorContext myContext)
                {
                    var myRecord = myContext.Record;
                    var myRecordNode = myContext.CurrentRecordNode;
                    bool isVariableDataLength = false;

                    // Variable-length fields still hold -1 from the DIB step. Their size is one
                    // LVAR byte plus the length it encodes, e.g. LVAR 0xC4 gives 4 BCD bytes and
                    // SizeOfData 5.
                    if (myRecord.SizeOfData == -1 && myRecord.DifDataField == DifDataField.VariableLength)
                    {
                        isVariableDataLength = true;
                        MbusDataTypes dataType = myRecord.MbusDataType;
                        // The ref argument receives the data type that the LVAR byte encodes.
                        myRecord.SizeOfData = 1 + CalculateSizeOfDataWithLVar(myContext.DataBytes[myContext.CurrentBytePos], ref dataType);
                        myRecord.MbusDataType = dataType;
                    }

                    // A size still at -1 means the layout is unknown, so parsing stops and Dissect
                    // reports the corruption.
                    if (!(myRecord.SizeOfData != -1 && myRecord.SizeOfDib != -1 && myRecord.SizeOfVib != -1))
                    {
                        throw new ParserException("Error when analysing Records - Corrupt Mbus Telegram?");
                    }

                    // A data field that runs past the end of the bytes stops the run. E.g.
                    // position 10, size 4 and 12 bytes available gives 14 > 12, so a 2-byte
                    // partial data node is added and the record summary is set before the throw.
                    if (myContext.CurrentBytePos + myRecord.SizeOfData > myContext.DataBytes.Count)
                    {
                        var truncatedDataNode = new Node(myRecordNode, myRecordNode.NodeId + ".Data", "Data", myRecord.SizeOfDib + myRecord.SizeOfVib + myRecord.SizeOfPlaintextVif, myContext.DataBytes.Count - myContext.CurrentBytePos);
                        myRecordNode.AddChild(truncatedDataNode);
                        myRecordNode.Interpreted = string.Format("{0,2} {1,2} {2,2} {3,-21} {4,20} - {5}", myRecord.DifSubunit, myRecord.DifStorageNumber, myRecord.DifTariff, myRecord.DifFunctionField, truncatedDataNode.Interpreted, myRecord.Vif.FullName);
                        throw new ParserException("Error when analysing Records - Corrupt Mbus Telegram?");
                    }

                    //handle normal data
                    var dataNode = new Node(myRecordNode, myRecordNode.NodeId + ".Data", "Data", myRecord.SizeOfDib + myRecord.SizeOfVib + myRecord.SizeOfPlaintextVif, myRecord.SizeOfData);

                    // see if the mbustypes are OK for the combination of difDataField and the given Vif:
                    myRecord.MbusDataType = IdentifyMbusDataType(myRecord.DifDataField, myRecord.MbusDataType & myRecord.Vif.AllowedDataTypes);

                    if (isVariableDataLength)
                    {
                        // Variable data is split into a 1-byte LVAR node and a payload node, and
                        // only the payload is decoded.
                        dataNode.AddChild(new Node(dataNode, dataNode.NodeId + ".LVAR", "LVAR", 0, 1, "Length", string.Format("Variable data: {0} bytes of type {1}", myRecord.SizeOfData - 1, myRecord.MbusDataType.ToStringTranslated())));
                        Node variableDataNode = new Node(dataNode, dataNode.NodeId + ".VariableData", "Variable Data", 1, myRecord.SizeOfData - 1, "Variable Data");
                        myRecord.DecodedValue = DecodeMbusRecordData(variableDataNode, myRecord.MbusDataType);
                        variableDataNode.Interpreted = myRecord.DecodedValue.ValueAsString;
                        dataNode.Interpreted = variableDataNode.Interpreted;
                        dataNode.AddChild(variableDataNode);
                    }
                    else
                    {
                        myRecord.DecodedValue = DecodeMbusRecordData(dataNode, myRecord.MbusDataType);
                        dataNode.Interpreted = myRecord.DecodedValue.ValueAsString;

                        // Errors reported by the decoded value become remarks: NoValue and
                        // DecodeError at Error level, InvalidError at Warning level. The error
                        // name is also put in front of the data text.
                        if (myRecord.DecodedValue.Error != MbusTypeError.NoError)
                        {
                            switch (myRecord.DecodedValue.Error)
                            {
                                case MbusTypeError.NoValue:
                                    dataNode.Remark = new NodeRemark(NodeRemark.NodeRemarkLevel.Error, "No value could be extracted - this indicates a parsing issue.");
                                    break;

                                case MbusTypeError.DecodeError:
                                    dataNode.Remark = new NodeRemark(NodeRemark.NodeRemarkLevel.Error, "There was an error during decoding - this indicates data corruption or a parsing issue.");
                                    break;

                                case MbusTypeError.InvalidError:
                                    dataNode.Remark = new NodeRemark(NodeRemark.NodeRemarkLevel.Warning, "Value has been marked 'invalid' - it should not be processed.");
                                    break;
                            }

                            dataNode.Interpreted = String.Format("{0} - {1}", myRecord.DecodedValue.Error, dataNode.Interpreted);
                        }
                    }

                    myRecordNode.AddChild(dataNode);
                    // Final record length, e.g. 1 DIB + 1 VIB + 0 plain text + 4 data = 6; the
                    // record consumer starts the next record right after it.
                    myRecordNode.Length = myRecord.SizeOfDib + myRecord.SizeOfVib + myRecord.SizeOfPlaintextVif + myRecord.SizeOfData;
                    // Columns: subunit, storage number and tariff right-aligned in 2 characters,
                    // the function field left-aligned in 21, the value right-aligned in 20, then
                    // the VIF name.
                    myRecordNode.Interpreted = string.Format("{0,2} {1,2} {2,2} {3,-21} {4,20} - {5}", myRecord.DifSubunit, myRecord.DifStorageNumber, myRecord.DifTariff, myRecord.DifFunctionField, dataNode.Interpreted, myRecord.Vif.FullName);
                    // The DIB, VIB and plain-text steps already moved past their bytes, so only
                    // the data remains to be skipped.
                    myContext.CurrentBytePos += myRecord.SizeOfData;

                    return myContext.Transitions[StateTransition.ConsumeRecord];
                }

                private static IMbusType DecodeMbusRecordData(Node myParentNode, MbusDataTypes myMbusDataType)
                {
                    IMbusType mbusDataValue = new MbusType<object>();
                    var rawdata = myParentNode.RawDataRelevant.ToArray();

                    switch (myMbusDataType)
                    {
                        case MbusDataTypes.TypeA_IntegerBCD:
                            // Uses the static delegate chosen in the constructor from the
                            // leading-zero option.
                            mbusDataValue = DecodeMbusTypeA(rawdata);
                            break;

                        case MbusDataTypes.TypeB_BinaryInteger:
                            mbusDataValue = new MbusTypeB_Int(rawdata);
                            break;

                        case MbusDataTypes.TypeC_UnsignedInteger:
                            mbusDataValue = new MbusTypeC_Uint(rawdata);
                            break;

                        case MbusDataTypes.TypeD_Boolean:
                            mbusDataValue = new MbusTypeD_Boolean(rawdata);
                            break;

                        case MbusDataTypes.TypeE_Obsolete:
                            throw new ParserException("Type E is obsolete");

                        case MbusDataTypes.TypeF_CompoundCP32_DateTime:
                            mbusDataValue = new MbusTypeF_DateTime(rawdata);
                            dissectTypeF_DateTime(myParentNode);
                            break;

                        case MbusDataTypes.TypeG_CompoundCP16_Date:
                            mbusDataValue = new MbusTypeG_Date(rawdata);
                            MbusTypeG_Date.dissect(myParentNode);
                            break;

                        case MbusDataTypes.TypeH_FloatingPoint:
                            mbusDataValue = new MbusTypeH_Float(rawdata);
                            break;

                        case MbusDataTypes.TypeI_YearDownToSecond:
                            mbusDataValue = new MbusTypeI_YearDownToSecond(rawdata);
                            MbusTypeI_YearDownToSecond.dissect(myParentNode);
                            break;

                        case MbusDataTypes.TypeJ_TimeOfDay:
                            mbusDataValue = new MbusTypeJ_TimeOfDay(rawdata);
                            break;

                        case MbusDataTypes.TypeK_DaylightSaving:
                            mbusDataValue = new MbusTypeK_DayLightSaving(rawdata);
                            break;

                        case MbusDataTypes.TypeL_ListeningWindowManagement:
                            throw new ParserException("Type L not supported");

                        case MbusDataTypes.LVAR_ISO8859_1_Text:
                            mbusDataValue = new MbusType_Iso8859_1_Text(rawdata);
                            break;

                        case MbusDataTypes.CompleteSecondaryAddress:
                            mbusDataValue = new MbusType_CompleteSecondaryAddress(rawdata);
                            break;

                        case MbusDataTypes.Unknown:
                        default:
                            mbusDataValue = new MbusType_Undecoded(rawdata);
                            break;
                    }
                    return mbusDataValue;
                }

                /// <summary>
                /// Sets the node's text for a 4-byte date/time and adds one child per bit field;
                /// each child spans all 4 bytes with a mask that picks out its bits.
                /// </summary>
                private static void dissectTypeF_DateTime(Node myParentNode)
                {
                    var myRawdata = myParentNode.RawDataRelevant.ToArray();
                    if (myRawdata.Length != 4)
                        throw new ArgumentException("TypeF requires 4 bytes to decode");

                    //
                    // Type F 4-Bytes Date/Time
                    //
                    // Byte1: Bits 0...5   minutes
                    // Byte2: Bits 0...4   hours
                    //
                    // Byte3: Bits 0...4   day
                    // Byte4: Bits 0...3   month

                    Node newNode;
                    System.Text.StringBuilder result = new System.Text.StringBuilder();

                    int valueMinute = myRawdata[0] & 0x3f;
                    int valueHour = myRawdata[1] & 0x1f;
                    int valueDay = myRawdata[2] & 0x1f;
                    int valueMonth = myRawdata[3] & 0x0f;
                    // The year in century has 7 bits: bits 5-7 of byte 3 as the low three and bits
                    // 4-7 of byte 4 as the high four, giving 0 to 127. E.g. for {0x1E, 0x0C, 0x75,
                    // 0x2A}, 0x75 gives 3 and 0x2A gives 2 << 3 = 16, so 3 | 16 = 19.
                    int valueYearInCentury = ((myRawdata[2] & 0xE0) >> 5) | ((myRawdata[3] & 0xF0) >> 4) << 3;
                    // Two century bits under mask 0x60 of byte 2 add 0 to 300 years; in the
                    // example above they are 0, so the year is 1919.
                    int valueCentury = (myRawdata[1] & 0x60) >> 5;
                    /*
                     * The Limited Epoch in this form is from 1.1.1900 to 31.12.1999.
                     * If the century counter is used: 1.1.1900 to 31.12.2299
                     */
                    int valueYear = 1900 + (100 * valueCentury) + valueYearInCentury;
                    // Bit 7 of byte 1 marks the value invalid, bit 7 of byte 2 marks summertime
                    // and bit 6 of byte 1 is reserved; these appear as text flags, not in the date
                    // itself.
                    bool valueInvalid = (myRawdata[0] & 0x80) >> 7 > 0;
                    bool valueSummertime = (myRawdata[1] & 0x80) >> 7 > 0;
                    bool valueReserved = (myRawdata[0] & 0x40) >> 6 > 0;

                    if (valueInvalid) result.AppendFormat("Invalid: ");

                    // Fields holding their all-ones value, or a day of 0, print as dashes; the
                    // example above prints "21.10.1919 12:30".
                    result.AppendFormat(
                     "{0}.{1}.{2} {3}:{4}"
                       , (valueDay != 0) ? valueDay.ToString("00") : "--"
                       , (valueMonth != 15) ? valueMonth.ToString("00") : "--"
                       , (valueYearInCentury != 127) ? valueYear.ToString("0000") : "----"
                       , (valueHour != 31) ? valueHour.ToString("00") : "--"
                       , (valueMinute != 63) ? valueMinute.ToString("00") : "--"
                     );

                    if (valueSummertime) result.AppendFormat(" Summertime");

                    if (valueReserved) result.AppendFormat(" Reserved Bit set");

                    //
                    // fill in the array of secondary nodes
                    //
                    myParentNode.Interpreted = result.ToString();

                    // Masks are written in decimal: 31 = 0x1F for the day, 224 and 240 = 0xE0 and
                    // 0xF0 for the year bits, and 96 = 0x60 for the century.
                    newNode = new Node(myParentNode, myParentNode.NodeId + ".Day", "Day", 0, 4, "Day", ExtensionsString.ToStringBitDescription("Day", myRawdata, new byte[4] { 0, 0, 31, 0 }), 1);
                    myParentNode.AddChild(newNode);

                    newNode = new Node(myParentNode, myParentNode.NodeId + ".Month", "Month", 0, 4, "Month", ExtensionsString.ToStringBitDescription("Month", myRawdata, new byte[4] { 0, 0, 0, 15 }), 2);
                    myParentNode.AddChild(newNode);

                    newNode = new Node(myParentNode, myParentNode.NodeId + ".HundredYear", "HundredYear", 0, 4, "HundredYear", ExtensionsString.ToStringBitDescription("HundredYear", myRawdata, new byte[4] { 0, 96, 0, 0 }), 3);
                    myParentNode.AddChild(newNode);

                    newNode = new Node(myParentNode, myParentNode.NodeId + ".Year", "Year", 0, 4, "Year", ExtensionsString.ToStringBitDescription("Year", myRawdata, new byte[4] { 0, 0, 224, 240 }) + " = " + valueYearInCentury.ToString(), 4);
                    myParentNode.AddChild(newNode);

                    newNode = new Node(myParentNode, myParentNode.NodeId + ".Hour", "Hour", 0, 4, "Hour", ExtensionsString.ToStringBitDescription("Hour", myRawdata, new byte[4] { 0, 31, 0, 0 }), 5);
                    myParentNode.AddChild(newNode);

                    newNode = new Node(myParentNode, myParentNode.NodeId + ".Minute", "Minute", 0, 4, "Minute", ExtensionsString.ToStringBitDescription("Minute", myRawdata, new byte[4] { 63, 0, 0, 0 }), 6);
                    myParentNode.AddChild(newNode);

                    // Sonder-Bits
                    newNode = new Node(myParentNode, myParentNode.NodeId + ".IV", "Invalid", 0, 4, "Invalid", ExtensionsString.ToStringBitDescription("IV", myRawdata, new byte[4] { 128, 0, 0, 0 }), 7);
                    myParentNode.AddChild(newNode);

                    newNode = new Node(myParentNode, myParentNode.NodeId + ".SU", "Summertime", 0, 4, "SU", ExtensionsString.ToStringBitDescription("SU", myRawdata, new byte[4] { 0, 128, 0, 0 }), 8);
                    myParentNode.AddChild(newNode);

                    newNode = new Node(myParentNode, myParentNode.NodeId + ".RES1", "Reserved", 0, 4, "RES1", ExtensionsString.ToStringBitDescription("RES1", myRawdata, new byte[4] { 64, 0, 0, 0 }), 9);
                    myParentNode.AddChild(newNode);
                }

                /// <summary>
                /// Turns the VIF-narrowed data type into one concrete decoder type: concrete types
                /// pass through unchanged, group values are resolved by the DIF width, and anything
                /// else is derived from the DIF alone.
                /// </summary>
                private static MbusDataTypes IdentifyMbusDataType(DifDataField myDIFDataField, MbusDataTypes myMbusDataType)
                {
                    switch (myMbusDataType)
                    {
                        case MbusDataTypes.TypeA_IntegerBCD:
                        case MbusDataTypes.TypeB_BinaryInteger:
                        case MbusDataTypes.TypeC_UnsignedInteger:
                        case MbusDataTypes.TypeD_Boolean:
                        case MbusDataTypes.TypeE_Obsolete:
                        case MbusDataTypes.TypeF_CompoundCP32_DateTime:
                        case MbusDataTypes.TypeG_CompoundCP16_Date:
                        case MbusDataTypes.TypeH_FloatingPoint:
                        case MbusDataTypes.TypeI_YearDownToSecond:
                        case MbusDataTypes.TypeJ_TimeOfDay:
                        case MbusDataTypes.TypeK_DaylightSaving:
                        case MbusDataTypes.TypeL_ListeningWindowManagement:
                        case MbusDataTypes.LVAR_ISO8859_1_Text:
                            return myMbusDataType;

                        // The date/time group is resolved by width: 16 bit gives Type G, 24 bit
                        // Type J, 32 bit Type F and 48 bit Type I, and any other width gives
                        // Unknown.
                        case MbusDataTypes.DatetimeTypes:
                            switch (myDIFDataField)
                            {
                                case DifDataField.IntegerBinary16Bit:
                                    return MbusDataTypes.TypeG_CompoundCP16_Date;

                                case DifDataField.IntegerBinary24Bit:
                                    return MbusDataTypes.TypeJ_TimeOfDay;

                                case DifDataField.IntegerBinary32Bit:
                                    return MbusDataTypes.TypeF_CompoundCP32_DateTime;

                                case DifDataField.IntegerBinary48Bit:
                                    return MbusDataTypes.TypeI_YearDownToSecond;

                                default:
                                    return MbusDataTypes.Unknown;
                            }

                        // The identification group gives a complete secondary address for 64-bit
                        // fields and Type A for 8-digit BCD.
                        case MbusDataTypes.EnhancedIdentificationTypes:
                            switch (myDIFDataField)
                            {
                                case DifDataField.IntegerBinary64Bit:
                                    return MbusDataTypes.CompleteSecondaryAddress;

                                case DifDataField.BCD8Digit:
                                    return MbusDataTypes.TypeA_IntegerBCD;

                                default:
                                    return MbusDataTypes.Unknown;
                            }
                    }

                    // Any other value, Unknown included, falls back to the DIF: binary integers
                    // give Type B, BCD gives Type A, a 32-bit real gives Type H, and the rest give
                    // Unknown.
                    switch (myDIFDataField)
                    {
                        case DifDataField.IntegerBinary8Bit:
                        case DifDataField.IntegerBinary16Bit:
                        case DifDataField.IntegerBinary24Bit:
                        case DifDataField.IntegerBinary32Bit:
                        case DifDataField.IntegerBinary48Bit:
                        case DifDataField.IntegerBinary64Bit:
                            return MbusDataTypes.TypeB_BinaryInteger;

                        case DifDataField.BCD2Digit:
                        case DifDataField.BCD4Digit:
                        case DifDataField.BCD6Digit:
                        case DifDataField.BCD8Digit:
                        case DifDataField.BCD12Digit:
                            return MbusDataTypes.TypeA_IntegerBCD;

                        case DifDataField.SpecialFunctions:
                            return MbusDataTypes.Unknown;

                        case DifDataField.Real32Bit:
                            return MbusDataTypes.TypeH_FloatingPoint;

                        case DifDataField.NoData:
                        case DifDataField.SelectionForReadout:
                            return MbusDataTypes.Unknown;

                        default:
                            return MbusDataTypes.Unknown;
                    }
                }

                /// <summary>
                /// Turns the LVAR byte into a payload length and sets the data type through the ref
                /// argument; -1 together with Unknown means the byte is outside every listed range.
                /// </summary>
                private static int CalculateSizeOfDataWithLVar(byte LVAR, ref MbusDataTypes myMbusDataType)
                {
                    int myLength = -1;

                    if (LVAR >= 0x00 && LVAR <= 0xbf)
                    {
                        myLength = LVAR;
                        myMbusDataType = MbusDataTypes.LVAR_ISO8859_1_Text;
                    }
                    else if (LVAR >= 0xc0 && LVAR <= 0xc9)
                    {
                        // E.g. 0xC3 gives 3 bytes.
                        myLength = LVAR - (0xc0);
                        myMbusDataType = MbusDataTypes.TypeA_IntegerBCD;
                    }
                    else if (LVAR >= 0xd0 && LVAR <= 0xd9)
                    {
                        // E.g. 0xD3 also gives 3 bytes; both BCD ranges decode as Type A here.
                        myLength = LVAR - (0xd0);
                        myMbusDataType = MbusDataTypes.TypeA_IntegerBCD;
                    }
                    else if (LVAR >= 0xe0 && LVAR <= 0xef)
                    {
                        myLength = LVAR - (0xe0);
                        myMbusDataType = MbusDataTypes.Unknown;
                    }
                    else if (LVAR == 0xf8)
                    {
                        // Only the single value 0xF8 is taken as a 4-byte float.
                        myLength = 4;
                        myMbusDataType = MbusDataTypes.TypeH_FloatingPoint;
                    }
                    else
                    {
                        myLength = -1;
                        myMbusDataType = MbusDataTypes.Unknown;
                    }

                    return myLength;
                }


            }

        }

        /// <summary>
        /// Static, so every dissector uses whichever BCD decoder the most recently constructed
        /// instance chose.
        /// </summary>
        static Func<byte[], MbusTypeA_Bcd> DecodeMbusTypeA;

        /// <summary>
        /// Bound to the full-frame context's Dissect, so all calls through this delegate share one
        /// context object whose fields Dissect resets at the start of each call.
        /// </summary>
        public Dissect FullFrameDissect { get; private set; }

        /// <summary>
        /// Bound to the format-frame context, whose records go into the format frame table without
        /// their data being decoded.
        /// </summary>
        public Dissect FormatFrameDissect { get; private set; }

        public Dissect CompactFrameDissect { get; private set; }

        public MbusApplicationLayerDissector(ParserParameters parameters)
        {
            FullFrameDissect = new Dissect(MbusRecordDissectorContext.CreateMBusRecordDissectorContext(parameters).Dissect);
            
            FormatFrameDissect = new Dissect(MbusRecordDissectorContext.CreateMBusRecordFormatFrameDissectorContext(parameters).Dissect);

            // The choice is written to the static field, so it applies to all instances, not only
            // this one.
            if (parameters.PreserveLeadingZeroesForBcdCodedValues)
                DecodeMbusTypeA = MbusTypeA_Bcd.decodepreserveLeadingZeroes;
            else
                DecodeMbusTypeA = MbusTypeA_Bcd.decode;
        }

        /// <summary>
        /// Lays out a Prios record area at fixed offsets instead of parsing DIB and VIB bytes; all
        /// value records share the VIF read from the child node named "Prios.VIF".
        /// </summary>
        internal void PriosFrameDissect(Node myParentNode)
        {
            // Sonderbehandlung für Prios auf VIF/DIF-Ebene
            VifCode myvifCode = VifCodes.GetVifFromTable(myParentNode["Prios.VIF"].RawDataRelevant.ToArray());

            // Each NodeDataRecord below uses the same offset and length as the SubArray call that
            // feeds its value.
            byte[] raw = myParentNode.RawDataRelevant.ToArray();

            byte[] temp = raw.SubArray(1, 4);
            MbusTypeB_Int DataPrios = new MbusTypeB_Int(temp);

            // Current value at storage number 0 with DIF text "04"; the DIF fields are fixed here,
            // not parsed from the bytes.
            var resultDataRec = new NodeDataRecord(myParentNode, "Prios.CurrentValue", "Current Value", 1, 4, "Current Value", DataPrios.ValueAsString, 1);
            resultDataRec.DataRecord.Tariff = 0;
            resultDataRec.DataRecord.Subunit = 0;
            resultDataRec.DataRecord.StorageNr = 0;
            resultDataRec.DataRecord.FunctionField = DifFunctionField.InstantaneousValue;
            resultDataRec.DataRecord.DataField = DifDataField.IntegerBinary32Bit;
            resultDataRec.DataRecord.DataType = MbusDataTypes.TypeC_UnsignedInteger;
            resultDataRec.DataRecord.DIF = "04";
            resultDataRec.DataRecord.Data = new MbusData(DataPrios, myvifCode);
            myParentNode.AddChild(resultDataRec);

            temp = raw.SubArray(5, 4);
            DataPrios = new MbusTypeB_Int(temp);
            // Historic value at storage number 1, with the same fixed fields apart from the
            // storage number and the DIF text.
            resultDataRec = new NodeDataRecord(myParentNode, "Prios.HistoricValue", "Historic Value", 5, 4, "Historic Value", DataPrios.ValueAsString, 5);
            resultDataRec.DataRecord.Tariff = 0;
            resultDataRec.DataRecord.Subunit = 0;
            resultDataRec.DataRecord.StorageNr = 1;
            resultDataRec.DataRecord.FunctionField = DifFunctionField.InstantaneousValue;
            resultDataRec.DataRecord.DataField = DifDataField.IntegerBinary32Bit;
            resultDataRec.DataRecord.DataType = MbusDataTypes.TypeC_UnsignedInteger;
            resultDataRec.DataRecord.DIF = "44";
            resultDataRec.DataRecord.Data = new MbusData(DataPrios, myvifCode);
            myParentNode.AddChild(resultDataRec);

            temp = raw.SubArray(9, 2);
            MbusTypeG_Date Date = new MbusTypeG_Date(temp);
            resultDataRec = new NodeDataRecord(myParentNode, "Prios.HistoricValueDate", "Date of Historic Value", 9, 2, "Date", Date.ValueAsString, 9);
            resultDataRec.DataRecord.Tariff = 0;
            resultDataRec.DataRecord.Subunit = 0;
            resultDataRec.DataRecord.StorageNr = 1;
            resultDataRec.DataRecord.FunctionField = DifFunctionField.InstantaneousValue;
            resultDataRec.DataRecord.DataField = DifDataField.IntegerBinary16Bit;
            resultDataRec.DataRecord.DataType = MbusDataTypes.TypeG_CompoundCP16_Date;
            resultDataRec.DataRecord.DIF = "42";
            // Date records use a VIF looked up from a fixed code, not the Prios VIF.
            resultDataRec.DataRecord.Data = new MbusData(Date, VifCodes.GetVifFromTable(0x6c));
            myParentNode.AddChild(resultDataRec);

            // Date records are also broken down into bit-field children by MbusTypeG_Date.dissect.
            MbusTypeG_Date.dissect(resultDataRec);

            // The fields at offsets 11 to 26 are read only if the node still has free length after
            // the first three records.
            if (myParentNode.RemainingFreeLength > 0)
            {
                temp = raw.SubArray(11, 2);
                Date = new MbusTypeG_Date(temp);
                resultDataRec = new NodeDataRecord(myParentNode, "Prios.BeginFirstErrorDate", "Begin Date of First Error", 11, 2, "Date", Date.ValueAsString, 11);
                resultDataRec.DataRecord.Tariff = 0;
                resultDataRec.DataRecord.Subunit = 0;
                resultDataRec.DataRecord.StorageNr = 0;
                resultDataRec.DataRecord.FunctionField = DifFunctionField.InstantaneousValue;
                resultDataRec.DataRecord.DataField = DifDataField.IntegerBinary16Bit;
                resultDataRec.DataRecord.DataType = MbusDataTypes.TypeG_CompoundCP16_Date;
                resultDataRec.DataRecord.DIF = "02";
                // The two error dates use three-byte VIF codes that differ only in their middle
                // byte.
                resultDataRec.DataRecord.Data = new MbusData(Date, VifCodes.GetVifFromTable(new byte[] { 0xec, 0xea, 0x18 }));
                myParentNode.AddChild(resultDataRec);

                MbusTypeG_Date.dissect(resultDataRec);

                temp = raw.SubArray(13, 2);
                Date = new MbusTypeG_Date(temp);
                resultDataRec = new NodeDataRecord(myParentNode, "Prios.EndLastErrorDate", "End Date of Last Error", 13, 2, "Date", Date.ValueAsString, 13);
                resultDataRec.DataRecord.Tariff = 0;
                resultDataRec.DataRecord.Subunit = 0;
                resultDataRec.DataRecord.StorageNr = 0;
                resultDataRec.DataRecord.FunctionField = DifFunctionField.InstantaneousValue;
                resultDataRec.DataRecord.DataField = DifDataField.IntegerBinary16Bit;
                resultDataRec.DataRecord.DataType = MbusDataTypes.TypeG_CompoundCP16_Date;
                resultDataRec.DataRecord.DIF = "02";
                resultDataRec.DataRecord.Data = new MbusData(Date, VifCodes.GetVifFromTable(new byte[] { 0xec, 0xef, 0x18 }));
                myParentNode.AddChild(resultDataRec);

                MbusTypeG_Date.dissect(resultDataRec);

                temp = raw.SubArray(15, 4);
                DataPrios = new MbusTypeB_Int(temp);
                resultDataRec = new NodeDataRecord(myParentNode, "Prios.HistoricValue2", "Historic Value 2", 15, 4, "Historic Value 2", DataPrios.ValueAsString, 15);
                resultDataRec.DataRecord.Tariff = 0;
                resultDataRec.DataRecord.Subunit = 0;
                resultDataRec.DataRecord.StorageNr = 2;
                resultDataRec.DataRecord.FunctionField = DifFunctionField.InstantaneousValue;
                resultDataRec.DataRecord.DataField = DifDataField.IntegerBinary32Bit;
                resultDataRec.DataRecord.DataType = MbusDataTypes.TypeC_UnsignedInteger;
                resultDataRec.DataRecord.DIF = "8401";
                resultDataRec.DataRecord.Data = new MbusData(DataPrios, myvifCode);
                myParentNode.AddChild(resultDataRec);

                temp = raw.SubArray(19, 2);
                Date = new MbusTypeG_Date(temp);
                resultDataRec = new NodeDataRecord(myParentNode, "Prios.HistoricValueDate2", "Date of Historic Value 2", 19, 2, "Date 2", Date.ValueAsString, 19);
                resultDataRec.DataRecord.Tariff = 0;
                resultDataRec.DataRecord.Subunit = 0;
                resultDataRec.DataRecord.StorageNr = 2;
                resultDataRec.DataRecord.FunctionField = DifFunctionField.InstantaneousValue;
                resultDataRec.DataRecord.DataField = DifDataField.IntegerBinary16Bit;
                resultDataRec.DataRecord.DataType = MbusDataTypes.TypeG_CompoundCP16_Date;
                resultDataRec.DataRecord.DIF = "8201";
                resultDataRec.DataRecord.Data = new MbusData(Date, VifCodes.GetVifFromTable(0x6c));
                myParentNode.AddChild(resultDataRec);

                MbusTypeG_Date.dissect(resultDataRec);

                temp = raw.SubArray(21, 4);
                DataPrios = new MbusTypeB_Int(temp);
                resultDataRec = new NodeDataRecord(myParentNode, "Prios.HistoricValue3", "Historic Value 3", 21, 4, "Historic Value 3", DataPrios.ValueAsString, 21);
                resultDataRec.DataRecord.Tariff = 0;
                resultDataRec.DataRecord.Subunit = 0;
                resultDataRec.DataRecord.StorageNr = 3;
                resultDataRec.DataRecord.FunctionField = DifFunctionField.InstantaneousValue;
                resultDataRec.DataRecord.DataField = DifDataField.IntegerBinary32Bit;
                resultDataRec.DataRecord.DataType = MbusDataTypes.TypeC_UnsignedInteger;
                resultDataRec.DataRecord.DIF = "C401";
                resultDataRec.DataRecord.Data = new MbusData(DataPrios, myvifCode);
                myParentNode.AddChild(resultDataRec);

                temp = raw.SubArray(25, 2);
                Date = new MbusTypeG_Date(temp);
                resultDataRec = new NodeDataRecord(myParentNode, "Prios.HistoricValueDate3", "Date of Historic Value 3", 25, 2, "Date 3", Date.ValueAsString, 25);
                resultDataRec.DataRecord.Tariff = 0;
                resultDataRec.DataRecord.Subunit = 0;
                resultDataRec.DataRecord.StorageNr = 3;
                resultDataRec.DataRecord.FunctionField = DifFunctionField.InstantaneousValue;
                resultDataRec.DataRecord.DataField = DifDataField.IntegerBinary16Bit;
                resultDataRec.DataRecord.DataType = MbusDataTypes.TypeG_CompoundCP16_Date;
                resultDataRec.DataRecord.DIF = "C201";
                resultDataRec.DataRecord.Data = new MbusData(Date, VifCodes.GetVifFromTable(0x6c));
                myParentNode.AddChild(resultDataRec);

                MbusTypeG_Date.dissect(resultDataRec);
            }
            // Counts only NodeDataRecord children: this method adds three, or nine when the
            // optional block runs, on top of any that were already present.
            myParentNode.Interpreted += string.Format("{0} records", myParentNode.Children.Where(r => r is NodeDataRecord).Count());
        }
    }
}
