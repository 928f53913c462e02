/*
 * Bundles the settings a parser reads: a log, AES and Prios key tables, a LoRa device table, a
 * format frame table and three switches. The parameterless constructor fills every table with
 * defaults and logs to a DummyLog. The full constructor takes the caller's objects as given and
 * only replaces a null LoRa table with an empty one.
 */
using Dradatia.Logging;

namespace Dradatia.MBusParser.Engine
{
    public class ParserParameters
    {
        public ILog Log { get; private set; }
        public TelegramKeyTable AesKeyTable { get; private set; }
        public TelegramKeyTable PriosKeyTable { get; private set; }
        public LoraDeviceTable LoraDeviceTable { get; }
        internal FormatFrameTable FormatFrameTable { get; private set; }
        public bool PreserveLeadingZeroesForBcdCodedValues { get; set; } //Default should be false

        public bool ForceParsingOfUndecryptedBytes { get; set; } //Default should be false

        public bool ExpectBlockCrc { get; set; }


        /// <summary>
        /// Uses the same default tables as the parameterless constructor, but logs to the caller's
        /// log.
        /// </summary>
        internal ParserParameters(ILog myLog) : this(myLog, TelegramKeyTable.CreateKeyTableWithDefaultAesKeys(),
            TelegramKeyTable.CreateKeyTableWithDefaultPriosKeys(), new FormatFrameTable(), new LoraDeviceTable())
        {
        }


        public ParserParameters()
        {
            Log = new DummyLog();
            AesKeyTable = TelegramKeyTable.CreateKeyTableWithDefaultAesKeys();
            PriosKeyTable = TelegramKeyTable.CreateKeyTableWithDefaultPriosKeys();
            FormatFrameTable = new FormatFrameTable();
            LoraDeviceTable = new LoraDeviceTable();
        }

        public ParserParameters(ILog myLog, TelegramKeyTable myAesKeyTable, TelegramKeyTable myPriosKeyTable,
            FormatFrameTable formatFrameTable, LoraDeviceTable loraDeviceTable = null)
        {
            Log = myLog;
            AesKeyTable = myAesKeyTable;
            PriosKeyTable = myPriosKeyTable;
            FormatFrameTable = formatFrameTable;
            LoraDeviceTable = loraDeviceTable ?? new LoraDeviceTable();
        }
    }
}
