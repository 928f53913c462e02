/*
 * Converts between the 2-byte compound date layout and DateTime, with years counted from 2000. The
 * byte constructor extracts day, month and a 7-bit year, flags out-of-range fields, builds
 * "dd.MM.yyyy" text with dashes for unspecified fields and creates the DateTime. The string
 * constructor packs a parsed date back into two bytes, and dissect attaches Day, Month and Year
 * child nodes that describe each bit field of a Node's raw data.
 */
using System;
using System.Globalization;
using Dradatia.MBusParser.Engine.Extensions.String;

namespace Dradatia.MBusParser.Engine
{
    [Serializable]
    public class MbusTypeG_Date : MbusType<DateTime>

    {
        public int Day { get; }
        public const int DayMin = 1;
        public const int DayMax = 31;
        public int Month { get; }
        public const int MonthMin = 1;
        public const int MonthMax = 12;
        public int Year { get; }
        public int Year2Digit { get; }
        /// <summary>
        /// YearMin is both the lower bound and the offset added to the 7-bit year, so decoded years
        /// run from 2000 to 2127.
        /// </summary>
        public const int YearMin = 2000;
        public const int YearMax = 2099;

        public const int EveryDay = 0b00000;
        public const int EveryMonth = 0b01111;
        public const int EveryYear = 0b1111111;

        public MbusTypeG_Date(byte[] myBytes)
        {
            Bytes = myBytes;

            if (myBytes.Length != 2)
            {
                Error = MbusTypeError.DecodeError;
            }
            else
            {
                // Decoding continues after this: 0xFFFF yields day 31 with month and year
                // unspecified, text "31.--.----", and keeps InvalidError so Value stays default.
                if (myBytes[0] == 0xFF && myBytes[1] == 0xFF)
                {
                    Error = MbusTypeError.InvalidError;
                }

                Day = myBytes[0] & DayMax;
                Month = myBytes[1] & EveryMonth;
                Year2Digit = ((myBytes[0] & 0b11100000) >> 5) | ((((myBytes[1] & 0b11110000) >> 4) << 3));
                Year = YearMin + Year2Digit;
                if ((Day < DayMin || Day > DayMax) && Day != EveryDay) Error = MbusTypeError.DecodeError;
                if ((Month < MonthMin || Month > MonthMax) && Month != EveryMonth) Error = MbusTypeError.DecodeError;
                // The unspecified test uses Year2Digit because Year already includes the 2000
                // offset; years 2100 to 2126 give DecodeError.
                if ((Year < YearMin || Year > YearMax) && Year2Digit != EveryYear) Error = MbusTypeError.DecodeError;

                ValueAsString = string.Format("{0}.{1}.{2}", (Day != EveryDay ? Day.ToString("00") : "--"),
                    (Month != EveryMonth ? Month.ToString("00") : "--"), (Year2Digit != EveryYear ? Year.ToString("0000") : "----"));

                if (Error == MbusTypeError.NoValue)
                {
                    Error = MbusTypeError.NoError;
                }

                if (!Invalid)
                {
                    // Checks the day against the month length before DateTime can throw, e.g.
                    // 30.02.2024 gives DecodeError; day 0 and an unspecified month pass.
                    if (Month == EveryMonth || DateTime.DaysInMonth(Year, Month) >= Day)
                    {
                        // Unspecified fields become year 1, month 1 or day 1.
                        this.Value = new DateTime(Year2Digit != EveryYear ? Year : 1, Month != EveryMonth ? Month : 1, Day != EveryDay ? Day : 1);
                    }
                    else
                    {
                        Error = MbusTypeError.DecodeError;
                    }
                }
                else
                    this.Value = new DateTime();
            }
        }

        public MbusTypeG_Date(string myDateString)
        {
            DateTime dateTime;
            try
            {
                // Any parse failure, including null, sets DecodeError and leaves Bytes unset.
                dateTime = DateTime.ParseExact(myDateString, "dd.MM.yyyy", CultureInfo.InvariantCulture);
            }
            catch
            {
                Error = MbusTypeError.DecodeError;
                return;
            }
            Day = dateTime.Day;
            Month = dateTime.Month;
            Year = dateTime.Year;
            // Only Year % 100 goes into the bytes, so 1999 packs as 99 and the byte constructor
            // reads it back as 2099.
            Year2Digit = dateTime.Year % 100;

            byte[] newBytes = new byte[2];
            byte ushDay = (byte)Day;
            byte ushMonth = (byte)Month;
            byte ushYear2Digit = (byte)Year2Digit;
            newBytes[0] = (byte)((((ushYear2Digit & 0x07) << 5) & 0b11100000) | ((ushDay & DayMax)));
            // Same layout as the decoder: 15.06.2025 packs to {0x2F, 0x36}.
            newBytes[1] = (byte)(((ushYear2Digit & 0x78) << 1) | (ushMonth & EveryMonth));
            Bytes = newBytes;
            Value = dateTime;
            Error = MbusTypeError.NoError;
        }

        /// <summary>
        /// Sets an error text and adds no children unless exactly two bytes are present; each
        /// child's text comes from ToStringBitDescription with one mask byte per data byte,
        /// matching the constructor's bit positions.
        /// </summary>
        internal static void dissect(Node myParentNode)
        {
            byte[] bytes = myParentNode.RawDataRelevant.ToArray();
            if (bytes.Length != 2)
            {
                myParentNode.Interpreted = "ERROR Non-recognised data";
                return;
            }

            Node subNode;
            // Computed like Year in the constructor, without treating 127 as unspecified.
            int _year = MbusTypeG_Date.YearMin + (((bytes[0] & 0b11100000) >> 5) | ((((bytes[1] & 0b11110000) >> 4) << 3)));

            subNode = new Node(myParentNode, myParentNode.NodeId + ".Day", "Day",
                0, 2, "Day", ExtensionsString.ToStringBitDescription("Day", bytes, new byte[] { 0b00011111, 0b00000000 }), 1, null);
            myParentNode.AddChild(subNode);
            subNode = new Node(myParentNode, myParentNode.NodeId + ".Month", "Month", 0, 2,
                "Month", ExtensionsString.ToStringBitDescription("Month", bytes, new byte[] { 0b00000000, 0b00001111 }), 2, null);
            myParentNode.AddChild(subNode);
            subNode = new Node(myParentNode, myParentNode.NodeId + ".Year", "Year", 0, 2,
                "Year", ExtensionsString.ToStringBitDescription("Year", bytes, new byte[] { 0b11100000, 0b11110000 }) + " = " + _year.ToString(), 3, null);
            myParentNode.AddChild(subNode);
        }
    }
}
