/*
 * Presents the receiver settings as three modes (automatic, device select, manual) and binds them
 * to an AppSettingsModel. Assigning SettingsModel wires every binding and starts a receiver scan,
 * so it must happen before the control is used, and the save button also needs AppControl set.
 * Receiver choices reach the settings only in device-select mode, from either the combo box or the
 * mode panel. Saving hands the settings to AppControl and then raises SettingsSaved.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;
using FTD2XX_NET;

namespace Dradatia.Applications.AMBILLeasyReader {
    public partial class AppSettingsUserControl:UserControl {
        internal AppControl AppControl {
            get; set;
        }

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue(typeof(AppSettingsModel), "")]
        public AppSettingsModel SettingsModel {
            get {
                return this._SettingsModel;
            }
            set {
                this._SettingsModel = value;
                this.SettingsModel.Log.Debug("AppSettingsUserControl opened");
                this.bsrAppSettingsBindingSource.DataSource = this._SettingsModel.Settings;
                this._SettingsModel.Settings.PropertyChanged += (s, e) => { this.cboPort.DataBindings["SelectedValue"].ReadValue(); this.cboDevice.DataBindings["SelectedValue"].ReadValue(); }; // Mono's bindings miss PropertyChanged
                ReceiverInformation chosen = null; // Mono's combo box leaves the chosen receiver when one is inserted before it: keep it
                // Subscribed before the binding source is attached, so with ordinary event
                // ordering it records the receiver chosen before a list change, ready for the
                // restore below.
                this._SettingsModel.Receivers.ListChanged += (s, e) => chosen = this._SettingsModel.Settings.ReceiverInformation;
                this.receiverInformationBindingSource.DataSource = this._SettingsModel.Receivers;
                this.receiverInformationBindingSource.ListChanged += (s, e) => { if (this._SettingsModel.Receivers.Contains(chosen)) { this._SettingsModel.Settings.ReceiverInformation = chosen; this.cboReceivers.DataBindings["SelectedValue"].ReadValue(); } };
                // Cleared first because WinForms rejects a second binding on the same property,
                // which a repeated assignment would otherwise add.
                this.pnlRadioButtons.DataBindings.Clear();
                this.pnlRadioButtons.DataBindings.Add("Selected", this.SettingsModel, "SettingsType", false, DataSourceUpdateMode.OnPropertyChanged);
                // Scanning starts only after the bindings exist, so receivers found later appear
                // in cboReceivers.
                this._SettingsModel.ScanForReceiversAsync();
            }
        }

        private AppSettingsModel _SettingsModel = null;

        public AppSettingsUserControl() {
            this.InitializeComponent();
            foreach (var comboBox in new[] { this.cboPort, this.cboDevice, this.cboReceivers }) comboBox.DataBindings["SelectedValue"].FormattingEnabled = true; // Mono drops the designer's formattingEnabled: a value the list lacks is then reported (BindingComplete) and the setting kept, not thrown
            this.lblDevice.Text = Language.Device;
            this.lblPort.Text = Language.Port;
            this.btnSaveSettings.Text = Language.SaveSettings;
            this.btnHelp.Text = Language.Help;
            this.rdbAutoDetect.Text = Language.AutoSelect;
            this.rdbDeviceSelect.Text = Language.DeviceSelect;
            this.rdbManual.Text = Language.ManualConfiguration;
            // These are lists of (display text, value) tuples: the combos show Item1 and store
            // Item2 in ReceiverPort and ReceiverDevice.
            this.bsrPortValueItemBindingSource.DataSource = AppSettings.ReceiverPorts;
            this.bsrDeviceValueItemBindingSource.DataSource = AppSettings.ReceiverDevices;
        }

        private void btnSaveSettings_Click(object sender, EventArgs e) {
            this.SettingsModel.Log.Debug("USER: clicked AppSettingsUserControl.btnSaveSettings");
            // The event fires only after SaveSettings returns, so a save that throws leaves
            // listeners unnotified.
            this.AppControl.SaveSettings(this.SettingsModel.Settings);
            this.OnSettingsSaved(this, new EventArgs());
        }

        public event System.EventHandler SettingsSaved;

        private void OnSettingsSaved(object sender,EventArgs e) {
            if(this.SettingsSaved != null) { this.SettingsSaved(sender,e); }
        }

        private void btnHelp_Click(object sender,EventArgs e) {
            // The help file is looked up beside the executable, and if it is missing the click
            // does nothing.
            string helpFile = System.IO.Path.Combine(Application.StartupPath,Language.VD9767_ambill_easy_reader);
            if(System.IO.File.Exists(helpFile)) { Process.Start(helpFile); }
        }

        private void UpdateSettingsFromCboReceivers() {
            ReceiverInformation selectedReceiver = this.cboReceivers.SelectedValue as ReceiverInformation;
            // Writes only in device-select mode with a loaded model, so browsing the list in other
            // modes, or events raised before SettingsModel is set, leave the settings alone.
            if((selectedReceiver != null) && this.rdbDeviceSelect.Checked && (this.SettingsModel != null) && (this.SettingsModel.Settings != null)) {
                this.SettingsModel.Settings.ReceiverInformation = selectedReceiver;
            }
        }

        /// <summary>
        /// Switching to device select copies the receiver already shown in the combo, since its
        /// selection may not change and so raises no index event.
        /// </summary>
        private void pnlRadioButtons_SelectedChanged(object sender, EventArgs e) {
            this.UpdateSettingsFromCboReceivers();
        }

        private void cboReceivers_SelectedIndexChanged(object sender, EventArgs e) {
            this.UpdateSettingsFromCboReceivers();
        }
    }
}
