using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;

namespace Brimerel.GCMS.Controls
{
    /// <summary>
    /// manages a collection of colored list items using a combobox as display
    /// </summary>
    public class ColoredComboBox : UserControl
    {
        private System.ComponentModel.IContainer components;
        private ComboBox comboBox;
        /// <summary>
        /// m_items and comboBox.Items are kept in the same order, so an index in one is the same
        /// item in the other. Drawing and SelectedItem rely on this.
        /// </summary>
        private readonly List<ColoredListBoxItem> m_items = new List<ColoredListBoxItem>();

        /// <summary>
        /// Standard constructor
        /// </summary>
        public ColoredComboBox()
        {
            InitializeComponent();

            HighLightColor = Color.FromArgb(235, 237, 249);
            InActiveColor = SystemColors.Control;
        }

        /// <summary>
        /// Indicates the background color used for the selected item while the combobox has the focus
        /// </summary>
        public Color HighLightColor { get; set; }
        /// <summary>
        /// Indicates the background color used for items while the control is disabled
        /// </summary>
        public Color InActiveColor { get; set; }

        #region AddItem
        /// <summary>
        /// Adds an item to the list
        /// </summary>
        /// <param name="item"></param>
        public void AddItem(ColoredListBoxItem item)
        {
            // Don't add duplicates
            if (m_items.Where(i => i.Text.Equals(item.Text)).Count() != 0) return;

            // The control subscribes so that later changes to text, colour or enabled state
            // repaint it. ClearItems and RemoveItem unsubscribe, so removed items stop triggering
            // repaints.
            item.PropertyChanged += item_PropertyChanged;
            m_items.Add(item);
            comboBox.Items.Add(item.Text);
        }
        #endregion

        #region ClearItems
        /// <summary>
        /// Clears the items that are in the list
        /// </summary>
        public void ClearItems()
        {
            foreach (var item in m_items)
            {
                item.PropertyChanged -= item_PropertyChanged;
            }
            m_items.Clear();
            comboBox.Items.Clear();
        }
        #endregion

        #region RemoveItem
        /// <summary>
        /// Removes an item from the list
        /// </summary>
        /// <param name="text"></param>
        public void RemoveItem(string text)
        {
            // The loop runs over a copy and stops at the first match. Only one item is removed
            // even if a later Text change has made two items share a text.
            foreach (var item in m_items.ToArray())
            {
                if (item.Text.Equals(text))
                {
                    var i = m_items.IndexOf(item);
                    item.PropertyChanged -= item_PropertyChanged;
                    m_items.RemoveAt(i);
                    // The same index is used in both lists to keep them aligned.
                    comboBox.Items.RemoveAt(i);
                    break;
                }
            }
        }
        #endregion

        #region Private Methods
          private void comboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            // The default background is painted first. An enabled item that is not selected keeps
            // it.
            e.DrawBackground();

            var highlighted = (((e.State & DrawItemState.Selected) > 0));

            // An index of -1 means there is no item to draw, and rows with a negative top are
            // skipped.
            if ((e.Index == -1) || (e.Bounds.Top < 0))
                return;

            var item = m_items[e.Index];

            if (item == null)
                return;

            // A disabled control always gets InActiveColor, even on the selected row. When
            // enabled, the selected row gets HighLightColor while the box has focus and Gainsboro
            // otherwise.
            if (Enabled)
            {
                if (highlighted)
                {
                    if (comboBox.Focused)
                    {
                        using (Brush brush = new SolidBrush(HighLightColor))
                        {
                            // The fill starts at x = 0 and spans the whole combo width rather than
                            // e.Bounds.
                            e.Graphics.FillRectangle(brush, 0, e.Bounds.Top, comboBox.Width, e.Bounds.Height);
                        }
                    }
                    else
                    {
                        using (Brush brush = new SolidBrush(Color.Gainsboro))
                        {
                            e.Graphics.FillRectangle(brush, 0, e.Bounds.Top, comboBox.Width, e.Bounds.Height);
                        }
                    }
                }
            }
            else
            {
                using (Brush brush = new SolidBrush(InActiveColor))
                {
                    e.Graphics.FillRectangle(brush, 0, e.Bounds.Top, comboBox.Width, e.Bounds.Height);
                }
            }

            // item.Color returns the system grey text colour for disabled items.
            using (SolidBrush brush = new SolidBrush(item.Color))
            {
                e.Graphics.DrawString(item.Text, e.Font, brush, e.Bounds, StringFormat.GenericDefault);
            }
        }

        private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Important! Don't use the actual event arguments provided
            if (SelectedIndexChanged != null)
                SelectedIndexChanged(this, EventArgs.Empty);

            // The box is repainted so the highlight follows the new selection.
            comboBox.Invalidate();
        }
        #endregion
        #region item_PropertyChanged
        private void item_PropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            comboBox.Invalidate();
        }
        #endregion

        /// <summary>
        /// Event fired when the item selection changes
        /// </summary>
        public event EventHandler SelectedIndexChanged;
        /// <summary>
        /// Provides a list of the visible items. Items will be removed/readded if they 
        /// become enabled/disabled
        /// </summary>
        public IEnumerable<ColoredListBoxItem> Items { get { return m_items; } }
        /// <summary>
        /// Gets/sets the selected item by index. If the item is disabled nothing will be selected.
        /// </summary>
        public int SelectedIndex { get { return comboBox.SelectedIndex; } set { comboBox.SelectedIndex = value; } }
        /// <summary>
        /// Gets the selected item by item reference
        /// </summary>
        public ColoredListBoxItem SelectedItem
        {
            get
            {
                ColoredListBoxItem item = null;
                var index = comboBox.SelectedIndex;
                // With no selection the index is -1 and null is returned.
                if (index >= 0) item = m_items[index];
                return item;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColoredComboBox));
            comboBox = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // comboBox
            // 
            resources.ApplyResources(comboBox, "comboBox");
            comboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBox.FormattingEnabled = true;
            comboBox.Name = "comboBox";
            comboBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(comboBox_DrawItem);
            comboBox.SelectedIndexChanged += new System.EventHandler(comboBox_SelectedIndexChanged);
            // 
            // ColoredComboBox
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(comboBox);
            this.Name = "ColoredComboBox";
            this.ResumeLayout(false);
        }
    }
}
