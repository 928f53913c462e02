/*
 * Unpacks three 5-bit letters from a little-endian 16-bit value, adding each to '@' so 1 is 'A';
 * only the first two bytes are read.
 */
namespace Dradatia.MBusParser.Engine
{
    /// <summary>
    ///3-Letter manufacturer code in ISO 646 encoded in EN 1434-3
    /// </summary>
    public class MbusType_Iso646_Text : MbusType<string>
    {
        public MbusType_Iso646_Text(byte[] myBytes)
        {
            Bytes = myBytes;
            if (myBytes.Length < 2)
            {
                Error = MbusTypeError.DecodeError;
            }
            else
            {
                // E.g. {0x43, 0x04} is 0x0443 = 1091 = 1*1024 + 2*32 + 3, giving "ABC"; bit 15 is
                // dropped by the modulo.
                int bytes = (myBytes[1] << 8) + myBytes[0];
                int char3 = (bytes % 32);
                int char2 = (bytes / 32) % 32;
                int char1 = (bytes / 1024) % 32;
                ValueAsString = new string(new char[]{ (char)(char1 + '@'), (char)(char2 + '@'), (char)(char3 + '@') });
                Value = ValueAsString;
                Error = MbusTypeError.NoError;
            }
        }
    }
}
