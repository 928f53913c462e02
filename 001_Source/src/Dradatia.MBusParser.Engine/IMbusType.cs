/*
 * Exposes a value's error state, raw bytes and text. IMbusTypeNumeric is separate and adds only a
 * decimal view.
 */
namespace Dradatia.MBusParser.Engine
{
    public interface IMbusType
    {
        MbusTypeError Error { get; }

        bool Invalid { get; }

        byte[] Bytes { get; }

        string ValueAsString { get; }
    }

    public interface IMbusTypeNumeric
    {
        decimal ValueAsDecimal { get; }
    }
}
