using Dradatia.Logging;

namespace Dradatia.Activation.Client
{
    using Base;
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// View of the activation client: registration, activation request, licence entry and licence status
    /// </summary>
    public partial class ActivationClientForm : Form
    {
        /// <summary>
        /// Model shown by this view
        /// </summary>
        private ActivationClientModel<RegistrationDataEasyreader, LicenseDataEasyreader> _Model;

        /// <summary>
        /// Why the last entered licence was refused
        /// </summary>
        private string _LicenseInfo = string.Empty;

        /// <summary>
        /// Logging class (may be null)
        /// </summary>
        public ILog Log { get; set; }

        /// <summary>
        /// CTOR
        /// </summary>
        public ActivationClientForm()
        {
            // Creates the text boxes; the cue banner loop below needs them.
            InitializeComponent();
            // Address2 is left out, so only that box shows no mandatory hint while empty.
            foreach (TextBox mandatory in new[] { txtCompanyName, txtFirstName, txtLastName, txtAddress1, txtPostalCode, txtLocation, txtCountry, txtTelefonNumber, txtEmail })
                mandatory.CueBanner(true, Language.Mandatory);
        }

        /// <summary>
        /// Shows the model and binds the registration fields to its registration data
        /// </summary>
        /// <param name="myModel">the activation model</param>
        public void SetModel(ActivationClientModel<RegistrationDataEasyreader, LicenseDataEasyreader> myModel)
        {
            _Model = myModel;
            lblApplicationName.Text = _Model.ActivationClientViewTexts.ApplicationName;
            lblApplicationSlogan.Text = _Model.ActivationClientViewTexts.ApplicationSlogan;
            lblManual.Text = _Model.ActivationClientViewTexts.ActivationManual;
            // Binding relies on naming: the name after "txt" must be a property of the
            // registration data, e.g. txtFirstName binds FirstName. Renaming a box breaks its
            // binding. txtRequest is left out because it shows the request, not a field.
            foreach (TextBox field in grpRequest.Controls.OfType<TextBox>().Where(t => t != txtRequest)) // txtX shows property X
                field.DataBindings.Add(nameof(TextBox.Text), _Model.Data.RegistrationData, field.Name.Substring(3), false, DataSourceUpdateMode.OnPropertyChanged);
            // Any change in the model, the request or the registration data redraws the whole
            // view.
            _Model.PropertyChanged += Model_PropertyChanged;
            _Model.Request.PropertyChanged += Model_PropertyChanged;
            _Model.Data.RegistrationData.PropertyChanged += Model_PropertyChanged;
            RefreshView();
        }

        private void Model_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RefreshView();
        }

        /// <summary>
        /// Shows the request, its validity and the licence status
        /// </summary>
        private void RefreshView()
        {
            txtRequest.Text = _Model.Request.ValidityInfo + "\r\n" + _Model.Request.StringRepresentation;
            // Both ways of sending a request are offered only for a valid request.
            btnRequestFile.Enabled = btnRequestMail.Enabled = _Model.Request.Validity;
            lblStatus.Text = _Model.LicenseValid
                ? _Model.ActivationClientViewTexts.LicensedFor + " " + _Model.Data.ClientId
                : Language.NotLicensed + "\r\n" + _LicenseInfo;
        }

        /// <summary>
        /// True when no request was sent yet or the user wants a new one
        /// </summary>
        private bool ConfirmNewRequest()
        {
            // The dialog is shown only when a request was already sent; otherwise the
            // short-circuit returns true at once.
            return !_Model.RequestSent || MessageBox.Show(this, Language.ActivationRequestAlreadySentCreatingANewOneMightInvalidateActivationsAlreadyInProcess,
                Language.Attention, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes;
        }

        private void btnRequestFile_Click(object sender, EventArgs e)
        {
            if (!ConfirmNewRequest()) return;
            string path = _Model.GenerateRequestFile();
            Log?.Info("Activation request written to {0}", path);
            MessageBox.Show(this, _Model.ActivationClientViewTexts.ActivationRequestCreated + "\r\n" + path + "\r\n\r\n" +
                _Model.ActivationClientViewTexts.InformUserHowToProceedWithFileBasedActivation, Language.RequestActivationFile);
        }

        private void btnRequestMail_Click(object sender, EventArgs e)
        {
            if (!ConfirmNewRequest()) return;
            _Model.SendRequestWithMailTo();
            Log?.Info("Activation request copied to the clipboard");
        }

        private void btnActivate_Click(object sender, EventArgs e)
        {
            _Model.License.StringRepresentation = string.Join("\r\n", txtLicense.Lines); // the licence parser needs "\r\n", Mono gives "\n"
            // Kept in the form because RefreshView has no other source for the refusal reason. An
            // empty ValidityInfo falls back to a fixed text.
            _LicenseInfo = _Model.LicenseValid ? string.Empty
                : string.IsNullOrEmpty(_Model.License.ValidityInfo) ? "License is not valid!" : _Model.License.ValidityInfo;
            Log?.Info("License entered: {0}", _Model.LicenseValid ? "valid" : _LicenseInfo);
            // Needed because _LicenseInfo is not a model property, so no change event would redraw
            // the status.
            RefreshView();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Nags when closed unlicensed
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // Informational only: the close goes ahead after the message.
            if (!_Model.LicenseValid)
                MessageBox.Show(this, _Model.ActivationClientViewTexts.NagText, _Model.ActivationClientViewTexts.NagTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Lets go of the model, which outlives this view in the easy reader
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            _Model.PropertyChanged -= Model_PropertyChanged;
            _Model.Request.PropertyChanged -= Model_PropertyChanged;
            _Model.Data.RegistrationData.PropertyChanged -= Model_PropertyChanged;
            // Also releases the registration data's references to these text boxes.
            foreach (TextBox field in grpRequest.Controls.OfType<TextBox>())
                field.DataBindings.Clear();
            base.OnFormClosed(e);
        }
    }
}
