using System;
using System.Xml.Serialization;

namespace Brimerel.GCMS.Data.PhysicalQuantity
{
	/// <summary>Power object</summary>
	public struct Power
	{
		/// <summary>WattsPerHorsepower</summary>
		private const double WattsPerHorsepower = 746.0;

		/// <summary>m_watts</summary>
		private double m_watts;

		/// <summary>Constructor</summary>
		/// <param name="watts">watts</param>
		private Power(double watts)
		{
			// The value is stored in watts, and only Watts lacks XmlIgnore.
			this.m_watts = watts;
		}

		#region PROPERTIES

		/// <summary>Watts</summary> 
		public double Watts
		{
			get { return m_watts; }
			set { m_watts = value; }
		}

		/// <summary>Milliwatts</summary> 
		[XmlIgnoreAttribute]
		public double Milliwatts
		{
			get { return m_watts * 1000.0; }
			set { m_watts = value / 1000.0; }
		}

		/// <summary>Kilowatts</summary> 
		[XmlIgnoreAttribute]
		public double Kilowatts
		{
			get { return m_watts / 1000.0; }
			set { m_watts = value * 1000.0; }
		}

		/// <summary>dBm</summary> 
		[XmlIgnoreAttribute]
		public double dBm
		{
			// dBm is decibels relative to 1 mW, so 1 W (1000 mW) reads 30 dBm. By Math.Log10
			// rules, zero power gives negative infinity and negative power gives NaN.
			get { return 10.0 * Math.Log10(this.Milliwatts); }
			// This is the inverse of the getter: 20 dBm sets 100 mW.
			set { this.Milliwatts = Math.Pow(10, value / 10.0); }
		}

		/// <summary>Horsepower</summary> 
		[XmlIgnoreAttribute]
		public double Horsepower
		{
			// Uses 746 W per horsepower, so 1 kW reads about 1.34 hp.
			get { return Power.WattsToHorsepower(m_watts); }
			set { m_watts = Power.HorsepowerToWatts(value); }
		}
		#endregion

		#region OPERATORS

		/// <summary>Add Watts.</summary>
		/// <param name="power1">power1</param>
		/// <param name="power2">power2</param>
		/// <returns>A Power</returns>
		public static Power operator +(Power power1, Power power2)
		{
			return Power.FromWatts(power1.Watts + power2.Watts);
		}

		/// <summary>Subtract Watts.</summary>
		/// <param name="power1">power 1</param>
		/// <param name="power2">power 2</param>
		/// <returns>A Power</returns>
		public static Power operator -(Power power1, Power power2)
		{
			return Power.FromWatts(power1.Watts - power2.Watts);
		}
		#endregion

		#region STATIC METHODS

		/// <summary>Power times Time equals Energy.</summary>
		/// <param name="power">Power</param>
		/// <param name="time">Time</param>
		/// <returns>An Energy</returns>
		public static Energy operator *(Power power, TimeSpan time)
		{
			// W × s = J: 50 W for 2 minutes gives 6000 J.
			return Energy.FromJoules(power.Watts * time.TotalSeconds);
		}
		#endregion

		/// <summary>Divide Watts.</summary>
		/// <param name="power1">power 1</param>
		/// <param name="power2">power 2</param>
		/// <returns>A double</returns>
		public static double operator /(Power power1, Power power2)
		{
			// A dimensionless ratio. A zero divisor gives Infinity or NaN.
			return (power1.Watts / power2.Watts);
		}

		#region STATIC METHODS

		/// <summary>Create Power from a value in Watts.</summary>
		/// <param name="watts">watts</param>
		/// <returns>A Power</returns>
		public static Power FromWatts(double watts)
		{
			return new Power(watts);
		}

		/// <summary>Create Power from a value in horsepower.</summary>
		/// <param name="horsepower">Horsepower</param>
		/// <returns>A Power</returns>
		public static Power FromHorsepower(double horsepower)
		{
			return new Power(Power.HorsepowerToWatts(horsepower));
		}

		/// <summary>Converts a value in watts to horsepower.</summary>
		/// <param name="watts">Watts</param>
		/// <returns>A double</returns>
		public static double WattsToHorsepower(double watts)
		{
			return watts / Power.WattsPerHorsepower;
		}

		/// <summary>Converts a value of horsepower to watts.</summary>
		/// <param name="horsepower">Horsepower</param>
		/// <returns>A double</returns>
		public static double HorsepowerToWatts(double horsepower)
		{
			return horsepower * Power.WattsPerHorsepower;
		}
		#endregion

		/// <summary>Overridden. Returns the power as a formatted string.</summary>
		/// <returns>A string.</returns>
		public override string ToString()
		{
			return String.Format("{0:G4} W", this.Watts);
		}
	}
}
