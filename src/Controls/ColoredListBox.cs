using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;

namespace Brimerel.GCMS.Controls
{
    /// <summary>
    /// manages a collection of colored list items using a listbox as display
    /// </summary>
    public class ColoredListBox : UserControl
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// listBox.Items holds only the texts; m_items holds the matching items at the same
        /// indices.
        /// </summary>
        private ListBox listBox;

        #region Events

        /// <summary>
        /// Event fired when the item selection changes
        /// </summary>
        public event EventHandler SelectedIndexChanged;

        /// <summary>
        /// Indicates the background color used for the selected item
        /// </summary>
        public Color HighLightColor { get; set; }
        #endregion

        /// <summary>
        /// Provides a list of the visible items. Items will be removed/readded if they 
        /// become enabled/disabled
        /// </summary>
        public IEnumerable<ColoredListBoxItem> Items { get { return m_items; } }
        /// <summary>
        /// Gets/sets the selected item by index. If the item is disabled nothing will be selected.
        /// </summary>
        public int SelectedIndex { get { return listBox.SelectedIndex; } set { listBox.SelectedIndex = value; } }
        /// <summary>
        /// Gets the selected item by item reference
        /// </summary>
        public ColoredListBoxItem SelectedItem
        {
            get
            {
                ColoredListBoxItem item = null;
                var index = listBox.SelectedIndex;
                if (index >= 0) item = m_items[index];
                return item;
            }
        }

        #region Private Methods
        private void item_PropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            listBox.Invalidate();
        }
        #endregion
        #region Private members

        private readonly List<ColoredListBoxItem> m_items = new List<ColoredListBoxItem>();
        #endregion
        #region Constructor

        /// <summary>
        /// Standard constructor
        /// </summary>
        public ColoredListBox()
        {
            InitializeComponent();

            // This is the same default highlight as ColoredComboBox. This control has no separate
            // colour for the disabled state.
            HighLightColor = Color.FromArgb(235, 237, 249);
        }
        #endregion
        #region RemoveItem
        /// <summary>
        /// Removes an item from the list
        /// </summary>
        /// <param name="text"></param>
        public void RemoveItem(string text)
        {
            // Iterating over a copy allows removal inside the loop. Only the first item with
            // matching text is removed.
            foreach (var item in m_items.ToArray())
            {
                if (item.Text.Equals(text))
                {
                    var i = m_items.IndexOf(item);
                    item.PropertyChanged -= item_PropertyChanged;
                    m_items.RemoveAt(i);
                    // Removing the same index from both lists keeps them aligned.
                    listBox.Items.RemoveAt(i);
                    break;
                }
            }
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
            listBox.Items.Clear();
        }
        #endregion
        #region AddItem
        /// <summary>
        /// Adds an item to the list
        /// </summary>
        /// <param name="item"></param>
        public void AddItem(ColoredListBoxItem item)
        {
            // Don't add duplicates
            if (m_items.Where(i => i.Text.Equals(item.Text)).Count() != 0) return;

            item.PropertyChanged += item_PropertyChanged;
            m_items.Add(item);
            listBox.Items.Add(item.Text);
        }
        #endregion

        private void listBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            // The system selection background is painted first and then covered by HighLightColor
            // on selected rows.
            e.DrawBackground();

            var highlighted = (((e.State & DrawItemState.Selected) > 0));

            // An index of -1 means there is no item to draw, and rows above the visible area are
            // skipped.
            if ((e.Index == -1) || (e.Bounds.Top < 0))
                return;

            var item = m_items[e.Index];

            if (item == null)
                return;

            // Only selection changes the background here. Disabled items show only through the
            // grey text colour.
            if (highlighted)
            {
                using (Brush brush = new SolidBrush(HighLightColor))
                {
                    // The fill spans the full list width from x = 0, not just e.Bounds.
                    e.Graphics.FillRectangle(brush, 0, e.Bounds.Top, listBox.Width, e.Bounds.Height);
                }
            }

            using (SolidBrush brush = new SolidBrush(item.Color))
            {
                e.Graphics.DrawString(item.Text, e.Font, brush, e.Bounds, StringFormat.GenericDefault);
            }
        }

        private void listBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Important! Don't use the actual event arguments provided
            if (SelectedIndexChanged != null)
                SelectedIndexChanged(this, EventArgs.Empty);

            // Repainting clears the highlight from the row that was previously selected.
            listBox.Invalidate();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColoredListBox));
            listBox = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // listBox
            // 
            resources.ApplyResources(listBox, "listBox");
            listBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            listBox.FormattingEnabled = true;
            listBox.Name = "listBox";
            listBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(listBox_DrawItem);
            listBox.SelectedIndexChanged += new System.EventHandler(listBox_SelectedIndexChanged);
            // 
            // ColoredListBox
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(listBox);
            this.DoubleBuffered = true;
            this.Name = "ColoredListBox";
            this.ResumeLayout(false);
        }
    }
}
