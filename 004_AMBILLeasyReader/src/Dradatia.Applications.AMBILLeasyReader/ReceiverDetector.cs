/*
 * Detects receivers attached to the machine's serial ports and reports them to subscribers.
 * ScanReceivers builds a table of COM ports from the registry, adds details from the Bluetooth
 * registry entries and from the FTD2XX driver, and then yields a ReceiverInformation for each port
 * it recognises. ReceiverDetector runs that scan on a BackgroundWorker: it raises NewReceiverFound
 * for each receiver as it appears and ResetReceivers with the full list when the scan ends. A
 * request made while a scan is running sets the Rescan flag, so exactly one more scan starts after
 * the current one completes. The static methods can also scan on the caller's thread and pick one
 * receiver by a fixed priority.
 */
using Dradatia.Logging;
using Dradatia.MBusParser.Engine;
using Dradatia.MBusParser.Engine.Extensions.Enum;
using Dradatia.MBusParser.Engine.Receiver;
using FTD2XX_NET;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;

namespace Dradatia.Applications.AMBILLeasyReader
{
    /// <summary>
    /// Scans on a background worker and publishes the results through events and the Scanning
    /// property change notification.
    /// </summary>
    public class ReceiverDetector : NotifyPropertyChangedBase
    {
        /// <summary>
        /// True while the worker is busy or while the device-change handler holds the flag for its
        /// delayed rescans; the getter combines both sources.
        /// </summary>
        public bool Scanning
        {
            get { return _Scanning || (_BackgroundScanner == null ? false : _BackgroundScanner.IsBusy);
            }
            private set
            {
                SetField(ref _Scanning, value);
            }
        }
        /// <summary>
        /// Set only by the device-change handler, so the indicator stays true during the one-second
        /// waits when the worker itself is idle.
        /// </summary>
        private bool _Scanning;
        /// <summary>
        /// A single worker is created per instance; it also serves as the lock object in
        /// ScanForReceiversAsync.
        /// </summary>
        private readonly BackgroundWorker _BackgroundScanner = null;
        private readonly ILog Log;

        /// <summary>
        /// The first scan starts before the constructor returns, so handlers attached afterwards
        /// only receive events raised after they attach.
        /// </summary>
        public ReceiverDetector(ILog log, IDeviceChangedObserver deviceChangedObserver = null)
        {
            Log = log;
            // The worker must exist before ScanForReceiversAsync, which locks on it and starts it.
            _BackgroundScanner = InitBackgroundScanner();
            ScanForReceiversAsync();
            // On each device change, three scans are requested one second apart. While the worker
            // is busy, each request only sets Rescan, so at most one queued rescan follows the
            // running scan.
            if (deviceChangedObserver != null)
                deviceChangedObserver.DeviceChanged += (s, e) => System.Threading.Tasks.Task.Run(async () =>
                {
                    // Raising the flag before the first delay keeps Scanning true over the whole
                    // period, even when the worker is idle.
                    Scanning = true; // first set scanning true before delay !
                    await Task.Delay(1000);
                    ScanForReceiversAsync();
                    await Task.Delay(1000);
                    ScanForReceiversAsync();
                    await Task.Delay(1000);
                    ScanForReceiversAsync();
                    // After this the getter falls back to the worker's IsBusy, so Scanning stays
                    // true while a queued scan is still running.
                    Scanning = false; // Properly reset indicator
                });
        }

        /// <summary>
        /// Wires up the worker's three handlers. DoWork collects receivers, ProgressChanged
        /// forwards each one as soon as it is found, and RunWorkerCompleted publishes the list and
        /// starts a queued rescan.
        /// </summary>
        private BackgroundWorker InitBackgroundScanner()
        {
            var backgroundScanner = new NamedBackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };

            // Runs on a worker thread; the thread id is put into the worker's name for logging.
            backgroundScanner.DoWork += (s, e) =>
                    {
                        backgroundScanner.Name = $"backgroundScanner {Thread.CurrentThread.ManagedThreadId}";
                        // The argument is the worker itself, passed in by ScanForReceiversAsync.
                        var bw = (BackgroundWorker)e.Argument;
                        var result = new List<ReceiverInformation>();
                        try
                        {
                            foreach (var ri in ScanReceivers(Log))
                            {
                                result.Add(ri);
                                // Each receiver is reported as it is yielded, before later ports
                                // are probed, so the user interface can show it early.
                                bw.ReportProgress(0, ri);
                                // Cancellation is checked only between yielded receivers, so a
                                // port test already in progress finishes first.
                                if (bw.CancellationPending)
                                {
                                    break;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Exceptions thrown during enumeration are logged here, and the
                            // receivers collected so far still become the result.
                            Log.Warn(@"Exception during device scan: " + ex.Message);
                            Log.Warn(@"Exception Stack: " + ex.StackTrace);
                        }
                        // The completed handler reads this list, which may be partial if the scan
                        // was cancelled or failed.
                        e.Result = result;
                    };
            // ProgressChanged is raised through the context captured when RunWorkerAsync was
            // called, so handlers run there rather than on the worker thread.
            backgroundScanner.ProgressChanged += (s, e) =>
                    {
                        var ri = (ReceiverInformation)e.UserState;
                        OnNewReceiverFound(ri);
                    };
            // The order matters: publish the results, announce the new Scanning state (IsBusy has
            // just turned false), then start any queued rescan.
            backgroundScanner.RunWorkerCompleted += (s, e) =>
                    {
                        // If the worker reports an error, no list is published and a new scan is
                        // scheduled.
                        if (e.Error != null)
                        {
                            Rescan = true;
                        }
                        else
                        {
                            // ResetReceivers carries the complete set found by this scan, so
                            // subscribers can replace their earlier list with it.
                            var res = e.Result as List<ReceiverInformation>;
                            if (res != null)
                            {
                                OnResetReceivers(res);
                            }
                        }
                        OnPropertyChanged(() => Scanning);
                        //restart ?
                        if (Rescan)
                        {
                            // Rescan was set by a request made while this scan was running;
                            // starting it here clears the flag again.
                            ScanForReceiversAsync();
                        }
                    };
            return backgroundScanner;
        }

        /// <summary>
        /// Raised once per completed scan with every receiver found, including those already
        /// announced by NewReceiverFound.
        /// </summary>
        public event EventHandler<System.Collections.Generic.List<ReceiverInformation>> ResetReceivers;
        /// <summary>
        /// Raised for each receiver while the scan is still running.
        /// </summary>
        public event EventHandler<ReceiverInformation> NewReceiverFound;

        private void OnResetReceivers(System.Collections.Generic.List<ReceiverInformation> myReceivers)
        {
            ResetReceivers?.Invoke(this, myReceivers);
        }

        private void OnNewReceiverFound(ReceiverInformation ri)
        {
            NewReceiverFound?.Invoke(this, ri);
        }

        /// <summary>
        /// One entry in the port table, filled in stages: the registry gives the name and type, and
        /// later passes add the Bluetooth or FTDI details.
        /// </summary>
        private class ComPort
        {
            public string Name { get; private set; }
            /// <summary>
            /// Filled from the Bluetooth device name or the FTDI description; it stays null when
            /// neither pass matches the port.
            /// </summary>
            public string FriendlyName { get; set; }

            public ComType ComType { get; set; }
            public bool Ftdi { get; set; }
            public string FtdiDescription { get; set; }
            public string UnderlyingDeviceId { get; set; }
            public string UnderlyingDeviceName { get; set; }

            public override string ToString()
                => $"{Name,-10} - {ComType,-20} - {FriendlyName}";


            public ComPort(string name)
            {
                Name = name;
            }
        }

        /// <summary>
        /// A Bluetooth device from the BTHENUM registry entries, together with the COM port it maps
        /// to.
        /// </summary>
        private class BtDevice
        {
            public string BtId { get; private set; }
            public string BtName { get; set; }
            public string ComName { get; set; }

            public BtDevice(string btId)
            {
                BtId = btId;
            }
        }

        /// <summary>
        /// Derived from the device path in SERIALCOMM: BthModem, Serial and VCP map to the first
        /// three values, and any other path maps to Unknown.
        /// </summary>
        private enum ComType { Physical, Virtual, Bluetooth, Unknown }

        private const string FTDI_REGKEY = @"SYSTEM\CurrentControlSet\Enum\FTDIBUS";
        /// <summary>
        /// Each access queries the driver again; nothing is cached.
        /// </summary>
        private static ComPort[] FtdiPorts => GetFtdiComPorts();

        /// <summary>
        /// Asks the FTD2XX driver for 232H and 232R devices and the COM port of each. The first
        /// non-OK status ends the method and returns the ports collected up to that point.
        /// </summary>
        private static ComPort[] GetFtdiComPorts()
        {
            var ftdiPorts = new List<ComPort>();
            uint count = 0;
            FTDI myFtdiDevice = new FTDI();

            // Determine the number of FTDI devices - isn't anything connected?
            FTDI.FT_STATUS ftStatus = myFtdiDevice.GetNumberOfDevices(ref count);
            // A failed device count, for example when the driver is missing, gives an empty array.
            if (ftStatus != FTDI.FT_STATUS.FT_OK)
                return ftdiPorts.ToArray();

            // Allocate storage for device info list
            FTDI.FT_DEVICE_INFO_NODE[] devicelist = new FTDI.FT_DEVICE_INFO_NODE[count];

            // Populate our device list - serial number and description
            FTDI.FT_STATUS status = myFtdiDevice.GetDeviceList(devicelist);
            if (status != FTDI.FT_STATUS.FT_OK)
                return ftdiPorts.ToArray();
            foreach (var device in devicelist)
            {
                // Devices of any other type are skipped.
                if (device.Type == FTDI.FT_DEVICE.FT_DEVICE_232H || device.Type == FTDI.FT_DEVICE.FT_DEVICE_232R)
                {
                    // The device has to be opened to read its COM port, and it is closed again
                    // once the port is added.
                    ftStatus = myFtdiDevice.OpenBySerialNumber(device.SerialNumber);
                    if (ftStatus != FTDI.FT_STATUS.FT_OK)
                        return ftdiPorts.ToArray();
                    ftStatus = myFtdiDevice.GetCOMPort(out string com_port);
                    if (ftStatus != FTDI.FT_STATUS.FT_OK)
                        return ftdiPorts.ToArray();
                    // The driver's device description becomes the friendly name that ScanReceivers
                    // later matches against known receiver names.
                    ftdiPorts.Add(new ComPort(com_port) { FriendlyName = device.Description });
                    ftStatus = myFtdiDevice.Close();
                    if (ftStatus != FTDI.FT_STATUS.FT_OK)
                        return ftdiPorts.ToArray();
                }
            }
            return ftdiPorts.ToArray();
        }

        /// <summary>
        /// Each access re-reads the registry.
        /// </summary>
        private static IEnumerable<BtDevice> BtDevices => GetBtDevices();

        private const string SERIAL_REGKEY = @"HARDWARE\DEVICEMAP\SERIALCOMM";
        private const string BTHENUM_REGKEY = @"SYSTEM\CurrentControlSet\Enum\BTHENUM";
        private const string BTHPORTDEVICES_REGKEY = @"SYSTEM\CurrentControlSet\services\BTHPORT\Parameters\Devices";

        /// <summary>
        /// Walks BTHENUM two levels deep. Each subkey whose name holds a valid address and whose
        /// Device Parameters has a string PortName becomes one BtDevice.
        /// </summary>
        private static IEnumerable<BtDevice> GetBtDevices()
        {
            var btDevices = new List<BtDevice>();

            var bthenum = Registry.LocalMachine.OpenSubKey(BTHENUM_REGKEY);
            if (bthenum != null)
            {
                foreach (var so in bthenum.GetSubKeyNames())
                {
                    var soKey = bthenum.OpenSubKey(so);
                    if (soKey != null)
                    {
                        foreach (var si in soKey.GetSubKeyNames())
                        {
                            var id = GetBtIdOfRegKeyName(si);
                            // Requires a 12-character address that is not all zeros; other entries
                            // are ignored.
                            if (id != string.Empty && id.Length == 12 && id != @"000000000000")
                            {
                                var siKey = soKey.OpenSubKey(si);
                                if (siKey != null)
                                {
                                    var deviceParamKey = siKey.OpenSubKey(@"Device Parameters");
                                    if (deviceParamKey != null)
                                    {
                                        var valueNames = deviceParamKey.GetValueNames();
                                        // Both the value's presence and its String kind are
                                        // checked before the cast.
                                        if (valueNames.Contains(@"PortName"))
                                            if (deviceParamKey.GetValueKind(@"PortName") == RegistryValueKind.String)
                                            {
                                                var com = (string)deviceParamKey.GetValue(@"PortName");
                                                // Yields an empty string when the device has no Name
                                                // value under BTHPORT.
                                                var name = GetNameOfBtDevice(id);
                                                var btDevice = new BtDevice(id) { ComName = com, BtName = name };
                                                btDevices.Add(btDevice);
                                            }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return btDevices;
        }

        /// <summary>
        /// from the key name of a Bluetooth device extract the Bluetooth Address
        /// </summary>
        /// <param name="regKeyName"></param>
        /// <returns>Bluetooth Address or empty string</returns>
        private static string GetBtIdOfRegKeyName(string regKeyName)
        {
            // BTHENUM devices are presented as such:
            // "Dev_" + BT_Address + "#&" + some_chars + "&" + subaddr + "_C00000000"
            //                                       "&0000&0000", if normal device
            //                        "&0002&" + service_guid if enhanced service device
            // 
            // Example (key path in registry):
            // BTHENUM\{00001101-0000-1000-8000-00805f9b34fb}_VID&00026d_PID&811c\7&20daf4ba&0&000180031970_C00000000


            var pattern = @"&([0-9A-F]*)_";
            // Only uppercase hex matches. For "7&20daf4ba&0&000180031970_C00000000", the first "&"
            // fails at the lowercase "d" and the second at the next "&", so the third match
            // captures "000180031970".
            var rx = new Regex(pattern);
            var m = rx.Match(regKeyName);
            if (!m.Success)
                return string.Empty;
            // The captured group may be empty (for "&_"), so the caller checks the length.
            return m.Groups[1].Value;   // 1st capturing group is BT_Address
        }

        /// <summary>
        /// search name of BT device with the BtId in registry
        /// </summary>
        /// <param name="btId"></param>
        /// <returns>Name of the device or empty string</returns>
        private static string GetNameOfBtDevice(string btId)
        {
            var bthport = Registry.LocalMachine.OpenSubKey(BTHPORTDEVICES_REGKEY);
            if (bthport != null)
            {
                foreach (var btDevKey in bthport.GetSubKeyNames())
                {
                    // Registry key names are uppercased because the address taken from the enum
                    // key is uppercase hex.
                    if (btDevKey.ToUpper() == btId)
                    {
                        var btDevice = bthport.OpenSubKey(btDevKey);
                        if (btDevice != null)
                        {
                            var valueNames = btDevice.GetValueNames();
                            if (valueNames.Contains(@"Name"))
                            {
                                // The name is stored as bytes, decoded as ASCII with trailing NUL
                                // padding removed; a value of any other kind gives an empty
                                // string.
                                if (btDevice.GetValueKind(@"Name") == RegistryValueKind.Binary)
                                    return new ASCIIEncoding().GetString((byte[])btDevice.GetValue(@"Name")).TrimEnd('\0');
                            }
                        }
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// An iterator, so none of this runs until the result is enumerated. Each port is
        /// classified and, when needed, tested at the moment its turn comes in the enumeration,
        /// which lets the worker report receivers one by one and stop between them.
        /// </summary>
        public static IEnumerable<ReceiverInformation> ScanReceivers(ILog myLog)
        {
            myLog.Debug(@"{0}: Device scan started...", Thread.CurrentThread.Name);

            // Code running later on this thread sees a non-null SynchronizationContext.Current
            // after this.
            if (SynchronizationContext.Current == null)
            {
                myLog.Debug($"{Thread.CurrentThread.Name}: Generating SynchronizationContext.");
                SynchronizationContext.SetSynchronizationContext(new SynchronizationContext());
            }
            // Keyed by COM name, holding possibly several entries per name; the later passes pick
            // the first entry of the matching type.
            var comPorts = new MultiLookup<string, ComPort>();
            var serialcoms = Registry.LocalMachine.OpenSubKey(SERIAL_REGKEY);
            if (serialcoms != null)
            {
                foreach (var valueName in serialcoms.GetValueNames())
                {
                    // SERIALCOMM value names are device paths, and their string data is the COM
                    // name such as "COM3"; values of any other kind are skipped.
                    if (valueName.Contains(@"\Device"))
                    {
                        var valueKind = serialcoms.GetValueKind(valueName);
                        if (valueKind != RegistryValueKind.String)
                        {
                            continue;
                        }
                        var value = (string)serialcoms.GetValue(valueName);
                        var comPort = new ComPort(value);
                        // The device path decides the port type, which the Bluetooth and FTDI
                        // passes use to find their entry.
                        if (valueName.Contains(@"\Device\BthModem"))
                            comPort.ComType = ComType.Bluetooth;
                        else if (valueName.Contains(@"\Device\Serial"))
                            comPort.ComType = ComType.Physical;
                        else if (valueName.Contains(@"\Device\VCP"))
                            comPort.ComType = ComType.Virtual;
                        else
                            comPort.ComType = ComType.Unknown;
                        comPorts.Add(comPort.Name, comPort);
                    }
                }
            }
            myLog.Debug(@"{0}: {1} Comports detected", System.Threading.Thread.CurrentThread.Name, comPorts.Count);
            // Bluetooth details are attached only to an entry of type Bluetooth with the same COM
            // name; devices whose port is not in the table are skipped.
            var btDevices = BtDevices;
            myLog.Debug(@"{0}: {1} Btport(s) detected", Thread.CurrentThread.Name, btDevices.Count());
            foreach (var btDevice in BtDevices)
            {
                myLog.Debug($"{Thread.CurrentThread.Name}: {btDevice.ComName} - {btDevice.BtId} {btDevice.BtName}");
                if (!comPorts.Contains(btDevice.ComName))
                    continue;
                // Among entries sharing the name, only the first Bluetooth one is updated.
                var comPort = comPorts[btDevice.ComName].FirstOrDefault(c => c.ComType == ComType.Bluetooth);
                if (comPort == null)
                    continue;
                comPort.FriendlyName = btDevice.BtName;
                comPort.UnderlyingDeviceId = btDevice.BtId;
            }
            // An FTDI port marks only a Virtual entry of the same name, and its description
            // replaces the friendly name.
            var ftdiPorts = FtdiPorts;
            myLog.Debug(@"{0}: {1} Ftdiport(s) detected", Thread.CurrentThread.Name, ftdiPorts.Length);
            foreach (var ftdiPort in ftdiPorts)
            {
                myLog.Debug($"{Thread.CurrentThread.Name}: {ftdiPort.Name} - {ftdiPort.FriendlyName}");
                if (comPorts.Contains(ftdiPort.Name))
                {
                    var comPort = comPorts[ftdiPort.Name].FirstOrDefault(c => c.ComType == ComType.Virtual);
                    if (comPort == null) continue;
                    comPort.Ftdi = true;
                    comPort.FriendlyName = ftdiPort.FriendlyName;
                }
            }
            // Classification: FTDI ports are judged by their description, and Bluetooth ports by
            // address prefix and name. Known receiver types are yielded directly, while an FT232R
            // port is only a candidate that has to pass a live test.
            foreach (var comPort in comPorts.Values)
            {
                ReceiverInformation[] receiverCandidates = new ReceiverInformation[] { };
                if (comPort.Ftdi)
                {
                    // Any of these descriptions identifies an Amber receiver without opening the
                    // port.
                    if (comPort.FriendlyName.Contains("AMB8665") || comPort.FriendlyName.Contains("AMB8465") || comPort.FriendlyName.Contains("WE USB Plug"))
                    {
                        var ri = new ReceiverInformation(comPort.Name, ReceiverType.AmberReceiver);
                        myLog.Info(ri.ToString());
                        yield return ri;
                    }
                    else if (comPort.FriendlyName.Contains("FT232R"))
                    {
                        // A generic FT232R could be any serial adapter, so it is probed by
                        // TestReceiverType before being reported.
                        receiverCandidates = new ReceiverInformation[] { new ReceiverInformation(comPort.Name, ReceiverType.RacReceiverUsb) };
                    }
                }
                else if (comPort.ComType == ComType.Bluetooth && comPort.UnderlyingDeviceId != null)
                {
                    // A port that has both a matching prefix and the name gives a Hydrometer
                    // receiver; a port that only has the second prefix falls through to
                    // RacReceiver below.
                    if ((comPort.UnderlyingDeviceId.StartsWith(@"008025") || comPort.UnderlyingDeviceId.StartsWith(@"0012F3"))
                        && comPort.FriendlyName.Contains("Bluetooth Rec 868"))
                    {
                        var ri = new ReceiverInformation(comPort.Name, ReceiverType.HydrometerReceiver);
                        myLog.Info(ri.ToString());
                        yield return ri;
                    }
                    else if (comPort.UnderlyingDeviceId.StartsWith(@"0012F3"))
                    {
                        // Bluetooth ports without a known prefix, or without an attached address,
                        // yield nothing.
                        var ri = new ReceiverInformation(comPort.Name, ReceiverType.RacReceiver);
                        myLog.Info(ri.ToString());
                        yield return ri;
                    }
                }
                // The first candidate that passes the test is yielded, and the remaining ones are
                // skipped.
                foreach (var recInfoCandidate in receiverCandidates)
                    if (TestReceiverType(recInfoCandidate, myLog))
                    {
                        myLog.Info(recInfoCandidate.ToString());
                        yield return recInfoCandidate;
                        break;
                    }

            }
            myLog.Debug(@"{0}: Device scan done...", Thread.CurrentThread.Name);
        }

        /// <summary>
        /// Read and written both under the lock in ScanForReceiversAsync and, without the lock, in
        /// the completed handler.
        /// </summary>
        private bool Rescan { get; set; }
        /// <summary>
        /// Only requests cancellation; the scan stops at the next check after a yielded receiver,
        /// and ResetReceivers is still raised with the partial list.
        /// </summary>
        public void CancelScanForReceiversAsync()
        {
            _BackgroundScanner.CancelAsync();
        }

        /// <summary>
        /// Starts a scan or, if one is running, queues one rescan; repeated calls during a scan
        /// still give a single extra scan.
        /// </summary>
        public void ScanForReceiversAsync()
        {
            // The lock makes the IsBusy check and RunWorkerAsync one step, so two callers cannot
            // both start the worker.
            lock (_BackgroundScanner)
            {
                if (_BackgroundScanner.IsBusy)
                {
                    Log.Debug(@"Scan already running - scheduling rescan.");
                    Rescan = true;
                    return;
                }
                Rescan = false;
                // The worker passes itself as the argument so that DoWork can report progress and
                // check for cancellation.
                _BackgroundScanner.RunWorkerAsync(_BackgroundScanner);
                OnPropertyChanged(() => Scanning);
            }
        }
        /// <summary>
        /// Scans on the caller's thread, including port tests, and returns the proposed receiver or
        /// null; exceptions raised during the scan are logged and also give null.
        /// </summary>
        public static ReceiverInformation ScanAndProposeReceiver(ILog log)
        {
            try
            {
                // Only the iterator is created here; the scan actually runs inside
                // ProposeReceiver, within this try block.
                var ris = ScanReceivers(log);
                var ri = ProposeReceiver(ris);
                if (ri != null)
                    log.Debug(@"{0}: Proposing Receivertype '{1}' on Port: {2}", Thread.CurrentThread.Name, ri.ReceiverType, ri.Channel);
                else
                    log.Debug(@"{0}: No receiver found.", Thread.CurrentThread.Name);
                return ri;
            }
            catch (Exception ex)
            {
                log.Warn(@"Exception during device scan: " + ex.Message);
                log.Warn(@"Exception Stack: " + ex.StackTrace);
            }
            return null;
        }
        /// <summary>
        /// Amber receivers rank first, RacReceiverUsb second, and any other type by the order
        /// found; on a tie the earlier one stays. For RacReceiver on COM3, then RacReceiverUsb on
        /// COM5, then Amber on COM7, the proposal moves from COM3 to COM5 to COM7.
        /// </summary>
        public static ReceiverInformation ProposeReceiver(IEnumerable<ReceiverInformation> receivers)
        {
            ReceiverInformation proposalRec = null;
            foreach (var rec in receivers)
            {
                // An empty sequence returns null.
                if (proposalRec == null) proposalRec = rec;
                else if (rec.ReceiverType == ReceiverType.AmberReceiver && proposalRec.ReceiverType != ReceiverType.AmberReceiver) proposalRec = rec; // Priority LC device
                else if (rec.ReceiverType == ReceiverType.RacReceiverUsb && proposalRec.ReceiverType != ReceiverType.AmberReceiver && proposalRec.ReceiverType != ReceiverType.RacReceiverUsb) proposalRec = rec; // Priority serial ftdi device
            }
            return proposalRec;
        }

        /// <summary>
        /// Opens the port as a receiver of the given type and returns the result of its self-test,
        /// called with 2000.
        /// </summary>
        private static bool TestReceiverType(ReceiverInformation recInfo, ILog myLog)
        {
            // The using block disposes of the receiver, so the port is released before the scan
            // goes on.
            using (var receiver = ReceiverFactory.CreateReceiver(new CommChannelReceiverParameters(recInfo.ReceiverType, recInfo.Channel, myLog, false), new Parser()))
                return receiver.TestReceiver(2000);
        }
    }

    /// <summary>
    /// Combination of Receiver and Channel - needed to nominate the right Receiver-Type on special channel
    /// </summary>
    public class ReceiverInformation : NotifyPropertyChangedBase
    {
        /// <summary>
        /// The display names of these two properties are localised through the Language resources.
        /// </summary>
        [LocalisableDisplayName("Port", LocalisationResourceType = typeof(Language))]
        public string Channel { get; private set; }
        [LocalisableDisplayName("Device", LocalisationResourceType = typeof(Language))]
        public ReceiverType ReceiverType { get; private set; }

        private string _Comment = string.Empty;
        /// <summary>
        /// Free text shown in front of the receiver description; it takes no part in equality.
        /// </summary>
        public string Comment
        {
            get { return _Comment; }
            set
            {
                // The composed string depends on Comment, so its change is announced only when
                // SetField reports a new value.
                if (SetField(ref _Comment, value))
                    OnPropertyChanged("ReceiverString");
            }
        }
        /// <summary>
        /// With Comment "Lab" on COM4, this gives "Lab", the translated receiver type and "(COM4)";
        /// without a comment, the leading part is dropped.
        /// </summary>
        public string ReceiverString
        {
            get
            {
                if (!string.IsNullOrEmpty(Comment))
                    return Comment + " " + ReceiverType.ToStringTranslated() + " (" + Channel + @")";
                else
                    return ReceiverType.ToStringTranslated() + " (" + Channel + @")";
            }
        }

        public override string ToString() => ReceiverString;
        /// <summary>
        /// Returns the object itself as a property.
        /// </summary>
        public ReceiverInformation ReceiverInformationProperty => this;
        public ReceiverInformation(string channel, ReceiverType receiverType)
        {
            Channel = channel;
            ReceiverType = receiverType;
        }
        /// <summary>
        /// Compares by value through Equals. Two nulls are equal, while a null and a non-null
        /// instance are not, since Equals(null) falls back to reference equality.
        /// </summary>
        public static bool operator ==(ReceiverInformation ri1, ReceiverInformation ri2)
        {
            if ((object)ri1 != null)
                return ri1.Equals(ri2);
            if ((object)ri2 != null)
                return ri2.Equals(ri1);

            return true;
        }
        public static bool operator !=(ReceiverInformation ri1, ReceiverInformation ri2)
        {
            return !(ri1 == ri2);
        }
        /// <summary>
        /// Two instances are equal when Channel and ReceiverType match; other objects use reference
        /// equality.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return base.Equals(obj);
            ReceiverInformation ri = obj as ReceiverInformation;
            if (ri == null)
                return base.Equals(obj);
            return ri.Channel == Channel && ri.ReceiverType == ReceiverType;
        }
        /// <summary>
        /// Uses the same two fields as Equals, so equal instances get equal hash codes.
        /// </summary>
        public override int GetHashCode()
        {
            return Channel.GetHashCode() + (17 * ReceiverType.GetHashCode());
        }
    }
}
