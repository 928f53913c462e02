/*
 * Two constructors build a row. One takes a telegram: the status is Read, or EnterKey when the
 * telegram is encrypted, the value and unit come from the primary record, and the description is
 * looked up by meter identity. The other takes split text fields and gives an Unread row with no
 * telegram, filling missing fields with defaults. SetData overwrites a row in place from another
 * row. Equality and the hash use only MeterId, so list lookups match a received row with the tour
 * row of the same meter.
 */
using System;
using System.ComponentModel;

using Dradatia.MBusParser.Engine;

namespace Dradatia.Applications.AMBILLeasyReader
{
    /// <summary>
    /// A row of the meter list: a received meter, or a meter of a loaded tour that waits to be read.
    /// Two rows are equal when they are of the same meter.
    /// </summary>
    internal class ListViewItemMbus : NotifyPropertyChangedBase
    {
        [TypeConverter(typeof(DescriptionEnumConverter))]
        public enum enuStatus
        {
            [LocalisableDescription("Unread", LocalisationResourceType = typeof(Language))]
            Unread,
            [LocalisableDescription("Read", LocalisationResourceType = typeof(Language))]
            Read,
            [LocalisableDescription("EnterKey", LocalisationResourceType = typeof(Language))]
            EnterKey
        }

        public enuStatus Status { get; private set; }

        public string MeterId { get; private set; }

        public Devicetype Devicetype { get; private set; }

        public string MeterValue { get; private set; }

        public string MeterUnit { get; private set; }

        public DateTime? ReceptionTime { get; private set; }

        public string Description { get; private set; }

        [Browsable(false)]
        public MbusTelegram Telegram { get; private set; }

        public ListViewItemMbus(MbusTelegram myTelegram)
        {
            IMbusDataRecord record = myTelegram.GetPrimaryRecord();
            // An encrypted telegram's data can't be shown until a key is given, so its row asks
            // for one.
            this.Status = myTelegram.Encrypted ? enuStatus.EnterKey : enuStatus.Read;
            this.MeterId = myTelegram.MeterAddress;
            this.Devicetype = myTelegram.Devicetype;
            // If there is no primary record, both value and unit stay null.
            this.MeterValue = record?.Data.ValueAsString;
            this.MeterUnit = record?.Data.Unit;
            this.ReceptionTime = myTelegram.ReceptionTime;
            this.Description = MbusDeviceNames.Lookup(new MeterId(myTelegram.Devicetype, myTelegram.Manufacturer, (byte)myTelegram.Version, myTelegram.MeterAddress)).Name;
            this.Telegram = myTelegram;
        }

        /// <summary>
        /// A line of an exported list or a tour: MeterId;Devicetype;MeterValue;MeterUnit;ReceptionTime;Description.
        /// </summary>
        public ListViewItemMbus(string[] myFields)
        {
            // A row made from text has no telegram; Telegram stays null until SetData copies one
            // in.
            this.Status = enuStatus.Unread;
            this.MeterId = myFields[0].Trim();
            this.Devicetype = Devicetype.Unknown;
            // A medium the converter rejects leaves the row at Unknown instead of failing the
            // line.
            try
            {
                if (myFields.Length >= 2 && myFields[1].Trim().Length > 0)
                    this.Devicetype = (Devicetype)TypeDescriptor.GetConverter(typeof(Devicetype)).ConvertFromString(myFields[1].Trim());
            }
            catch (Exception)
            {   // Unknown medium
            }
            // Trailing fields may be missing. For example, "12345678;;" splits into three fields
            // and gives an empty value, an empty unit, no time and an empty description. The first
            // field must exist.
            this.MeterValue = myFields.Length >= 3 ? myFields[2] : "";
            this.MeterUnit = myFields.Length >= 4 ? myFields[3] : "";
            // TryParse uses the current culture, and a time it can't read leaves ReceptionTime
            // null.
            if (myFields.Length >= 5 && DateTime.TryParse(myFields[4], out DateTime time))
                this.ReceptionTime = time;
            this.Description = myFields.Length >= 6 ? myFields[5] : "";
        }

        /// <summary>
        /// Every property is copied, including MeterId and Telegram, but only one change is
        /// announced, under the name Status.
        /// </summary>
        public void SetData(ListViewItemMbus myOther)
        {
            this.Status = myOther.Status;
            this.MeterId = myOther.MeterId;
            this.Devicetype = myOther.Devicetype;
            this.MeterValue = myOther.MeterValue;
            this.MeterUnit = myOther.MeterUnit;
            this.ReceptionTime = myOther.ReceptionTime;
            this.Description = myOther.Description;
            this.Telegram = myOther.Telegram;
            OnPropertyChanged(() => this.Status);
        }

        /// <summary>
        /// Device type and the other data are ignored, so two rows of the same meter ID are equal
        /// even if their data differ.
        /// </summary>
        public override bool Equals(object obj)
            => obj is ListViewItemMbus other && other.MeterId == this.MeterId;

        /// <summary>
        /// Null is treated as "" so that the hash agrees with Equals, which treats two null IDs as
        /// equal.
        /// </summary>
        public override int GetHashCode()
            => (this.MeterId ?? "").GetHashCode();
    }
}
