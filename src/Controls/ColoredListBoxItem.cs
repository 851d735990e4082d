using System;
using System.Drawing;
using System.ComponentModel;

namespace Brimerel.GCMS.Controls
{
    /// <summary>
    /// Defines a read/write item consisting of text and a color which can be
    /// enabled/disabled for display in a ColoredListBox
    /// </summary>
    public class ColoredListBoxItem : INotifyPropertyChanged
    {
        #region Constructors
        public ColoredListBoxItem()
        {
        }
        #endregion
        #region Public Properties
        /// <summary>
        /// Optional item that can be added so an instance of the ListItem can map back to another item in a list
        /// This is done in the ColoredListBox implementation
        /// </summary>
        public Object Tag { get; set; }

        private string m_text = String.Empty;
        /// <summary>
        /// Gets/sets the display text for the item
        /// </summary>
        public string Text
        {
            get { return m_text; }
            set
            {
                // The static String.Equals copes with null on either side. The event fires only on
                // a real change, so repeated sets cause no repaint.
                if (!String.Equals(m_text, value))
                {
                    m_text = value;
                    FireChangeEvent("Text");
                }
            }
        }
        private bool m_enabled = true;
        /// <summary>
        /// Gets/sets if the item is enabled
        /// </summary>
        public bool Enabled
        {
            get { return m_enabled; }
            set
            {
                if (m_enabled != value)
                {
                    m_enabled = value;
                    FireChangeEvent("Enabled");
                }
            }
        }
        private Color m_color = Color.Black;
        /// <summary>
        /// Gets/sets the color used in the colored listbox
        /// </summary>
        public Color Color
        {
            get
            {
                // A disabled item reads as grey, but the stored colour is kept and returns when
                // the item is enabled again.
                if (!Enabled) return SystemColors.GrayText;
                return m_color;
            }
            set
            {
                // Color.Equals also compares how the colour was made. Color.Black and
                // Color.FromArgb(0, 0, 0) count as different, so switching between them raises the
                // event.
                if (!m_color.Equals(value))
                {
                    m_color = value;
                    FireChangeEvent("Color");
                }
            }
        }
        #endregion
        #region Private Methods
        private void FireChangeEvent(string propertyName)
        {
            // With no subscribers nothing is raised.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
        #region INotifyPropertyChanged

        /// <summary>
        /// PropertyChanged event occurs when any property changes
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }
}
