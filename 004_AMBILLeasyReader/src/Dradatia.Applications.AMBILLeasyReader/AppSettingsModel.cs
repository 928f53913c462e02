/*
 * Presents a receiver choice for the settings screen by wrapping an AppSettings instance and
 * keeping the Receivers list in step with a ReceiverDetector. The list starts with the receiver
 * stored in the settings. Receivers the detector finds are inserted in channel order. A reset
 * drops the entries the detector no longer reports, except the selected one, which is only marked.
 * Changes of the detector's Scanning flag are re-raised as this model's Scanning notification on
 * the synchronization context captured when the model was built.
 */
using Dradatia.Logging;
using System.Threading;

namespace Dradatia.Applications.AMBILLeasyReader
{
    public class AppSettingsModel : NotifyPropertyChangedBase
    {
        private ReceiverInformation _ProposedReceiver;

        public AppSettings Settings { get; }

        public ILog Log { get; }

        public AppSettingsDetectMode SettingsType { get => Settings.DetectMode; set => Settings.DetectMode = value; }
        public FilteredBindingList<ReceiverInformation> Receivers { get; private set; }

        public ReceiverInformation ProposedReceiver { get => _ProposedReceiver; private set => SetField(ref _ProposedReceiver, value, () => ProposedReceiver); }

        private ReceiverDetector Detector { get; }

        /// <summary>
        /// Captured at construction, so the Scanning notification is posted to whatever context was
        /// current on the thread that created the model.
        /// </summary>
        private SynchronizationContext SynchronizationContext { get; } = SynchronizationContext.Current;

        public AppSettingsModel(ReceiverDetector detector, ILog log)
        {
            Log = log;
            Settings = AppSettings.GetDefaultSettings("config.xml", log);
            // Seeded with the stored receiver so the current choice is listed before any scan has
            // run.
            Receivers = new FilteredBindingList<ReceiverInformation>() { Settings.ReceiverInformation };
            this.Detector = detector;
            detector.NewReceiverFound += Detector_NewReceiverFound;
            detector.ResetReceivers += Detector_ResetReceivers;
            detector.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == nameof(detector.Scanning))
                {
                    SynchronizationContext.Post(_ => OnPropertyChanged(nameof(Scanning)), null);
                }
            };
        }

        public AppSettingsModel(ReceiverDetector detector, AppSettings settings, ILog log)
        {
            Log = log;
            Settings = settings;
            Receivers = new FilteredBindingList<ReceiverInformation>() { Settings.ReceiverInformation };
            Detector = detector;
            detector.NewReceiverFound += Detector_NewReceiverFound;
            detector.ResetReceivers += Detector_ResetReceivers;
            detector.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == nameof(detector.Scanning))
                {
                    SynchronizationContext.Post(_ => OnPropertyChanged(nameof(Scanning)), null);
                }
            };
        }

        private void Detector_ResetReceivers(object sender, System.Collections.Generic.List<ReceiverInformation> e)
        {
            SyncReceivers(e);
        }

        private void Detector_NewReceiverFound(object sender, ReceiverInformation e)
        {
            UpdateReceivers(e);
        }

        private void SyncReceivers(System.Collections.Generic.List<ReceiverInformation> myReceivers)
        {
            System.Collections.Generic.List<ReceiverInformation> removedReceivers = new System.Collections.Generic.List<ReceiverInformation>();
            foreach (var r in Receivers)
            {
                if (!myReceivers.Contains(r))
                    removedReceivers.Add(r);
            }

            foreach (var r in removedReceivers)
            {
                // The receiver held in the settings stays in the list with a not-found comment
                // instead of vanishing from the selection.
                if (Settings.ReceiverInformation == r)
                    Receivers[Receivers.IndexOf(r)].Comment = Language.NotFound;
                else
                    Receivers.Remove(r);
            }
        }

        private void UpdateReceivers(ReceiverInformation ri)
        {
            if (!Receivers.Contains(ri))
            {
                // Inserts before the first entry whose channel the comparer ranks after the new
                // one; if the comparer ranks COM4 before COM10, a list COM3, COM10 becomes COM3,
                // COM4, COM10.
                AlphanumComparatorFast comparer = new AlphanumComparatorFast();
                for (int i = 0; i < Receivers.Count; i++)
                {
                    if (comparer.Compare(ri.Channel, Receivers[i].Channel) < 0)
                    {
                        Receivers.Insert(i, ri);
                        break;
                    }
                }

                // No insert happened when the list was empty or the new channel ranks last, so it
                // is appended.
                if (!Receivers.Contains(ri)) Receivers.Add(ri);
            }
            else
            {
                // A receiver seen again loses any not-found comment left by an earlier reset.
                Receivers[Receivers.IndexOf(ri)].Comment = "";
            }

        }
        public bool Scanning => Detector?.Scanning ?? false;
        public void ScanForReceiversAsync()
        {
            Detector?.ScanForReceiversAsync();
        }
    }
}
