/*
 * Decodes a 4-byte daylight-saving description into text only; Value is the same string, and
 * fields are printed as decoded without range checks.
 */
using System;
using System.Text;

namespace Dradatia.MBusParser.Engine
{
    /// <summary>
    /// Daylight saving begin and end
    /// </summary>
    [Serializable]
    public class MbusTypeK_DayLightSaving : MbusType<string>
    {
        public MbusTypeK_DayLightSaving(byte[] myBytes)
        {
            if (myBytes.Length != 4)
            {
                Error = MbusTypeError.DecodeError;
            }
            else
            {
                StringBuilder strBuild = new StringBuilder();
                int SU, TZ, BeginMonth, BeginDay, BeginHour, EndMonth, EndDay, DSTdeviationHours, DSTdeviationSign;

                // Byte 0 holds begin month and UTC offset bits 0-2; byte 1 begin day, offset bits
                // 3-4 and SU; byte 2 end day, begin hour in bits 5-6 and the deviation sign; byte
                // 3 end month and deviation hours in the high nibble.
                SU = (myBytes[1] & 0b10000000)>>7;
                // E.g. byte 0 = 0x23 and byte 1 = 0x9F give offset 1, begin month 3, begin day 31
                // and DST on.
                TZ = ((myBytes[0] & 0b11100000) >> 5) | (((myBytes[1] & 0b01100000) >> 5) << 3);
                BeginMonth = myBytes[0] & 0b00011111; 
                BeginDay = myBytes[1] & 0b00011111;
                EndMonth = myBytes[3] & 0b00001111;
                EndDay = myBytes[2] & 0b00011111;

                DSTdeviationHours = (myBytes[3] & 0b11110000) >> 4;
                DSTdeviationSign = (myBytes[2] & 0b10000000) >> 7;
                BeginHour = (myBytes[2] & 0b01100000) >> 5;

                strBuild.AppendFormat("DST: {0} ({1}{2} hours), UTC+{3}, begin: {4}:00, {5}.{6}. end: {7}.{8}.",
                    SU > 0 ? "on" : "off", DSTdeviationSign == 0 ? "-" : "+", DSTdeviationHours, TZ, BeginHour,
                    BeginDay, BeginMonth, EndDay, EndMonth);

                ValueAsString = strBuild.ToString();
                Value = ValueAsString;
                Error = MbusTypeError.NoError;
            }
        }
    }
}
