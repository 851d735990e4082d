using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Brimerel.GCMS.Controls
{
    /// <summary>
    /// Text box control with behavior suitable for editing and displaying double values.
    /// </summary>
    public class DoubleTextBox : ValueTextBox<double>
    {

        //DoubleTextBox
        public DoubleTextBox()
        {
            // An empty Format means FormatValue falls back to plain ToString().
            Format = string.Empty;
        }

        /// <summary>
        /// Numeric value of the control
        /// </summary>
        [Category("Appearance"), DefaultValue(0.0)]
        public override double Value
        {
            // The override exists to attach designer attributes; the default shown in the designer
            // is 0.0.
            get
            {
                return base.Value;
            }
            set
            {
                base.Value = value;
            }
        }

        /// <summary>
        /// Display format
        /// </summary>
        [Category("Appearance"), DefaultValue("")]
        public string Format { get; set; }

        /// <summary>
        /// Converts the text content of the control to a double. Sub-classes may 
        /// implement alternative pre-processing and validation steps.
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        protected override bool TryParseValue(out double result)
        {
            // Only ordinary spaces are stripped, so "1 000.5" parses as 1000.5 in an English
            // culture. Parsing uses the current culture, and on failure false is returned with
            // result 0.
            return double.TryParse(Text.Replace(" ", string.Empty), out result);
        }

        /// <summary>
        /// Converts an double value to a display string.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        protected override string FormatValue(double value)
        {
            if (!string.IsNullOrEmpty(Format))
            {
                // Format is a standard or custom numeric format; for example, "F2" shows 3.14159
                // as 3.14.
                return value.ToString(Format);
            }
            return value.ToString();
        }

        /// <summary>
        /// Displays invalid input error message.
        /// </summary>
        protected override void ValidateError()
        {
            // The message text comes from the resources, and the caption from
            // ValidateErrorCaption.
            MessageBox.Show(this, Resources.DoubleTextBox_ValidateError, ValidateErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

    }
}
