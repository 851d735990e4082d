/*
 * Models absolute temperatures, differences and rates as three structs, all stored in degrees
 * Celsius. Subtracting two temperatures yields a TemperatureSpan, and dividing a span by a rate
 * yields a TimeSpan; no operator adds two absolute temperatures. Temperature uses the 273.15
 * offset for Kelvin and the 9/5 scale plus 32 for Fahrenheit. Spans apply only the scale, because
 * offsets cancel in a difference. TemperatureRate holds a span per minute and implements
 * IValueRate, so Ramp can turn a temperature change into a duration.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Brimerel.GCMS.Data.PhysicalQuantity
{
	/// <summary>
	/// A value structure that encapsulates a value and code to perform actions upon that value.
	/// </summary>
	[DataContract]
	public struct Temperature : IValue<Temperature, TemperatureSpan>, IEquatable<Temperature>, IComparable<Temperature>, IComparable
	{
		double m_celsius;

		private Temperature(double celsius)
		{
			m_celsius = celsius;
		}

		[DataMember]
		public double Celsius { get { return m_celsius; } set { m_celsius = value; } }
		[XmlIgnore]
		public double Kelvin { get { return Temperature.CelsiusToKelvin(this.Celsius); } set { this.Celsius = Temperature.KelvinToCelsius(value); } }
		[XmlIgnore]
		public double Fahrenheit { get { return Temperature.CelsiusToFahrenheit(this.Celsius); } set { this.Celsius = Temperature.FahrenheitToCelsius(value); } }

		public static Temperature operator +(Temperature value, TemperatureSpan span) { return value.Add(span); }

		public static TemperatureSpan operator -(Temperature value1, Temperature value2) { return value1.Subtract(value2); }

		/// <summary>
		/// Equality and ordering compare the stored Celsius doubles exactly, with no tolerance.
		/// </summary>
		public static bool operator ==(Temperature value1, Temperature value2) { return value1.Equals(value2); }
		public static bool operator !=(Temperature value1, Temperature value2) { return !value1.Equals(value2); }

		public static bool operator >(Temperature value1, Temperature value2) { return value1.CompareTo(value2) > 0; }
		public static bool operator >=(Temperature value1, Temperature value2) { return value1.CompareTo(value2) >= 0; }
		public static bool operator <(Temperature value1, Temperature value2) { return value1.CompareTo(value2) < 0; }
		public static bool operator <=(Temperature value1, Temperature value2) { return value1.CompareTo(value2) <= 0; }



		/// <summary>
		/// ZeroKelvin stores -273.15 °C, and ZeroFahrenheit stores about -17.78 °C.
		/// </summary>
		public static readonly Temperature ZeroCelsius = new Temperature(0);
		public static readonly Temperature ZeroKelvin = Temperature.FromKelvin(0);
		public static readonly Temperature ZeroFahrenheit = Temperature.FromFahrenheit(0);

		public static Temperature FromCelsius(double celsius) { return new Temperature(celsius); }
		public static Temperature FromKelvin(double kelvin) { return new Temperature(Temperature.KelvinToCelsius(kelvin)); }
		public static Temperature FromFahrenheit(double fahrenheit) { return new Temperature(Temperature.FahrenheitToCelsius(fahrenheit)); }


		public static double CelsiusToKelvin(double celsius) { return celsius + 273.15; }
		public static double KelvinToCelsius(double kelvin) { return kelvin - 273.15; }

		/// <summary>
		/// For example, 98.6 °F gives (98.6 − 32) × 5 / 9 = 37 °C, and 37 °C maps back to 98.6 °F.
		/// </summary>
		public static double FahrenheitToCelsius(double fahrenheit) { return (fahrenheit - 32.0) * 5.0 / 9.0; }
		public static double CelsiusToFahrenheit(double celsius) { return celsius * 9.0 / 5.0 + 32.0; }

		/// <summary>
		/// Cross conversions pass through Celsius, so 32 °F gives 0 °C and then 273.15 K.
		/// </summary>
		public static double FahrenheitToKelvin(double fahrenheit) { return Temperature.CelsiusToKelvin(Temperature.FahrenheitToCelsius(fahrenheit)); }
		public static double KelvinToFahrenheit(double kelvin) { return Temperature.CelsiusToFahrenheit(Temperature.KelvinToCelsius(kelvin)); }


		public override string ToString() { return String.Format("{0:F2} °C", this.Celsius); }
		public override bool Equals(object obj)
		{
			// A null or non-Temperature object is simply unequal rather than an error. A matching
			// boxed value is unboxed and compared exactly.
			if (obj == null || !(obj is Temperature))
				return false;
			else
				return Equals((Temperature)obj);
		}
		/// <summary>
		/// Hashes the stored Celsius double, the same value that Equals and CompareTo use.
		/// </summary>
		public override int GetHashCode() { return m_celsius.GetHashCode(); }

		public Temperature Add(TemperatureSpan span) { return Temperature.FromCelsius(Celsius + span.Celsius); }
		public TemperatureSpan Subtract(Temperature value) { return TemperatureSpan.FromCelsius(Celsius - value.Celsius); }

		public bool Equals(Temperature other) { return m_celsius == other.m_celsius; }

		public int CompareTo(Temperature other) { return m_celsius.CompareTo(other.m_celsius); }

		/// <summary>
		/// Unlike Equals(object), a null or foreign object throws ArgumentException here instead of
		/// giving a result.
		/// </summary>
		public int CompareTo(object obj)
		{
			if (!(obj is Temperature))
				throw new ArgumentException("Object is not a Temperature.");
			return m_celsius.CompareTo(((Temperature)obj).m_celsius);
		}
	}


	[DataContract]
	public struct TemperatureSpan : IValueSpan<Temperature, TemperatureSpan>
	{
		double m_celsius;

		private TemperatureSpan(double celsius)
		{
			m_celsius = celsius;
		}

		[DataMember]
		public double Celsius { get { return m_celsius; } set { m_celsius = value; } }
		[XmlIgnore]
		public double Kelvin { get { return this.Celsius; } set { this.Celsius = value; } }
		[XmlIgnore]
		public double Fahrenheit { get { return this.Celsius * 9.0 / 5.0; } set { this.Celsius = value * 5.0 / 9.0; } }

		public static TemperatureSpan operator +(TemperatureSpan span1, TemperatureSpan span2) { return span1.Add(span2); }
		public static TemperatureSpan operator *(TemperatureSpan span, double scale) { return span.Multiply(scale); }
		public static TemperatureSpan operator *(double scale, TemperatureSpan span) { return span.Multiply(scale); }
		public static TemperatureSpan operator /(TemperatureSpan span, double scale) { return span.Multiply(1.0 / scale); }

		public static double operator /(TemperatureSpan span1, TemperatureSpan span2) { return span1.Celsius / span2.Celsius; }
		/// <summary>
		/// Converts the rate to per second and returns the signed quotient as seconds, so 30 °C at
		/// 10 °C/min gives 180 s. Unlike CalcTime it takes no absolute value, so opposite signs
		/// give a negative TimeSpan. A zero rate makes TimeSpan.FromSeconds throw.
		/// </summary>
		public static TimeSpan operator /(TemperatureSpan span, TemperatureRate rate) { return TimeSpan.FromSeconds(span.Celsius / rate.PerSecond.Celsius); }


		public static readonly TemperatureSpan Zero = new TemperatureSpan(0);

		public static TemperatureSpan FromCelsius(double celsius) { return new TemperatureSpan(celsius); }
		public static TemperatureSpan FromKelvin(double kelvin) { return new TemperatureSpan(kelvin); }
		public static TemperatureSpan FromFahrenheit(double fahrenheit) { return new TemperatureSpan(fahrenheit * 5.0 / 9.0); }

		public override string ToString() { return String.Format("{0:F2} °C", this.Celsius); }


		public TemperatureSpan Add(TemperatureSpan span) { return TemperatureSpan.FromCelsius(Celsius + span.Celsius); }
		public TemperatureSpan Multiply(double scale) { return TemperatureSpan.FromCelsius(Celsius * scale); }
		public double Divide(TemperatureSpan span) { return Celsius / span.Celsius; }
	}


	[DataContract]
	public struct TemperatureRate : IValueRate<Temperature, TemperatureSpan>
	{
		/// <summary>
		/// The change per minute is stored as a span, and every factory converts into this form.
		/// </summary>
		TemperatureSpan m_perMinute;

		/// <summary>
		/// Averages a change over a duration, so 30 °C over 3 minutes stores 10 °C per minute.
		/// </summary>
		public TemperatureRate(TemperatureSpan temperature, TimeSpan time)
		{
			m_perMinute = temperature / time.TotalMinutes;
		}

		private TemperatureRate(TemperatureSpan perMinute)
		{
			m_perMinute = perMinute;
		}

		[DataMember]
		public TemperatureSpan PerMinute { get { return m_perMinute; } set { m_perMinute = value; } }
		[XmlIgnore]
		public TemperatureSpan PerSecond { get { return m_perMinute * (1 / 60.0); } set { this.PerMinute = value * 60; } }

		public static TemperatureSpan operator *(TemperatureRate rate, TimeSpan time) { return rate.Multiply(time); }
		public static TemperatureSpan operator *(TimeSpan time, TemperatureRate rate) { return rate.Multiply(time); }
		/// <summary>
		/// A rate divided by a span gives a frequency, so 10 °C/min over 5 °C is about 0.0333 per
		/// second, which is passed to Rate.FromPerSecond.
		/// </summary>
		public static Rate operator /(TemperatureRate rate, TemperatureSpan span) { return Rate.FromPerSecond(rate.PerSecond / span); }

		public static TemperatureRate FromCelsius(double celsius, TimeSpan time) { return new TemperatureRate(TemperatureSpan.FromCelsius(celsius / time.TotalMinutes)); }
		public static TemperatureRate FromKelvin(double kelvin, TimeSpan time) { return new TemperatureRate(TemperatureSpan.FromKelvin(kelvin / time.TotalMinutes)); }
		/// <summary>
		/// Fahrenheit input is treated as a difference, so only the 5/9 scale applies: 18 °F over 2
		/// minutes stores 5 °C per minute.
		/// </summary>
		public static TemperatureRate FromFahrenheit(double fahrenheit, TimeSpan time) { return new TemperatureRate(TemperatureSpan.FromFahrenheit(fahrenheit / time.TotalMinutes)); }

		public static TemperatureRate FromCelsiusPerMinute(double celsiusPerMinute) { return new TemperatureRate(TemperatureSpan.FromCelsius(celsiusPerMinute)); }
		public static TemperatureRate FromKelvinPerMinute(double kelvinPerMinute) { return new TemperatureRate(TemperatureSpan.FromKelvin(kelvinPerMinute)); }
		public static TemperatureRate FromFahrenheitPerMinute(double fahrenheitPerMinute) { return new TemperatureRate(TemperatureSpan.FromFahrenheit(fahrenheitPerMinute)); }

		/// <summary>
		/// Per-second input is multiplied by 60 into the per-minute form before the unit
		/// conversion.
		/// </summary>
		public static TemperatureRate FromCelsiusPerSecond(double celsiusPerSecond) { return TemperatureRate.FromCelsiusPerMinute(celsiusPerSecond * 60); }
		public static TemperatureRate FromKelvinPerSecond(double kelvinPerSecond) { return TemperatureRate.FromKelvinPerMinute(kelvinPerSecond * 60); }
		public static TemperatureRate FromFahrenheitPerSecond(double fahrenheitPerSecond) { return TemperatureRate.FromFahrenheitPerMinute(fahrenheitPerSecond * 60); }


		public static readonly TemperatureRate Zero = new TemperatureRate(TemperatureSpan.Zero);

		public override string ToString() { return String.Format("{0:F2} °C/min", this.PerMinute.Celsius); }

		/// <summary>
		/// Works in seconds, so 10 °C/min over 90 s gives 0.1667 × 90 = 15 °C, signed like the
		/// rate.
		/// </summary>
		public TemperatureSpan Multiply(TimeSpan time) { return TemperatureSpan.FromCelsius(PerSecond.Celsius * time.TotalSeconds); }
		/// <summary>
		/// The absolute quotient lets a cooling step take positive time, whatever the sign of the
		/// rate. For example 200 °C down to 50 °C at 10 °C/min gives 15 min.
		/// </summary>
		public TimeSpan CalcTime(TemperatureSpan span) { return TimeSpan.FromMinutes(Math.Abs(span.Celsius / PerMinute.Celsius)); }
	}
}
