using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;

namespace MELVARA.Controls
{
    /// <summary>
    /// Enhanced Textbox Controll.
    /// 
    /// This Controll extends the "normal" Textbox.
    /// 
    /// New features are:
    ///    1. TypingValidation: Checks the content of the Textbox whenever the user types data.
    ///       E.g. tries ot restricto the user input to only decimals or a specific allowed set of characters.
    ///       
    ///       2 Validation Modes for typing are offered:
    ///          a) SoftValidation: If the Data is valid (by a selectable Validation Type), no error/warning is displayed.  If the Text is invalid nothing will be changed, but an error/waring is displayed.
    ///          b) HardValidation: Same as Soft Validation, but if the content is incorrect, the CONTENT WILL BE CHANGED TO CORRECT VALUE
    ///    
    ///    2. LostFocusValidation: Checks the content of the textbox, whenever the focus is lost.\
    ///       2 Validation Modes for typing are offered:
    ///          a) SoftValidation: If the Data is valid (by a selectable Validation Type), no error/warning is displayed.  If the Text is invalid nothing will be changed, but an error/waring is displayed.
    ///          b) HardValidation: Same as Soft Validation, but if the content is incorrect, the FOCUS WILL REMAIN ON THIS CONTROLL/TEXTBOX
    ///          
    ///    3. Integers within a minimum and maximum.
    ///
    ///    4. Special handling for currencies in decimal Validation Mode. The Second Decimal will be correctly set (The normal textbox thankfully does not)
    ///    
    /// This control is a individual control and not a UserControl.  That means you can add and remove it with Visual Studio 2003/2005 and Toolbox.
    /// </summary>
    public class ValidatingTextbox : System.Windows.Forms.TextBox
    {
        /// <summary>
        /// Both modes default to None, so no validation happens until they are set.
        /// </summary>
        private enuValidationMode _eTypingValidation = enuValidationMode.None;
        private enuValidationMode _eLostFocusValidation = enuValidationMode.None;
        private enuValidationType _eValidationType = enuValidationType.None;
        private string _strAllowedChars = string.Empty;
        private string _strDeniedChars = string.Empty;
        /// <summary>
        /// This starts empty. In HardValidation, if nothing valid has been typed yet, invalid input
        /// reverts to an empty text.
        /// </summary>
        private string _strLastValidText = "";
        private int _iLastValidSelectionStart = 0;
        private int _iLastValidSelectionLength = 0;

        private bool _fValidating = false;
        private bool _blnValidateEmpty = true;


        /// <summary>
        /// The defaults cover the whole type range, so only the parse itself can fail until limits
        /// are set.
        /// </summary>
        private int _intMin = int.MinValue;
        private int _intMax = int.MaxValue;
        private double _dblMin = double.MinValue;
        private double _dblMax = double.MaxValue;
        /// <summary>
        /// The digit limits are only applied during key filtering, and only when ValidationType is
        /// Decimal. Every character counts toward them, including a sign.
        /// </summary>
        private int _intDigitsBeforeDecimalPoint = 9;
        private int _intDigitsAfterDecimalPoint = 5;

        /// <summary>
        /// Default Constructor
        /// </summary>
        public ValidatingTextbox()                
        {                    
        }


        /// <summary>
        /// Gets or sets the validation mode on typing.
        /// None: No validation
        /// SoftValidation: Valid input will take place in the Textboxes Text.  Invalid input will produce a Warning and the Textbox will turn red.
        /// HardValidation: Valid input will take place in the Textboxes Text.  Invalid input will cause the Textbox to show the Last valid Text and SelectionStart
        /// </summary>
        public enuValidationMode TypingValidationMode
        {
            set 
            {
                _eTypingValidation = value;
            }
            get
            {
                return _eTypingValidation;
            }
        }


        /// <summary>
        /// Gets or sets the validation mode when the controll looses focus
        /// None: No validation
        /// SoftValidation: Invalid content produces a warning, the focus may leave the controll.
        /// HardValidation: Invalid content produces a warning and the focus remains on the controll.
        /// </summary>
        public enuValidationMode LostFocusValidationMode
        {
            set 
            {
                _eLostFocusValidation = value;
            }
            get
            {
                return _eLostFocusValidation;
            }
        }


        /// <summary>
        /// Gets or Sets the Validation type.
        /// </summary>
        public enuValidationType ValidationType
        {
            set
            {
                _eValidationType = value;
            }
            get
            {
                return _eValidationType;
            }
        }

        /// <summary>
        /// Gets or sets whether an empty text is accepted as valid
        /// </summary>
        public bool ValidateEmptyText
        {
            set
            {
                _blnValidateEmpty = value;
            }
            get
            {
                return _blnValidateEmpty;
            }
        }

        /// <summary>
        /// Gets or sets a list of explicitly allowed characters in the textbox
        /// </summary>
        public string AllowedChars
        {
            set
            {
                _strAllowedChars = value;
            }
            get
            {
                return _strAllowedChars;
            }
        }

        /// <summary>
        /// Gets or sets a list of explicitly denied characters in the textbox
        /// </summary>
        public string DeniedChars
        {
            set
            {
                _strDeniedChars = value;
            }
            get
            {
                return _strDeniedChars;
            }
        }


        /// <summary>
        /// Gets or sets the minimum Integer value allowed.
        /// </summary>
        public int IntegerMinimum
        {
            set
            {
                _intMin = value;
            }
            get
            {
                return _intMin;
            }
        }

        
        /// <summary>
        /// Gets or sets the maximum Integer value allowed.
        /// </summary>
        public int IntegerMaximum
        {
            set
            {
                _intMax = value;
            }
            get
            {
                return _intMax;
            }
        }


        /// <summary>
        /// Gets or sets the minimum Double Value allowed..
        /// </summary>
        public double DecimalMinimum
        {
            set
            {
                _dblMin = value;
            }
            get
            {
                return _dblMin;
            }
        }

        /// <summary>
        /// Gets or sets the maximum Double Value allowed.
        /// </summary>
        public double DecimalMaximum
        {
            set
            {
                _dblMax = value;
            }
            get
            {
                return _dblMax;
            }
        }

        /// <summary>
        /// Gets or sets the number of allowed digits in front of a decimal point (for ValidationType Decimal).
        /// </summary>
        public int DecimalDigitsBeforeDecimalPoint
        {
            set
            {
                _intDigitsBeforeDecimalPoint = value;
            }
            get
            {
                return _intDigitsBeforeDecimalPoint;
            }
        }
        
        
        /// <summary>
        /// Gets or sets the number of allowed digits after a decimal point (for ValidationType Decimal).
        /// </summary>
        public int DecimalDigitsAfterDecimalPoint
        {
            set
            {
                _intDigitsAfterDecimalPoint = value;
            }
            get
            {
                return _intDigitsAfterDecimalPoint;
            }
        }


        /// <summary>
        /// Ensures the proper setting of a character sequence depending on the allowed/disallowed characters
        /// </summary>
        public override string Text
        {
            set
            {
                string strText = value;

                // The allowed filter runs first and the denied filter runs on its result, so a
                // character in both lists is removed. An empty list skips its filter.
                if (_strAllowedChars.Length > 0) strText = filterAllowedChars(value);                
                if (_strDeniedChars.Length > 0) strText = filterOutDeniedChars(strText);
  
                // Setting base.Text raises OnTextChanged, so filtering and validation run again on
                // the already filtered text.
                base.Text = strText;
            }
            get
            {
                return base.Text;
            }
        }


        #region Key Control

        /// <summary>
        /// Filters a text according to the list of allowed chars and returns the filtered string.
        /// </summary>
        /// <param name="value">Input Text</param>
        /// <returns>Text containing alled allowed Characters</returns>
        private string filterAllowedChars(string value)
        {
            string strText = string.Empty;

            foreach (char c in value)
            {
                if (_strAllowedChars.IndexOf(c) >= 0)
                {
                    strText += c.ToString();
                }
            }

            return strText;
        }

        /// <summary>
        /// Filters a text according to the list of denied chars and returns the filtered string.
        /// </summary>
        /// <param name="value">Input Text</param>
        /// <returns>Text with all denied characters removed</returns>
        private string filterOutDeniedChars(string value)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder(value.Length);

            foreach (var c in value)
            {
                if (_strDeniedChars.IndexOf(c) < 0)
                {
                    sb.Append(c);
                }
            }
            
            return sb.ToString();
        }


        /// <summary>
        /// Executed whenever the user types something in the textbox or the text changes.
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnTextChanged(EventArgs e)
        {

            #region Reject Recursive execution.

            // Writing base.Text below raises OnTextChanged again. This flag turns that nested call
            // into a no-op; without it the handler would recurse.
            if (_fValidating)
            {
                return;
            }

            // Just to ensure that it is really locked...
            lock (this)
            {
                //... and in case we reacquired the lock check it again
                if (_fValidating)
                {
                    return;
                }

                #endregion


                // Lets go on...
                try
                {
                    _fValidating = true;

                    // Acquire Cursor Position and perform Keyfiltering
                    int iSelStart = SelectionStart;
                    int iSelLength = base.SelectionLength;

                    // Filtering can replace the text, which moves the caret. That is why the
                    // selection is saved before the call and restored after it.
                    base.Text = performKeyfiltering(base.Text, SelectionStart, base.SelectionLength);

                    SelectionStart = iSelStart;
                    base.SelectionLength = iSelLength;

                    switch (_eTypingValidation)
                    {
                        case enuValidationMode.SoftValidation:
                            // Soft mode keeps the text as typed, only toggles the warning look,
                            // and still raises TextChanged.
                            if (Validate())
                                disableWarning();
                            else
                                enableWarning();

                            break;

                        case enuValidationMode.HardValidation:
                            // In Hard mode, a valid text becomes the new fallback along with its
                            // caret. An invalid text is replaced by the last valid one. In both
                            // cases TextChanged is not raised.
                            if (Validate())
                            {
                                _strLastValidText = base.Text;
                                _iLastValidSelectionStart = SelectionStart;
                                _iLastValidSelectionLength = SelectionLength;
                                disableWarning();
                            }
                            else
                            {
                                base.Text = _strLastValidText;
                                SelectionStart = _iLastValidSelectionStart;
                                SelectionLength = _iLastValidSelectionLength;
                                disableWarning();
                            }
                            return; // don't pass to baseclass, since onTextChanged must not be raised...

                        default:
                            // if none do nothing.
                            break;
                    }


                    base.OnTextChanged(e);
                }
                finally
                {
                    // The flag is cleared even if validation throws, so later text changes are
                    // still handled.
                    _fValidating = false;
                }
            }
        }

        /// <summary>
        /// Checks for __allowed characters__ and __denied characters__ and filters them accordingly.
        /// </summary>
        /// <remarks>
        /// Depending on the settings of _strAllowedChars and _strDeniedChars only or all characters will pass
        /// Also the special characters for currency will be corrected to fit the current culture if ValidationType == ValidationTypeDecimal
        /// </remarks>
        /// <param name="value"></param>
        /// <param name="intSelectionStart"></param>
        /// <param name="intSelectionLength"></param>
        /// <returns></returns>
        private string performKeyfiltering(string value, int intSelectionStart, int intSelectionLength)
        {
            string strText = value;


            if (_strAllowedChars.Length > 0) strText = filterAllowedChars(strText);
            if (_strDeniedChars.Length > 0) strText = filterOutDeniedChars(strText);


            // For example, with "," as the separator, "1.234,5" becomes "1,234,5" and then
            // "1,2345". Only the first separator is kept.
            if (_eValidationType == enuValidationType.Decimal)
            {
                // Special handling for currency and decimal separator.  Substitute all decimal 
                // separators and accept only one in the final char sequence

                strText = strText.Replace(".", Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencyDecimalSeparator);
                strText = strText.Replace(",", Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencyDecimalSeparator);

                int iPointposZaehler = 0, iPointposNenner = 0;
                string strSeparator = Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencyDecimalSeparator;

                iPointposZaehler = strText.IndexOf(strSeparator);

                if (iPointposZaehler >= 0)
                {
                    iPointposNenner = strText.IndexOf(
                        strSeparator,
                        iPointposZaehler + strSeparator.Length);

                    // The search starts after the first separator, so that separator is never
                    // removed.
                    while (iPointposNenner > 0)
                    {
                        strText = strText.Substring(0, iPointposNenner)
                                                + strText.Substring(iPointposNenner + strSeparator.Length);
                        iPointposNenner = strText.IndexOf(strSeparator, iPointposZaehler + strSeparator.Length);
                    }
                }

                if (strText.Contains(Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencyDecimalSeparator))
                {
                    // With a single-character separator, exactly one separator is left at this
                    // point, so arr has two elements.
                    string[] arr = strText.Split(Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencyDecimalSeparator.ToCharArray());

                    // Leading characters are kept. With limits of 9 and 5, "1234567890,123456"
                    // becomes "123456789,12345".
                    if (arr[0].Length > _intDigitsBeforeDecimalPoint)
                        arr[0] = arr[0].Substring(0, Math.Min(arr[0].Length, _intDigitsBeforeDecimalPoint));
                    if (arr[1].Length > _intDigitsAfterDecimalPoint)
                        arr[1] = arr[1].Substring(0, Math.Min(arr[1].Length, _intDigitsAfterDecimalPoint));
                    strText = arr[0] + Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencyDecimalSeparator + arr[1];
                }
                else
                {
                    // Without a separator, the whole text is cut to the before-decimal-point
                    // limit.
                    strText = strText.Substring(0, Math.Min(strText.Length, _intDigitsBeforeDecimalPoint));
                }
            }

            return strText;
        }



        /// <summary>
        /// Called when the user clicks into the control.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClick(EventArgs e)
        {
            // Recording the caret on click means a Hard-mode revert restores it where the user
            // clicked.
            _iLastValidSelectionStart = SelectionStart;
            _iLastValidSelectionLength = SelectionLength;

            base.OnClick(e);
        }


        /// <summary>
        /// Overrides the BaseClass Behavior:
        /// If the Text is still the last valid Text, the current cursor position and selection
        /// are remembered as the last valid ones.
        /// </summary>
        /// <param name="ke"></param>
        protected override void OnKeyDown(KeyEventArgs ke)
        {
            // The caret is recorded only while the text still equals the last valid text, so a
            // revert always restores a position inside that text.
            if (Text == _strLastValidText)
            {
                _iLastValidSelectionStart = SelectionStart;
                _iLastValidSelectionLength = SelectionLength;
            }

            base.OnKeyDown(ke);

        }

        /// <summary>
        /// Overrides the BaseClass Behavior:
        /// If the Text is still the last valid Text, the current cursor position and selection
        /// are remembered as the last valid ones.
        /// </summary>
        /// <param name="ke"></param>
        protected override void OnKeyUp(KeyEventArgs ke)
        {
            if (Text == _strLastValidText)
            {
                _iLastValidSelectionStart = SelectionStart;
                _iLastValidSelectionLength = SelectionLength;
            }

            base.OnKeyUp(ke);
        }

        #endregion


        #region Validation


        /// <summary>
        /// Validating is raised always if the controll looses the focus
        /// </summary>
        /// <param name="e"></param>
        protected override void OnValidating(CancelEventArgs e)
        {


            // Hard mode cancels the event, which keeps focus on the control. The base handler is
            // raised in every mode.
            switch (_eLostFocusValidation)
            {
                case enuValidationMode.HardValidation:
                    
                    if (Validate() == false)
                    {
                        enableWarning();
                        e.Cancel = true;
                    }
                    else
                        disableWarning();

                    break;

                case enuValidationMode.SoftValidation:
                    if (Validate() == false)
                        enableWarning();
                    else
                        disableWarning();

                    break;

                default:
                    break;
            }

            base.OnValidating(e);
        }

        /// <summary>
        /// Validates the Content of the controll
        /// </summary>
        /// <returns>bool, fflag indicating validation result</returns>
        private bool Validate()
        {
            bool blnResult= false;

            switch( _eValidationType)
            {
                case enuValidationType.None:
                    blnResult = true;
                    break;

                case enuValidationType.Integer:
                    blnResult = ValidateInteger();
                    break;

                case enuValidationType.Decimal:
                    blnResult = ValidateDecimal();
                    break;

                case enuValidationType.Text:
                    blnResult =  ValidateText();
                    break;

                // Any unlisted type counts as valid.
                default:
                    // On error return valid...
                    blnResult = true;
                    break;
            }
            return blnResult;

        }

        /// <summary>
        /// Perform Validation for Integer Type
        /// </summary>
        /// <returns>Integer Valid?</returns>
        private bool ValidateInteger()
        {
            // When ValidateEmptyText is false, an empty text falls through to TryParse, fails, and
            // is invalid.
            if (_blnValidateEmpty && Text == string.Empty)
                return true;

            int intValue;
            
            if ( int.TryParse(Text, out intValue))
            {
                // Both bounds are inclusive.
                if ( intValue >= _intMin && intValue <= _intMax)
                    return true;
            }
            
            return false;
        }

        /// <summary>
        /// Perform validation for decimal type
        /// </summary>
        /// <returns>Decimal text is valid?</returns>
        private bool ValidateDecimal()
        {
            if (_blnValidateEmpty && Text == string.Empty)
                return true;

            double dblValue;

            if (double.TryParse(Text, out dblValue))
            {
                // Both bounds are inclusive. A parsed NaN fails both comparisons and is invalid.
                if (dblValue >= _dblMin && dblValue <= _dblMax)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Perform validation for normal text of defined length and charset.
        /// </summary>
        /// <returns>Text if valid?</returns>
        private bool ValidateText()
        {
            bool blnValid = true;

            // The text is valid only if applying the filters would leave it unchanged.
            if (_strAllowedChars.Length > 0) blnValid &= (Text == filterAllowedChars(Text));
            if (_strDeniedChars.Length > 0) blnValid &= (Text == filterOutDeniedChars(Text));
            // A MaxLength of 0 skips the length check.
            if (MaxLength != 0) blnValid &= Text.Length <= MaxLength;

            return blnValid;
        }

        /// <summary>
        /// Set the color of the controll to "WARNING"
        /// </summary>
        private void enableWarning()
        {
            BackColor = System.Drawing.Color.Salmon;
            Font = new System.Drawing.Font(Font, System.Drawing.FontStyle.Bold);
        }

        /// <summary>
        /// Set the color of the controlll to normal (enabled) not validating color.
        /// </summary>
        private void disableWarning()
        {
            BackColor = System.Drawing.SystemColors.Window;
            Font = new System.Drawing.Font(Font, System.Drawing.FontStyle.Regular);
        }

        #endregion


            #region Enumerated Data Types

        /// <summary>
        /// ValidationMode of the Enhanced Textbox.
        /// </summary>
        public enum enuValidationMode {None, SoftValidation, HardValidation };
        
        
        /// <summary>
        /// Validation Type for the Enhanced Textbox.
        /// </summary>
        public enum enuValidationType { None, Integer, Decimal, Text };
        #endregion

    }


}
