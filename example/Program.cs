/*
 * Builds a three-step oven temperature program, prints its XML form to the console and then shows
 * it in one Windows Forms window. OvenMethod turns its ramps into text lines in AppendMethodText,
 * and Main colors the lines returned by GetMethodText into a list box and a combo box. Next to
 * those it shows the total program time in minutes and an ActiveX display whose ProgID is left
 * empty.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Brimerel.GCMS.Controls;
using Brimerel.GCMS.Data;
using Brimerel.GCMS.Data.PhysicalQuantity;

namespace Brimerel.GCMS.Example
{
   /// <summary>
   /// A small oven method: a temperature program of three steps.
   /// </summary>
   [InstrumentName("Oven")]
   public class OvenMethod : InstrumentMethod<OvenMethod>
   {
      public OvenMethod()
      {
         Ramps = new TemperatureRampCollection();
      }

      public TemperatureRampCollection Ramps { get; set; }

      public override void AppendMethodText(IList<string> list)
      {
         for (int i = 0; i < Ramps.Count; ++i)
         {
            TemperatureRamp ramp = Ramps[i];
            // The first ramp is written as the initial temperature without its rate. In Main that
            // ramp's rate is Zero, so the lines read "Initial 50 …", then "Ramp … to 150 …" and
            // "Ramp … to 250 …".
            if (i == 0)
               list.Add(String.Format("Initial {0}, hold {1}", ramp.FinalValue, ramp.HoldTime));
            else
               list.Add(String.Format("Ramp {0} to {1}, hold {2}", ramp.Rate, ramp.FinalValue, ramp.HoldTime));
         }
      }
   }

   public static class Program
   {
      [STAThread]
      public static void Main()
      {
         var method = new OvenMethod();
         // The first ramp has no rate and only sets the start at 50 °C, held 2 minutes. The next
         // two climb at 10 and 20 °C per minute to 150 and 250 °C.
         method.Ramps.Add(new TemperatureRamp(TemperatureRate.Zero, Temperature.FromCelsius(50), TimeSpan.FromMinutes(2)));
         method.Ramps.Add(new TemperatureRamp(TemperatureRate.FromCelsiusPerMinute(10), Temperature.FromCelsius(150), TimeSpan.FromMinutes(5)));
         method.Ramps.Add(new TemperatureRamp(TemperatureRate.FromCelsiusPerMinute(20), Temperature.FromCelsius(250), TimeSpan.FromMinutes(1)));

         string xml;
         method.WriteXML(out xml);
         Console.WriteLine(xml);

         var listBox = new ColoredListBox { Location = new Point(10, 10), Size = new Size(360, 80) };
         var comboBox = new ColoredComboBox { Location = new Point(10, 100), Size = new Size(360, 30) };
         foreach (string line in method.GetMethodText())
         {
            // The color follows the wording chosen in AppendMethodText: the initial line is blue
            // and every ramp line is dark red.
            Color color = line.StartsWith("Initial") ? Color.Blue : Color.DarkRed;
            listBox.AddItem(new ColoredListBoxItem { Text = line, Color = color });
            comboBox.AddItem(new ColoredListBoxItem { Text = line, Color = color });
         }
         // Only the list box's items are disabled. The combo box got separate item objects, so its
         // "250" line stays enabled.
         foreach (ColoredListBoxItem item in listBox.Items)
            item.Enabled = !item.Text.Contains("250");
         comboBox.SelectedIndex = 0;

         var totalTime = new DoubleTextBox { Location = new Point(10, 140), Width = 100, Format = "F1" };
         // Setting Value shows FormatValue's text, and with "F1" that text has one decimal place.
         totalTime.Value = method.Ramps.TotalTime.TotalMinutes;

         var display = new ActiveXDisplayControl { Location = new Point(10, 170), Size = new Size(360, 60) };
         // With an empty ProgID the display shows its "No status control" label instead of hosting
         // a control.
         display.ProgID = String.Empty;

         var form = new Form { Text = "Oven method", ClientSize = new Size(380, 240) };
         form.Controls.AddRange(new Control[] { listBox, comboBox, totalTime, display });
         // Blocks until the form closes; the STA attribute on Main is what Windows Forms and the
         // ActiveX host need on this thread.
         Application.Run(form);
      }
   }
}
