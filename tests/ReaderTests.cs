/*
 * Runs the whole easy reader as AppControl builds it, shown and unlicensed, through start-up,
 * readout, licence limits, encrypted rows, filtering, export and tour import. Each test gets its
 * own instance: the constructor points XDG_DATA_HOME at a fresh temp folder, initializes the
 * control and reads the private View by reflection. Dispose resets the receiver and disposes the
 * form. Receive feeds telegrams straight to the model's collector, while StartAmberOn runs a real
 * Amber receiver against a script with _Context installed, so its posted work waits in a queue
 * until Pump runs it on the test thread. License signs a licence in-process and sets it on the
 * model.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Dradatia.Activation.Base;
using Dradatia.Activation.Client;
using Dradatia.Applications.AMBILLeasyReader;
using Dradatia.Logging;
using Dradatia.MBusParser.Engine;
using Dradatia.MBusParser.Engine.Receiver;
using Xunit;
using Language = Dradatia.Applications.AMBILLeasyReader.Language;
using Model = Dradatia.Activation.Client.ActivationClientModel<Dradatia.Activation.Base.RegistrationDataEasyreader, Dradatia.Activation.Base.LicenseDataEasyreader>;

namespace Dradatia.Tests
{
    /// <summary>
    /// The easy reader as AppControl.InitializeControl joins it (main window, model), shown, unlicensed as shipped.
    /// </summary>
    public class ReaderTests : IDisposable
    {
        private const string PlainEls = "2E4493157856341233037A2A0000002F2F0C1427048502046D32371F1502FD1700002F2F2F2F2F2F2F2F2F2F2F2F2F";
        private const string Mode5Els = "2E4493157856341233037A2A0020255923C95AAA26D1B2E7493B013EC4A6F6D3529B520EDFF0EA6DEFC99D6D69EBF3";
        /// <summary>
        /// Two more ELS telegrams that differ only in the meter id, read by the tests as meters
        /// 87654321 and 11111111.
        /// </summary>
        private static readonly string[] OtherEls = { PlainEls.Replace("78563412", "21436587"), PlainEls.Replace("78563412", "11111111") };

        private readonly string _Dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        private readonly AppControl _Control = new AppControl();
        private readonly EasyReaderForm _View;
        private readonly AppModel _Model;

        public ReaderTests()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", _Dir); // the user's settings folder (config.xml): a fresh one
            _Control.InitializeControl();
            // View is not public, so it is read by reflection; renaming that property breaks every
            // test here.
            _View = (EasyReaderForm)typeof(AppControl).GetProperty("View", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_Control);
            _Model = _View.AppModel;
            _View.Show();
        }

        public void Dispose()
        {
            // The receiver is reset before the view is disposed.
            _Model.ResetReceiver();
            _View.Dispose();
        }

        // what the receiver posts runs on this thread when Pump runs it, as on the UI thread (Mono's WinForms context
        // posts to the thread that first used WinForms in the test run)
        private sealed class PostedContext : SynchronizationContext
        {
            public readonly BlockingCollection<Action> Posted = new BlockingCollection<Action>();
            /// <summary>
            /// Post only queues the callback; nothing runs until Pump takes it from the queue.
            /// </summary>
            public override void Post(SendOrPostCallback myCallback, object myState) => Posted.Add(() => myCallback(myState));
        }

        private readonly PostedContext _Context = new PostedContext();

        private bool Pump(Func<bool> myCondition)
        {
            var watch = Stopwatch.StartNew();
            // Gives up after 10 s. Each pass runs at most one queued callback, waiting up to 10 ms
            // for one, and then pumps WinForms messages.
            while (!myCondition() && watch.ElapsedMilliseconds < 10000)
            {
                if (_Context.Posted.TryTake(out Action posted, 10)) posted();
                Application.DoEvents();
            }
            return myCondition();
        }

        /// <summary>
        /// Searches the whole control tree and takes the first match; an unknown name throws
        /// IndexOutOfRangeException.
        /// </summary>
        private T Find<T>(string myName) where T : Control => (T)_View.Controls.Find(myName, true)[0];

        // telegrams handed to the model's collector as a receiver hands them
        private void Receive(params string[] myTelegrams)
        {
            // Each call adds a new provider to the collector, so these telegrams meet the same
            // meter limit and filter as received ones.
            var handler = new RawDataHandler(_Model.Parser);
            _Model.TelegramCollector.AddProvider(handler);
            foreach (var telegram in myTelegrams) handler.ParseTelegram(telegram);
        }

        // the Amber receiver on myChannel started as the start button starts it
        private void StartAmberOn(string myChannel)
        {
            _Model.AppSettings.DetectMode = AppSettingsDetectMode.Manual;
            _Model.AppSettings.ReceiverDevice = (int)ReceiverType.AmberReceiver;
            _Model.AppSettings.ReceiverPort = myChannel;
            var context = SynchronizationContext.Current;
            // _Context is current only while EnableReceiver runs, so the receiver's posts go to
            // that queue; the previous context is restored right after.
            SynchronizationContext.SetSynchronizationContext(_Context);
            _Model.EnableReceiver();
            SynchronizationContext.SetSynchronizationContext(context);
        }

        private string Tour(params string[] myLines)
        {
            Directory.CreateDirectory(_Dir);
            var path = Path.Combine(_Dir, "tour.csv");
            // Each line describes one meter as 'id;type'; the tests also pass empty lines, which
            // add no meter.
            File.WriteAllLines(path, myLines);
            return path;
        }

        // a licence for myMaxMeters signed in-process, in a licence file of this test
        private void License(int myMaxMeters)
        {
            // The request and licence files live in the test's own folder, so no licence present
            // on the machine is used.
            var m = new Model(Path.Combine(_Dir, "Activation.rq"), Path.Combine(_Dir, "AMBILLeasyreader.lic"), new ActivationClientViewTexts(), null, "2");
            var r = m.Data.RegistrationData;
            (r.CompanyName, r.FirstName, r.LastName, r.Address1, r.PostalCode, r.Location, r.Country, r.TelefonNumber, r.Email) = ("ACME AG", "Anna", "Muster", "Hauptstrasse 1", "8000", "Zuerich", "Schweiz", "+41 44 000 00 00", "anna@example.org");
            // The licence data takes this model's application, hardware and client ids, so the
            // signed licence matches this installation.
            var d = new ActivationData<RegistrationDataEasyreader, LicenseDataEasyreader> { ApplicationId = m.Data.ApplicationId, HardwareId = m.Data.HardwareId, ClientId = m.Data.ClientId };
            d.LicenseData.LicensedMaxMeters = myMaxMeters;
            d.LicenseData.LicensedExpirationDate = DateTime.UtcNow.AddYears(1);
            // The licence is signed with Crypto.Rsa's private key, which LicenseValid then
            // accepts.
            new LicenseControl<RegistrationDataEasyreader, LicenseDataEasyreader>(d).Sign(Crypto.Rsa.ToXmlString(true));
            m.License.StringRepresentation = new License<RegistrationDataEasyreader, LicenseDataEasyreader>(d).ToString();
            Assert.True(m.LicenseValid);
            _Model.Activation = m;
        }

        [Fact]
        public void FirstStartHasNoSettingsAndNoLicenceTheNextStartHasTheSavedSettings()
        {
            // The window title is the application name followed by the version.
            Assert.Equal(Language.ApplicationName + " " + _Model.AppVersion, _View.Text);
            Assert.False(AppSettings.HasSettingsSaved(_Model.AppPaths.Configuration, _Model.Log, _Model.Activation.Data.HardwareId, out _));
            Assert.False(_Model.Activation.LicenseValid);

            _Control.SaveSettings(new AppSettings(_Model.AppSettings)); // as the settings dialog saves its copy

            Assert.True(AppSettings.HasSettingsSaved(_Model.AppPaths.Configuration, _Model.Log, _Model.Activation.Data.HardwareId, out _));
        }

        [Fact]
        public void ReadoutShowsTheStandInsMeterAndStopReenablesSettingsLoadAndExport()
        {
            using (var standIn = new CommTests.StandIn("amber.py", false, PlainEls, "--every", "0.3"))
            {
                StartAmberOn(standIn.Channel);
                // While the receiver is running, the settings button is disabled.
                Assert.False(Find<Button>("btnSettings").Enabled);
                // CountOfMetersRead reaches 1 only after Pump has run the receiver's posted work.
                Assert.True(Pump(() => _Model.CountOfMetersRead == 1));

                var row = _Model.MbusList[0];
                Assert.Equal((ListViewItemMbus.enuStatus.Read, "12345678", Devicetype.Gas, "28504.27", "m3"), (row.Status, row.MeterId, row.Devicetype, row.MeterValue, row.MeterUnit));
                var id = Find<DataGridView>("dgvMeters").Rows[0].Cells["MeterId"];
                Assert.Equal(("12345678", Language.MeterId), (id.Value, id.OwningColumn.HeaderText));
                // The id column is at least as wide as the id needs, so the id shows in full.
                Assert.True(id.OwningColumn.Width >= id.PreferredSize.Width);
                // MetersOverview reads 'read/total', here 1/1.
                Assert.Equal(("1/1", 1d), (_Model.MetersOverview, _Model.CountsArray[5].Value));

                _Model.DisableReceiver();
                Assert.True(Pump(() => _Model.ReceiverState == ReceiverState.Disconnected));
                Assert.True(new[] { "btnSettings", "btnImport", "btnExport" }.All(b => Find<Button>(b).Enabled));
            }
        }

        [Fact]
        public void UnlicensedKeepsOneMeterLicensedUpToTheLicensedCount()
        {
            var received = new System.Collections.Generic.List<MeterDataEventArgs.enuMeterDataType>();
            _Model.MeterDataReceived += (s, e) => received.Add(e.MeterDataType);

            // Unlicensed, the first meter is kept, the second meter is filtered out, and the
            // repeat of the first counts as existing data.
            Receive(PlainEls, OtherEls[0], PlainEls);
            Assert.Equal(1, _Model.CountOfMeters);
            Assert.Equal(new[] { MeterDataEventArgs.enuMeterDataType.NewData, MeterDataEventArgs.enuMeterDataType.FilteredData, MeterDataEventArgs.enuMeterDataType.ExistingData }, received.ToArray());

            // With a licence for 2 meters the 87654321 meter is added, but the third meter,
            // 11111111, is not.
            License(2);
            Receive(OtherEls);
            Assert.Equal(new[] { "12345678", "87654321" }, _Model.MbusList.Select(i => i.MeterId));
        }

        [Fact]
        public void AnEncryptedMeterWithoutItsKeyIsAnEnterKeyRowWithAButton()
        {
            Receive(Mode5Els);

            Assert.Equal(ListViewItemMbus.enuStatus.EnterKey, _Model.MbusList[0].Status);
            // The status cell of an EnterKey row is a button cell.
            Assert.IsType<DataGridViewButtonCell>(Find<DataGridView>("dgvMeters").Rows[0].Cells["Status"]);
            Assert.Equal(1d, _Model.CountsArray[2].Value);
            Assert.EndsWith("welche dem Filterkriterium entsprechen", _Model.CountsArray[2].Tooltip);
        }

        [Fact]
        public void FilterByMeterIdShowsTheMatchingRowsAndTheCountsFollow()
        {
            // 'Foo' is no device type and maps to Unknown; the empty line adds no meter.
            _Model.ImportData(Tour("12345678;Gas", "", "87654321;Water", "11111111;Foo"));
            Assert.Equal(new[] { Devicetype.Gas, Devicetype.Water, Devicetype.Unknown }, _Model.MbusList.Select(i => i.Devicetype).ToArray());

            Find<TextBox>("txtFilter").Text = "8765";
            Assert.Equal(new[] { "87654321" }, _Model.MbusList.Select(i => i.MeterId));
            Assert.Equal(1, Find<DataGridView>("dgvMeters").Rows.Count);
            // While a filter hides rows, the unfiltered counts follow in brackets: 0/1 among the
            // rows shown, 0/3 in all.
            Assert.Equal("0/1 (0/3)", _Model.MetersOverview);

            Find<TextBox>("txtFilter").Text = "";
            Assert.Equal(3, _Model.MbusList.Count);
            Assert.Equal("0/3", _Model.MetersOverview);
        }

        [Fact]
        public void ExportWritesTheListAsLinesAndAfterItClosingAsksNothing()
        {
            Receive(PlainEls);
            Assert.True(_Model.HasNewData);
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".csv");

            Assert.Equal(1, _Model.ExportData(path));
            // The export writes one line per meter with ';' between the fields, and the file may
            // start with a byte-order mark.
            Assert.Matches("^\uFEFF?12345678;Gas;28504.27;m3;.+;Gas\r?\n$", File.ReadAllText(path));
            // Exporting clears HasNewData, so closing asks nothing and the form ends up disposed.
            Assert.False(_Model.HasNewData);

            _View.Close();
            Assert.True(_View.IsDisposed);
        }

        [Fact]
        public void ATourIsReadInTourModeAndReadingItsMeterSwitchesTheReceiverOff()
        {
            // Importing a tour switches the model to tour mode, with its meter Unread.
            Assert.Equal(1, _Model.ImportData(Tour("12345678;Gas", "")));
            Assert.Equal((AppModel.enuReceiveMode.Tour, true, ListViewItemMbus.enuStatus.Unread), (_Model.ReceiveMode, _Model.PercentageTourCompletedValid, _Model.MbusList[0].Status));

            // The script sends a meter that is not in the tour first, then the tour's meter.
            using (var standIn = new CommTests.StandIn("amber.py", false, OtherEls[0], PlainEls, "--every", "0.3"))
            {
                StartAmberOn(standIn.Channel);
                // Reading the last tour meter switches the receiver off without a call from the
                // test.
                Assert.True(Pump(() => !_Model.ReceiverEnabled));
            }
            // The meter outside the tour was not added: one meter, and the tour is 100% complete.
            Assert.Equal((1, 100, "28504.27"), (_Model.CountOfMeters, _Model.PercentageTourCompleted, _Model.MbusList[0].MeterValue));
        }
    }
}
