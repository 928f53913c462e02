namespace Dradatia.Activation.Client
{
    partial class ActivationClientForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblApplicationName = new System.Windows.Forms.Label();
            this.lblApplicationSlogan = new System.Windows.Forms.Label();
            this.lblManual = new System.Windows.Forms.Label();
            this.grpRequest = new System.Windows.Forms.GroupBox();
            this.lblCompanyName = new System.Windows.Forms.Label();
            this.txtCompanyName = new System.Windows.Forms.TextBox();
            this.lblFirstName = new System.Windows.Forms.Label();
            this.txtFirstName = new System.Windows.Forms.TextBox();
            this.lblLastName = new System.Windows.Forms.Label();
            this.txtLastName = new System.Windows.Forms.TextBox();
            this.lblAddress1 = new System.Windows.Forms.Label();
            this.txtAddress1 = new System.Windows.Forms.TextBox();
            this.lblAddress2 = new System.Windows.Forms.Label();
            this.txtAddress2 = new System.Windows.Forms.TextBox();
            this.lblPlzLocation = new System.Windows.Forms.Label();
            this.txtPostalCode = new System.Windows.Forms.TextBox();
            this.txtLocation = new System.Windows.Forms.TextBox();
            this.lblCountry = new System.Windows.Forms.Label();
            this.txtCountry = new System.Windows.Forms.TextBox();
            this.lblTelNr = new System.Windows.Forms.Label();
            this.txtTelefonNumber = new System.Windows.Forms.TextBox();
            this.lblEMail = new System.Windows.Forms.Label();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.btnRequestFile = new System.Windows.Forms.Button();
            this.btnRequestMail = new System.Windows.Forms.Button();
            this.txtRequest = new System.Windows.Forms.TextBox();
            this.grpActivation = new System.Windows.Forms.GroupBox();
            this.txtLicense = new System.Windows.Forms.TextBox();
            this.btnActivate = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.grpRequest.SuspendLayout();
            this.grpActivation.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblApplicationName
            // 
            this.lblApplicationName.AutoSize = true;
            this.lblApplicationName.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.lblApplicationName.Location = new System.Drawing.Point(12, 9);
            this.lblApplicationName.Name = "lblApplicationName";
            this.lblApplicationName.TabIndex = 0;
            // 
            // lblApplicationSlogan
            // 
            this.lblApplicationSlogan.AutoSize = true;
            this.lblApplicationSlogan.Location = new System.Drawing.Point(14, 40);
            this.lblApplicationSlogan.Name = "lblApplicationSlogan";
            this.lblApplicationSlogan.TabIndex = 1;
            // 
            // lblManual
            // 
            this.lblManual.Location = new System.Drawing.Point(14, 62);
            this.lblManual.Size = new System.Drawing.Size(774, 60);
            this.lblManual.Name = "lblManual";
            this.lblManual.TabIndex = 2;
            // 
            // grpRequest
            // 
            this.grpRequest.Controls.Add(this.lblCompanyName);
            this.grpRequest.Controls.Add(this.txtCompanyName);
            this.grpRequest.Controls.Add(this.lblFirstName);
            this.grpRequest.Controls.Add(this.txtFirstName);
            this.grpRequest.Controls.Add(this.lblLastName);
            this.grpRequest.Controls.Add(this.txtLastName);
            this.grpRequest.Controls.Add(this.lblAddress1);
            this.grpRequest.Controls.Add(this.txtAddress1);
            this.grpRequest.Controls.Add(this.lblAddress2);
            this.grpRequest.Controls.Add(this.txtAddress2);
            this.grpRequest.Controls.Add(this.lblPlzLocation);
            this.grpRequest.Controls.Add(this.txtPostalCode);
            this.grpRequest.Controls.Add(this.txtLocation);
            this.grpRequest.Controls.Add(this.lblCountry);
            this.grpRequest.Controls.Add(this.txtCountry);
            this.grpRequest.Controls.Add(this.lblTelNr);
            this.grpRequest.Controls.Add(this.txtTelefonNumber);
            this.grpRequest.Controls.Add(this.lblEMail);
            this.grpRequest.Controls.Add(this.txtEmail);
            this.grpRequest.Controls.Add(this.btnRequestFile);
            this.grpRequest.Controls.Add(this.btnRequestMail);
            this.grpRequest.Controls.Add(this.txtRequest);
            this.grpRequest.Location = new System.Drawing.Point(12, 130);
            this.grpRequest.Size = new System.Drawing.Size(776, 335);
            this.grpRequest.Name = "grpRequest";
            this.grpRequest.TabIndex = 3;
            this.grpRequest.Text = Language.RequestActivation;
            // 
            // lblCompanyName
            // 
            this.lblCompanyName.AutoSize = true;
            this.lblCompanyName.Location = new System.Drawing.Point(10, 28);
            this.lblCompanyName.Name = "lblCompanyName";
            this.lblCompanyName.TabIndex = 4;
            this.lblCompanyName.Text = Language.CompanyName;
            // 
            // txtCompanyName
            // 
            this.txtCompanyName.Location = new System.Drawing.Point(140, 25);
            this.txtCompanyName.Size = new System.Drawing.Size(240, 20);
            this.txtCompanyName.Name = "txtCompanyName";
            this.txtCompanyName.TabIndex = 5;
            // 
            // lblFirstName
            // 
            this.lblFirstName.AutoSize = true;
            this.lblFirstName.Location = new System.Drawing.Point(10, 56);
            this.lblFirstName.Name = "lblFirstName";
            this.lblFirstName.TabIndex = 6;
            this.lblFirstName.Text = Language.FirstName;
            // 
            // txtFirstName
            // 
            this.txtFirstName.Location = new System.Drawing.Point(140, 53);
            this.txtFirstName.Size = new System.Drawing.Size(240, 20);
            this.txtFirstName.Name = "txtFirstName";
            this.txtFirstName.TabIndex = 7;
            // 
            // lblLastName
            // 
            this.lblLastName.AutoSize = true;
            this.lblLastName.Location = new System.Drawing.Point(10, 84);
            this.lblLastName.Name = "lblLastName";
            this.lblLastName.TabIndex = 8;
            this.lblLastName.Text = Language.LastName;
            // 
            // txtLastName
            // 
            this.txtLastName.Location = new System.Drawing.Point(140, 81);
            this.txtLastName.Size = new System.Drawing.Size(240, 20);
            this.txtLastName.Name = "txtLastName";
            this.txtLastName.TabIndex = 9;
            // 
            // lblAddress1
            // 
            this.lblAddress1.AutoSize = true;
            this.lblAddress1.Location = new System.Drawing.Point(10, 112);
            this.lblAddress1.Name = "lblAddress1";
            this.lblAddress1.TabIndex = 10;
            this.lblAddress1.Text = Language.Address1;
            // 
            // txtAddress1
            // 
            this.txtAddress1.Location = new System.Drawing.Point(140, 109);
            this.txtAddress1.Size = new System.Drawing.Size(240, 20);
            this.txtAddress1.Name = "txtAddress1";
            this.txtAddress1.TabIndex = 11;
            // 
            // lblAddress2
            // 
            this.lblAddress2.AutoSize = true;
            this.lblAddress2.Location = new System.Drawing.Point(10, 140);
            this.lblAddress2.Name = "lblAddress2";
            this.lblAddress2.TabIndex = 12;
            this.lblAddress2.Text = Language.Address2;
            // 
            // txtAddress2
            // 
            this.txtAddress2.Location = new System.Drawing.Point(140, 137);
            this.txtAddress2.Size = new System.Drawing.Size(240, 20);
            this.txtAddress2.Name = "txtAddress2";
            this.txtAddress2.TabIndex = 13;
            // 
            // lblPlzLocation
            // 
            this.lblPlzLocation.AutoSize = true;
            this.lblPlzLocation.Location = new System.Drawing.Point(10, 168);
            this.lblPlzLocation.Name = "lblPlzLocation";
            this.lblPlzLocation.TabIndex = 14;
            this.lblPlzLocation.Text = Language.PlzLocation;
            // 
            // txtPostalCode
            // 
            this.txtPostalCode.Location = new System.Drawing.Point(140, 165);
            this.txtPostalCode.Size = new System.Drawing.Size(70, 20);
            this.txtPostalCode.Name = "txtPostalCode";
            this.txtPostalCode.TabIndex = 15;
            // 
            // txtLocation
            // 
            this.txtLocation.Location = new System.Drawing.Point(215, 165);
            this.txtLocation.Size = new System.Drawing.Size(165, 20);
            this.txtLocation.Name = "txtLocation";
            this.txtLocation.TabIndex = 16;
            // 
            // lblCountry
            // 
            this.lblCountry.AutoSize = true;
            this.lblCountry.Location = new System.Drawing.Point(10, 196);
            this.lblCountry.Name = "lblCountry";
            this.lblCountry.TabIndex = 17;
            this.lblCountry.Text = Language.Country;
            // 
            // txtCountry
            // 
            this.txtCountry.Location = new System.Drawing.Point(140, 193);
            this.txtCountry.Size = new System.Drawing.Size(240, 20);
            this.txtCountry.Name = "txtCountry";
            this.txtCountry.TabIndex = 18;
            // 
            // lblTelNr
            // 
            this.lblTelNr.AutoSize = true;
            this.lblTelNr.Location = new System.Drawing.Point(10, 224);
            this.lblTelNr.Name = "lblTelNr";
            this.lblTelNr.TabIndex = 19;
            this.lblTelNr.Text = Language.TelNr;
            // 
            // txtTelefonNumber
            // 
            this.txtTelefonNumber.Location = new System.Drawing.Point(140, 221);
            this.txtTelefonNumber.Size = new System.Drawing.Size(240, 20);
            this.txtTelefonNumber.Name = "txtTelefonNumber";
            this.txtTelefonNumber.TabIndex = 20;
            // 
            // lblEMail
            // 
            this.lblEMail.AutoSize = true;
            this.lblEMail.Location = new System.Drawing.Point(10, 252);
            this.lblEMail.Name = "lblEMail";
            this.lblEMail.TabIndex = 21;
            this.lblEMail.Text = Language.EMail;
            // 
            // txtEmail
            // 
            this.txtEmail.Location = new System.Drawing.Point(140, 249);
            this.txtEmail.Size = new System.Drawing.Size(240, 20);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.TabIndex = 22;
            // 
            // btnRequestFile
            // 
            this.btnRequestFile.Location = new System.Drawing.Point(10, 295);
            this.btnRequestFile.Size = new System.Drawing.Size(180, 28);
            this.btnRequestFile.Name = "btnRequestFile";
            this.btnRequestFile.TabIndex = 23;
            this.btnRequestFile.Text = Language.RequestActivationFile;
            this.btnRequestFile.Click += new System.EventHandler(this.btnRequestFile_Click);
            // 
            // btnRequestMail
            // 
            this.btnRequestMail.Location = new System.Drawing.Point(200, 295);
            this.btnRequestMail.Size = new System.Drawing.Size(180, 28);
            this.btnRequestMail.Name = "btnRequestMail";
            this.btnRequestMail.TabIndex = 24;
            this.btnRequestMail.Text = Language.RequestActivationMail;
            this.btnRequestMail.Click += new System.EventHandler(this.btnRequestMail_Click);
            // 
            // txtRequest
            // 
            this.txtRequest.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 8.25F);
            this.txtRequest.Location = new System.Drawing.Point(395, 20);
            this.txtRequest.Multiline = true;
            this.txtRequest.ReadOnly = true;
            this.txtRequest.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtRequest.Size = new System.Drawing.Size(370, 303);
            this.txtRequest.Name = "txtRequest";
            this.txtRequest.TabIndex = 25;
            // 
            // grpActivation
            // 
            this.grpActivation.Controls.Add(this.txtLicense);
            this.grpActivation.Controls.Add(this.btnActivate);
            this.grpActivation.Controls.Add(this.lblStatus);
            this.grpActivation.Location = new System.Drawing.Point(12, 475);
            this.grpActivation.Size = new System.Drawing.Size(776, 165);
            this.grpActivation.Name = "grpActivation";
            this.grpActivation.TabIndex = 26;
            this.grpActivation.Text = Language.Activation;
            // 
            // txtLicense
            // 
            this.txtLicense.AcceptsReturn = true;
            this.txtLicense.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 8.25F);
            this.txtLicense.Location = new System.Drawing.Point(10, 20);
            this.txtLicense.Multiline = true;
            this.txtLicense.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtLicense.Size = new System.Drawing.Size(560, 135);
            this.txtLicense.Name = "txtLicense";
            this.txtLicense.TabIndex = 27;
            // 
            // btnActivate
            // 
            this.btnActivate.Location = new System.Drawing.Point(585, 20);
            this.btnActivate.Size = new System.Drawing.Size(180, 28);
            this.btnActivate.Name = "btnActivate";
            this.btnActivate.TabIndex = 28;
            this.btnActivate.Text = Language.Activate;
            this.btnActivate.Click += new System.EventHandler(this.btnActivate_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblStatus.Location = new System.Drawing.Point(585, 58);
            this.lblStatus.Size = new System.Drawing.Size(180, 97);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.TabIndex = 29;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(688, 650);
            this.btnClose.Size = new System.Drawing.Size(100, 28);
            this.btnClose.Name = "btnClose";
            this.btnClose.TabIndex = 30;
            this.btnClose.Text = Language.Close;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // ActivationClientForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 690);
            this.Controls.Add(this.lblApplicationName);
            this.Controls.Add(this.lblApplicationSlogan);
            this.Controls.Add(this.lblManual);
            this.Controls.Add(this.grpRequest);
            this.Controls.Add(this.grpActivation);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "ActivationClientForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = Language.Activation;
            this.grpRequest.ResumeLayout(false);
            this.grpRequest.PerformLayout();
            this.grpActivation.ResumeLayout(false);
            this.grpActivation.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblApplicationName;
        private System.Windows.Forms.Label lblApplicationSlogan;
        private System.Windows.Forms.Label lblManual;
        private System.Windows.Forms.GroupBox grpRequest;
        private System.Windows.Forms.Label lblCompanyName;
        private System.Windows.Forms.TextBox txtCompanyName;
        private System.Windows.Forms.Label lblFirstName;
        private System.Windows.Forms.TextBox txtFirstName;
        private System.Windows.Forms.Label lblLastName;
        private System.Windows.Forms.TextBox txtLastName;
        private System.Windows.Forms.Label lblAddress1;
        private System.Windows.Forms.TextBox txtAddress1;
        private System.Windows.Forms.Label lblAddress2;
        private System.Windows.Forms.TextBox txtAddress2;
        private System.Windows.Forms.Label lblPlzLocation;
        private System.Windows.Forms.TextBox txtPostalCode;
        private System.Windows.Forms.TextBox txtLocation;
        private System.Windows.Forms.Label lblCountry;
        private System.Windows.Forms.TextBox txtCountry;
        private System.Windows.Forms.Label lblTelNr;
        private System.Windows.Forms.TextBox txtTelefonNumber;
        private System.Windows.Forms.Label lblEMail;
        private System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.Button btnRequestFile;
        private System.Windows.Forms.Button btnRequestMail;
        private System.Windows.Forms.TextBox txtRequest;
        private System.Windows.Forms.GroupBox grpActivation;
        private System.Windows.Forms.TextBox txtLicense;
        private System.Windows.Forms.Button btnActivate;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Button btnClose;
    }
}
