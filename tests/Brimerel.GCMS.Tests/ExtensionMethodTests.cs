/*
 * Tests the extension methods: the text forms of Boolean values, the display text of enum members,
 * RestrictToValid, Randomize and BubbleSort. The enums declared here serve as inputs. They include
 * a nested enum and one in a separate namespace, which has no text of its own and so falls back to
 * the member name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Brimerel.GCMS.ExtensionMethods;
using Xunit;

namespace Brimerel.GCMS.Tests
{
    public enum Detector { FID, MS, TCD }

    [Flags]
    public enum Access { Read = 1, Write = 2 }

    public class Oven
    {
        public enum Mode { Isothermal, Programmed }
    }

    public class ExtensionMethodTests
    {
        [Fact]
        public void BooleansReadAsLocalizedText()
        {
            // The expected words are the strings of the Properties resources.
            Assert.Equal("On", true.ToOnOff());
            Assert.Equal("Off", false.ToOnOff());
            Assert.Equal("Yes", true.ToYesNo());
            Assert.Equal("No", false.ToYesNo());
            Assert.Equal("Positive", true.ToPositiveNegative());
            Assert.Equal("Negative", false.ToPositiveNegative());
#pragma warning disable 618
            Assert.Equal("Yes", OvenMethod.YesNo(true));
            Assert.Equal("Off", OvenMethod.OnOff(false));
#pragma warning restore 618
        }

        [Fact]
        public void EnumTextComesFromEnumerationsOrFallsBackToTheName()
        {
            // FID and Programmed are expected to have display texts, while TCD and Helium fall
            // back to the member name.
            Assert.Equal("Flame ionization detector", Detector.FID.ToStringMsg());
            Assert.Equal("Temperature programmed", Oven.Mode.Programmed.ToStringMsg());
            Assert.Equal("TCD", Detector.TCD.ToStringMsg());
            Assert.Equal("Helium", Unlocalized.Carrier.Helium.ToStringMsg());
        }

        [Fact]
        public void RestrictToValidKeepsOnlyDefinedValues()
        {
            // A defined member is kept, while an undefined value such as 7 gives the fallback.
            // Read | Write equals 3, which is no single member of Access, so it also gives the
            // fallback even though Access is a flags enum. An int argument is not an enum and
            // throws.
            Assert.Equal(Detector.MS, EnumEx.RestrictToValid(Detector.MS, Detector.FID));
            Assert.Equal(Detector.FID, EnumEx.RestrictToValid((Detector)7, Detector.FID));
            Assert.Equal(Access.Read, EnumEx.RestrictToValid(Access.Read | Access.Write, Access.Read));
            Assert.Throws<ArgumentException>(() => EnumEx.RestrictToValid(3, 0));
        }

        [Fact]
        public void RandomizeReturnsEveryItemOnce()
        {
            // The sorted result must equal 0..49, so each item comes back exactly once. The source
            // must still be in order afterwards, so Randomize must not reorder its input.
            var source = Enumerable.Range(0, 50).ToList();
            List<int> shuffled = source.Randomize().ToList();
            Assert.Equal(source, shuffled.OrderBy(i => i));
            Assert.Equal(Enumerable.Range(0, 50), source);
        }

        /// <summary>
        /// Peaks compare by Time only, so a1 and a2 tie and their final order shows whether the
        /// sort is stable.
        /// </summary>
        private class Peak : IComparable<Peak>
        {
            public int Time;
            public string Name;

            public int CompareTo(Peak other)
            {
                return Time.CompareTo(other.Time);
            }
        }

        [Fact]
        public void BubbleSortIsStableAndResetsABindingListOnce()
        {
            var peaks = new BindingList<Peak>
            {
                new Peak { Time = 3, Name = "c" },
                new Peak { Time = 1, Name = "a1" },
                new Peak { Time = 2, Name = "b" },
                new Peak { Time = 1, Name = "a2" }
            };
            var changes = new List<ListChangedType>();
            peaks.ListChanged += (s, e) => changes.Add(e.ListChangedType);
            // The binding list must raise a single Reset rather than one event per swap, and must
            // turn RaiseListChangedEvents back on afterwards.
            peaks.BubbleSort();
            Assert.Equal(new[] { "a1", "a2", "b", "c" }, peaks.Select(p => p.Name));
            Assert.Equal(ListChangedType.Reset, Assert.Single(changes));
            Assert.True(peaks.RaiseListChangedEvents);

            // A plain List without change events is sorted as well: 5, 4, 1 becomes 1, 4, 5.
            var plain = new List<int> { 5, 4, 1 };
            plain.BubbleSort();
            Assert.Equal(new[] { 1, 4, 5 }, plain);
        }
    }
}

namespace Brimerel.GCMS.Tests.Unlocalized
{
    public enum Carrier { Helium, Hydrogen }
}
