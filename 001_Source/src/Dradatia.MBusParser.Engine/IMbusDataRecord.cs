namespace Dradatia.MBusParser.Engine
{
    /// <summary>
    /// Generic interface for mbus data record, might have multiple
    /// sub records in one data record
    /// </summary>
    public interface IMbusDataRecord
    {
        /// <summary>
        /// Tariff
        /// </summary>
        long Tariff { get; set; }

        /// <summary>
        /// Storage Number
        /// </summary>
        long StorageNr { get; set; }

        /// <summary>
        /// Subunit number
        /// </summary>
        long Subunit { get; set; }

        /// <summary>
        /// Mbus data of record
        /// </summary>
        MbusData Data { get; set; }

        /// <summary>
        /// Data Information Field Datafield
        /// </summary>
        DifDataField DataField { get; set; }

        /// <summary>
        /// Data Information Field Function
        /// </summary>
        DifFunctionField FunctionField { get; set; }

        /// <summary>
        /// Data type, is determined from DataInformationBlock
        /// Derived classes might set the DataType explicitly, rather
        /// than to depend on dissect
        /// </summary>
        MbusDataTypes DataType { get; set; }

        /// <summary>
        /// Value Information Field description, as defined in EN13757
        /// </summary>
        string VIF { get; }

        /// <summary>
        /// Data Information Field, as defined in EN13757
        /// </summary>
        string DIF { get; set; }
    }
}
