/*
 * Builds the activation model and its form, then runs the form as the application's Windows Forms
 * message loop. Run calls InitializeControl first, so the form has its model before the loop
 * starts. The model's constructor loads any saved license and sets the first activation status
 * before the form ever sees it.
 */
using Dradatia.Logging;

namespace Dradatia.Activation.Client
{
    using Base;

    /// <summary>
    /// Sets up and runs the activation client
    /// </summary>
    internal class ActivationClientControl
    {
        /// <summary>
        /// Bare file names; the model joins each with the common application data folder to build
        /// the request and license paths.
        /// </summary>
        private static readonly string _ActivationName = "Activation.rq";
        private static readonly string _LicenseName = "AMBILLeasyreader.lic";
        private ActivationClientModel<RegistrationDataEasyreader, LicenseDataEasyreader> _ActivationClientModel;

        private ActivationClientForm _ActivationClientForm;


        /// <summary>
        /// Creates model and form
        /// </summary>
        public void InitializeControl()
        {
            // Localized strings from Language, passed to the model, which exposes them to the
            // form.
            ActivationClientViewTexts activationClientViewTexts =
                new ActivationClientViewTexts()
                {
                    ActivationManual = Language.ActivationManualNew,
                    ActivationRequestCreated = Language.ActivationRequestCreated,
                    ApplicationName = Language.ApplicationName,
                    ApplicationSlogan = Language.ApplicationSlogan,
                    InformUserHowToProceedWithFileBasedActivation = Language.InformUserHowToProceedWithFileBasedActivation,
                    LicensedFor = Language.LicensedFor,
                    NagText = Language.NagText,
                    NagTitle = Language.NagTitle,
                };
            // The last argument becomes Data.ApplicationId and the request's id, while signatures
            // are checked against Crypto.PubKey instead.
            _ActivationClientModel = new ActivationClientModel<RegistrationDataEasyreader, LicenseDataEasyreader>(
                _ActivationName,
                _LicenseName,
                activationClientViewTexts,
                new LogFactoryWindows().CreateFileConsoleLog("log.txt"),
                "0");
            _ActivationClientForm = new ActivationClientForm();
            // The form receives the model only after its constructor has loaded and verified the
            // license.
            _ActivationClientForm.SetModel(_ActivationClientModel);
        }

        /// <summary>
        /// Run activation form
        /// </summary>
        internal void Run()
        {
            InitializeControl();
            // Run logic form
            System.Windows.Forms.Application.Run(_ActivationClientForm);
        }
    }
}
