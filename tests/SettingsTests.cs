/*
 * Tests the settings dialog, receiver detection and proposal, enabling a receiver, and encryption
 * of the saved key table, all against a temporary registry and user data folder that the module
 * initializer sets before anything reads them. Attached fakes registered serial ports and a device
 * list for one using block. Start builds the application with no configuration file and waits out
 * its scan. OpenSettings then builds the dialog from the same model. Tests drive the dialog's
 * controls by name and check the main window's configuration label or the settings that a new
 * AppModel reads back.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Dradatia.Applications.AMBILLeasyReader;
using Dradatia.Logging;
using Dradatia.MBusParser.Engine;
using Dradatia.MBusParser.Engine.Receiver;
using Microsoft.Win32;
using Xunit;

namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// The compiler recognises this attribute by its full name, so declaring it here makes
    /// OwnRegistryAndSettingsFolder run once when the test assembly loads, before any test.
    /// </summary>
    internal sealed class ModuleInitializerAttribute : Attribute { }
}

namespace Dradatia.Tests
{
    /// <summary>
    /// The settings dialog and the receiver detection.
    /// </summary>
    public class SettingsTests
    {
        private const string PlainEls = "2E4493157856341233037A2A0000002F2F0C1427048502046D32371F1502FD1700002F2F2F2F2F2F2F2F2F2F2F2F2F";

        // before anything reads them (Mono reads the registry's folder once): a registry and user settings folder of the tests' own
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void OwnRegistryAndSettingsFolder()
        {
            // Each run gets its own GUID-named path under the temp folder, so tests never share
            // registry data with other runs; the folders are not created here.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")));
        }

        /// <summary>
        /// Serial ports in the registry (as virtual COM ports) and FTDI devices ("port,description,type;...") until disposed.
        /// </summary>
        private sealed class Attached : IDisposable
        {
            private const string SerialComm = @"HARDWARE\DEVICEMAP\SERIALCOMM";

            /// <summary>
            /// Ports become values \Device\VCP0, \Device\VCP1 and so on in argument order, e.g.
            /// ("COM2", "COM3") gives VCP0=COM2 and VCP1=COM3; the device string replaces any
            /// earlier one.
            /// </summary>
            public Attached(string myFtdiDevices, params string[] myPorts)
            {
                using (var key = Registry.LocalMachine.CreateSubKey(SerialComm))
                    for (int i = 0; i < myPorts.Length; i++) key.SetValue(@"\Device\VCP" + i, myPorts[i]);
                Environment.SetEnvironmentVariable("FTD2XX_DEVICES", myFtdiDevices);
            }

            public void Dispose()
            {
                // With false, a missing key raises no error; clearing the variable leaves the next
                // test with no devices.
                Registry.LocalMachine.DeleteSubKeyTree(SerialComm, false);
                Environment.SetEnvironmentVariable("FTD2XX_DEVICES", null);
            }
        }

        private static T Member<T>(object myObject, string myName)
        {
            const BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
            // Fields are tried first; the property lookup is reached only when no field of that
            // name exists.
            return (T)(myObject.GetType().GetField(myName, flags)?.GetValue(myObject) ?? myObject.GetType().GetProperty(myName, flags).GetValue(myObject));
        }

        /// <summary>
        /// Searches all descendants; Single throws unless exactly one control has the name.
        /// </summary>
        private static T Find<T>(Control myParent, string myName) where T : Control => (T)myParent.Controls.Find(myName, true).Single();

        /// <summary>
        /// Pumping messages before each check lets work posted to this thread, such as dialog
        /// updates after a scan, run while the test polls; the default limit is 5000 milliseconds.
        /// </summary>
        private static bool WaitFor(Func<bool> myCondition, int myMilliseconds = 5000)
            => CommTests.WaitFor(() => { Application.DoEvents(); return myCondition(); }, myMilliseconds);

        /// <summary>
        /// The easy reader as a first start builds it, its main window shown once the start's scan is done.
        /// </summary>
        private static (AppControl, AppModel, EasyReaderForm) Start()
        {
            // Removing the configuration file makes the start behave as a first start, with
            // default settings and an automatic scan.
            var configuration = new AppPaths().Configuration;
            if (File.Exists(configuration)) File.Delete(configuration);
            // Mono's WinForms context posts to the thread of the process's first control: let it be this test's thread
            var marshal = new Control();
            marshal.CreateControl();
            // Where the runtime has no such field, the lookup yields null and nothing is set.
            typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.NonPublic | BindingFlags.Static)?.SetValue(null, marshal);
            var control = new AppControl();
            control.InitializeControl();
            var appModel = Member<AppModel>(control, "AppModel");
            var view = Member<EasyReaderForm>(control, "View");
            view.Show();
            // Tests assume the start's scan has finished before they change settings or open the
            // dialog.
            Assert.True(WaitFor(() => !appModel.ReceiverDetector.Scanning));
            return (control, appModel, view);
        }

        /// <summary>
        /// The settings dialog as the Settings button opens it.
        /// </summary>
        private static SettingsForm OpenSettings(AppControl myControl, AppModel myAppModel)
        {
            // The dialog edits a new AppSettings built from the model's settings, not the model's
            // own object.
            var form = new SettingsForm(new AppSettingsModel(myAppModel.ReceiverDetector, new AppSettings(myAppModel.AppSettings), myAppModel.Log)) { AppControl = myControl };
            form.Show();
            return form;
        }

        [Fact]
        public void ManualAmberOnCom3SavedInTheDialogShowsInTheMainWindowAndIsReadAtTheNextStart()
        {
            var (control, appModel, view) = Start();
            // No ports are attached here, so the scan leaves the port empty.
            Assert.Equal("", appModel.AppSettings.ReceiverPort); // the start's automatic scan found nothing
            var form = OpenSettings(control, appModel);
            Assert.False(view.IsDisposed); // Mono ends all windows on an exception as the dialog's port list is made
            // With no saved port, nothing is preselected.
            Assert.Equal(-1, Find<ComboBox>(form, "cboPort").SelectedIndex);
            Find<RadioButton>(form, "rdbManual").Checked = true;
            Find<ComboBox>(form, "cboPort").SelectedValue = "COM3";
            Find<ComboBox>(form, "cboDevice").SelectedValue = (int)ReceiverType.AmberReceiver;
            Find<Button>(form, "btnSaveSettings").PerformClick();

            // Saving closes the dialog and updates the main window directly.
            Assert.True(form.IsDisposed);
            Assert.Equal("Amber - COM3", Member<ToolStripItem>(view, "lblConfiguration").Text);
            // A new AppModel reads the saved configuration file as the next start would.
            var next = new AppModel(null).AppSettings;
            Assert.Equal((AppSettingsDetectMode.Manual, "COM3", ReceiverType.AmberReceiver), (next.DetectMode, next.ReceiverPort, (ReceiverType)next.ReceiverDevice));
            view.Dispose();
        }

        [Fact]
        public void AnAmberOnARegisteredFtdiPortIsProposedListedForSelectionAndReadInAutomaticMode()
        {
            using (var standIn = new CommTests.StandIn("amber.py", false, PlainEls, "--every", "0.5"))
            using (new Attached(standIn.Channel + ",AMB8465-M WE USB Plug,232R", standIn.Channel))
            {
                var amber = new ReceiverInformation(standIn.Channel, ReceiverType.AmberReceiver);
                // Checked before the app starts, so the proposal depends only on what is attached.
                Assert.Equal(amber, ReceiverDetector.ScanAndProposeReceiver(new DummyLog()));

                var (control, appModel, view) = Start();
                // A different earlier choice, so the test shows that device selection replaces it.
                appModel.AppSettings.DetectMode = AppSettingsDetectMode.Manual; // a Rac on COM7 chosen before
                appModel.AppSettings.ReceiverPort = "COM7";
                appModel.AppSettings.ReceiverDevice = (int)ReceiverType.RacReceiver;
                var form = OpenSettings(control, appModel);
                Find<RadioButton>(form, "rdbDeviceSelect").Checked = true;
                var receivers = Find<ComboBox>(form, "cboReceivers");
                // The dialog fills the receiver list asynchronously, so the test waits for the
                // entry.
                Assert.True(WaitFor(() => receivers.Items.Contains(amber)));
                receivers.SelectedValue = amber;
                Assert.Equal((int)ReceiverType.AmberReceiver, Find<ComboBox>(form, "cboDevice").SelectedValue); // the manual lists follow
                Find<Button>(form, "btnSaveSettings").PerformClick();
                Assert.Equal("Amber - " + standIn.Channel, Member<ToolStripItem>(view, "lblConfiguration").Text);

                appModel.AppSettings.DetectMode = AppSettingsDetectMode.Automatic;
                appModel.AppSettings.ReceiverPort = "COM1";
                appModel.EnableReceiver();
                // Up to 10 seconds for one telegram to be read and listed.
                Assert.True(WaitFor(() => appModel.MbusList.OriginalList.Count == 1, 10000));
                Assert.Equal("Autodetect receiver (Amber - " + standIn.Channel + ")", Member<ToolStripItem>(view, "lblConfiguration").Text);
                // The receiver is stopped before the window goes, so no reading outlives the test.
                appModel.DisableReceiver();
                view.Dispose();
            }
        }

        [Fact]
        public void AReceiverFoundBeforeTheChosenOneInTheListLeavesTheChoice()
        {
            // COM2 is found before COM3, so the scan lists an Amber ahead of the saved choice.
            using (new Attached("COM2,AMB8465-M WE USB Plug,232R;COM3,AMB8465-M WE USB Plug,232R", "COM2", "COM3"))
            {
                var (control, appModel, view) = Start();
                appModel.AppSettings.DetectMode = AppSettingsDetectMode.DeviceSelect;
                appModel.AppSettings.ReceiverInformation = new ReceiverInformation("COM3", ReceiverType.AmberReceiver);
                var form = OpenSettings(control, appModel);
                var receivers = Find<ComboBox>(form, "cboReceivers");
                Assert.True(WaitFor(() => receivers.Items.Count == 2));

                // The saved COM3 choice stays selected even though COM2 comes first.
                Assert.Equal(new ReceiverInformation("COM3", ReceiverType.AmberReceiver), receivers.SelectedValue);
                Find<Button>(form, "btnSaveSettings").PerformClick();
                Assert.Equal("Amber - COM3", Member<ToolStripItem>(view, "lblConfiguration").Text);
                view.Dispose();
            }
        }

        [Fact]
        public void WithNothingAttachedTheAutomaticReadoutAsksToRetryUntilCancelled()
        {
            var appModel = new AppModel(null);
            appModel.AppSettings.DetectMode = AppSettingsDetectMode.Automatic;
            var asked = 0;
            // The first ask sets asked to 1 and Cancel to false, so a retry follows; the second
            // sets asked to 2 and Cancel to true, ending the attempts.
            appModel.ReceiverNotFound += (s, e) => e.Cancel = ++asked == 2;

            appModel.EnableReceiver();

            // Checked right after EnableReceiver returns, with no waiting, so both asks happen
            // within that call.
            Assert.Equal(2, asked);
            Assert.False(appModel.ReceiverEnabled);
        }

        [Fact]
        public void AManualReceiverWhereNothingAnswersKeepsConnectingUntilStopped()
        {
            var appModel = new AppModel(null);
            appModel.AppSettings.DetectMode = AppSettingsDetectMode.Manual;
            appModel.AppSettings.ReceiverDevice = (int)ReceiverType.AmberReceiver;
            // A path under the temp folder stands for a port that nothing answers on.
            appModel.AppSettings.ReceiverPort = Path.Combine(Path.GetTempPath(), "COM99");

            appModel.EnableReceiver();
            Thread.Sleep(1000);
            // After a second the state is still Connecting, so a silent port keeps the receiver
            // trying instead of failing.
            Assert.Equal(ReceiverState.Connecting, appModel.ReceiverState);

            appModel.DisableReceiver();
            Assert.True(WaitFor(() => appModel.ReceiverState == ReceiverState.Disconnected));
        }

        [Fact]
        public void SettingsKeepTheirKeysEncryptedWithThePasswordAndAWrongPasswordLosesOnlyTheKeys()
        {
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "config.xml");
            var settings = AppSettings.GetDefaultSettings(path, new DummyLog());
            settings.ReceiverPort = "COM3";
            // The key's bytes run 0x10 to 0x1F.
            var key = new TelegramKey("Mine", Enumerable.Range(0x10, 16).Select(b => (byte)b).ToArray());
            settings.AesKeyTable.AddKey(key);
            settings.SaveSettings(path, "1A2B3C4D");

            var read = AppSettings.LoadSettings(path, new DummyLog(), "1A2B3C4D");
            // "10 11 12 13" is the key's first four bytes written as spaced hex; its absence from
            // the decoded AesKeys shows the table is not stored in plain form.
            Assert.DoesNotContain("10 11 12 13", Encoding.UTF8.GetString(Convert.FromBase64String(read.AesKeys)));
            Assert.Contains(key, read.AesKeyTable.Keys);
            // With the wrong password the plain settings still load; only the keys are missing.
            var wrong = AppSettings.LoadSettings(path, new DummyLog(), "00000001");
            Assert.Equal("COM3", wrong.ReceiverPort);
            Assert.DoesNotContain(key, wrong.AesKeyTable.Keys);
        }

        [Fact]
        public void TheScanTakesFtdiDevicesOnRegisteredPortsAndProposesAnAmberFirst()
        {
            // COM3 is registered and has a device, so it is listed as an Amber; COM4's device has
            // no registered port and COM5 has no device, so neither is listed.
            using (new Attached("COM3,AMB8665 WE USB Plug,232H;COM4,AMB8465-M WE USB Plug,232R", "COM3", "COM5"))
                Assert.Equal(new[] { new ReceiverInformation("COM3", ReceiverType.AmberReceiver) }, ReceiverDetector.ScanReceivers(new DummyLog()));
            // Once Attached is disposed, nothing is found and nothing is proposed.
            Assert.Null(ReceiverDetector.ScanAndProposeReceiver(new DummyLog()));

            var rac = new ReceiverInformation("COM1", ReceiverType.RacReceiver);
            var racUsb = new ReceiverInformation("COM2", ReceiverType.RacReceiverUsb);
            var amber = new ReceiverInformation("COM3", ReceiverType.AmberReceiver);
            // An Amber is proposed wherever it sits in the list; without one, RacReceiverUsb is
            // preferred over RacReceiver.
            Assert.Equal(amber, ReceiverDetector.ProposeReceiver(new[] { rac, amber, racUsb }));
            Assert.Equal(racUsb, ReceiverDetector.ProposeReceiver(new[] { rac, racUsb }));
        }
    }
}
