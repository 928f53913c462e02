/*
 * Keeps the state of a meter-reading session and connects the receiver hardware, the parser and
 * the meter list that the views bind to. The constructor builds its parts in dependency order:
 * paths and log, then activation, settings, receiver detection, parser and telegram collector, and
 * then it wires their events. Parsed telegrams arrive in TelegramCollector_DataParsed and are
 * added to or updated in MbusList, subject to the license limit and the receive mode. Each change
 * to MbusList recomputes the counters, CountsArray and MetersOverview, and in Tour mode also the
 * tour progress and a possible receiver shutdown. The receiver runs through EnableReceiver,
 * SetupReceiver, ResetReceiver(type, port) and CreateReceiver, and DestroyReceiver undoes those
 * steps. ImportData loads a meter list and switches to Tour mode, and ExportData writes the list
 * out.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;

using Dradatia.Activation.Base;
using Dradatia.Activation.Client;
using Dradatia.Logging;
using Dradatia.MBusParser.Engine;
using Dradatia.MBusParser.Engine.Extensions.Enum;
using Dradatia.MBusParser.Engine.Extensions.String;
using Dradatia.MBusParser.Engine.Receiver;

using Language = Dradatia.Applications.AMBILLeasyReader.Language;

namespace Dradatia.Applications.AMBILLeasyReader
{
    /// <summary>
    /// The count properties have private setters, and only RecalcCountsAndMeterOverview writes
    /// them, so they always reflect the last recount of MbusList.
    /// </summary>
    internal class AppModel : NotifyPropertyChangedBase
    {
        /// <summary>
        /// Free lets new meters into the list up to the license limit. Tour refuses all new meters
        /// in TelegramCollector_DataParsed, drives PercentageTourCompleted, and is entered by
        /// ImportData.
        /// </summary>
        public enum enuReceiveMode
        {
            Free,
            Tour
        }

        public AppPaths AppPaths { get; private set; }

        public string AppVersion
            => System.Windows.Forms.Application.ProductVersion;

        public ReceiverDetector ReceiverDetector { get; private set; }

        public AppSettings AppSettings { get; private set; }

        public ActivationClientModel<RegistrationDataEasyreader, LicenseDataEasyreader> Activation { get; internal set; }

        public ISynchronizeInvoke SynchronizationObject { get; internal set; }

        public ILog Log { get; private set; }

        private IReceiver Receiver { get; set; }

        public TelegramCollector TelegramCollector { get; private set; }

        public Parser Parser { get; private set; }

        /// <summary>
        /// The filtered view is what the user sees, and OriginalList holds every meter. Totals,
        /// export and duplicate checks use OriginalList, while the "Filtered" counts use the view.
        /// </summary>
        public FilteredBindingList<ListViewItemMbus> MbusList { get; private set; }

        /// <summary>
        /// A change to this value is announced only when OriginalList goes from zero items to one
        /// or from one to zero (see MbuslistOriginalList_ListChanged).
        /// </summary>
        public bool HasData => MbusList.OriginalList.Count > 0;

        private int _CountOfMeters = 0;

        public int CountOfMeters
        {
            get
            {
                return this._CountOfMeters;
            }
            private set
            {
                SetField(ref this._CountOfMeters, value, () => this.CountOfMeters);
            }
        }

        private int _CountOfMetersRead = 0;

        public int CountOfMetersRead
        {
            get
            {
                return this._CountOfMetersRead;
            }
            private set
            {
                SetField(ref this._CountOfMetersRead, value, () => this.CountOfMetersRead);
            }
        }

        private int _CountOfMetersToDecrypt = 0;

        public int CountOfMetersToDecrypt
        {
            get
            {
                return this._CountOfMetersToDecrypt;
            }
            private set
            {
                SetField(ref this._CountOfMetersToDecrypt, value, () => this.CountOfMetersToDecrypt);
            }
        }

        private int _CountOfMetersNotRead = 0;

        public int CountOfMetersNotRead
        {
            get
            {
                return this._CountOfMetersNotRead;
            }
            private set
            {
                SetField(ref this._CountOfMetersNotRead, value, () => this.CountOfMetersNotRead);
            }
        }

        private int _CountOfMetersFiltered = 0;

        public int CountOfMetersFiltered
        {
            get
            {
                return this._CountOfMetersFiltered;
            }
            private set
            {
                SetField(ref this._CountOfMetersFiltered, value, () => this.CountOfMetersFiltered);
            }
        }

        private int _CountOfMetersReadFiltered = 0;

        public int CountOfMetersReadFiltered
        {
            get
            {
                return this._CountOfMetersReadFiltered;
            }
            private set
            {
                SetField(ref this._CountOfMetersReadFiltered, value, () => this.CountOfMetersReadFiltered);
            }
        }

        private int _CountOfMetersToDecryptFiltered = 0;

        public int CountOfMetersToDecryptFiltered
        {
            get
            {
                return this._CountOfMetersToDecryptFiltered;
            }
            private set
            {
                SetField(ref this._CountOfMetersToDecryptFiltered, value, () => this.CountOfMetersToDecryptFiltered);
            }
        }

        private int _CountOfMetersNotReadFiltered = 0;

        public int CountOfMetersNotReadFiltered
        {
            get
            {
                return this._CountOfMetersNotReadFiltered;
            }
            private set
            {
                SetField(ref this._CountOfMetersNotReadFiltered, value, () => this.CountOfMetersNotReadFiltered);
            }
        }

        /// <summary>
        /// Shows one pair when the filter hides nothing, otherwise the filtered pair followed by
        /// the totals. Example: 10 meters with 4 read, and a filter showing 6 meters with 2 read,
        /// gives "2/6 (4/10)"; with no filter it gives "4/10".
        /// </summary>
        public string MetersOverview
        {
            get
            {
                if (this.CountOfMetersFiltered == this.CountOfMeters)
                    return $"{this.CountOfMetersRead}/{this.CountOfMeters}";
                else
                    return $"{this.CountOfMetersReadFiltered}/{this.CountOfMetersFiltered} ({this.CountOfMetersRead}/{this.CountOfMeters})";
            }
        }

        /// <summary>
        /// Holds six entries in a fixed order set by the constructor, and
        /// RecalcCountsAndMeterOverview writes them by index, so the order and the indices must
        /// stay in step.
        /// </summary>
        public BindingList<DataField> CountsArray { get; set; }

        public bool ReceiverEnabled
            => false || this.Receiver != null && this.Receiver.Enabled;

        public ReceiverState ReceiverState
            => (this.Receiver == null) ? default(ReceiverState) : this.Receiver.ReceiverState;

        private static string _SoftwareId = "2";

        /// <summary>
        /// Picks one of four texts from the detect mode and from whether a port is known. Automatic
        /// with no port shows AutoSelect (NotFound); automatic with a port shows AutoSelect (device
        /// - port); manual with no port appends NotFound; manual with a port shows "device - port".
        /// Every settings change raises this property again through the handler wired in the
        /// constructor.
        /// </summary>
        public string AppSettingsInfo
        {
            get
            {
                string result;
                if (this.AppSettings.DetectMode == AppSettingsDetectMode.Automatic && this.AppSettings.ReceiverPort == String.Empty)
                    result = Language.AutoSelect + " (" + Language.NotFound + ")";
                else if (this.AppSettings.DetectMode == AppSettingsDetectMode.Automatic)
                    result = Language.AutoSelect + " (" + ((ReceiverType)this.AppSettings.ReceiverDevice).ToStringTranslated() + " - " + this.AppSettings.ReceiverPort + ")";
                else if (this.AppSettings.ReceiverPort == String.Empty)
                    result = ((ReceiverType)this.AppSettings.ReceiverDevice).ToStringTranslated() + " - " + this.AppSettings.ReceiverPort + ": " + Language.NotFound;
                else
                    result = $"{((ReceiverType)this.AppSettings.ReceiverDevice).ToStringTranslated()} - {this.AppSettings.ReceiverPort}";

                return result;
            }
        }

        /// <summary>
        /// Written only in Tour mode by DisableReceiverIfTourComplete and kept between 0 and 100.
        /// </summary>
        private int _PercentageTourCompleted = 0;

        public int PercentageTourCompleted
        {
            get
            {
                return this._PercentageTourCompleted;
            }
            set
            {
                SetField(ref this._PercentageTourCompleted, value, () => this.PercentageTourCompleted);
            }
        }

        /// <summary>
        /// Follows ReceiveMode through the OnPropertyChanged override: true in Tour mode, false in
        /// Free mode.
        /// </summary>
        private bool _PercentageTourCompletedValid = false;

        public bool PercentageTourCompletedValid
        {
            get
            {
                return this._PercentageTourCompletedValid;
            }
            set
            {
                SetField(ref this._PercentageTourCompletedValid, value, () => this.PercentageTourCompletedValid);
            }
        }

        /// <summary>
        /// SetupReceiver raises this event each time a scan finds nothing. A handler sets Cancel to
        /// give up; if Cancel stays false, the scan is repeated.
        /// </summary>
        public event EventHandler<CancelEventArgs> ReceiverNotFound;

        public event EventHandler<ReceiverEventArgs> ReceiverChanged;

        public event EventHandler<MeterDataEventArgs> MeterDataReceived;

        private enuReceiveMode _ReceiveMode = enuReceiveMode.Free;

        public enuReceiveMode ReceiveMode
        {
            get
            {
                return _ReceiveMode;
            }
            set
            {
                SetField(ref _ReceiveMode, value, () => this.ReceiveMode);
            }
        }

        /// <summary>
        /// Set when a meter is added or updated from the radio. Cleared by a successful export and
        /// at the start of an import.
        /// </summary>
        private bool _HasNewData;

        public bool HasNewData
        {
            get
            {
                return _HasNewData;
            }
            private set
            {
                SetField(ref this._HasNewData, value, () => this.HasNewData);
            }
        }

        /// <summary>
        /// Set after an import and cleared when an import fails.
        /// </summary>
        private bool _HasTour;

        public bool HasTour
        {
            get
            {
                return _HasTour;
            }
            private set
            {
                SetField(ref this._HasTour, value, () => this.HasTour);
            }
        }

        public bool HasRadioEnabled
        {
            get
            {
                return this.Receiver != null && this.Receiver.Enabled;
            }
        }

        /// <summary>
        /// The order matters: the log needs AppPaths, the saved settings need the activation's
        /// HardwareId, and the parser needs the key tables from the settings. Any exception is
        /// logged as fatal and rethrown, so no half-built model is returned.
        /// </summary>
        public AppModel(IDeviceChangedObserver deviceChangedObserver)
        {
            this.AppPaths = new AppPaths();
            this.Log = new LogFactoryWindows().CreateFileConsoleLog(this.AppPaths.Logfile);

            try
            {
                Log.Info("-----------------------------------------------------");
                Log.Info("Startup of AMBILL easy reader - " + System.Windows.Forms.Application.ProductVersion);

                var activationClientViewTexts = new ActivationClientViewTexts() 
                {
                    ActivationManual = Language.ActivationManualNew,
                    ApplicationName = Language.ApplicationName,
                    ActivationRequestCreated = Language.ActivationRequestCreated,
                    ApplicationSlogan = Language.ApplicationSlogan,
                    InformUserHowToProceedWithFileBasedActivation = Language.InformUserHowToProceedWithFileBasedActivation,
                    LicensedFor = Language.LicensedFor,
                    NagText = Language.NagText,
                    NagTitle = Language.NagTitle
                };
                this.Activation = new ActivationClientModel<RegistrationDataEasyreader, LicenseDataEasyreader>(AppPaths.ActivationFile, AppPaths.LicenseFile, activationClientViewTexts, Log, _SoftwareId);
                // Settings saved for this hardware id are used when present; otherwise defaults
                // are created for the configuration path.
                if (AppSettings.HasSettingsSaved(AppPaths.Configuration, Log, Activation.Data.HardwareId, out AppSettings settings))
                    this.AppSettings = settings;
                else
                    this.AppSettings = AppSettings.GetDefaultSettings(AppPaths.Configuration, Log);

                // Detect receivers.
                ReceiverDetector = new ReceiverDetector(Log, deviceChangedObserver);
                // Only automatic mode takes the detector's proposal; in manual mode the user's
                // receiver choice stays as it is.
                ReceiverDetector.ResetReceivers += (s, e) =>
                {
                    if (this.AppSettings.DetectMode == AppSettingsDetectMode.Automatic)
                        this.AppSettings.ReceiverInformation = ReceiverDetector.ProposeReceiver(e);
                };

                // Appsettings
                this.AppSettings.PropertyChanged += (s, e) => OnPropertyChanged("AppSettingsInfo");
                // When a key is added, every meter still waiting for a key is dissected again from
                // its raw frame, and its data is replaced by the new result. A meter whose
                // telegram now decrypts thereby leaves the EnterKey status.
                Action newKeyAddedHandler = () =>
                {
                    foreach (ListViewItemMbus item in MbusList.OriginalList.Where(t => t.Status == ListViewItemMbus.enuStatus.EnterKey))
                    {
                        Node node = this.Parser.WmbusDissector.Dissect(item.Telegram.FrameRaw.ToByteArray());
                        NodeTelegram nodeTelegram = (NodeTelegram)node;
                        ListViewItemMbus updatedItem = new ListViewItemMbus(nodeTelegram.MbusData);
                        item.SetData(updatedItem);
                    }
                };
                
                this.AppSettings.AesKeyTable.KeyAdded += (object sender, TelegramKeyTable.KeyEventArgs args) => newKeyAddedHandler();
                this.AppSettings.PriosKeyTable.KeyAdded += (object sender, TelegramKeyTable.KeyEventArgs args) => newKeyAddedHandler();

                // TelegramCollector
                this.MbusList = new FilteredBindingList<ListViewItemMbus>();
                // Two listeners: the view's changes recount only on reset, add or delete, while
                // any change to OriginalList recounts and also updates tour progress and HasData.
                this.MbusList.ListChanged += this.MbusList_ListChanged;
                this.MbusList.OriginalList.ListChanged += MbuslistOriginalList_ListChanged;
                ParserParameters parserParameters = new ParserParameters(Log, this.AppSettings.AesKeyTable, this.AppSettings.PriosKeyTable, FormatFrameTable.CreateDefaultFormatFrameSet(), null);
                this.Parser = new Parser(parserParameters);
                this.TelegramCollector = new TelegramCollector(Log);

                // Single Receive Mode
                this.ReceiveMode = AppModel.enuReceiveMode.Free;
                // Limits the collector to one telegram per meter, and sends its parsed results to
                // TelegramCollector_DataParsed.
                this.TelegramCollector.MaxTelegramsPerMeter = 1;
                this.TelegramCollector.DataParsed += this.TelegramCollector_DataParsed;

                // Setup MBusStatus
                this.CountsArray = new BindingList<DataField>();
                // The indices are 0 unread in the filter, 1 unread outside it, 2 needing a key in
                // the filter, 3 needing a key outside it, 4 read outside the filter, and 5 read in
                // the filter, as filled by RecalcCountsAndMeterOverview.
                this.CountsArray.Add(new DataField() { Name = "", Tooltip = "Nicht abgelesene Zähler, welche dem Filterkriterium entsprechen", Value = 0 });
                this.CountsArray.Add(new DataField() { Name = "", Tooltip = "Nicht abgelesene Zähler", Value = 0 });
                this.CountsArray.Add(new DataField() { Name = "", Tooltip = "Nicht entschlüsselte Zähler, welche dem Filterkriterium entsprechen", Value = 0 });
                this.CountsArray.Add(new DataField() { Name = "", Tooltip = "Nicht entschlüsselte Zähler", Value = 0 });
                this.CountsArray.Add(new DataField() { Name = "", Tooltip = "Abgelesene Zähler", Value = 0 });
                this.CountsArray.Add(new DataField() { Name = "", Tooltip = "Bereits abgelesene Zähler, welche dem Filterkriterium entsprechen", Value = 0 });
            }

            catch(Exception e)
            {
                Log.Fatal("A fatal exception occured, the software will be terminated!", e);
                throw;
            }
        }

        /// <summary>
        /// Other change types, such as ItemChanged, are ignored here;
        /// MbuslistOriginalList_ListChanged recounts on every change of the underlying list.
        /// </summary>
        private void MbusList_ListChanged(object sender, ListChangedEventArgs e)
        {
            switch (e.ListChangedType)
            {
                case ListChangedType.Reset:
                case ListChangedType.ItemAdded:
                case ListChangedType.ItemDeleted:
                    RecalcCountsAndMeterOverview();
                    break;

                default:
                    break;
            }
        }

        private void MbuslistOriginalList_ListChanged(object sender, ListChangedEventArgs e)
        {
            RecalcCountsAndMeterOverview();
            DisableReceiverIfTourComplete();

            // HasData is announced only when its value flips: a delete that leaves zero items, or
            // an add that makes the first item.
            if (e.ListChangedType == ListChangedType.ItemDeleted && this.MbusList.OriginalList.Count == 0)
                OnPropertyChanged(() => this.HasData);

            if (e.ListChangedType == ListChangedType.ItemAdded && this.MbusList.OriginalList.Count == 1)
                OnPropertyChanged(() => this.HasData);
        }
        
        /// <summary>
        /// Counts the filtered view and the whole OriginalList by status, then splits each status
        /// into its share inside the filter and its share outside it. Example: 10 unread in total,
        /// 3 of them visible, gives [0]=3 and [1]=7. List events are off while the six values are
        /// written, and one ResetBindings then refreshes bound controls once.
        /// </summary>
        private void RecalcCountsAndMeterOverview()
        {
            this.CountOfMetersFiltered = this.MbusList.Count();
            this.CountOfMetersReadFiltered = this.MbusList.Count(i => i.Status == ListViewItemMbus.enuStatus.Read);
            this.CountOfMetersToDecryptFiltered = this.MbusList.Count(i => i.Status == ListViewItemMbus.enuStatus.EnterKey);
            this.CountOfMetersNotReadFiltered = this.MbusList.Count(i => i.Status == ListViewItemMbus.enuStatus.Unread);

            this.CountOfMetersRead = this.MbusList.OriginalList.Count(i => i.Status == ListViewItemMbus.enuStatus.Read);
            this.CountOfMetersToDecrypt = this.MbusList.OriginalList.Count(i => i.Status == ListViewItemMbus.enuStatus.EnterKey);
            this.CountOfMetersNotRead = this.MbusList.OriginalList.Count(i => i.Status == ListViewItemMbus.enuStatus.Unread);
            this.CountOfMeters = this.MbusList.OriginalList.Count();

            this.CountsArray.RaiseListChangedEvents = false;
            CountsArray[0].Value = this.CountOfMetersNotReadFiltered;
            CountsArray[1].Value = this.CountOfMetersNotRead - this.CountOfMetersNotReadFiltered;
            CountsArray[2].Value = this.CountOfMetersToDecryptFiltered;
            CountsArray[3].Value = this.CountOfMetersToDecrypt - this.CountOfMetersToDecryptFiltered;
            CountsArray[4].Value = this.CountOfMetersRead - this.CountOfMetersReadFiltered;
            CountsArray[5].Value = this.CountOfMetersReadFiltered;
            this.CountsArray.RaiseListChangedEvents = true;
            this.CountsArray.ResetBindings();

            // MetersOverview has no setter of its own, so it is announced here after the counts it
            // reads.
            OnPropertyChanged("MetersOverview");
        }

        private void DisableReceiverIfTourComplete()
        {
            if (this.ReceiveMode == enuReceiveMode.Tour)
            {
                // Progress counts read meters and meters awaiting a key as done. Example: 10
                // meters, 6 read and 1 awaiting a key gives 7*100/10 = 70. Max(CountOfMeters, 1)
                // keeps an empty list from dividing by zero, giving 0.
                this.PercentageTourCompleted = Math.Max(0, Math.Min(100, (this.CountOfMetersRead + this.CountOfMetersToDecrypt) * 100 / Math.Max(this.CountOfMeters, 1)));

                // Every meter is either read or awaiting a key, so the tour is finished and radio
                // reception stops. An empty list also meets this test (0 == 0).
                if (this.CountOfMetersRead + this.CountOfMetersToDecrypt == this.CountOfMeters)
                {   // Disable receiver
                    DisableReceiver();
                }
            }
        }

        /// <summary>
        /// Does nothing when there is no receiver or it is already off.
        /// </summary>
        public void DisableReceiver()
        {
            if (Receiver != null && Receiver.Enabled)
            {
                this.Receiver.DisableReceiver();
                OnPropertyChanged("ReceiverEnabled");
            }
        }

        /// <summary>
        /// SetupReceiver may scan and ask the user through ReceiverNotFound. If the user cancels,
        /// Receiver is null, and nothing is enabled.
        /// </summary>
        public void EnableReceiver()
        {
            SetupReceiver(this.AppSettings);

            if (Receiver != null && !Receiver.Enabled)
            {
                this.Receiver.EnableReceiver();
                OnPropertyChanged("ReceiverEnabled");
            }
        }

        /// <summary>
        /// Derives PercentageTourCompletedValid whenever a ReceiveMode notification passes through,
        /// then forwards every notification to the base class.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            if (propertyName == "ReceiveMode")
            {
                if (ReceiveMode == enuReceiveMode.Tour)
                    PercentageTourCompletedValid = true;
                else
                    PercentageTourCompletedValid = false;
            }

            base.OnPropertyChanged(propertyName);
        }

        /// <summary>
        /// Removes the current receiver, and reports the change as (old, null) so listeners can
        /// detach.
        /// </summary>
        public void ResetReceiver()
        {
            if (this.Receiver != null)
            {
                IReceiver oldReceiver = this.Receiver;
                this.DestroyReceiver();
                OnReceiverChanged(new ReceiverEventArgs(oldReceiver, null));
                OnPropertyChanged("ReceiverEnabled");
            }
        }

        /// <summary>
        /// In automatic mode, scans until a receiver is found or the user cancels, and stores the
        /// found receiver in the settings. Manual mode goes straight to the stored device type and
        /// port.
        /// </summary>
        public void SetupReceiver(AppSettings mySettings)
        {
            if (mySettings.DetectMode == AppSettingsDetectMode.Automatic)
            {
                ReceiverInformation proposedReceiver = ReceiverDetector.ScanAndProposeReceiver(Log);
                while (proposedReceiver == null)
                {
                    // Receiver not found.
                    System.ComponentModel.CancelEventArgs e = new CancelEventArgs();
                    OnReceiverNotFound(this, e);
                    if (e.Cancel)
                    {   // User wants to cancel now.
                        this.ResetReceiver();
                        return;
                    }

                    // User wants to retry detection.
                    proposedReceiver = ReceiverDetector.ScanAndProposeReceiver(Log);
                }
                
                // User has a receiver, now use it.
                mySettings.ReceiverInformation = proposedReceiver;
            }

            // Both modes end here, with the device type and port taken from the settings.
            ResetReceiver((ReceiverType)mySettings.ReceiverDevice, mySettings.ReceiverPort);
        }

        /// <summary>
        /// Replaces the receiver only when the new parameters are not equal (by !=) to the current
        /// ones, and creates one if none is left. newReceiver starts as the current receiver, so
        /// when nothing changes, old equals new, and no ReceiverChanged is raised.
        /// </summary>
        public void ResetReceiver(ReceiverType myType, string myPort)
        {
            CommChannelReceiverParameters myParameters = new CommChannelReceiverParameters(myType, myPort, Log, false);
            IReceiver oldReceiver = this.Receiver;
            IReceiver newReceiver = this.Receiver;

            if (oldReceiver != null && oldReceiver.Parameters != myParameters)
                DestroyReceiver();

            if (this.Receiver == null)
                newReceiver = CreateReceiver(myParameters);

            if (oldReceiver != newReceiver)
                OnReceiverChanged(new ReceiverEventArgs(oldReceiver, newReceiver));

            OnPropertyChanged("ReceiverEnabled");
        }

        /// <summary>
        /// The new receiver is registered with the collector, so its telegrams reach
        /// TelegramCollector_DataParsed, and it becomes the current Receiver.
        /// </summary>
        private IReceiver CreateReceiver(CommChannelReceiverParameters myParameters)
        {
            IReceiver retVal = ReceiverFactory.CreateReceiver(myParameters, this.Parser);
            this.TelegramCollector.AddProvider(retVal);
            this.Receiver = retVal;

            return retVal;
        }

        /// <summary>
        /// The steps run in order: switch off, unregister from the collector, dispose, clear the
        /// reference. Callers check that Receiver is not null before calling.
        /// </summary>
        private void DestroyReceiver()
        {
            DisableReceiver();
            this.TelegramCollector.RemoveProvider(Receiver);
            Receiver.Dispose();
            Receiver = null;
        }

        protected virtual void OnReceiverChanged(ReceiverEventArgs e)
        {
            if (this.ReceiverChanged != null)
            {
                this.ReceiverChanged(this, e);
            }
        }

        private void OnReceiverNotFound(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (this.ReceiverNotFound != null)
            {
                this.ReceiverNotFound(sender, e);
            }
        }

        private void OnMeterDataReceived(object sender, MeterDataEventArgs e)
        {
            if (this.MeterDataReceived != null)
            {
                this.MeterDataReceived(sender, e);
            }
        }

        /// <summary>
        /// Ignores parsed data that is not a NodeTelegram. Contains and IndexOf use the equality of
        /// ListViewItemMbus, and that equality decides whether a telegram belongs to a meter
        /// already in the list. Meters marked read or awaiting a key are not overwritten
        /// (ExistingData).
        /// </summary>
        private void TelegramCollector_DataParsed(object sender, ParsedDataEventArgs e)
        {
            if (e.ParsedData is NodeTelegram)
            {
                MbusTelegram telegram = ((NodeTelegram)e.ParsedData).MbusData;
                ListViewItemMbus item = new ListViewItemMbus(telegram);

                if (!this.MbusList.OriginalList.Contains(item))
                {   // Add item
                    // A new meter is refused (FilteredData) in Tour mode, when licensed and the
                    // list has reached LicensedMaxMeters, or when unlicensed and one meter is
                    // already present. Example: a limit of 5 with 5 meters refuses the sixth.
                    if (this.ReceiveMode == enuReceiveMode.Tour || (Activation.LicenseValid && this.MbusList.OriginalList.Count >= this.Activation.Data.LicenseData.LicensedMaxMeters) || (!Activation.LicenseValid && this.MbusList.OriginalList.Count >= 1))
                    {   // tour mode, unregistered version or too many meters in license
                        OnMeterDataReceived(this, new MeterDataEventArgs(MeterDataEventArgs.enuMeterDataType.FilteredData));
                    }
                    else
                    {
                        this.MbusList.Add(item);
                        HasNewData = true;
                        OnMeterDataReceived(this, new MeterDataEventArgs(MeterDataEventArgs.enuMeterDataType.NewData));
                    }
                }
                else if (this.MbusList.OriginalList[this.MbusList.OriginalList.IndexOf(item)].Status == ListViewItemMbus.enuStatus.Unread)
                {   // Only update unread

                    // This test uses a strict >, so a list exactly at the limit still updates its
                    // unread meters. Updates are blocked only when the list is larger than the
                    // limit, for instance after an import, which has no license check.
                    if (this.Activation.LicenseValid && this.MbusList.OriginalList.Count > this.Activation.Data.LicenseData.LicensedMaxMeters || (!Activation.LicenseValid && this.MbusList.OriginalList.Count > 1))
                    {   // too many meters in license
                        OnMeterDataReceived(this, new MeterDataEventArgs(MeterDataEventArgs.enuMeterDataType.FilteredData));
                    }
                    else
                    {   // Free resource for others and update this item

                        this.MbusList.OriginalList[this.MbusList.OriginalList.IndexOf(item)].SetData(item);
                        HasNewData = true;
                        OnMeterDataReceived(this, new MeterDataEventArgs(MeterDataEventArgs.enuMeterDataType.NewData));
                    }
                }
                else
                {   // Not interesting
                    OnMeterDataReceived(this, new MeterDataEventArgs(MeterDataEventArgs.enuMeterDataType.ExistingData));
                }
            }
        }
        
        /// <summary>
        /// Writes one line per meter in OriginalList, ignoring the filter. The semicolon-separated
        /// fields are id, translated device type, value, unit, reception time and description, in
        /// the system default encoding. Returns the number of meters, or -1 after logging any
        /// failure; HasNewData is cleared only on success.
        /// </summary>
        internal int ExportData(string strPath)
        {
            try
            {
                Log.Info("ACTION: Exporting data to '{0}'.", strPath);
                using (FileStream fs = File.Create(strPath))
                {
                    using (StreamWriter m_streamWriter = new StreamWriter(fs, Encoding.Default))
                    {
                        foreach (ListViewItemMbus itm in MbusList.OriginalList)
                        {
                            m_streamWriter.WriteLine($"{itm.MeterId};{itm.Devicetype.ToStringTranslated()};{itm.MeterValue};{itm.MeterUnit};{itm.ReceptionTime};{itm.Description}");
                        }
                    }
                }

                HasNewData = false;
            }

            catch (Exception e)
            {
                Log.Error("Error while saving file.", e);
                return -1;
            }

            Log.Debug("ACTION: Exported '{0}' meters.", MbusList.OriginalList.Count);
            return MbusList.OriginalList.Count;
        }

        /// <summary>
        /// Replaces the whole list with the file's lines and then switches to Tour mode. A failing
        /// line is logged and counted, and the import goes on with the next line. A line whose
        /// first field is blank is skipped. An unknown medium only gives a warning, and the meter
        /// is still added. A failure outside the line loop, such as opening the file, clears the
        /// list and rethrows.
        /// </summary>
        internal int ImportData(string strPath)
        {
            try
            {
                int zeile = 0;
                int fehler = 0;
                Log.Info("ACTION: Importing data from '{0}'.", strPath);
                MbusList.Clear();
                HasNewData = false;
                using (FileStream fs = File.Open(strPath, FileMode.Open, FileAccess.Read))
                {
                    using (StreamReader m_streamReader = new StreamReader(fs, Encoding.Default))
                    {
                        while (!m_streamReader.EndOfStream)
                        {
                            zeile++;
                            try
                            {
                                string line = m_streamReader.ReadLine();
                                // Tab and semicolon are both accepted as separators. Example:
                                // "123\tWater" becomes "123;Water" and splits into ["123",
                                // "Water"].
                                line = line.Replace('\t', ';');
                                string[] fields = line.Split(';');
                                if (fields[0].Trim().Length >= 1)
                                {   // Not empty
                                    ListViewItemMbus imported = new ListViewItemMbus(fields);
                                    if (imported.Devicetype == Dradatia.MBusParser.Engine.Devicetype.Unknown)
                                        if (fields.Length >= 2)
                                            Log.Warn("Line '{0}': Medium '{1}' was unknown.", zeile, fields[1]);
                                        else
                                            Log.Warn("Line '{0}': Medium was missing.", zeile);

                                    MbusList.Add(imported);
                                }
                            }

                            catch (Exception e)
                            {
                                Log.Error("Line '{0}' could not be imported.", e, zeile);
                                fehler++;
                            }
                        }
                    }
                }

                Log.Debug("ACTION: Imported '{0}' meters.", MbusList.OriginalList.Count);
                if (fehler > 0)
                {   // Error during import.
                    Log.Warn("{0} lines could not be imported because of errors", fehler);
                }
                
                if (MbusList.OriginalList.Count >= 0)
                {
                    // An imported list becomes the tour: new meters are refused, and the progress
                    // percentage becomes valid.
                    HasTour = true;
                    ReceiveMode = AppModel.enuReceiveMode.Tour;

                    return MbusList.OriginalList.Count;
                }
                else
                    return -1;
            }

            catch(Exception e)
            {
                // Leaves the model with an empty list and no tour before passing the error on.
                HasTour = false;
                MbusList.OriginalList.Clear();
                throw e;
            }
        }
    }
}
