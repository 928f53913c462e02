using System;
using System.Linq;
using System.Windows.Forms;

namespace Dradatia.Applications.AMBILLeasyReader {
    /// <summary>
    ///   The panel holding the detect-mode radio buttons, whose <see cref="Control.Tag"/>s are
    ///   <see cref="AppSettingsDetectMode"/> values: <see cref="Selected"/> is the mode of the checked one.
    /// </summary>
    public class RadioPanelSettingType : Panel {
        private AppSettingsDetectMode _Selected;

        /// <summary>
        ///   Raised when the user checks a radio button of another mode.
        /// </summary>
        public event EventHandler SelectedChanged;

        public AppSettingsDetectMode Selected {
            get { return this._Selected; }
            set {
                // _Selected is set before the buttons are checked, so the CheckedChanged handler
                // sees no change and setting this raises no SelectedChanged.
                this._Selected = value;
                foreach (RadioButton radioButton in this.Controls.OfType<RadioButton>()) {
                    radioButton.Checked = value.Equals(radioButton.Tag);
                }
            }
        }

        protected override void OnControlAdded(ControlEventArgs e) {
            base.OnControlAdded(e);
            // Only direct child radio buttons are hooked; ones inside nested containers are not.
            if (e.Control is RadioButton radioButton) {
                radioButton.CheckedChanged += (s, a) => {
                    // The button being unchecked fires too; only the newly checked one counts.
                    if (radioButton.Checked && radioButton.Tag is AppSettingsDetectMode mode && mode != this._Selected) {
                        this._Selected = mode;
                        this.SelectedChanged?.Invoke(this, EventArgs.Empty);
                    }
                };
            }
        }
    }
}
