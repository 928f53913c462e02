/*
 * Tests adding an AES key for an encrypted meter through AddKeyModel and AddKeyForm. A received
 * mode-5 telegram first gives an EnterKey row, the entered key must decrypt that row, and the key
 * table must come back unchanged after saving and loading the settings. Each test builds its own
 * AppModel through NewAppModel. WithEncryptedMeter skips the receiver and puts the dissected
 * telegram straight into MbusList, which is enough for the key checks and their result texts.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Dradatia.Applications.AMBILLeasyReader;
using Dradatia.MBusParser.Engine;
using Dradatia.MBusParser.Engine.Extensions.String;
using Dradatia.MBusParser.Engine.Receiver;
using MELVARA.Controls;
using Xunit;

namespace Dradatia.Tests
{
    public class AddKeyTests
    {
        private const string Mode5Els = "2E4493157856341233037A2A0020255923C95AAA26D1B2E7493B013EC4A6F6D3529B520EDFF0EA6DEFC99D6D69EBF3";
        private const string Key = "0102030405060708090A0B0C0D0E0F11";

        /// <summary>The easy reader's model as the program makes it, less the test key (this machine's config.xml may hold it).</summary>
        private static AppModel NewAppModel()
        {
            var model = new AppModel(new EasyReaderForm());
            model.AppSettings.AesKeyTable.RemoveKey(new TelegramKey(Key));
            return model;
        }

        private static AppModel WithEncryptedMeter()
        {
            AppModel model = NewAppModel();
            // The model's own wM-Bus dissector parses the hex, so the row carries parsed MbusData
            // as a receiver would deliver it; with no key in the table the row stays encrypted.
            model.MbusList.Add(new ListViewItemMbus(((NodeTelegram)model.Parser.WmbusDissector.Dissect(Mode5Els.ToByteArray())).MbusData));
            return model;
        }

        [Fact]
        public void KeyEnteredForAReceivedEncryptedMeterDecryptsItsRowAndIsSavedAndLoaded()
        {
            AppModel model = NewAppModel();
            // Manual detect mode with the Amber device type ties the receiver to the Amber type
            // and to the channel set on the next lines.
            model.AppSettings.DetectMode = AppSettingsDetectMode.Manual;
            model.AppSettings.ReceiverDevice = (int)ReceiverType.AmberReceiver;
            using (var standIn = new CommTests.StandIn("amber.py", false, Mode5Els, "--every", "0.5"))
            {
                model.AppSettings.ReceiverPort = standIn.Channel;
                model.EnableReceiver();
                Assert.True(CommTests.WaitFor(() => { Application.DoEvents(); return model.MbusList.OriginalList.Count == 1; }, 10000)); // the receiver posts to the form's thread
                model.DisableReceiver();
            }
            ListViewItemMbus row = model.MbusList.OriginalList.Single();
            // With no key available the row waits for one and has status EnterKey.
            Assert.Equal(ListViewItemMbus.enuStatus.EnterKey, row.Status);

            var addKey = new AddKeyModel(model) { TelegramKeyName = "my gas meter", TelegramKeyValue = Key };
            Assert.True(addKey.Valid);
            // AddKey stores the key and re-reads the row that was already received: the same row
            // object now reads 28504.27 m3, formatted in the current culture as $"{28504.27m}" is.
            addKey.AddKey(addKey.TelegramKeyName, addKey.TelegramKeyValue);
            Assert.Equal((ListViewItemMbus.enuStatus.Read, $"{28504.27m}", "m3"), (row.Status, row.MeterValue, row.MeterUnit));

            // The settings go to a temporary file and are loaded back with the same hardware id;
            // the named key must return with the same 16 bytes.
            string path = Path.GetTempFileName();
            new AppSettings(model.AppSettings).SaveSettings(path, model.Activation.Data.HardwareId); // the settings dialog saves a copy
            AppSettings loaded = AppSettings.LoadSettings(path, model.Log, model.Activation.Data.HardwareId);
            File.Delete(path);
            Assert.Equal(Key.ToByteArray(), loaded.AesKeyTable.Keys.Single(k => k.Name == "my gas meter").Key);
        }

        [Fact]
        public void KeyIncompleteKnownUnnamedOrDecryptingNothingIsReported()
        {
            // Check sets the key text and reads Valid and the trimmed ResultText together, so each
            // assertion sees the model's state for that key alone.
            var addKey = new AddKeyModel(WithEncryptedMeter()) { TelegramKeyName = "my gas meter" };
            (bool, string) Check(string myKey) { addKey.TelegramKeyValue = myKey; return (addKey.Valid, addKey.ResultText.Trim()); }

            // The two trailing non-hex characters are not counted: 30 digits remain, which is
            // neither 32 nor 16, so the key is refused.
            Assert.Equal((false, "The key is incomplete: 30 hex digits entered, 32 (AES-128) or 16 (PRIOS) needed."), Check("0102030405060708090A0B0C0D0E0Fzz"));
            // The all-FF key is reported as existing even though NewAppModel removed only the test
            // key, so it is already in the program's key table.
            Assert.Equal((false, "This key already exists."), Check("FFFF FFFF FFFF FFFF FFFF FFFF FFFF FFFF"));
            // A well-formed key that decrypts nothing is still valid; only the counts show it is
            // the wrong one.
            Assert.Equal((true, "This key decrypts 0 meters. 1 meter remains encrypted."), Check("FF" + Key.Substring(2)));
            Assert.Equal((true, "This key decrypts 1 meter. 0 meters remain encrypted."), Check(Key));
            // An empty name makes even the decrypting key invalid.
            addKey.TelegramKeyName = "";
            Assert.Equal((false, "Please enter a name for the key."), (addKey.Valid, addKey.ResultText.Trim()));
        }

        [Fact]
        public void DialogKeyBoxRefusesNonHexAndAddIsOnlyOnForAValidKey()
        {
            // The controls are looked up by their names, so renaming txtKey, txtName, btnAdd or
            // lblResult breaks this test.
            using (var form = new AddKeyForm { Model = new AddKeyModel(WithEncryptedMeter()) })
            {
                var key = (ValidatingTextbox)form.Controls["txtKey"];
                form.Controls["txtName"].Text = "my gas meter";
                // Pasting drops the spaces and non-hex characters, so '01 02 zz 03' becomes
                // 010203. That text reaches the model, and Add stays disabled because 6 digits are
                // no complete key.
                key.Paste("01 02 zz 03");
                Assert.Equal(("010203", "010203", false), (key.Text, form.Model.TelegramKeyValue, form.Controls["btnAdd"].Enabled));

                // The box is emptied so that the next paste gives the 32 digits on their own.
                key.Text = "";
                key.Paste("01 02 03 04 05 06 07 08 09 0A 0B 0C 0D 0E 0F 11");
                Assert.Equal((Key, true), (key.Text, form.Controls["btnAdd"].Enabled));
                Assert.StartsWith("This key decrypts 1 meter.", form.Controls["lblResult"].Text);
            }
        }
    }
}
