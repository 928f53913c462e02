/*
 * Decodes a 3-byte time of day, with second, minute and hour in the low bits of bytes 0 to 2, into
 * "hh:mm:ss" text and a DateTime on 1 January of year 1.
 */
using System;

namespace Dradatia.MBusParser.Engine
{

    /// <summary>
    /// Time of Day hh-mm-ss
    /// </summary>
    [Serializable]
    public class MbusTypeJ_TimeOfDay : MbusType<DateTime>
    {

        public int Second { get; private set; }
        public const int SecondMin = 0;
        public const int SecondMax = 59;

        public int Minute { get; private set; }
        public const int MinuteMin = 0;
        public const int MinuteMax = 59;

        public int Hour { get; private set; }
        public const int HourMin = 0;
        public const int HourMax = 23;

        public const int EverySecond = 0b111111;
        public const int EveryMinute = 0b111111;
        public const int EveryHour = 0b11111;

        public MbusTypeJ_TimeOfDay(byte[] myBytes)
        {
            Bytes = myBytes;
            // Any other length sets DecodeError and leaves the fields 0.
            if (myBytes.Length != 3)
            {
                Error = MbusTypeError.DecodeError;
            }
            else
            {
                System.Text.StringBuilder strBuild = new System.Text.StringBuilder();
                // Upper bits of each byte are masked off; all-ones values show as "--" and become
                // 0 in the DateTime.
                Second = myBytes[0] & EverySecond;
                Minute = myBytes[1] & EveryMinute;
                Hour = myBytes[2] & EveryHour;
                strBuild.AppendFormat("{0}:{1}:{2}",
                    Hour != EveryHour ? Hour.ToString("00") : "--",
                    Minute != EveryMinute ? Minute.ToString("00") : "--",
                    Second != EverySecond ? Second.ToString("00") : "--");

                ValueAsString = strBuild.ToString();
                // Nothing is range-checked, so hour 24 to 30 or a minute or second of 60 to 62
                // makes this DateTime constructor throw ArgumentOutOfRangeException out of the
                // constructor.
                Value = new DateTime(1, 1, 1, Hour != EveryHour ? Hour : 0, Minute != EveryMinute ? Minute : 0, Second != EverySecond ? Second : 0);
                Error = MbusTypeError.NoError;
            }
        }
    }
}
