using System.ComponentModel;
using System.Windows.Forms;

namespace Brimerel.GCMS.Controls
{
    /// <summary>
    /// Text box control for editing and displaying a value of type T. Text that parses becomes
    /// the Value when the control validates; text that does not cancels the validation.
    /// </summary>
    /// <typeparam name="T">The value type.</typeparam>
    public abstract class ValueTextBox<T> : TextBox
    {
        private T m_value;

        /// <summary>
        /// Standard constructor
        /// </summary>
        protected ValueTextBox()
        {
            ValidateErrorCaption = "Invalid input";
        }

        /// <summary>
        /// Value of the control; setting it shows the formatted value as the text.
        /// </summary>
        public virtual T Value
        {
            get { return m_value; }
            set
            {
                m_value = value;
                Text = FormatValue(value);
            }
        }

        /// <summary>
        /// Caption of the message shown when the text is not a valid value
        /// </summary>
        [Category("Appearance"), DefaultValue("Invalid input")]
        public string ValidateErrorCaption { get; set; }

        /// <summary>
        /// Converts the text content of the control to a value.
        /// </summary>
        protected abstract bool TryParseValue(out T result);

        /// <summary>
        /// Converts a value to a display string.
        /// </summary>
        protected abstract string FormatValue(T value);

        /// <summary>
        /// Reports text that is not a valid value.
        /// </summary>
        protected abstract void ValidateError();

        /// <summary>
        /// Text that parses becomes the Value and is shown formatted; otherwise the validation is
        /// cancelled and ValidateError is called.
        /// </summary>
        protected override void OnValidating(CancelEventArgs e)
        {
            base.OnValidating(e);
            T result;
            if (TryParseValue(out result))
            {
                Value = result;
            }
            else
            {
                e.Cancel = true;
                ValidateError();
            }
        }
    }
}
