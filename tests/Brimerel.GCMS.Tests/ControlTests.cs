/*
 * Tests the colored list and combo boxes, the enabled state of colored items, DoubleTextBox
 * validation and the ActiveX display's fallback label. Each test creates its own control inside a
 * using block and disposes it at the end. The assembly attribute below makes the tests run one
 * after another.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Brimerel.GCMS.Controls;
using Xunit;

// Windows Forms under Mono wants its controls on one thread at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Brimerel.GCMS.Tests
{
    public class ControlTests
    {
        /// <summary>
        /// Gives every item the same known base color, so the Enabled test can check that blue
        /// comes back.
        /// </summary>
        private static ColoredListBoxItem Item(string text)
        {
            return new ColoredListBoxItem { Text = text, Color = Color.Blue };
        }

        [Fact]
        public void ListBoxAddsRemovesSelectsAndClears()
        {
            using (var list = new ColoredListBox())
            {
                object sender = null;
                EventArgs args = null;
                // Records sender and arguments so the test can check that the event comes from the
                // control itself, with EventArgs.Empty.
                list.SelectedIndexChanged += (s, e) => { sender = s; args = e; };
                ColoredListBoxItem b = Item("B");
                list.AddItem(Item("A"));
                list.AddItem(b);
                list.AddItem(Item("C"));
                // A second item with text "B" is expected to be dropped, so the list stays A, B, C
                // and keeps the first "B" object.
                list.AddItem(Item("B"));
                Assert.Equal(new[] { "A", "B", "C" }, list.Items.Select(i => i.Text));

                list.SelectedIndex = 2;
                Assert.Same(list, sender);
                Assert.Same(EventArgs.Empty, args);
                // Removing "A" leaves B and C, so index 0 must be the original object b, which
                // proves the duplicate did not replace it.
                list.RemoveItem("A");
                list.SelectedIndex = 0;
                Assert.Same(b, list.SelectedItem);

                // After clearing, the index is expected to be -1 and no item selected.
                list.ClearItems();
                Assert.Empty(list.Items);
                Assert.Equal(-1, list.SelectedIndex);
                Assert.Null(list.SelectedItem);

                // The inner control at Controls[0] is expected to follow the outer control's width
                // when it is resized.
                list.Size = new Size(360, 80);
                Assert.Equal(list.Width, list.Controls[0].Width);
            }
        }

        [Fact]
        public void ComboBoxAddsRemovesSelectsAndClears()
        {
            using (var combo = new ColoredComboBox())
            {
                object sender = null;
                EventArgs args = null;
                combo.SelectedIndexChanged += (s, e) => { sender = s; args = e; };
                ColoredListBoxItem c = Item("C");
                combo.AddItem(Item("A"));
                combo.AddItem(Item("B"));
                combo.AddItem(c);
                // The duplicate "A" is expected to be ignored, as in the list box test.
                combo.AddItem(Item("A"));
                Assert.Equal(new[] { "A", "B", "C" }, combo.Items.Select(i => i.Text));

                combo.SelectedIndex = 1;
                Assert.Same(combo, sender);
                Assert.Same(EventArgs.Empty, args);
                // After "B" is removed, index 1 holds c, the same object that was added.
                combo.RemoveItem("B");
                combo.SelectedIndex = 1;
                Assert.Same(c, combo.SelectedItem);

                combo.ClearItems();
                Assert.Empty(combo.Items);
                Assert.Null(combo.SelectedItem);

                combo.Size = new Size(360, 30);
                Assert.Equal(combo.Width, combo.Controls[0].Width);
            }
        }

        /// <summary>
        /// A disabled item reports GrayText while keeping its own color underneath. Only the two
        /// Enabled changes raise PropertyChanged: setting Text to the value it already has raises
        /// none, so the count is 2.
        /// </summary>
        [Fact]
        public void DisabledItemReadsGreyAndKeepsItsColour()
        {
            ColoredListBoxItem item = Item("A");
            int changes = 0;
            item.PropertyChanged += (s, e) => changes++;
            item.Enabled = false;
            Assert.Equal(SystemColors.GrayText, item.Color);
            item.Enabled = true;
            Assert.Equal(Color.Blue, item.Color);
            item.Text = "A";
            Assert.Equal(2, changes);
        }

        /// <summary>
        /// Exposes the protected OnValidating and counts ValidateError calls in place of
        /// DoubleTextBox's own error report, so the test needs no user.
        /// </summary>
        private class RecordingDoubleTextBox : DoubleTextBox
        {
            public int Errors;

            /// <summary>
            /// Runs validation as the Validating event would. It returns true when the text parsed,
            /// and in that case ValueTextBox has already set Value.
            /// </summary>
            public bool Validate(string text)
            {
                Text = text;
                var args = new CancelEventArgs();
                OnValidating(args);
                return !args.Cancel;
            }

            protected override void ValidateError()
            {
                Errors++;
            }
        }

        [Fact]
        public void DoubleTextBoxParsesFormatsAndRejects()
        {
            // Switches to the invariant culture so the parsing of "1 000.5" and the formatting of
            // "3.14" do not depend on the machine's settings; the finally block puts the old
            // culture back.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                using (var box = new RecordingDoubleTextBox())
                {
                    // The space inside the number is expected to be accepted. Setting Value then
                    // rewrites the text in the default format as "1000.5".
                    Assert.True(box.Validate("1 000.5"));
                    Assert.Equal(1000.5, box.Value);
                    Assert.Equal("1000.5", box.Text);

                    // Format takes effect when Value is next set, so 3.14159 shows as "3.14".
                    box.Format = "F2";
                    box.Value = 3.14159;
                    Assert.Equal("3.14", box.Text);

                    // A text that does not parse cancels validation, calls ValidateError once and
                    // leaves the previous Value.
                    Assert.False(box.Validate("abc"));
                    Assert.Equal(1, box.Errors);
                    Assert.Equal(3.14159, box.Value);
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void ActiveXDisplayShowsSplashWithoutControl()
        {
            using (var display = new ActiveXDisplayControl())
            {
                // With an empty ProgID the display holds exactly one child, a Label reading "No
                // status control".
                display.ProgID = string.Empty;
                Assert.Equal(string.Empty, display.ProgID);
                Label splash = Assert.IsType<Label>(Assert.Single(display.Controls.Cast<Control>()));
                Assert.Equal("No status control", splash.Text);

                // An unknown ProgID is expected to throw, leaving ProgID empty and keeping the
                // same splash label.
                Assert.ThrowsAny<Exception>(() => display.ProgID = "Brimerel.NoSuchControl");
                Assert.Equal(string.Empty, display.ProgID);
                Assert.Same(splash, Assert.Single(display.Controls.Cast<Control>()));
            }
        }
    }
}
