// The validating text box the dialogs and check pages of every folder use (System.Windows.Forms.TextBoxV):
// a TextBox that refuses typed or pasted characters its ValidationType does not allow and those in InvalidChars.
using System.ComponentModel;

namespace System.Windows.Forms
{
    /// <summary>What a TextBoxV accepts; every spelling the callers use.</summary>
    public enum ValidationType
    {
        None, NoValidation, Unspecified, AllChars, AllCharactersValid, TT_ALLCHARS, Regular, EmptyCheck,
        ASCIIPrintable, AllPrintableCharacters, CHARACTERS_ONLY,
        Number, Numeric, NumbersOnly, NumericPositive, PositiveInteger
    }

    public class TextBoxV : TextBox
    {
        private ValidationType _ValidationType = ValidationType.None;
        private string _InvalidChars = "";

        [DefaultValue(ValidationType.None)]
        public ValidationType ValidationType
        {
            get { return _ValidationType; }
            set { _ValidationType = value; }
        }

        [DefaultValue("")]
        public string InvalidChars
        {
            get { return _InvalidChars; }
            set { _InvalidChars = value == null ? "" : value; }
        }

        /// <summary>True when c may be typed into a box of this type.</summary>
        public bool IsValidChar(char c)
        {
            if (_InvalidChars.IndexOf(c) >= 0)
                return false;
            switch (_ValidationType)
            {
                case ValidationType.Number:
                case ValidationType.Numeric:
                    return char.IsDigit(c) || c == '-' || c == '.' || c == ',';
                case ValidationType.NumbersOnly:
                case ValidationType.NumericPositive:
                case ValidationType.PositiveInteger:
                    return char.IsDigit(c);
                case ValidationType.ASCIIPrintable:
                case ValidationType.AllPrintableCharacters:
                    return c >= ' ' && c < (char)127;
                case ValidationType.CHARACTERS_ONLY:
                    return char.IsLetterOrDigit(c) || c == '_' || c == '.' || c == '-' || c == '\\' || c == '@';
                default:
                    return true;
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !IsValidChar(e.KeyChar))
                e.Handled = true;
            base.OnKeyPress(e);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // pasted text: keep only what could have been typed
            if ((keyData == (Keys.Control | Keys.V) || keyData == (Keys.Shift | Keys.Insert)) && !ReadOnly
                && Clipboard.ContainsText())
            {
                System.Text.StringBuilder kept = new System.Text.StringBuilder();
                foreach (char c in Clipboard.GetText())
                    if (IsValidChar(c) && (Multiline || !char.IsControl(c)))
                        kept.Append(c);
                SelectedText = kept.ToString();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
