/*
 * Tests how instrument settings are saved and loaded. They cover the binary stream form, byte
 * arrays, XML strings and XmlReader, failures that give null or false and a trace message, method
 * text, UTF-16 text output and storage arguments. The test OvenMethod has a Sample factory whose
 * values AssertSample checks after each round trip.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Brimerel.GCMS.Data;
using Brimerel.GCMS.Data.PhysicalQuantity;
using Brimerel.GCMS.Win32;
using Xunit;

namespace Brimerel.GCMS.Tests
{
    /// <summary>
    /// The name "TestOven" is the one the failed-read trace message is expected to contain.
    /// </summary>
    [InstrumentName("TestOven")]
    public class OvenMethod : InstrumentMethod<OvenMethod>
    {
        public OvenMethod()
        {
            Ramps = new TemperatureRampCollection();
        }

        public TemperatureRampCollection Ramps { get; set; }
        public double Equilibration { get; set; }
        /// <summary>
        /// XmlIgnore keeps FailText out of the serialized settings, so it never travels through a
        /// round trip.
        /// </summary>
        [XmlIgnore]
        public bool FailText { get; set; }

        public override void AppendMethodText(IList<string> list)
        {
            // Throwing here lets the tests reach WriteText's failure path.
            if (FailText)
                throw new InvalidOperationException("no text");
            list.Add("Oven");
            foreach (TemperatureRamp ramp in Ramps)
                list.Add(ramp.FinalValue.ToString());
        }

        public static OvenMethod Sample()
        {
            var method = new OvenMethod { Equilibration = 0.5 };
            method.Ramps.Add(new TemperatureRamp(TemperatureRate.Zero, Temperature.FromCelsius(40), TimeSpan.FromMinutes(1)));
            method.Ramps.Add(new TemperatureRamp(TemperatureRate.FromCelsiusPerMinute(15), Temperature.FromCelsius(280), TimeSpan.FromMinutes(3)));
            return method;
        }
    }

    public class DerivedOvenMethod : OvenMethod
    {
    }

    public class UnnamedSettings : InstrumentSettings<UnnamedSettings>
    {
    }

    public class InstrumentSettingsTests
    {
        /// <summary>
        /// Checks the Equilibration value and the second ramp, the parts of Sample most likely to
        /// be lost in a round trip.
        /// </summary>
        private static void AssertSample(OvenMethod method)
        {
            Assert.NotNull(method);
            Assert.Equal(0.5, method.Equilibration);
            Assert.Equal(2, method.Ramps.Count);
            Assert.Equal(280, method.Ramps[1].FinalValue.Celsius);
            Assert.Equal(TimeSpan.FromMinutes(3), method.Ramps[1].HoldTime);
        }

        [Fact]
        public void SettingsRoundTripThroughEveryForm()
        {
            var stream = new MemoryStream();
            Assert.True(OvenMethod.Sample().Write(stream));
            Assert.Equal(0x1f, stream.ToArray()[0]);
            // Rewinds the stream, since Write leaves the position after the data.
            stream.Position = 0;
            AssertSample(OvenMethod.Read(stream));

            AssertSample(OvenMethod.Deserialize(OvenMethod.Sample().Serialize()));

            string xml;
            Assert.True(OvenMethod.Sample().WriteXML(out xml));
            AssertSample(OvenMethod.ReadXML(xml));
            // The XML is read back through both the string overload and the XmlReader overload.
            AssertSample(OvenMethod.ReadXML(XmlReader.Create(new StringReader(xml))));
        }

        [Fact]
        public void FailuresGiveNullOrFalseAndATrace()
        {
            // Null and empty XML are expected to give null rather than throw.
            Assert.Null(OvenMethod.ReadXML((string)null));
            Assert.Null(OvenMethod.ReadXML(string.Empty));
            // A MemoryStream created as read-only makes Write fail, and it must return false.
            Assert.False(OvenMethod.Sample().Write(new MemoryStream(new byte[0], false)));
            // Serializing the derived type is expected to give null.
            Assert.Null(new DerivedOvenMethod().Serialize());

            string xml;
            OvenMethod.Sample().WriteXML(out xml);
            var listener = new StringWriter();
            Trace.Listeners.Add(new TextWriterTraceListener(listener, "test"));
            try
            {
                // Plain XML is not in the binary stream form, so Read must return null. It must
                // also trace a message naming the instrument, which the listener records.
                Assert.Null(OvenMethod.Read(new MemoryStream(Encoding.UTF8.GetBytes(xml))));
            }
            finally
            {
                // Removes the listener so later tests do not write into it.
                Trace.Listeners.Remove("test");
            }
            Assert.Contains("TestOven settings data", listener.ToString());
        }

        [Fact]
        public void FailedReadWithoutInstrumentNameThrows()
        {
            // A type without InstrumentName is expected to throw on a failed read, unlike named
            // types, which return null.
            Assert.Throws<InvalidOperationException>(() => UnnamedSettings.Deserialize(new byte[] { 1, 2, 3 }));
        }

        [Fact]
        public void MethodTextIsFreshEachCall()
        {
            var method = OvenMethod.Sample();
            // Every call must build a new list of three lines, not append to the list from an
            // earlier call.
            IList<string> first = method.GetMethodText();
            Assert.Equal(new[] { "Oven", Temperature.FromCelsius(40).ToString(), Temperature.FromCelsius(280).ToString() }, first);
            Assert.NotSame(first, method.GetMethodText());
            Assert.Equal(3, method.GetMethodText().Count);
        }

        [Fact]
        public void WriteTextWritesUtf16LinesWithoutByteOrderMark()
        {
            // An empty method has only the line that AppendMethodText adds. As the test name says,
            // the expected bytes are that line in UTF-16, ended by a line feed, with no byte order
            // mark in front.
            var method = new OvenMethod();
            var stream = new MemoryStream();
            Assert.True(method.WriteText(stream));
            Assert.Equal(new byte[] { 0x4f, 0, 0x76, 0, 0x65, 0, 0x6e, 0, 0x0a, 0 }, stream.ToArray());

            // When AppendMethodText throws, WriteText must return false.
            method.FailText = true;
            Assert.False(method.WriteText(new MemoryStream()));
        }

        [Fact]
        public void StorageArgumentsAndMissingFiles()
        {
            // The cast picks the IStorage overload of Save, and a null storage must throw
            // ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => new OvenMethod().Save((IStorage)null));
            // Loading a file that does not exist must give null.
            Assert.Null(OvenMethod.Load(Path.Combine(Path.GetTempPath(), "no-such-method.meth")));
        }
    }
}
