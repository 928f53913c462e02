/*
 * A dialog that hosts the settings control. It passes the settings model and the AppControl
 * through to that control. When the control reports it has saved, the form sets DialogResult to OK
 * and closes, so a ShowDialog caller sees OK.
 */
using System;
using System.Windows.Forms;

namespace Dradatia.Applications.AMBILLeasyReader {
    /// <summary>
    ///   The settings dialog: hosts the <see cref="AppSettingsUserControl"/> and closes when it has saved.
    /// </summary>
    public partial class SettingsForm : Form {
        internal AppControl AppControl {
            get { return this.appSettingsUserControl.AppControl; }
            set { this.appSettingsUserControl.AppControl = value; }
        }

        public SettingsForm(AppSettingsModel mySettingsModel) {
            // This must come first, because it creates the appSettingsUserControl that the next
            // lines use.
            this.InitializeComponent();
            this.Text = Language.Settings;
            this.appSettingsUserControl.SettingsModel = mySettingsModel;
        }

        private void appSettingsUserControl_SettingsSaved(object sender, EventArgs e) {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
