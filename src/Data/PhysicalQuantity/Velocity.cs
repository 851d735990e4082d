using System;
using System.Xml.Serialization;

namespace Brimerel.GCMS.Data.PhysicalQuantity
{
	/// <summary>velocity</summary>
	public struct Velocity
	{
		/// <summary>The velocity of light (m/s)</summary>
		public static readonly Velocity C = new Velocity(2.99792458e8);

		/// <summary>m_metersPerSecond</summary>
		private double m_metersPerSecond;

		/// <summary>Constructor</summary>
		/// <param name="length"></param>
		/// <param name="time"></param>
		public Velocity(Length length, TimeSpan time)
		{
			// Speed is length in meters over time in seconds. A zero span yields Infinity or NaN
			// instead of throwing.
			this.m_metersPerSecond = length.Meters / time.TotalSeconds;
		}

		/// <summary>Constructor</summary>
		/// <param name="metersPerSecond"></param>
		private Velocity(double metersPerSecond)
		{
			this.m_metersPerSecond = metersPerSecond;
		}

		#region PROPERTIES

		/// <summary>MetersPerSecond</summary> 
		public double MetersPerSecond
		{
			// The value is stored in m/s, and only MetersPerSecond lacks XmlIgnore.
			get { return m_metersPerSecond; }
			set { m_metersPerSecond = value; }
		}

		/// <summary>KilometersPerHour</summary> 
		[XmlIgnoreAttribute]
        public double KilometersPerHour
		{
			// m/s × 3600 / 1000 is a factor of 3.6, so 10 m/s reads 36 km/h. The setter divides by
			// the same 3.6.
			get { return (this.MetersPerSecond * 3600.0) / 1000.00; }
			set { this.MetersPerSecond = value / 3.6; }
		}

		/// <summary>MilesPerHour</summary> 
		[XmlIgnoreAttribute]
        public double MilesPerHour
		{
			// Goes through km/h, so the mile factor is whatever Length's conversion uses.
			get { return Length.KilometersToMiles(this.KilometersPerHour); }
			set { this.KilometersPerHour = Length.MilesToKilometers(value); }
		}

		/// <summary>PerSecond</summary> 
		[XmlIgnoreAttribute]
        public Length PerSecond
		{
			// The distance covered in one second, returned as a Length.
			get { return Length.FromMeters(m_metersPerSecond); }
		}

		/// <summary>PerMinute</summary> 
		[XmlIgnoreAttribute]
        public Length PerMinute
		{
			get { return this.PerSecond * 60.0; }
		}

		/// <summary>PerHour</summary> 
		[XmlIgnoreAttribute]
        public Length PerHour
		{
			get { return this.PerMinute * 60.0; }
		}
		#endregion PROPERTIES

		#region OPERATORS

		/// <summary>Add all two velocities.</summary>
		/// <param name="v1">velocity 1</param>
		/// <param name="v2">velocity 2</param>
		/// <returns>A velocity</returns>
		public static Velocity operator +(Velocity v1, Velocity v2)
		{
			// Sum of two speeds in m/s.
			return new Velocity(v1.MetersPerSecond + v2.MetersPerSecond);
		}

		/// <summary>Subtract two velocities.</summary>
		/// <param name="v1">velocity 1</param>
		/// <param name="v2">velocity 2</param>
		/// <returns>A velocity</returns>
		public static Velocity operator -(Velocity v1, Velocity v2)
		{
			return new Velocity(v1.MetersPerSecond - v2.MetersPerSecond);
		}

		/// <summary>Divide two velocities returning their ratio.</summary>
		/// <param name="v1">velocity 1</param>
		/// <param name="v2">velocity 2</param>
		/// <returns>A velocity</returns>
		public static double operator /(Velocity v1, Velocity v2)
		{
			// A dimensionless ratio. A zero divisor gives Infinity or NaN.
			return v1.MetersPerSecond / v2.MetersPerSecond;
		}

		/// <summary>The velocity times distande is distance.</summary>
		/// <param name="v">The velocity.</param>
		/// <param name="time">The TimeSpan.</param>
		/// <returns>A distance.</returns>
		public static Length operator *(Velocity v, TimeSpan time)
		{
			// m/s × s = m: 3 m/s for 90 s gives 270 m.
			return Length.FromMeters(v.MetersPerSecond * time.TotalSeconds);
		}

		/// <summary>The velocity times rate equals acceleration.</summary>
		/// <param name="v">The velocity.</param>
		/// <param name="rate">The rate.</param>
		/// <returns>An acceleration.</returns>
		public static Acceleration operator *(Velocity v, Rate rate)
		{
			// A rate in hertz is 1/s, so m/s × 1/s gives m/s².
			return Acceleration.FromMetersPerSecond2(v.MetersPerSecond * rate.Hertz);
		}

		/// <summary>Rate times velocity equals acceleration</summary>
		/// <param name="rate"></param>
		/// <param name="v"></param>
		/// <returns>An acceleration</returns>
		public static Acceleration operator *(Rate rate, Velocity v)
		{
			return Acceleration.FromMetersPerSecond2(v.MetersPerSecond * rate.Hertz);
		}

		/// <summary>Velocity per Time equals Acceleration.</summary>
		/// <param name="v"></param>
		/// <param name="time"></param>
		/// <returns>A Velocity</returns>
		public static Acceleration operator /(Velocity v, TimeSpan time)
		{
			// Delegates to Acceleration's own constructor from a velocity and a span.
			return new Acceleration(v, time);
		}
		#endregion

		#region STATIC METHODS

		/// <summary>Create a velocity from meters per second.</summary>
		/// <param name="metersPerSecond"></param>
		/// <returns>A velocity.</returns>
		public static Velocity FromMetersPerSecond(double metersPerSecond)
		{
			return new Velocity(metersPerSecond);
		}

		/// <summary>Create a velocity from kilometers per hour.</summary>
		/// <param name="kilometersPerHour"></param>
		/// <returns>A velocity.</returns>
		public static Velocity FromKilometersPerHour(double kilometersPerHour)
		{
			// 1000 m per km over 3600 s per hour: 36 km/h becomes 10 m/s.
			return Velocity.FromMetersPerSecond(kilometersPerHour * 1000.0 / 3600.0);
		}

		/// <summary>Create a velocity from miles per hour.</summary>
		/// <param name="milesPerHour"></param>
		/// <returns>A velocity.</returns>
		public static Velocity FromMilesPerHour(double milesPerHour)
		{
			return Velocity.FromKilometersPerHour(Length.MilesToKilometers(milesPerHour));
		}
		#endregion

		/// <summary>Return a string representation of the velocity.</summary>
		/// <returns>A string.</returns>
		public override string ToString()
		{
			// Always shown in m/s with four significant digits.
			return String.Format("{0:G4} m/sec", this.MetersPerSecond);
		}
	}
}
