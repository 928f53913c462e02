namespace Dradatia.Applications.AMBILLeasyReader {
    partial class SettingsForm {
        /// <summary>
        ///   Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///   Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        ///   Required method for Designer support - do not modify
        ///   the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.appSettingsUserControl = new AppSettingsUserControl();
            this.SuspendLayout();
            // 
            // appSettingsUserControl
            // 
            this.appSettingsUserControl.Location = new System.Drawing.Point(3, 3);
            this.appSettingsUserControl.Name = "appSettingsUserControl";
            this.appSettingsUserControl.TabIndex = 0;
            this.appSettingsUserControl.SettingsSaved += this.appSettingsUserControl_SettingsSaved;
            // 
            // SettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.appSettingsUserControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "#Settings";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private AppSettingsUserControl appSettingsUserControl;
    }
}
