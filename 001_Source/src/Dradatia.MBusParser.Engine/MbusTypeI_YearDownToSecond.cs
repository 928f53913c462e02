/*
 * Decodes the 6-byte date-time layout with seconds, weekday, week number, leap-year and
 * daylight-saving fields. The constructor extracts every field, sets InvalidError when the IV bit
 * is set, and builds text with the weekday name, a date whose 7-bit year is offset by 2000, and
 * optional daylight-saving, week and leap-year notes, then creates a DateTime. Fields get no range
 * checks; out-of-range values surface only as DecodeError when DateTime rejects them. dissect
 * reads the same bit layout from a Node's raw data and adds one child node per field.
 */
using System;
using Dradatia.MBusParser.Engine.Extensions.String;

namespace Dradatia.MBusParser.Engine
{

    /// <summary>
    /// Date and Time YY-MM-DD-hh-mm-ss
    /// </summary>
    [Serializable]
    public class MbusTypeI_YearDownToSecond : MbusType<DateTime>
    {
        /// <summary>
        /// Filled from three bits, so every value 0 to 7 has a member; 0 shows as NotSpecified.
        /// </summary>
        public enum enuDayOfTheWeek
        {
            NotSpecified = 0,
            Monday = 1,
            Tuesday = 2,
            Wednesday = 3,
            Thursday = 4,
            Friday = 5,
            Saturday = 6,
            Sunday = 7
        }
        public int Second { get; private set; }
        public const int SecondMin = 0;
        public const int SecondMax = 59;

        public int Minute { get; private set; }
        public const int MinuteMin = 0;
        public const int MinuteMax = 59;

        public int Hour { get; private set; }
        public const int HourMin = 0;
        public const int HourMax = 23;

        public int Day { get; private set; }
        public const int DayMin = 1;
        public const int DayMax = 31;

        public int Month { get; private set; }
        public const int MonthMin = 1;
        public const int MonthMax = 12;

        public int Year { get; private set; }
        public const int YearMin = 0;
        public const int YearMax = 99;

        public enuDayOfTheWeek WeekDay { get; private set; }
        public int Week { get; private set; }
        public const int WeekMin = 1;
        public const int WeekMax = 53;

        public int IV { get; private set; }
        public int SU { get; private set; }
        public enuLeapYear LeapYear { get; private set; }
        public enuDSTdeviationSign DSTdeviationSign { get; private set; }
        public enuDSTdeviationHours DSTdeviationHours { get; private set; }
        /// <summary>
        /// Taken from bit 7 of byte 0.
        /// </summary>
        public enum enuLeapYear
        {
            StandardYear = 0,
            LeapYear = 1
        }
        public enum enuDSTdeviationSign
        {
            Negative = 0,
            Positive = 1
        }
        /// <summary>
        /// Two bits from byte 5, so all four values are defined.
        /// </summary>
        public enum enuDSTdeviationHours
        {
            NoDaylightSaving = 0,
            OneHour = 1,
            TwoHours = 2,
            ThreeHours = 3
        }

        /// <summary>
        /// A field holding its constant is shown as dashes and replaced by 1 or 0 in the DateTime;
        /// EveryDay and EveryWeek are 0, the rest are all-ones masks of their field widths.
        /// </summary>
        public const int EverySecond = 0b111111;
        public const int EveryMinute = 0b111111;
        public const int EveryHour = 0b11111;
        public const int EveryDay = 0b000000;
        public const int EveryMonth = 0b01111;
        public const int EveryYear = 0b1111111;
        public const int EveryWeek = 0b000000;
        public const enuDayOfTheWeek NotSpecifiedWeekDay = enuDayOfTheWeek.NotSpecified;

        public MbusTypeI_YearDownToSecond(byte[] myBytes)
        {
            Bytes = myBytes;
            // Any other length sets DecodeError and leaves every field 0 and Value at the default
            // DateTime.
            if (myBytes.Length != 6)
            {
                Error = MbusTypeError.DecodeError;
            }
            else
            {
                System.Text.StringBuilder strBuild = new System.Text.StringBuilder();
                // Byte 0 holds second, SU and the leap-year bit; byte 1 minute, deviation sign and
                // IV; byte 2 hour and weekday; byte 3 day and year bits 0-2; byte 4 month and year
                // bits 3-6; byte 5 week and deviation hours.
                Second = myBytes[0] & EverySecond;
                Minute = myBytes[1] & EveryMinute;
                Hour = myBytes[2] & EveryHour;
                Day = myBytes[3] & DayMax;
                Month = myBytes[4] & EveryMonth;
                // E.g. byte 3 = 0x2F and byte 4 = 0x36 give day 15, month 6 and year 25, displayed
                // as 2025.
                Year = ((myBytes[3] & 0b11100000) >> 5) | ((((myBytes[4] & 0b11110000) >> 4) << 3));
                WeekDay = (enuDayOfTheWeek)((myBytes[2] & 0b11100000) >> 5);
                // Six bits, so 0 to 63.
                Week = myBytes[5] & 63;   // Max 64 weeeks
                IV = (myBytes[1] & 0b10000000) >> 7;
                SU = (myBytes[0] & 0b01000000) >> 6;
                LeapYear = (enuLeapYear)((myBytes[0] & 0b10000000) >> 7);
                DSTdeviationSign = (enuDSTdeviationSign)((myBytes[1] & 0b01000000) >> 6);
                DSTdeviationHours = (enuDSTdeviationHours)((myBytes[5] & 0b11000000) >> 6);
                // The text is still built after this, but Value ends up as the default DateTime.
                if (IV > 0)
                {
                    strBuild.AppendFormat("Invalid: ");
                    Error = MbusTypeError.InvalidError;
                }
                // E.g. "Monday 15.06.2025 08:30:45"; the weekday is printed by enum name.
                strBuild.AppendFormat("{0} {1}.{2}.{3} {4}:{5}:{6}", WeekDay.ToString(),
                    Day != EveryDay ? Day.ToString("00") : "--",
                    Month != EveryMonth ? Month.ToString("00") : "--",
                    Year != EveryYear ? (Year + 2000).ToString("0000") : "----",
                    Hour != EveryHour ? Hour.ToString("00") : "--",
                    Minute != EveryMinute ? Minute.ToString("00") : "--",
                    Second != EverySecond ? Second.ToString("00") : "--");

                // The hours are printed by enum name, e.g. ", Daylight Savings (+OneHour hours)";
                // the sign is "-" when its bit is 0.
                if (SU > 0)
                    strBuild.AppendFormat(", Daylight Savings ({0}{1} hours)", DSTdeviationSign == enuDSTdeviationSign.Negative ? "-" : "+", DSTdeviationHours);
                // Week 0 is left out of the text.
                if (Week != 0)
                    strBuild.AppendFormat(", Week {0}", Week);
                if (LeapYear == enuLeapYear.LeapYear)
                    strBuild.AppendFormat(", Leap Year");

                ValueAsString = strBuild.ToString();
                // NoValue turns into NoError only when the IV bit is clear.
                if (Error == MbusTypeError.NoValue)
                    Error = MbusTypeError.NoError;
                if (Invalid)
                    Value = new DateTime();
                else
                {
                    try
                    {
                        // A second, minute, hour, month or day DateTime cannot take, e.g. hour 24,
                        // month 0 or day 31 in a 30-day month, throws and ends in DecodeError.
                        Value = new DateTime(Year != EveryYear ? Year + 2000 : 1, Month != EveryMonth ? Month : 1,
                                              Day != EveryDay ? Day : 1, Hour != EveryHour ? Hour : 0,
                                              Minute != EveryMinute ? Minute : 0, Second != EverySecond ? Second : 0);
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        Error = MbusTypeError.DecodeError;
                        Value = new DateTime();
                    }
                }
            }
        }
        /// <summary>
        /// Sets an error text and adds no children unless exactly six bytes are present.
        /// </summary>
        internal static void dissect(Node myParentNode)
        {
            byte[] bytes = myParentNode.RawDataRelevant.ToArray();
            if (bytes.Length != 6)
            {
                myParentNode.Interpreted = "ERROR Non-recognised data";
                return;
            }

            Node subNode;
            // The raw 0 to 127 value, without the 2000 offset the constructor adds for display.
            int _year = ((bytes[3] & 0b11100000) >> 5) | ((((bytes[4] & 0b11110000) >> 4) << 3));
            enuDayOfTheWeek _weekday = (enuDayOfTheWeek)((bytes[2] & 0b11100000) >> 5);
            // Bit 6 of byte 1; 1 is shown as "+", 0 as "-".
            int _dstdevSign = (bytes[1] & 0b01000000) >> 6;

            // Each child's mask selects the same bits the constructor reads, one mask byte per
            // data byte; only Year, Weekday and DSTDeviationSign append a decoded value.
            subNode = new Node(myParentNode, myParentNode.NodeId + ".Second", "Second", 0, 6, "Second",
                ExtensionsString.ToStringBitDescription("Second", bytes, new byte[] { 0b00111111, 0b00000000, 0b00000000, 0b00000000, 0b00000000, 0b00000000 }), 1, null);
            myParentNode.AddChild(subNode);
            subNode = new Node(myParentNode, myParentNode.NodeId + ".Minute", "Minute", 0, 6, "Minute",
                ExtensionsString.ToStringBitDescription("Minute", bytes, new byte[] { 0b00000000, 0b00111111, 0b00000000, 0b00000000, 0b00000000, 0b00000000 }), 2, null);
            myParentNode.AddChild(subNode);
            subNode = new Node(myParentNode, myParentNode.NodeId + ".Hour", "Hour", 0, 6, "Hour",
                ExtensionsString.ToStringBitDescription("Hour", bytes, new byte[] { 0b00000000, 0b00000000, 0b00011111, 0b00000000, 0b00000000, 0b00000000 }), 3, null);
            myParentNode.AddChild(subNode);
            subNode = new Node(myParentNode, myParentNode.NodeId + ".Day", "Day", 0, 6, "Day",
                ExtensionsString.ToStringBitDescription("Day", bytes, new byte[] { 0b00000000, 0b00000000, 0b00000000, 0b00011111, 0b00000000, 0b00000000 }), 4, null);
            myParentNode.AddChild(subNode);
            subNode = new Node(myParentNode, myParentNode.NodeId + ".Month", "Month", 0, 6, "Month",
                ExtensionsString.ToStringBitDescription("Month", bytes, new byte[] { 0b00000000, 0b00000000, 0b00000000, 0b00000000, 0b00001111, 0b00000000 }), 5, null);
            myParentNode.AddChild(subNode);
            subNode = new Node(myParentNode, myParentNode.NodeId + ".Year", "Year", 0, 6, "Year",
                ExtensionsString.ToStringBitDescription("Year", bytes, new byte[] { 0b00000000, 0b00000000, 0b00000000, 0b11100000, 0b11110000, 0b00000000 }) + " = " + _year.ToString(), 6, null);
            myParentNode.AddChild(subNode);
            subNode = new Node(myParentNode, myParentNode.NodeId + ".Weekday", "Weekday", 0, 6, "Weekday",
                ExtensionsString.ToStringBitDescription("Weekday", bytes, new byte[] { 0b00000000, 0b00000000, 0b11100000, 0b00000000, 0b00000000, 0b00000000 }) + " = " + _weekday.ToString(), 7, null);
            myParentNode.AddChild(subNode);
            subNode = new Node(myParentNode, myParentNode.NodeId + ".Week", "Week", 0, 6, "Week",
                ExtensionsString.ToStringBitDescription("Week", bytes, new byte[] { 0b00000000, 0b00000000, 0b00000000, 0b00000000, 0b00000000, 0b00111111 }), 8, null);
            myParentNode.AddChild(subNode);
            // TimeInvalid is the IV bit, bit 7 of byte 1.
            subNode = new Node(myParentNode, myParentNode.NodeId + ".TimeInvalid", "TimeInvalid", 0, 6, "TimeInvalid",
                ExtensionsString.ToStringBitDescription("TimeInvalid", bytes, new byte[] { 0b00000000, 0b10000000, 0b00000000, 0b00000000, 0b00000000, 0b00000000 }), 9, null);
            myParentNode.AddChild(subNode);
            // DST is the SU bit, bit 6 of byte 0.
            subNode = new Node(myParentNode, myParentNode.NodeId + ".DST", "DST", 0, 6, "DST",
                ExtensionsString.ToStringBitDescription("DST", bytes, new byte[] { 0b01000000, 0b00000000, 0b00000000, 0b00000000, 0b00000000, 0b00000000 }), 10, null);
            myParentNode.AddChild(subNode);
            subNode = new Node(myParentNode, myParentNode.NodeId + ".LeapYear", "LeapYear", 0, 6, "LeapYear",
                ExtensionsString.ToStringBitDescription("LeapYear", bytes, new byte[] { 0b10000000, 0b00000000, 0b00000000, 0b00000000, 0b00000000, 0b00000000 }), 11, null);
            myParentNode.AddChild(subNode);
            subNode = new Node(myParentNode, myParentNode.NodeId + ".DSTDeviationSign", "DSTDeviationSign", 0, 6, "DSTDeviationSign",
                ExtensionsString.ToStringBitDescription("DSTDeviationSign", bytes, new byte[] { 0b00000000, 0b01000000, 0b00000000, 0b00000000, 0b00000000, 0b00000000 }) + " = " + (_dstdevSign == 1 ? "+" : "-"), 12, null);
            myParentNode.AddChild(subNode);
            subNode = new Node(myParentNode, myParentNode.NodeId + ".DSTDeviationHours", "DSTDeviationHours", 0, 6, "DSTDeviationHours",
                ExtensionsString.ToStringBitDescription("DSTDeviationHours", bytes, new byte[] { 0b00000000, 0b00000000, 0b00000000, 0b00000000, 0b00000000, 0b11000000 }), 13, null);
            myParentNode.AddChild(subNode);
        }
    }
}
