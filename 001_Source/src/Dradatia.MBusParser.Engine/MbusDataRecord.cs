/*
 * A holder of one data record's fields that the dissectors fill in. VIF is built from Data's value
 * information and is empty while Data is null.
 */
namespace Dradatia.MBusParser.Engine
{
    /// <summary>
    /// A data record of a telegram
    /// </summary>
    public class MbusDataRecord : IMbusDataRecord
    {
        public long Tariff { get; set; }
        public long StorageNr { get; set; }
        public long Subunit { get; set; }
        public MbusData Data { get; set; }
        public DifDataField DataField { get; set; }
        public DifFunctionField FunctionField { get; set; }
        public MbusDataTypes DataType { get; set; }
        public string VIF => Data?.Vif.FullName ?? "";
        public string DIF { get; set; } = "";
    }
}
