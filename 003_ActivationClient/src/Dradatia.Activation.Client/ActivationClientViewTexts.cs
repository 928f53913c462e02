using Dradatia.Activation.Base;

namespace Dradatia.Activation.Client
{
    /// <summary>
    /// Class with view texts for <see cref="ActivationClientForm"/> that are used in multi languages
    /// </summary>
    public class ActivationClientViewTexts : NotifyPropertyChangedBase
    {
        #region ===  Model with event trigger  ===

        /// <summary>
        /// Name se to default empty
        /// </summary>
        private string _ApplicationName = string.Empty;

        /// <summary>
        /// Slogan to default empty
        /// </summary>
        private string _ApplicationSlogan = string.Empty;

        /// <summary>
        /// ActivationManual to default empty
        /// </summary>
        private string _ActivationManual = string.Empty;

        /// <summary>
        /// NagText to default empty
        /// </summary>
        private string _NagText = string.Empty;

        /// <summary>
        /// NagTitle to default empty
        /// </summary>
        private string _NagTitle = string.Empty;

        /// <summary>
        /// LicensedFor to default empty
        /// </summary>
        private string _LicensedFor = string.Empty;

        /// <summary>
        /// Instruction for file-based activation
        /// </summary>
        private string _InformUserHowToProceedWithFileBasedActivation;

        /// <summary>
        /// Message shown when the activation request was created
        /// </summary>
        private string _ActivationRequestCreated;

        /// <summary>
        /// Name of application
        /// </summary>
        public string ApplicationName { get => _ApplicationName; set { SetField(ref _ApplicationName, value); } }

        /// <summary>
        /// Slogan of application
        /// </summary>
        public string ApplicationSlogan { get => _ApplicationSlogan; set { SetField(ref _ApplicationSlogan, value); } }

        /// <summary>
        /// First part of the activation text
        /// </summary>
        public string ActivationManual { get => _ActivationManual; set { SetField(ref _ActivationManual, value); } }

        /// <summary>
        /// Text of the nag message
        /// </summary>
        public string NagText { get => _NagText; set { SetField(ref _NagText, value); } }

        /// <summary>
        /// Title of the nag message
        /// </summary>
        public string NagTitle { get => _NagTitle; set { SetField(ref _NagTitle, value); } }

        /// <summary>
        /// Text naming the licensee
        /// </summary>
        public string LicensedFor { get => _LicensedFor; set { SetField(ref _LicensedFor, value); } }

        /// <summary>
        /// Instruction telling the user how to continue with file-based activation. Unlike the
        /// texts above, its backing field has no initializer, so this property returns null until
        /// it is first assigned. Callers or bindings that read it before then must handle null
        /// rather than an empty string.
        /// </summary>
        public string InformUserHowToProceedWithFileBasedActivation { get => _InformUserHowToProceedWithFileBasedActivation; set { SetField(ref _InformUserHowToProceedWithFileBasedActivation, value); } }
        /// <summary>
        /// Message shown once the activation request was created. Its backing field has no
        /// initializer either, so it reads null until set. Assignments go through SetField, like
        /// every other text in this class.
        /// </summary>
        public string ActivationRequestCreated { get => _ActivationRequestCreated; set { SetField(ref _ActivationRequestCreated, value); } }

        #endregion

    }

}
