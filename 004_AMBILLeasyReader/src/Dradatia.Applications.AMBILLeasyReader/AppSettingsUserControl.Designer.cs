using System;

namespace Dradatia.Applications.AMBILLeasyReader {
    partial class AppSettingsUserControl {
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

        #region Component Designer generated code
        /// <summary>
        ///   Required method for Designer support - do not modify
        ///   the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.bsrDeviceValueItemBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.bsrAppSettingsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.bsrPortValueItemBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.bsrEchoValueItemBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            pnlRadioButtons = new RadioPanelSettingType();
            lblPort = new System.Windows.Forms.Label();
            rdbManual = new System.Windows.Forms.RadioButton();
            cboPort = new System.Windows.Forms.ComboBox();
            cboDevice = new System.Windows.Forms.ComboBox();
            lblDevice = new System.Windows.Forms.Label();
            cboReceivers = new System.Windows.Forms.ComboBox();
            rdbDeviceSelect = new System.Windows.Forms.RadioButton();
            receiverInformationBindingSource = new System.Windows.Forms.BindingSource(components);
            rdbAutoDetect = new System.Windows.Forms.RadioButton();
            pnlButtons = new System.Windows.Forms.Panel();
            btnSaveSettings = new System.Windows.Forms.Button();
            btnHelp = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.bsrDeviceValueItemBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsrAppSettingsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsrPortValueItemBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsrEchoValueItemBindingSource)).BeginInit();
            flowLayoutPanel.SuspendLayout();
            pnlRadioButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.receiverInformationBindingSource)).BeginInit();
            pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // bsrDeviceValueItemBindingSource
            // 
            this.bsrDeviceValueItemBindingSource.DataSource = typeof(System.Tuple<string, int>);
            // 
            // bsrAppSettingsBindingSource
            // 
            this.bsrAppSettingsBindingSource.DataSource = typeof(AppSettings);
            // 
            // bsrPortValueItemBindingSource
            // 
            this.bsrPortValueItemBindingSource.AllowNew = false;
            this.bsrPortValueItemBindingSource.DataSource = typeof(System.Tuple<string, string>);
            // 
            // bsrEchoValueItemBindingSource
            // 
            this.bsrEchoValueItemBindingSource.DataSource = typeof(Tuple<string, string>);
            // 
            // flowLayoutPanel
            // 
            flowLayoutPanel.AutoSize = true;
            flowLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            flowLayoutPanel.Controls.Add(pnlRadioButtons);
            flowLayoutPanel.Controls.Add(pnlButtons);
            flowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            flowLayoutPanel.Location = new System.Drawing.Point(4, 3);
            flowLayoutPanel.Name = "flowLayoutPanel";
            flowLayoutPanel.Size = new System.Drawing.Size(372, 252);
            flowLayoutPanel.TabIndex = 33;
            // 
            // pnlRadioButtons
            // 
            pnlRadioButtons.Controls.Add(lblPort);
            pnlRadioButtons.Controls.Add(cboPort);
            pnlRadioButtons.Controls.Add(cboDevice);
            pnlRadioButtons.Controls.Add(lblDevice);
            pnlRadioButtons.Controls.Add(cboReceivers);
            pnlRadioButtons.Controls.Add(rdbAutoDetect);
            pnlRadioButtons.Controls.Add(rdbDeviceSelect);
            pnlRadioButtons.Controls.Add(rdbManual);
            pnlRadioButtons.Location = new System.Drawing.Point(3, 3);
            pnlRadioButtons.Name = "pnlRadioButtons";
            pnlRadioButtons.Selected = AppSettingsDetectMode.Manual;
            pnlRadioButtons.Size = new System.Drawing.Size(366, 192);
            pnlRadioButtons.TabIndex = 32;
            pnlRadioButtons.SelectedChanged += pnlRadioButtons_SelectedChanged;
            // 
            // lblPort
            // 
            lblPort.AutoSize = true;
            lblPort.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", rdbManual, "Checked", true));
            lblPort.Location = new System.Drawing.Point(23, 123);
            lblPort.Name = "lblPort";
            lblPort.Size = new System.Drawing.Size(63, 13);
            lblPort.TabIndex = 28;
            lblPort.Text = "#COM-Port:";
            // 
            // rdbManual
            // 
            rdbManual.AutoSize = true;
            rdbManual.Checked = true;
            rdbManual.Location = new System.Drawing.Point(3, 97);
            rdbManual.Name = "rdbManual";
            rdbManual.Size = new System.Drawing.Size(172, 17);
            rdbManual.TabIndex = 5;
            rdbManual.TabStop = true;
            rdbManual.Tag = AppSettingsDetectMode.Manual;
            rdbManual.Text = "#Manually Configurate receiver";
            rdbManual.UseVisualStyleBackColor = true;
            // 
            // cboPort
            // 
            cboPort.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            cboPort.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", bsrAppSettingsBindingSource, "ReceiverPort", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            cboPort.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", rdbManual, "Checked", true));
            cboPort.DataSource = this.bsrPortValueItemBindingSource;
            cboPort.DisplayMember = "Item1";
            cboPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboPort.FormattingEnabled = true;
            cboPort.Location = new System.Drawing.Point(123, 120);
            cboPort.Name = "cboPort";
            cboPort.Size = new System.Drawing.Size(240, 21);
            cboPort.TabIndex = 26;
            cboPort.TabStop = false;
            cboPort.ValueMember = "Item2";
            // 
            // cboDevice
            // 
            cboDevice.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            cboDevice.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", bsrAppSettingsBindingSource, "ReceiverDevice", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            cboDevice.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", rdbManual, "Checked", true));
            cboDevice.DataSource = this.bsrDeviceValueItemBindingSource;
            cboDevice.DisplayMember = "Item1";
            cboDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboDevice.FormattingEnabled = true;
            cboDevice.Location = new System.Drawing.Point(123, 147);
            cboDevice.Name = "cboDevice";
            cboDevice.Size = new System.Drawing.Size(240, 21);
            cboDevice.TabIndex = 27;
            cboDevice.TabStop = false;
            cboDevice.ValueMember = "Item2";
            // 
            // lblDevice
            // 
            lblDevice.AutoSize = true;
            lblDevice.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", rdbManual, "Checked", true));
            lblDevice.Location = new System.Drawing.Point(23, 150);
            lblDevice.Name = "lblDevice";
            lblDevice.Size = new System.Drawing.Size(60, 13);
            lblDevice.TabIndex = 29;
            lblDevice.Text = "#Receiver:";
            // 
            // cboReceivers
            // 
            cboReceivers.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", bsrAppSettingsBindingSource, "ReceiverInformation", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            cboReceivers.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", rdbDeviceSelect, "Checked", true));
            cboReceivers.DataSource = receiverInformationBindingSource;
            cboReceivers.DisplayMember = "ReceiverString";
            cboReceivers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboReceivers.FormattingEnabled = true;
            cboReceivers.Location = new System.Drawing.Point(26, 58);
            cboReceivers.Name = "cboReceivers";
            cboReceivers.Size = new System.Drawing.Size(337, 21);
            cboReceivers.TabIndex = 6;
            cboReceivers.ValueMember = "ReceiverInformationProperty";
            cboReceivers.SelectedIndexChanged += cboReceivers_SelectedIndexChanged;
            // 
            // rdbDeviceSelect
            // 
            rdbDeviceSelect.AutoSize = true;
            rdbDeviceSelect.Location = new System.Drawing.Point(3, 35);
            rdbDeviceSelect.Name = "rdbDeviceSelect";
            rdbDeviceSelect.Size = new System.Drawing.Size(108, 17);
            rdbDeviceSelect.TabIndex = 4;
            rdbDeviceSelect.Tag = AppSettingsDetectMode.DeviceSelect;
            rdbDeviceSelect.Text = "#Select Receiver";
            rdbDeviceSelect.UseVisualStyleBackColor = true;
            // 
            // receiverInformationBindingSource
            // 
            receiverInformationBindingSource.DataSource = typeof(ReceiverInformation);
            // 
            // rdbAutoDetect
            // 
            rdbAutoDetect.AutoSize = true;
            rdbAutoDetect.Location = new System.Drawing.Point(3, 3);
            rdbAutoDetect.Name = "rdbAutoDetect";
            rdbAutoDetect.Size = new System.Drawing.Size(130, 17);
            rdbAutoDetect.TabIndex = 3;
            rdbAutoDetect.Tag = AppSettingsDetectMode.Automatic;
            rdbAutoDetect.Text = "#Autodetect Receiver";
            rdbAutoDetect.UseVisualStyleBackColor = true;
            // 
            // pnlButtons
            // 
            pnlButtons.Controls.Add(btnSaveSettings);
            pnlButtons.Controls.Add(btnHelp);
            pnlButtons.Location = new System.Drawing.Point(3, 201);
            pnlButtons.Name = "pnlButtons";
            pnlButtons.Size = new System.Drawing.Size(366, 48);
            pnlButtons.TabIndex = 34;
            // 
            // btnSaveSettings
            // 
            btnSaveSettings.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnSaveSettings.Location = new System.Drawing.Point(249, 3);
            btnSaveSettings.Name = "btnSaveSettings";
            btnSaveSettings.Size = new System.Drawing.Size(114, 42);
            btnSaveSettings.TabIndex = 34;
            btnSaveSettings.Text = "#Save Settings";
            btnSaveSettings.UseVisualStyleBackColor = true;
            btnSaveSettings.Click += btnSaveSettings_Click;
            // 
            // btnHelp
            // 
            btnHelp.Location = new System.Drawing.Point(3, 3);
            btnHelp.Name = "btnHelp";
            btnHelp.Size = new System.Drawing.Size(114, 42);
            btnHelp.TabIndex = 33;
            btnHelp.Text = "#Help";
            btnHelp.UseVisualStyleBackColor = true;
            btnHelp.Click += btnHelp_Click;
            // 
            // AppSettingsUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(flowLayoutPanel);
            this.MinimumSize = new System.Drawing.Size(272, 140);
            this.Name = "AppSettingsUserControl";
            this.Size = new System.Drawing.Size(379, 258);
            ((System.ComponentModel.ISupportInitialize)(this.bsrDeviceValueItemBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsrAppSettingsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsrPortValueItemBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsrEchoValueItemBindingSource)).EndInit();
            flowLayoutPanel.ResumeLayout(false);
            pnlRadioButtons.ResumeLayout(false);
            pnlRadioButtons.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.receiverInformationBindingSource)).EndInit();
            pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        private System.Windows.Forms.BindingSource bsrPortValueItemBindingSource;
        private System.Windows.Forms.BindingSource bsrDeviceValueItemBindingSource;
        private System.Windows.Forms.BindingSource bsrEchoValueItemBindingSource;
        private System.Windows.Forms.BindingSource bsrAppSettingsBindingSource;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Button btnSaveSettings;
        private System.Windows.Forms.Button btnHelp;
        private RadioPanelSettingType pnlRadioButtons;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.ComboBox cboPort;
        private System.Windows.Forms.ComboBox cboDevice;
        private System.Windows.Forms.Label lblDevice;
        private System.Windows.Forms.ComboBox cboReceivers;
        private System.Windows.Forms.RadioButton rdbAutoDetect;
        private System.Windows.Forms.RadioButton rdbDeviceSelect;
        private System.Windows.Forms.RadioButton rdbManual;
        private System.Windows.Forms.BindingSource receiverInformationBindingSource;
    }
}
