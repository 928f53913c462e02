using System;
using System.Collections.Generic;

namespace Dradatia.MBusParser.Engine
{
    /// <summary>
    /// Generic interface for mbus telegram
    /// </summary>
    public interface IMbusTelegram : IEquatable<IMbusTelegram>
    {
        /// <summary>
        /// Gets the reception time.
        /// </summary>
        DateTime ReceptionTime { get; }

        /// <summary>
        /// Telegram encrypted?
        /// </summary>
        bool Encrypted { get; }

        /// <summary>
        /// Gets the key.
        /// </summary>
        TelegramKeyAbstract Key { get; }

        /// <summary>
        /// CI Field
        /// </summary>
        int CIField { get; }

        /// <summary>
        /// Raw message
        /// </summary>
        string FrameRaw { get; }

        /// <summary>
        /// Link layer info - version
        /// </summary>
        int LinkVersion { get; }

        /// <summary>
        /// Link layer info - device type
        /// </summary>
        Devicetype LinkDevicetype { get; }

        /// <summary>
        /// Link layer info - manufacturer
        /// </summary>
        string LinkManufacturer { get; }

        /// <summary>
        /// Link layer info - meter address
        /// </summary>
        string LinkMeterAddress { get; }

        /// <summary>
        /// Application layer info - Meter address
        /// </summary>
        string MeterAddress { get; }

        /// <summary>
        /// Application layer info - Manufacturer Name (Code) Generator: Id1.Id1 + (Id2 * 32) + (Id3 * 32 * 32) + 64
        /// </summary>
        string Manufacturer { get; }

        /// <summary>
        /// Application layer info - Version
        /// </summary>
        int Version { get; }

        /// <summary>
        /// Gets the medium.
        /// </summary>
        Devicetype Devicetype { get; }

        /// <summary>
        /// Radio Received Power relative
        /// </summary>
        int RssiRelative { get; }

        /// <summary>
        /// Radio Received Power absolute
        /// </summary>
        int RssiAbsolute { get; }

        /// <summary>
        /// Battery-Lifetime remaining
        /// </summary>
        int BatteryLifetime { get; }

        /// <summary>
        /// Intervall for sending data
        /// </summary>
        string SendInterval { get; }

        /// <summary>
        /// Status bits (Flags) from MBUS
        /// </summary>
        MbusStatuses Status { get; }

        /// <summary>
        /// If current leak bit set?
        /// </summary>
        bool LeakCurrent { get; }

        /// <summary>
        /// If historic leak bit set?
        /// </summary>
        bool LeakHistoric { get; }

        /// <summary>
        /// If underflow bit set?
        /// </summary>
        bool Underflow { get; }

        /// <summary>
        /// If reverseflow bit set?
        /// </summary>
        bool ReverseFlow { get; }

        /// <summary>
        /// If excessflow bit set?
        /// </summary>
        bool ExcessFlow { get; }

        /// <summary>
        /// If meterblocked bit set?
        /// </summary>
        bool MeterBlocked { get; }

        /// <summary>
        /// If magneticfraudcurrent bit set?
        /// </summary>
        bool MagFraudCurrent { get; }

        /// <summary>
        /// If Magneticfraudhistoric bit set?
        /// </summary>
        bool MagFraudHistoric { get; }

        /// <summary>
        /// If Mechfraudcurrent bit set?
        /// </summary>
        bool MechFraudCurrent { get; }

        /// <summary>
        /// If mechfrauhistoric bit set?
        /// </summary>
        bool MechFraudHistoric { get; }

        /// <summary>
        /// If General Alarm Set?
        /// </summary>
        bool GeneralAlarm { get; }

        /// <summary>
        /// Repeated Frame?
        /// </summary>
        bool Repeated { get; }

        /// <summary>
        /// Measurement data of message
        /// </summary>
        List<IMbusDataRecord> DataRecords { get; }

        /// <summary>
        /// Gets the first record.
        /// </summary>
        /// <returns></returns>
        IMbusDataRecord GetPrimaryRecord();
    }
}
