/*
 * Drives the M-Bus parser engine with fixed wired and wireless telegrams, checking decoded
 * records, decryption in modes 5 and 7, compact frames, filtering, key tables and lookup texts.
 * Handler builds a RawDataHandler with its own AES key table, an empty second key table and a
 * format table, and adds each DataParsed telegram to the caller's list. Parse runs one telegram
 * through it and requires exactly one result. Records flattens a telegram's records to 'function
 * value unit' strings so whole telegrams can be compared, and Mode5 builds encrypted telegrams
 * from a plain body and the test key.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using Dradatia.Logging;
using Dradatia.MBusParser.Engine;
using Dradatia.MBusParser.Engine.Encryption;
using Dradatia.MBusParser.Engine.Extensions.Array;
using Dradatia.MBusParser.Engine.Extensions.Enum;
using Dradatia.MBusParser.Engine.Extensions.String;
using Xunit;

namespace Dradatia.Tests
{
    public class EngineTests
    {
        private const string PlainEls = "2E4493157856341233037A2A0000002F2F0C1427048502046D32371F1502FD1700002F2F2F2F2F2F2F2F2F2F2F2F2F";
        private const string Mode5Els = "2E4493157856341233037A2A0020255923C95AAA26D1B2E7493B013EC4A6F6D3529B520EDFF0EA6DEFC99D6D69EBF3";
        private const string WiredPad = "681F1F680802727856341224400107550000000313153100DA023B13018B60043718021816";
        private const string NoHeader = "10449315785634123303780C1427048502";
        private const string Key = "0102030405060708090A0B0C0D0E0F11";

        private static RawDataHandler Handler(List<NodeTelegram> parsed, params string[] aesKeys)
        {
            var handler = new RawDataHandler(new DummyLog(), new TelegramKeyTable(aesKeys.Select(k => new TelegramKey("key " + k, k))), new TelegramKeyTable(), new FormatFrameTable());
            handler.DataParsed += (s, e) => parsed.Add((NodeTelegram)e.ParsedData);
            return handler;
        }

        private static NodeTelegram Parse(string hex, params string[] aesKeys)
        {
            var parsed = new List<NodeTelegram>();
            Handler(parsed, aesKeys).ParseTelegram(hex);
            // Single throws when the telegram raised nothing or more than one result, so a dropped
            // telegram fails the calling test here.
            return parsed.Single();
        }

        private static string[] Records(MbusTelegram telegram) =>
            telegram.DataRecords.Select(r => $"{r.FunctionField} {r.Data.ValueAsString} {r.Data.Unit}".TrimEnd()).ToArray();

        private static void AssertElsMeter(MbusTelegram m, bool encrypted)
        {
            Assert.Equal(("ELS", "12345678", 0x33, Devicetype.Gas, encrypted), (m.Manufacturer, m.MeterAddress, m.Version, m.Devicetype, m.Encrypted));
        }

        /// <summary>A wM-Bus telegram with short header, the body encrypted in mode 5 (AES-CBC, IV from M-, A-field and access number) and an unencrypted tail.</summary>
        private static string Mode5(string plainBody, string plainTail)
        {
            // The IV must match the header written below; changing one without the other makes
            // decryption fail.
            byte[] iv = "93157856341233032A2A2A2A2A2A2A2A".ToByteArray();
            // PaddingMode.None needs a body whose length is a multiple of 16 bytes; the callers
            // pass exactly 16.
            byte[] cipher = AesCbc.encryptBytesToBytes_AES(plainBody.ToByteArray(), Key.ToByteArray(), iv, PaddingMode.None);
            // After the header come the body's byte count as two hex digits (32 hex digits give
            // 10), then 05, the cipher and the plain tail.
            string body = $"4493157856341233037A2A00{plainBody.Length / 2:X2}05{cipher.ToStringHex("")}{plainTail}";
            // The leading byte counts every byte after itself: a body of 70 hex digits gives 23.
            return $"{body.Length / 2:X2}{body}";
        }

        [Fact]
        public void WirelessTelegramParsesToMeterValueAndDate()
        {
            MbusTelegram m = Parse(PlainEls).MbusData;

            AssertElsMeter(m, false);
            Assert.Equal(new[] { $"InstantaneousValue {28504.27m} m3", "InstantaneousValue 31.05.2008 23:50", "InstantaneousValue 0000000000000000" }, Records(m));
            // The second record's value is an MbusTypeF_DateTime, so the date is checked as a
            // DateTime and not only as text.
            Assert.Equal(new DateTime(2008, 5, 31, 23, 50, 0), ((MbusTypeF_DateTime)m.DataRecords[1].Data.Value).Value);
            Assert.Same(m.DataRecords[0], m.GetPrimaryRecord());

            // a day the month lacks (31 April) is a decode error of that record, the records after it stay
            Assert.Equal(3, Parse(PlainEls.Replace("1F15", "1F14")).MbusData.DataRecords.Count);
            // a plain-text VIF ("ABC") is passed whole: the record after it is read from its own start
            Assert.Equal($"InstantaneousValue {28504.27m} m3", Records(Parse("20449315785634123303780C1427048502047C034142430A0000000C1427048502").MbusData)[2]);
        }

        [Fact]
        public void WiredLongFrameParsesWithChecksumAndAllRecords()
        {
            NodeTelegram t = Parse(WiredPad);

            // The link layer's checksum node is found by its dotted path.
            Assert.Equal("OK", t["DLL.Checksum"].Interpreted);
            Assert.Equal(("PAD", "12345678", Devicetype.Water), (t.MbusData.Manufacturer, t.MbusData.MeterAddress, t.MbusData.Devicetype));
            Assert.Equal(new[] { $"InstantaneousValue {12.565m} m3", $"MaximumValue {0.113m} m3/h", "InstantaneousValue 218370 Wh" }, Records(t.MbusData));
        }

        [Fact]
        public void CollectorKeepsTheLastTelegramPerMeterThatPassesTheMeterIdFilter()
        {
            var raised = new List<NodeTelegram>();
            var handler = Handler(raised);
            // With MaxTelegramsPerMeter = 1 only the latest telegram of each meter is stored.
            var collector = new TelegramCollector(new DummyLog()) { MaxTelegramsPerMeter = 1 };
            var filter = new TelegramFilter();
            int passed = 0;
            collector.AddProvider(handler);
            collector.SetFilter(filter);
            collector.DataParsed += (s, e) => passed++;

            filter.setFilter("1234", true);
            handler.ParseTelegram(PlainEls);
            handler.ParseTelegram(PlainEls);
            handler.ParseTelegram(WiredPad); // no link-layer id: not kept
            filter.setFilter("9999", true);
            handler.ParseTelegram(PlainEls);

            // Four telegrams are raised and three pass: the two ELS ones and the wired one, which
            // passes but is not stored. The last ELS telegram fails the 9999 filter.
            Assert.Equal((3, 4), (passed, raised.Count));
            // Both ELS telegrams belong to one meter and the limit is 1, so a single telegram is
            // stored.
            Assert.Equal(1, collector.Telegrams.Count());

            handler.SetFilter(filter); // a provider given the filter drops the telegram itself
            handler.ParseTelegram(PlainEls);
            // The raised count stays at 4 because the handler now drops the filtered telegram
            // before raising it.
            Assert.Equal(4, raised.Count);
        }

        [Fact]
        public void HydroXmlFileRaisesEachTelegramDissected()
        {
            List<NodeTelegram> ParseXml(string xml)
            {
                string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
                File.WriteAllText(path, xml);
                var parsed = new List<NodeTelegram>();
                SynchronizationContext context = SynchronizationContext.Current;
                // A plain context is installed while the handler runs, and the previous one is put
                // back in finally so it does not leak into other tests.
                SynchronizationContext.SetSynchronizationContext(new SynchronizationContext());
                try
                {
                    var handler = new HydroXmlFileHandler(new Parser());
                    handler.DataParsed += (s, e) => parsed.Add((NodeTelegram)e.ParsedData);
                    handler.parseXml(path);
                }
                finally
                {
                    SynchronizationContext.SetSynchronizationContext(context);
                    File.Delete(path);
                }
                return parsed;
            }

            // Each TEL text starts with 8 digits before the telegram; the test expects them to
            // give RSSI 80 and 96, which are 0x50 and 0x60.
            var parsed = ParseXml($"<GPRS>\n <TIME>0400</TIME>\n <RTEL>\n  <TEL>00020050{PlainEls}</TEL>\n  <TEL>00040060{NoHeader}</TEL>\n </RTEL>\n</GPRS>");
            Assert.Equal(2, parsed.Count);
            Assert.Equal((80, 96), (parsed[0].MbusData.RssiRelative, parsed[1].MbusData.RssiRelative));
            Assert.Equal(Records(Parse(PlainEls).MbusData), Records(parsed[0].MbusData));
            Assert.Equal(Records(Parse(NoHeader).MbusData), Records(parsed[1].MbusData));
            // Three bytes are too few for a telegram: the dissector gives a 'No Valid Telegram'
            // node instead of throwing.
            Assert.Equal("No Valid Telegram", new Parser().HydrometerXmlDissector.Dissect(new byte[] { 0, 2, 0 }).Interpreted);

            // elements written without whitespace between them: none is skipped
            parsed = ParseXml($"<GPRS><TIME>0400</TIME><RTEL><TEL>00020050{PlainEls}</TEL><TEL>00040060{NoHeader}</TEL><TEL>00020050{PlainEls}</TEL></RTEL></GPRS>");
            Assert.Equal(new[] { 80, 96, 80 }, parsed.Select(t => t.MbusData.RssiRelative));
        }

        [Fact]
        public void Mode5TelegramDecryptsWithTheStoredKeyAndStaysEncryptedWithout()
        {
            // With its key in the table the telegram comes out unencrypted, and the key used is
            // attached to the meter.
            MbusTelegram m = Parse(Mode5Els, Key).MbusData;
            AssertElsMeter(m, false);
            Assert.Equal($"InstantaneousValue {28504.27m} m3", Records(m)[0]);
            Assert.Equal(Key.ToByteArray(), m.Key.Key);

            // A wrong key leaves the meter encrypted with no records, and the encrypted-part
            // node's remark says that decryption failed.
            NodeTelegram t = Parse(Mode5Els, "FFFF FFFF FFFF FFFF FFFF FFFF FFFF FFFF");
            AssertElsMeter(t.MbusData, true);
            Assert.Empty(t.MbusData.DataRecords);
            Assert.Contains("failed", t["TPL.EncryptedPart"].Remark.Text);
        }

        [Fact]
        public void KeyTableSavedWithAPasswordLoadsOnlyWithIt()
        {
            // The table is serialized with a password; the same password restores the name and key
            // bytes, and any other makes Deserialize return false.
            byte[] saved = new TelegramKeyTable(new[] { new TelegramKey("my meters", Key) }).Serialize("secret").ToArray();

            Assert.True(TelegramKeyTable.Deserialize(saved, out TelegramKeyTable loaded, "secret"));
            Assert.Equal("my meters", loaded.Keys.Single().Name);
            Assert.Equal(Key.ToByteArray(), loaded.Keys.Single().Key);
            Assert.False(TelegramKeyTable.Deserialize(saved, out _, "wrong"));
        }

        [Fact]
        public void EnumsShowTheEngineTexts()
        {
            Assert.Equal("Warm Water", Devicetype.WarmWater.ToStringTranslated());
            Assert.Equal("volume", VifDescription.Volume.ToStringTranslated());
            // The converter maps the translated text back to the enum value.
            Assert.Equal(Devicetype.WarmWater, new DescriptionEnumConverter(typeof(Devicetype)).ConvertFrom("Warm Water"));
        }

        [Fact]
        public void LookupsGiveManufacturerDeviceModelAndEngineTexts()
        {
            Assert.Equal("Elster GmbH", Manufacturers.lookup("ELS").Name);
            // An unknown manufacturer code gives the code itself as the name.
            Assert.Equal("QQQ", Manufacturers.lookup("QQQ").Name);

            MbusDeviceName model = MbusDeviceNames.Lookup(new MeterId(Devicetype.Water, "AMT", 0x10, "1"));
            Assert.Equal(("AMTRON-N", "DN 15 mm"), (model.Name, model.Variant));
            // For a model not found in the table, Lookup falls back to the manufacturer code plus
            // the version in hex as name and the device type as variant: ABB with 0x29 gives
            // ABB29, Water.
            MbusDeviceName excluded = MbusDeviceNames.Lookup(new MeterId(Devicetype.Water, "ABB", 0x29, "1"));
            Assert.Equal(("ABB29", "Water"), (excluded.Name, excluded.Variant));

            ResourceFormatter texts = ResourceFormatter.CreateInstance();
            // A missing resource key comes back as the key itself.
            Assert.Equal(("Warm Water", "NoSuchText"), (texts.getString("DevicetypeWarmWater"), texts.getString("NoSuchText")));
            Assert.Equal(new[] { "en" }, texts.getSupportedLanguages().Select(c => c.Name));
        }

        // Rules and error paths the jobs rest on

        [Fact]
        public void DecryptedRecordsAreJoinedWithTheUnencryptedTail()
        {
            // A 16-byte encrypted body is followed by an unencrypted 5-byte tail; the records come
            // from both parts, in order.
            MbusTelegram m = Parse(Mode5("2F2F0C14270485022F2F2F2F2F2F2F2F", "02FD170000"), Key).MbusData;

            Assert.Equal(new[] { $"InstantaneousValue {28504.27m} m3", "InstantaneousValue 0000000000000000" }, Records(m));
        }

        [Fact]
        public void Mode7KeyIsDerivedWithCmacFromMessageCounterAndMeterId()
        {
            // The second argument is the derivation input built from message counter 1 and the
            // meter id, the same values the telegram below carries.
            byte[] kenc = AesCbc.AesCmac(Key.ToByteArray(), "00010000007856341207070707070707".ToByteArray());
            // The body is encrypted with the derived key and a zero IV.
            byte[] cipher = AesCbc.encryptBytesToBytes_AES("2F2F0C14270485022F2F2F2F2F2F2F2F".ToByteArray(), kenc, new byte[16], PaddingMode.None);
            string afl = "9006000801000000"; // AFL: CI, length, fragment control with message counter present, counter 1
            // The parser has to read counter 1 from the AFL to derive the same key; the stored key
            // alone would not decrypt this body.
            string telegram = "274493157856341233" + "03" + afl + "7A2A00100710" + cipher.ToStringHex("");

            MbusTelegram m = Parse(telegram, Key).MbusData;

            AssertElsMeter(m, false);
            Assert.Equal($"InstantaneousValue {28504.27m} m3", Records(m).Single());
        }

        [Fact]
        public void CompactFrameIsReadWithTheFormatOfAnEarlierFullFrame()
        {
            // The format signature is the inverted CRC16 of the record headers, and the second
            // value is the inverted CRC16 of the full data; BitConverter writes both in host byte
            // order.
            byte[] headers = "0C14046D02FD17".ToByteArray(), full = "0C1427048502046D32371F1502FD170000".ToByteArray();
            string signatureAndCrc = BitConverter.GetBytes((ushort)~Crc16.Compute(0x3D65, 0, headers)).Concat(BitConverter.GetBytes((ushort)~Crc16.Compute(0x3D65, 0, full))).ToStringHex("");
            string compact = $"1C4493157856341233037B2A000000{signatureAndCrc}2704850232371F150000";
            var parsed = new List<NodeTelegram>();
            RawDataHandler handler = Handler(parsed);

            // The first compact frame arrives before any full frame with its format, so it has no
            // records; after PlainEls the same compact frame decodes like the full one.
            handler.ParseTelegram(compact);
            handler.ParseTelegram(PlainEls);
            handler.ParseTelegram(compact);

            Assert.Empty(parsed[0].MbusData.DataRecords);
            Assert.Equal(Records(parsed[1].MbusData), Records(parsed[2].MbusData));
        }

        [Fact]
        public void TelegramWithoutTransportHeaderIsReadToo()
        {
            Assert.Equal($"InstantaneousValue {28504.27m} m3", Records(Parse(NoHeader).MbusData).Single());
        }

        [Fact]
        public void ShortOrDamagedFramesGiveATreeWithoutValues()
        {
            var parser = new Parser();
            Assert.Equal("No Valid Telegram", parser.MbusDissector.Dissect(new byte[] { 0x68, 0x03, 0x03 }).Interpreted);

            // Only 20 bytes of a 46-byte frame are given: the L-field is still read, but no
            // transport layer node is made.
            Node cut = parser.WmbusDissector.Dissect(PlainEls.ToByteArray().Take(20));
            Assert.Equal("Length = 46 bytes", cut["DLL.L-Field"].Interpreted);
            Assert.Null(cut["TPL"]);

            var parsed = new List<NodeTelegram>();
            // Through the handler a cut frame raises nothing at all.
            Handler(parsed).ParseTelegram(PlainEls.Substring(0, 40));
            Assert.Empty(parsed);

            // The checksum byte before the stop byte is changed, so the checksum node carries an
            // Error remark.
            NodeTelegram wrongSum = Parse(WiredPad.Substring(0, 70) + "1916");
            Assert.Equal(NodeRemark.NodeRemarkLevel.Error, wrongSum["DLL.Checksum"].Remark.Level);
        }

        [Fact]
        public void KeyTableMergesMissingKeysAndTellsOfEachAddedKey()
        {
            var aes = new TelegramKey("a", Key);
            var prios = new TelegramKey("p", "0102030405060708");
            var table = new TelegramKeyTable(new[] { aes });
            var added = new List<TelegramKey>();
            table.KeyAdded += (s, e) => added.Add(e.Key);

            // The copy of Key under another name counts as already present, so only the PRIOS key
            // is added and only it raises KeyAdded.
            table.MergeFrom(new TelegramKeyTable(new[] { new TelegramKey("copy", Key), prios }));

            Assert.Equal(new[] { prios }, added);
            // The type follows the key length: 16 bytes give Aes128, 8 bytes give Prios.
            Assert.Equal((TelegramKeyType.Aes128, TelegramKeyType.Prios), (aes.Type, prios.Type));
        }
    }
}
