/*
 * Converts between the 4-byte compound date-time layout and DateTime. The byte constructor
 * extracts minute, hour, day, month, a 7-bit year split over bytes 2 and 3, two hundred-year bits
 * and three flag bits, range-checks each field while letting an unspecified marker stand, then
 * builds the text and the DateTime. The string constructor parses "dd.MM.yyyy HH:mm:ss" and packs
 * the fields back with the same bit positions. Error starts as NoValue from the base class and
 * becomes NoError only if no check set another code.
 */
using System;
using System.Globalization;
using System.Text;

namespace Dradatia.MBusParser.Engine
{
    [Serializable]
    public class MbusTypeF_DateTime : MbusType<DateTime>
    {
        public int Minute { get; private set; }
        public const int MinuteMin = 0;
        public const int MinuteMax = 59;

        public const int HourMin = 0;
        public const int HourMax = 23;
        public int Hour { get; private set; }

        public const int DayMin = 1;
        public const int DayMax = 31;
        public int Day { get; private set; }

        public const int MonthMin = 1;
        public const int MonthMax = 12;

        public const int YearMin = 0;
        public const int YearMax = 99;
        public const int HundredYearMin = 0;
        public const int HundredYearMax = 3;

        public int Month { get; private set; }
        public int Year { get; private set; }
        public int HundredYear { get; private set; }
        public int ThisYear { get; private set; }

        public int IV { get; private set; }
        public int SU { get; private set; }
        public int RES1 { get; private set; }

        /// <summary>
        /// Each constant is the all-ones mask of its field's width, except EveryDay, which is 0; a
        /// field holding it is shown as dashes and replaced by 1 or 0 in the DateTime.
        /// </summary>
        public const int EveryMinute = 0b111111;
        public const int EveryHour = 0b11111;
        public const int EveryDay = 0b000000;
        public const int EveryMonth = 0b01111;
        public const int EveryYear = 0b1111111;

        public MbusTypeF_DateTime(byte[] myBytes)
        {

            Bytes = myBytes;
            if (myBytes.Length != 4)
            {
                Error = MbusTypeError.DecodeError;
            }
            else
            {
                StringBuilder strBuild = new StringBuilder();
                Minute = myBytes[0] & EveryMinute;
                Hour = myBytes[1] & EveryHour;
                // DayMax (31) doubles as the 5-bit day mask.
                Day = myBytes[2] & DayMax;
                Month = myBytes[3] & EveryMonth;
                // Year bits 0-2 come from bits 5-7 of byte 2 and bits 3-6 from the high nibble of
                // byte 3, e.g. byte 2 = 0x2F and byte 3 = 0x36 give day 15, month 6 and year 1 |
                // 24 = 25.
                Year = ((myBytes[2] & 0b11100000) >> 5) | ((((myBytes[3] & 0b11110000) >> 4) << 3));
                HundredYear = (myBytes[1] & 0b01100000) >> 5;
                // Hundred-year bits of 0 with a year up to 80 count as 1, so year 25 becomes 2025
                // while year 90 stays 1990.
                HundredYear = (HundredYear == 0 && Year >= 0 && Year <= 80) ? 1 : HundredYear;
                ThisYear = 1900 + 100 * HundredYear + Year;
                IV = (myBytes[0] & 0b10000000) >> 7;
                SU = (myBytes[1] & 0b10000000) >> 7;
                RES1 = (myBytes[0] & 0b01000000) >> 6;

                // The 6-bit minute can hold 60 to 62, the 5-bit hour 24 to 30, the month 0, 13 or
                // 14 and the 7-bit year 100 to 126; these set DecodeError.
                if ((Minute < MinuteMin || Minute > MinuteMax) && Minute != EveryMinute) Error = MbusTypeError.DecodeError;
                if ((Hour < HourMin || Hour > HourMax) && Hour != EveryHour) Error = MbusTypeError.DecodeError;
                if ((Day < DayMin || Day > DayMax) && Day != EveryDay) Error = MbusTypeError.DecodeError;
                if ((Month < MonthMin || Month > MonthMax) && Month != EveryMonth) Error = MbusTypeError.DecodeError;
                if ((Year < YearMin || Year > YearMax) && Year != EveryYear) Error = MbusTypeError.DecodeError;
                if ((HundredYear < HundredYearMin || HundredYear > HundredYearMax)) Error = MbusTypeError.DecodeError;

                // A set IV bit replaces any DecodeError with InvalidError and prefixes the text.
                if (IV > 0)
                {
                    strBuild.AppendFormat("Invalid: ");
                    Error = MbusTypeError.InvalidError;
                }
                strBuild.AppendFormat("{0}.{1}.{2} {3}:{4}", Day != EveryDay ? Day.ToString("00") : "--",
                    Month != EveryMonth ? Month.ToString("00") : "--",
                    Year != EveryYear ? ThisYear.ToString("0000") : "----",
                    Hour != EveryHour ? Hour.ToString("00") : "--",
                    Minute != EveryMinute ? Minute.ToString("00") : "--");

                if (SU > 0)
                    strBuild.AppendFormat(" Summertime");
                if (RES1 > 0)
                    strBuild.AppendFormat(" Reserved Bit set");

                ValueAsString = strBuild.ToString();
                if (Error == MbusTypeError.NoValue)
                    Error = MbusTypeError.NoError;
                // Invalid covers DecodeError and InvalidError alike, so either leaves Value at the
                // default DateTime.
                if (Invalid)
                    this.Value = new DateTime();
                else
                {
                    try
                    {
                        this.Value = new DateTime(Year != EveryYear ? ThisYear : 1, Month != EveryMonth ? Month : 1,
                                              Day != EveryDay ? Day : 1, Hour != EveryHour ? Hour : 0,
                                              Minute != EveryMinute ? Minute : 0, 0);
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        // Dates the checks let through but DateTime rejects, such as 31.02, end
                        // here while ValueAsString keeps the decoded text.
                        Error = MbusTypeError.DecodeError;
                        this.Value = new DateTime();
                    }
                }
            }
        }

        public MbusTypeF_DateTime(string myDateString)
        {
            DateTime dateTime;
            try
            {
                // Any parse failure, including null input, sets DecodeError and returns with Bytes
                // unset and all fields 0.
                dateTime = DateTime.ParseExact(myDateString, "dd.MM.yyyy HH:mm:ss", CultureInfo.InvariantCulture);
            }
            catch
            {
                Error = MbusTypeError.DecodeError;
                return;
            }
            Minute = dateTime.Minute;
            Hour = dateTime.Hour;
            Day = dateTime.Day;
            Month = dateTime.Month;
            // Seconds are not packed; the bytes carry the time only down to the minute.
            Year = dateTime.Year % 100;
            // E.g. 2025 gives HundredYear 1 and Year 25, which the byte constructor reads back as
            // 2025.
            HundredYear = (dateTime.Year - 1900) / 100;
            ThisYear = dateTime.Year;
            IV = 0;
            SU = 0;
            RES1 = 0;
            byte[] newBytes = new byte[4];
            byte ushMonth = (byte)Month;
            byte ushDay = (byte)Day;
            byte ushHour = (byte)Hour;
            byte ushMinute = (byte)Minute;
            byte ushYear = (byte)Year;
            byte ushHundredYear = (byte)HundredYear;
            newBytes[0] = (byte)((ushMinute) & EveryMinute);
            newBytes[1] = (byte)((((ushHundredYear & 0x03) << 5) & 0x60) | (ushHour & EveryHour));
            newBytes[2] = (byte)((((ushYear & 0x07) << 5) & 0xE0) | ((ushDay & DayMax)));
            // Year bits 3-6 move to the high nibble of byte 3; e.g. 15.06.2025 08:30 packs to
            // {0x1E, 0x28, 0x2F, 0x36}.
            newBytes[3] = (byte)(((ushYear & 0x78) << 1) | (ushMonth & EveryMonth));
            Bytes = newBytes;
            Value = dateTime;
            Error = MbusTypeError.NoError;
        }
    }
}
