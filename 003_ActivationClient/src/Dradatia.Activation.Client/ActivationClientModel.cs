using Dradatia.Logging;

namespace Dradatia.Activation.Client
{
    using Base;
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Net;
    using System.Net.Http;
    using System.Security.Cryptography;
    using System.Text;
    using System.Threading.Tasks;

    /// <summary>
    /// Data class of ActivationClient
    /// 
    /// </summary>
    public class
        ActivationClientModel<TReg, TLic> : NotifyPropertyChangedBase
        where TReg : IRegistrationData, new()
        where TLic : ISerializableValidatable, new()
    {
        /// <summary>
        /// Public key
        /// </summary>
        private string _PubKey;

        /// <summary>
        /// Data for License
        /// </summary>
        private ActivationData<TReg, TLic> _Data;

        /// <summary>
        /// Request for License
        /// </summary>
        private Request<TReg, TLic> _Request;

        /// <summary>
        /// License Control Object
        /// </summary>
        private LicenseControl<TReg, TLic> _LicenseControl;

        /// <summary>
        /// License Object
        /// </summary>
        private License<TReg, TLic> _License;

        /// <summary>
        /// True when a request has been sent
        /// </summary>
        private bool _blnRequestSent;

        /// <summary>
        /// enum for showing the activation status
        /// </summary>       
        public enum enuActivationStatus
        {
            /// <summary>
            /// Status Incomplete
            /// </summary>
            Incomplete, // User has not entered all information yet
                        /// <summary>
                        /// Status Requestable
                        /// </summary>
            Requestable, // A request can be created (i.e. valid for request, no files-based activation)
                         /// <summary>
                         /// Status Activatable
                         /// </summary>
            Activatable, // A license could be present (i.e. files-based activation)
                         /// <summary>
                         /// Status Activated
                         /// </summary>
            Activated // Product is successfully activated!
        }

        /// <summary>
        /// Status of Activation
        /// Property is private set as it is controlled internally
        /// </summary>
        private enuActivationStatus _eActivationStatus;

        /// <summary>
        /// true when valid license was found
        /// </summary>
        private bool _blnLicenseValid;

        private ActivationClientViewTexts _ActivationClientViewTexts;

        /// <summary>
        /// File path of Request file
        /// </summary>
        private readonly string _RequestPath;

        /// <summary>
        /// File path of License file
        /// </summary>
        private readonly string _LicensePath;


        /// <summary>
        /// Activation Data for Request and License
        /// </summary>
        public ActivationData<TReg, TLic> Data
        {
            get => _Data;
            set
            {
                SetField(ref _Data, value);
            }
        }

        /// <summary>
        /// Request for License
        /// </summary>
        public Request<TReg, TLic> Request
        {
            get => _Request;
            set { SetField(ref _Request, value); }
        }

        /// <summary>
        /// LicenseControl object for checking license validity
        /// </summary>
        public LicenseControl<TReg, TLic> LicenseControl
        {
            get => _LicenseControl;
            set { SetField(ref _LicenseControl, value); }
        }

        /// <summary>
        /// License object
        /// </summary>
        public License<TReg, TLic> License
        {
            get => _License;
            set { SetField(ref _License, value); }
        }

        /// <summary>
        /// Flag for request is sent successfully
        /// </summary>
        public bool RequestSent
        {
            get => _blnRequestSent;
            set
            {
                SetField(ref _blnRequestSent, value);
            }
        }

        /// <summary>
        /// Actiovation status of the product
        /// </summary>
        public enuActivationStatus ActivationStatus
        {
            get => _eActivationStatus;
            private set
            {
                SetField(ref _eActivationStatus, value);
            }
        }

        /// <summary>
        /// valid license found
        /// </summary>
        public bool LicenseValid
        {
            get => _blnLicenseValid;
            set { SetField(ref _blnLicenseValid, value); }
        }

        /// <summary>
        /// Texts for ActivationClient
        /// </summary>
        public ActivationClientViewTexts ActivationClientViewTexts
        {
            get => _ActivationClientViewTexts;
            private set { SetField(ref _ActivationClientViewTexts, value); }
        }

        /// <summary>
        /// Logging class
        /// </summary>
        private ILog Log { get; set; }

        /// <summary>
        /// CTOR
        /// </summary>
        /// <param name="activationName"></param>
        /// <param name="licenseName"></param>
        /// <param name="activationClientViewTexts"></param>
        /// <param name="log"></param>
        /// <param name="pubKey">the software id: application id of the request and licence</param>
        public ActivationClientModel(
            string activationName,
            string licenseName,
            ActivationClientViewTexts activationClientViewTexts,
            ILog log,
            string pubKey)
        {
            // The key for checking licence signatures comes from Crypto; the pubKey argument is
            // only the software id.
            _PubKey = Crypto.PubKey;

            // Both files sit in the machine-wide application data folder, so every user of the
            // machine shares one request and one licence.
            _RequestPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Aquametro", activationName);
            _LicensePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Aquametro", licenseName);

            Log = log;
            // Data must exist before Request, LicenseControl and License, which are all built on
            // it.
            Data = new ActivationData<TReg, TLic>();
            Data.ApplicationId = pubKey;
            Data.HardwareId = GetHardwareId();
            Request = new Request<TReg, TLic>(Data, pubKey);
            LicenseControl = new LicenseControl<TReg, TLic>(Data);
            License = new License<TReg, TLic>(Data);

            // Register event handlers to update request and license validity
            Data.PropertyChanged += Data_PropertyChanged;
            // Copies the ClientId typed during registration into Data, where the status line shows
            // it after "licensed for".
            Data.RegistrationData.PropertyChanged += RegistrationData_PropertyChanged;
            Request.PropertyChanged += Request_PropertyChanged;
            // A change in the licence control goes through the same handler as a data change, so
            // it re-runs verification.
            LicenseControl.PropertyChanged += Data_PropertyChanged;
            // Loads any saved licence so the verification below can find an earlier activation.
            License.FromFile(_LicensePath);
            this.ActivationClientViewTexts = activationClientViewTexts;

            // Check if license file exists and is valid
            LicenseValid = VerifyLicense();

            // Update product activation status
            Data_PropertyChanged(this, new PropertyChangedEventArgs(null));
        }

        /// <summary>
        /// Handler for changes in Request
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Request_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change to valid moves the status on. A request turning invalid leaves the
            // status as it was.
            if (e.PropertyName == nameof(Request.Validity) && Request.Validity)
            {
                ActivationStatus = enuActivationStatus.Activatable;
            }
        }

        /// <summary>
        /// Handler for changes in License
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Data_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Every change stamps today's UTC date with the time cut off, e.g. 23:30 UTC gives
            // that day at 00:00.
            Data.TimeOfRequest = DateTime.UtcNow.Date;
            LicenseValid = VerifyLicense();
            if (LicenseValid)
            {
                ActivationStatus = enuActivationStatus.Activated;
                // Creates the folder first, since it may not exist yet on a fresh machine; this
                // does nothing if it already exists. The licence is saved again on every change
                // that still verifies.
                Directory.CreateDirectory(Path.GetDirectoryName(_LicensePath));
                License.ToFile(_LicensePath); // Safe license to file if license is okay
            }
        }

        private void RegistrationData_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(IRegistrationData.ClientId))
                Data.ClientId = Data.RegistrationData.ClientId;
        }

        /// <summary>
        /// Stable id of this machine: 8 hex digits of a hash over its machine id, never 00000000
        /// </summary>
        private static string GetHardwareId()
        {
            // Tries /etc/machine-id first, then the Windows MachineGuid, and falls back to the
            // machine name when both are missing. A changed machine id gives a new hardware id.
            string machineId = File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim()
                : Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Cryptography", "MachineGuid", null) as string ?? Environment.MachineName;
            // Reads the first four hash bytes in machine byte order. On little-endian hardware the
            // bytes 12 34 56 78 give 0x78563412.
            uint hash = BitConverter.ToUInt32(SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(machineId)), 0);
            // Zero becomes 1, so the id is never "00000000". X8 pads with zeros, e.g. 0x1A gives
            // "0000001A".
            return (hash == 0 ? 1 : hash).ToString("X8");
        }

        /// <summary>
        /// Verify license and if Data is set, all values of properties
        /// </summary>
        internal bool VerifyLicense()
        {
            // The signature is checked only when the licence control is valid and a signature is
            // present. Otherwise the result is false with nothing logged.
            if (_LicenseControl.Validity && _Data.Signature != null) // print diag
            {
                Log?.Debug("Verifying License...");
                Log?.Debug("Data Signature present.");
                Log?.Debug("ClientId: {0}", Data.ClientId);
                Log?.Debug("Hardware Id: {0}", Data.HardwareId);
                Log?.Debug("LicenseData: {0}", Data.LicenseData.ToString());
                Log?.Debug("Software Id: {0}", Data.ApplicationId);
                if (_LicenseControl.VerifySignature(_PubKey))
                {
                    Log?.Debug("License is valid!");
                    return true;
                }
                else Log?.Debug("License is not valid!");
            }
            return false;
        }

        /// <summary>
        /// Build and send request to server
        /// </summary>
        internal async void SendRequestWithMailTo()
        {
            // Set before the writes, so the next request asks for confirmation even if a write
            // below fails.
            RequestSent = true;
            System.Windows.Forms.Clipboard.SetText(Request.StringRepresentation);

            // Prepare directory for license file
            if (!Directory.GetParent(_RequestPath).Exists) Directory.GetParent(_RequestPath).Create();
            // The same text also goes to the request file, replacing any earlier one.
            File.WriteAllText(_RequestPath, Request.StringRepresentation);
        }

        /// <summary>
        /// Receive license via web and decrypts it
        /// </summary>
        private async Task<string> ActivateByWeb(string activationRequest)
        {

            // send it by web
            try
            {
                Uri uri = new Uri("https://activation.example/api/v1/service/activations/create?app=easyreader");
                StringContent httpContent = new StringContent(activationRequest);
                HttpResponseMessage response = await new HttpClient().PostAsync(uri, httpContent);
                // Only 200 counts as success; any other code, even another 2xx, returns an empty
                // string.
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    Log.Error("WebActivation failed because of StatusCode {0}", response.StatusCode);
                    return string.Empty;
                }

                return await response.Content.ReadAsStringAsync();
            }
            catch (Exception e)
            {
                // Any exception, from building the request to reading the reply, also returns an
                // empty string. The caller can then treat an empty string as failure.
                Log.Error("Webactivation failed: {0}", e.Message);
                return string.Empty;
            }
        }

        /// <summary>
        /// Build and send request to server
        /// </summary>
        internal string GenerateRequestFile()
        {
            // Preparing the request            
            RequestSent = true;

            // Prepare directory for license file
            if (!Directory.GetParent(_RequestPath).Exists) Directory.GetParent(_RequestPath).Create();
            // Overwrites any earlier request. The path is returned so the form can tell the user
            // where to find the file.
            File.WriteAllText(_RequestPath, Request.StringRepresentation);
            return _RequestPath;
        }
    }
}
