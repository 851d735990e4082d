/*
 * Tests for temperature, pressure and flow ramp programs. They cover how a collection sums hold
 * and ramp times, how one ramp times the change from a given start value, deep cloning, and XML
 * round-tripping of a ramp. Every ramp is built as rate, final value, hold time. OvenProgram
 * returns a new collection on each call, so a test that mutates it cannot affect another.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Brimerel.GCMS.Data;
using Brimerel.GCMS.Data.PhysicalQuantity;
using Xunit;

namespace Brimerel.GCMS.Tests
{
    public class RampTests
    {
        private static TemperatureRampCollection OvenProgram()
        {
            // The zero-rate first step sets the starting point, 50 °C held 2 minutes; the second
            // step climbs at 10 °C per minute to 150 °C and holds 5 minutes.
            return new TemperatureRampCollection
            {
                new TemperatureRamp(TemperatureRate.Zero, Temperature.FromCelsius(50), TimeSpan.FromMinutes(2)),
                new TemperatureRamp(TemperatureRate.FromCelsiusPerMinute(10), Temperature.FromCelsius(150), TimeSpan.FromMinutes(5))
            };
        }

        [Fact]
        public void TotalTimeCountsFirstHoldThenEachRampAndHold()
        {
            // The total is 2 min first hold, plus (150 − 50) / 10 = 10 min ramp, plus a 5 min
            // hold, giving 17. An empty collection totals zero.
            Assert.Equal(TimeSpan.FromMinutes(17), OvenProgram().TotalTime);
            Assert.Equal(TimeSpan.Zero, new TemperatureRampCollection().TotalTime);
        }

        [Fact]
        public void PressureAndFlowProgramsTimeTheirRamps()
        {
            var pressure = new PressureRampCollection
            {
                new PressureRamp(PressureRate.Zero, Pressure.FromKPA(100), TimeSpan.FromMinutes(1)),
                new PressureRamp(PressureRate.FromKPAperMinute(20), Pressure.FromKPA(200), TimeSpan.Zero)
            };
            var flow = new VolumeFlowRampCollection
            {
                new VolumeFlowRamp(VolumeFlowRate.Zero, VolumeFlow.FromMilPerMinute(1), TimeSpan.Zero),
                new VolumeFlowRamp(VolumeFlowRate.FromMilPerMinutePerMinute(0.5), VolumeFlow.FromMilPerMinute(3), TimeSpan.FromMinutes(2))
            };
            // Pressure takes a 1 min hold plus (200 − 100) / 20 = 5 min ramp plus no hold, 6 in
            // all. Flow takes no first hold plus (3 − 1) / 0.5 = 4 min ramp plus a 2 min hold,
            // also 6.
            Assert.Equal(TimeSpan.FromMinutes(6), pressure.TotalTime);
            Assert.Equal(TimeSpan.FromMinutes(6), flow.TotalTime);
        }

        [Fact]
        public void CoolingAtPositiveRateTakesPositiveTime()
        {
            var ramp = new TemperatureRamp(TemperatureRate.FromCelsiusPerMinute(10), Temperature.FromCelsius(50), TimeSpan.Zero);
            // CalcRampTime takes the starting value. Going from 200 °C down to 50 °C at +10 °C per
            // minute is expected to take 15 minutes, so the duration uses the size of the change
            // whatever its direction.
            Assert.Equal(TimeSpan.FromMinutes(15), ramp.CalcRampTime(Temperature.FromCelsius(200)));
            var drop = new PressureRamp(PressureRate.FromKPAperMinute(10), Pressure.FromKPA(50), TimeSpan.Zero);
            Assert.Equal(TimeSpan.FromMinutes(5), drop.CalcRampTime(Pressure.FromKPA(100)));
        }

        [Fact]
        public void FallingAtNegativeRateTakesPositiveTime()
        {
            // With a negative rate the time stays positive: 3 to 1 mL/min at −0.5 per minute is 4
            // minutes.
            var flow = new VolumeFlowRamp(VolumeFlowRate.FromMilPerMinutePerMinute(-0.5), VolumeFlow.FromMilPerMinute(1), TimeSpan.Zero);
            Assert.Equal(TimeSpan.FromMinutes(4), flow.CalcRampTime(VolumeFlow.FromMilPerMinute(3)));
            var cooling = new TemperatureRamp(TemperatureRate.FromCelsiusPerMinute(-10), Temperature.FromCelsius(50), TimeSpan.Zero);
            Assert.Equal(TimeSpan.FromMinutes(15), cooling.CalcRampTime(Temperature.FromCelsius(200)));
            var drop = new PressureRamp(PressureRate.FromKPAperMinute(-10), Pressure.FromKPA(50), TimeSpan.Zero);
            Assert.Equal(TimeSpan.FromMinutes(5), drop.CalcRampTime(Pressure.FromKPA(100)));
        }

        [Fact]
        public void CloneCopiesEachRamp()
        {
            var original = OvenProgram();
            // Clone is expected to copy every ramp. Editing the copy's second ramp must leave the
            // original at 150 °C, and the copy keeps both entries.
            var copy = (TemperatureRampCollection)original.Clone();
            copy[1].FinalValue = Temperature.FromCelsius(300);
            Assert.Equal(2, copy.Count);
            Assert.Equal(150, original[1].FinalValue.Celsius);

            var pressure = new PressureRampCollection { new PressureRamp(PressureRate.Zero, Pressure.FromKPA(100), TimeSpan.Zero) };
            var pressureCopy = (PressureRampCollection)pressure.Clone();
            pressureCopy[0].HoldTime = TimeSpan.FromMinutes(1);
            Assert.Equal(TimeSpan.Zero, pressure[0].HoldTime);

            var flow = new VolumeFlowRampCollection { new VolumeFlowRamp(VolumeFlowRate.Zero, VolumeFlow.FromMilPerMinute(1), TimeSpan.Zero) };
            var flowCopy = (VolumeFlowRampCollection)flow.Clone();
            // NotSame proves the flow copy holds a new ramp object rather than a shared reference.
            Assert.NotSame(flow[0], flowCopy[0]);
            Assert.Equal(1, flowCopy[0].FinalValue.MilPerMinute);
        }

        [Fact]
        public void HoldTimeTravelsAsXmlDuration()
        {
            var serializer = new XmlSerializer(typeof(TemperatureRamp));
            // A hold of 2 min 30 s is written as the XML duration PT2M30S. Reading it back
            // restores the same TimeSpan, and the rate survives the round trip too.
            var ramp = new TemperatureRamp(TemperatureRate.FromCelsiusPerMinute(10), Temperature.FromCelsius(150), new TimeSpan(0, 2, 30));
            var writer = new StringWriter();
            serializer.Serialize(writer, ramp);
            Assert.Contains("<HoldTime>PT2M30S</HoldTime>", writer.ToString());

            var read = (TemperatureRamp)serializer.Deserialize(new StringReader(writer.ToString()));
            Assert.Equal(new TimeSpan(0, 2, 30), read.HoldTime);
            Assert.Equal(10, read.Rate.PerMinute.Celsius);
        }
    }
}
