namespace Dradatia.MBusParser.Engine
{
    /// <summary>
    /// The value of a data record with its value information
    /// </summary>
    public class MbusData
    {
        public IMbusType Value { get; }

        public VifCode Vif { get; }

        /// <summary>
        /// The value as text, in the base unit where it is a number
        /// </summary>
        public string ValueAsString { get; }

        /// <summary>
        /// The base unit of the value, e.g. "m3"
        /// </summary>
        public string Unit { get; }

        public string Description => Vif.Description;

        public MbusData(IMbusType value, VifCode vif)
        {
            Value = value;
            Vif = vif;
            // An invalid numeric value takes the text path, so it is never converted to the base
            // unit.
            bool isNumber = value is IMbusTypeNumeric && !value.Invalid;
            // Numbers are shown in the VIF's base unit, and Unit is filled only in this case.
            ValueAsString = isNumber ? vif.ToBaseUnit((IMbusTypeNumeric)value).ToString() : value.ValueAsString;
            // A null base unit becomes an empty string, so Unit is never null.
            Unit = isNumber ? vif.BaseUnitString ?? "" : "";
        }
    }
}
