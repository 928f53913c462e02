/*
 * A dialog that edits an AddKeyModel. Setting Model copies the model's info text, key name and key
 * code into the controls. Each edit of a text box writes back into the model. After every change
 * the result label shows the model's ResultText, and the Add button is enabled only while the
 * model is Valid.
 */
using System;
using System.Windows.Forms;

namespace Dradatia.Applications.AMBILLeasyReader
{
    /// <summary>
    /// Asks for the name and the hex code of a decryption key and tells how many encrypted meters it decrypts.
    /// </summary>
    internal partial class AddKeyForm : Form, IView<AddKeyModel, AppControl>
    {
        private AddKeyModel _Model;

        public AddKeyModel Model
        {
            get => _Model;
            set
            {
                // The field is set first because assigning the text boxes raises TextChanged, and
                // those handlers write back into Model; with the field already set, they work on
                // the new model.
                _Model = value;
                lblInfo.Text = value.InfoText;
                txtName.Text = value.TelegramKeyName;
                txtKey.Text = value.TelegramKeyValue;
                UpdateResult();
            }
        }

        public AppControl Control { get; set; }

        public AddKeyForm()
        {
            InitializeComponent();
            Text = Language.AddKeyTitle;
            lblName.Text = Language.AddKeyKeyName;
            lblKey.Text = Language.AddKeyKeyCode;
            btnAdd.Text = Language.AddKeyAdd;
            btnCancel.Text = Language.AddKeyCancel;
        }

        private void txtName_TextChanged(object sender, EventArgs e)
        {
            // Without a model there is nothing to write to, and UpdateResult would fail on a null
            // Model.
            if (Model == null) return;
            Model.TelegramKeyName = txtName.Text;
            UpdateResult();
        }

        private void txtKey_TextChanged(object sender, EventArgs e)
        {
            if (Model == null) return;
            Model.TelegramKeyValue = txtKey.Text;
            UpdateResult();
        }

        private void UpdateResult()
        {
            lblResult.Text = Model.ResultText;
            btnAdd.Enabled = Model.Valid;
        }
    }
}
