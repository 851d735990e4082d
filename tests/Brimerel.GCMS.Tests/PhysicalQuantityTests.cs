/*
 * Unit tests for the physical-quantity value types. They check unit conversions and the operators
 * that combine quantities with each other, with plain numbers and with TimeSpan. Each test builds
 * values through From… factories and reads them back through unit properties. Doubles are compared
 * to nine decimal places, except PSI at three. The tests share no state.
 */
using System;
using Brimerel.GCMS.Data.PhysicalQuantity;
using Xunit;

namespace Brimerel.GCMS.Tests
{
    public class PhysicalQuantityTests
    {
        [Fact]
        public void TemperaturesOffsetButSpansOnlyScale()
        {
            // 212 °F minus 32 is 180, and 180 times 5/9 gives 100 °C; Kelvin only adds 273.15.
            Assert.Equal(100, Temperature.FromFahrenheit(212).Celsius, 9);
            Assert.Equal(373.15, Temperature.FromCelsius(100).Kelvin, 9);
            // Subtracting two Temperatures yields a TemperatureSpan, which only scales and has no
            // offset, so a 10 °C span is 18 °F and 10 K.
            TemperatureSpan span = Temperature.FromCelsius(60) - Temperature.FromCelsius(50);
            Assert.Equal(18, span.Fahrenheit, 9);
            Assert.Equal(10, span.Kelvin, 9);
            Assert.Equal(Temperature.FromCelsius(70), Temperature.FromCelsius(60) + span);
            // A span divided by a rate gives a TimeSpan: 30 °C at 10 °C per minute takes 3
            // minutes.
            Assert.Equal(TimeSpan.FromMinutes(3), TemperatureSpan.FromCelsius(30) / TemperatureRate.FromCelsiusPerMinute(10));
        }

        [Fact]
        public void PressureUnitsAndProducts()
        {
            Assert.Equal(100, Pressure.FromBar(1).KPA, 9);
            // 760 Torr is one standard atmosphere, 101.325 kPa.
            Assert.Equal(101.325, Pressure.FromTorr(760).KPA, 9);
            Assert.Equal(14.5038, Pressure.FromBar(1).PSI, 3);
            // 50 kPa over 5 minutes gives 10 kPa per minute; multiplying a rate by 90 seconds in
            // the next line goes the other way, 10 × 1.5 = 15 kPa.
            Assert.Equal(10, (Pressure.FromKPA(50) / TimeSpan.FromMinutes(5)).PerMinute.KPA, 9);
            Assert.Equal(15, (PressureRate.FromKPAperMinute(10) * TimeSpan.FromSeconds(90)).KPA, 9);
            // 2 kPa is 2000 Pa, and on 1 m² that is 2000 N.
            Assert.Equal(2000, (Pressure.FromKPA(2) * Area.FromSquareMeters(1)).Newtons, 9);
        }

        [Fact]
        public void FlowTimesTimeIsVolume()
        {
            Assert.Equal(3, (VolumeFlow.FromMilPerMinute(2) * TimeSpan.FromSeconds(90)).Milliliters, 9);
            Assert.Equal(2, (Volume.FromMilliliters(3) / TimeSpan.FromSeconds(90)).MilPerMinute, 9);
            // 0.001 L/s is 1 mL/s, which is 60 mL per minute.
            Assert.Equal(60, VolumeFlow.FromLitersPerSecond(0.001).MilPerMinute, 9);
            Assert.Equal(2, (VolumeFlow.FromMilPerMinute(4) / TimeSpan.FromMinutes(2)).PerMinute.MilPerMinute, 9);
            // CalcTime divides a flow by the rate of change of flow: 5 mL/min at 2 mL/min per
            // minute takes 2.5 minutes.
            Assert.Equal(TimeSpan.FromMinutes(2.5), VolumeFlowRate.FromMilPerMinutePerMinute(2).CalcTime(VolumeFlow.FromMilPerMinute(5)));
        }

        [Fact]
        public void RatesConvertBetweenPeriods()
        {
            Assert.Equal(1, Rate.FromPerMinute(60).Hertz, 9);
            Assert.Equal(86400, Rate.FromHertz(1).PerDay, 9);
            // A plain count divided by a Rate yields a TimeSpan: 30 events at 2 Hz take 15 s.
            Assert.Equal(TimeSpan.FromSeconds(15), 30 / Rate.FromHertz(2));
            // 1 mL/min times 0.5 per second is 0.5 mL/min per second, which is 30 mL/min per
            // minute.
            Assert.Equal(30, (VolumeFlow.FromMilPerMinute(1) * Rate.FromHertz(0.5)).PerMinute.MilPerMinute, 9);
        }

        [Fact]
        public void MassEnergyForceAndPower()
        {
            Assert.Equal(453.59237, Mass.FromPounds(1).Grams, 9);
            // By E = mc², 1 g (0.001 kg) times c² is about 8.98755e13 J. The test compares the
            // ratio to 1, so nine places stay meaningful at this magnitude.
            Assert.Equal(1, ((Energy)Mass.FromGrams(1)).Joules / 8.98755178737e13, 9);
            Assert.Equal(1, ((Mass)(Energy)Mass.FromKilograms(1)).Kilograms, 9);
            Assert.Equal(20, (Mass.FromKilograms(2) * Acceleration.FromMetersPerSecond2(10)).Newtons, 9);
            Assert.Equal(10, (Energy.FromJoules(5) * Rate.FromHertz(2)).Watts, 9);
            Assert.Equal(50, (Energy.FromJoules(100) / TimeSpan.FromSeconds(2)).Watts, 9);
            Assert.Equal(4.184, Energy.FromCalories(1).Joules, 9);
        }

        [Fact]
        public void ElectricalQuantitiesFollowOhmsLaw()
        {
            Assert.Equal(6, (Current.FromAmps(2) * Resistance.FromOhms(3)).Volts, 9);
            Assert.Equal(2, (Voltage.FromVolts(6) / Resistance.FromOhms(3)).Amps, 9);
            Assert.Equal(12, (Voltage.FromVolts(6) * Current.FromAmps(2)).Watts, 9);
            Assert.Equal(3600, Charge.FromMilliampHours(1000).Coulombs, 9);
            // One electronvolt in joules equals the elementary charge in coulombs, so the ratio is
            // 1.
            Assert.Equal(1, Energy.FromElectronVolts(1).Joules / Charge.Elementary.Coulombs, 9);
        }

        [Fact]
        public void MassAndEnergyPickTheirUnitByMagnitude()
        {
            // The expected strings use the current culture's G4 format, so the test holds under
            // any decimal separator. The unit follows magnitude: Da for one dalton, g for 50 g, kg
            // for 250 g shown as 0.25.
            Assert.Equal(1.ToString("G4") + " Da", Mass.Dalton.ToString());
            Assert.Equal(50.ToString("G4") + " g", Mass.FromGrams(50).ToString());
            Assert.Equal(0.25.ToString("G4") + " kg", Mass.FromGrams(250).ToString());
            Assert.EndsWith(" MeV", Energy.ElectronVolt.ToString());
            Assert.Equal(5.ToString("G4") + " J", Energy.FromJoules(5).ToString());
        }

        [Fact]
        public void VelocityPerMinuteAndPerHourCoverTheDistance()
        {
            Velocity v = Velocity.FromMetersPerSecond(1);
            Assert.Equal(60, v.PerMinute.Meters, 9);
            Assert.Equal(3600, v.PerHour.Meters, 9);
        }
    }
}
