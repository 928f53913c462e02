/*
 * Holds the meter data of a telegram as the dissectors set it, such as addresses, status flags and
 * signal levels. Data records reach it through Node.AddChild, and comparing two telegrams is
 * handed to a shared comparer.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dradatia.MBusParser.Engine
{
    /// <summary>
    /// The meter data of a dissected telegram, as the dissectors set it
    /// </summary>
    public class MbusTelegram : IMbusTelegram
    {
        /// <summary>
        /// One comparer instance is shared by every telegram.
        /// </summary>
        private static readonly MbusTelegramTelegramEqualityComparer _Comparer = new MbusTelegramTelegramEqualityComparer();

        /// <summary>
        /// Set to the local time when the object is created, not when the dissectors run.
        /// </summary>
        public DateTime ReceptionTime { get; set; } = DateTime.Now;
        /// <summary>
        /// Starts as true, so a telegram counts as encrypted until a dissector sets this to false.
        /// </summary>
        public bool Encrypted { get; set; } = true;
        public TelegramKeyAbstract Key { get; set; }
        /// <summary>
        /// MbusCiDissector writes the CI byte of the transport layer here.
        /// </summary>
        public int CIField { get; set; }
        public string FrameRaw { get; set; } = "";
        public int LinkVersion { get; set; }
        public Devicetype LinkDevicetype { get; set; }
        public string LinkManufacturer { get; set; } = "";
        public string LinkMeterAddress { get; set; } = "";
        public string MeterAddress { get; set; } = "";
        public string Manufacturer { get; set; } = "";
        public int Version { get; set; }
        public Devicetype Devicetype { get; set; }
        public int RssiRelative { get; set; }
        public int RssiAbsolute { get; set; }
        public int BatteryLifetime { get; set; }
        public string SendInterval { get; set; } = "";
        public MbusStatuses Status { get; set; }
        public bool LeakCurrent { get; set; }
        public bool LeakHistoric { get; set; }
        public bool Underflow { get; set; }
        public bool ReverseFlow { get; set; }
        public bool ExcessFlow { get; set; }
        public bool MeterBlocked { get; set; }
        public bool MagFraudCurrent { get; set; }
        public bool MagFraudHistoric { get; set; }
        public bool MechFraudCurrent { get; set; }
        public bool MechFraudHistoric { get; set; }
        public bool GeneralAlarm { get; set; }
        public bool Repeated { get; set; }
        /// <summary>
        /// Node.AddChild adds a record only when it has Data and its value error is not NoValue, so
        /// records without a value never appear here.
        /// </summary>
        public List<IMbusDataRecord> DataRecords { get; } = new List<IMbusDataRecord>();

        /// <summary>
        /// The first record that carries a value
        /// </summary>
        public IMbusDataRecord GetPrimaryRecord() => DataRecords.FirstOrDefault(r => !r.Data.Value.Invalid);

        /// <summary>
        /// Equality is decided entirely by the shared static comparer.
        /// </summary>
        public bool Equals(IMbusTelegram other) => _Comparer.Equals(this, other);
    }
}
