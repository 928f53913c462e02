/*
 * Runs the reader application from start to exit. Run builds the main form and its model, makes
 * sure two data directories exist, and opens the settings dialog when no saved settings are found.
 * It also opens the activation dialog when the license is not valid, then hands the main form to
 * the Windows Forms message loop. InitializeControl must run first, since the other methods read
 * the model it creates. The settings and key dialogs pause the receiver while open. Settings are
 * saved and the log is closed on exit, including after an exception, which is logged and rethrown.
 */
namespace Dradatia.Applications.AMBILLeasyReader
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Resources;
    using System.Windows.Forms;

    internal class AppControl
    {
        private EasyReaderForm View { get; set; }

        private AppModel AppModel { get; set; }

        public void InitializeControl()
        {
            this.View = new EasyReaderForm();
            this.AppModel = new AppModel(this.View);

            // Check directories
            if (this.AssertDirectory(this.AppModel.AppPaths.CommonApplicationData) == false)
            {
                // A missing directory ends startup here; AssertDirectory has already logged the
                // exception that caused it.
                this.AppModel.Log.Fatal("Could not create log-directory");

                throw new ApplicationException(
                    "Required directories could not be created or accessed");
            }

            if (this.AssertDirectory(this.AppModel.AppPaths.LocalApplicationData) == false)
            {
                this.AppModel.Log.Fatal("Could not create user settings directory");

                throw new ApplicationException(
                    "Required directories could not be created or accessed");
            }

            // Set model for main view
            this.AppModel.SynchronizationObject = this.View;
            // The form and this controller hold references to each other and share one model.
            this.View.AppModel = this.AppModel;
            this.View.AppControl = this;
        }

        public void ShowActivationView(bool showInTaskbar = false)
        {
            this.AppModel.Log.Debug("Creating activation form...");

            using (var form = new Dradatia.Activation.Client.ActivationClientForm())
            {
                form.Log = this.AppModel.Log;

                this.AppModel.Log.Debug("Registering Model on registration form...");
                // The dialog is given the same activation object whose LicenseValid and Data are
                // read in Run.
                form.SetModel(this.AppModel.Activation);

                form.ShowInTaskbar = showInTaskbar;
                form.ShowIcon = showInTaskbar;
                // Takes the icon associated with the running executable file.
                form.Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);

                form.ShowDialog();
            }
        }

        internal void Run()
        {
            try
            {
                this.InitializeControl();

                this.AppModel.Log.Info("Checking settings...");
                AppSettings mySettings = null;
                // HasSettingsSaved is keyed by the configuration path and the hardware id. When it
                // returns false, the settings dialog is shown in the taskbar, since the main form
                // is not open yet.
                if (
                   !AppSettings.HasSettingsSaved(this.AppModel.AppPaths.Configuration,
                                                 this.AppModel.Log,
                                                 this.AppModel.Activation.Data.HardwareId,
                                                 out mySettings))
                {
                    this.AppModel.Log.Info("No Settings found, opening settings dialog for initial configuration");
                    this.ShowSettingsView(true);
                }

                this.AppModel.Log.Info("Checking License...");
                // The activation dialog's outcome is not checked, so the main form opens
                // afterwards in either case.
                if (!this.AppModel.Activation.LicenseValid)
                {
                    // Open Activation view
                    this.AppModel.Log.Warn("No License found, asking for registration...");
                    this.ShowActivationView(true);
                }
                else
                {
                    this.AppModel.Log.Info("License Valid for {0} ({1} meters) - HwId: {2}",
                                           this.AppModel.Activation.Data.ClientId,
                                           this.AppModel.Activation.Data.LicenseData.LicensedMaxMeters,
                                           this.AppModel.Activation.Data.HardwareId);
                }

                // Blocks until the main form closes.
                Application.Run(this.View);
            }
            catch (Exception ex)
            {
                this.AppModel.Log.Fatal("A fatal error occured and the software will be terminated",
                                      ex);
                // A bare throw rethrows the exception with its original stack trace after it has
                // been logged.
                throw;
            }
            finally
            {
                // Runs on every exit path. It passes the model's own settings object, so the
                // CopyFrom inside SaveSettings copies that object onto itself.
                this.SaveSettings(this.AppModel.AppSettings);

                if (this.AppModel.Log != null)
                {
                    this.AppModel.Log.Info("Terminating application");
                    this.AppModel.Log.Info("-----------------------------------------------------");
                    this.AppModel.Log.Dispose();
                }
            }
        }

        internal void ShowSettingsView(bool withTaskIconVisible = false)
        {
            // Records whether the receiver was running, so it is re-enabled after the dialog only
            // in that case.
            var receiverStatus = this.AppModel.ReceiverEnabled;
            this.AppModel.DisableReceiver();

            var receiverDetector = this.AppModel.ReceiverDetector;
            // The dialog works on a new AppSettings object built from the current one, not on the
            // model's object itself.
            var myTmpAppSettings = new AppSettings(this.AppModel.AppSettings);
            var log = this.AppModel.Log;
            var myModel = new AppSettingsModel(receiverDetector, myTmpAppSettings, log);

            var mySettingsForm = new SettingsForm(myModel)
                                    {
                                        AppControl = this,
                                        ShowInTaskbar = withTaskIconVisible
                                    };
            mySettingsForm.ShowDialog();

            if (receiverStatus)
                this.AppModel.EnableReceiver();
        }

        public void ShowEnterKeyView()
        {
            var receiverStatus = this.AppModel.ReceiverEnabled;
            this.AppModel.DisableReceiver();

            var model = new AddKeyModel(this.AppModel);
            var myKeyForm = new AddKeyForm {Model = model, Control = this};
            var myResult = myKeyForm.ShowDialog();
            // A key is added only when the dialog closes with OK and the model reports valid
            // input.
            if (myResult == DialogResult.OK && model.Valid)
                myKeyForm.Model.AddKey(model.TelegramKeyName, model.TelegramKeyValue);

            if (receiverStatus)
                this.AppModel.EnableReceiver();
        }

        internal void SaveSettings(AppSettings mySettings)
        {
            // The settings are written to the configuration path together with the hardware id,
            // and then their values are copied into the model's live settings.
            mySettings.SaveSettings(this.AppModel.AppPaths.Configuration, this.AppModel.Activation.Data.HardwareId);
            this.AppModel.AppSettings.CopyFrom(mySettings);
        }

        /// <summary>
        /// Returns true when the directory already exists or was just created. Any exception from
        /// creating it is logged and gives false.
        /// </summary>
        public bool AssertDirectory(string strPath)
        {
            if (Directory.Exists(strPath) == false)
            {
                try
                {
                    this.AppModel.Log.Info("Creating directory '" + strPath + "'...");
                    Directory.CreateDirectory(strPath);
                }
                catch (Exception ex)
                {
                    this.AppModel.Log.Error("The directory '" + strPath + "' couldn't be created.", ex);
                    return false;
                }
            }

            return true;
        }
    }
}
