/*
 * Collects what is known about one M-Bus data record while it is parsed: field sizes, DIF
 * subfields, the VIF with its combinable extensions, flags for plain-text and
 * manufacturer-specific VIFs, the data type and the decoded value. The constructor sets every
 * numeric field to -1 and each enum to Invalid or Unknown, so a value not yet read can be told
 * apart from a parsed zero.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Dradatia.MBusParser.Engine
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    internal class ParserMbusRecord
    {
        public int SizeOfDib { get; set; }
        public int SizeOfVib { get; set; }
        public int SizeOfData { get; set; }

        public long DifSubunit { get; set; }
        public long DifTariff { get; set; }
        public long DifStorageNumber { get; set; }
        public DifFunctionField DifFunctionField { get; set; }
        internal DifDataField DifDataField { get; set; }

        public bool hasPlainTextVif { get; set; }
        public int SizeOfPlaintextVif { get; set; }

        internal VifCode Vif { get; set; }
        internal List<VifCodeCombinable> VifCombinables { get; set; }
        public bool hasManufacturerSpecificVifAndData { get; set; }

        internal MbusDataTypes MbusDataType { get; set; }
        public IMbusType DecodedValue { get; set; }


        public ParserMbusRecord()
        {
            // Starts as an empty MbusType<object> instead of null, so readers of DecodedValue need
            // no null check.
            DecodedValue = new MbusType<object>();
            MbusDataType = MbusDataTypes.Unknown;
            VifCombinables = new List<VifCodeCombinable>();
            SizeOfPlaintextVif = 0;
            hasPlainTextVif = false;
            hasManufacturerSpecificVifAndData = false;
            DifDataField = DifDataField.Invalid;
            DifFunctionField = DifFunctionField.Invalid;
            DifStorageNumber = -1;
            DifTariff = -1;
            DifSubunit = -1;
            SizeOfData = -1;
            SizeOfVib = -1;
            SizeOfDib = -1;
        }
    }
}
