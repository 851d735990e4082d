using System;

namespace Brimerel.GCMS.Data.PhysicalQuantity
{
	/// <summary>
	/// Represents a value for acceleration.
	/// </summary>
	public struct Acceleration
	{
		/// <summary>
		/// Meters per second squared is the only stored unit, and default(Acceleration) is zero.
		/// </summary>
		private double m_acceleration;

		/// <summary>Initializes a new instance of the <see cref="Acceleration"/> struct.</summary>
		/// <param name="velocity">The velocity change.</param>
		/// <param name="time">The time.</param>
		public Acceleration(Velocity velocity, TimeSpan time)
		{
			// For example, 10 m/s over 2 s gives 5 m/s². A zero TimeSpan gives infinity, or NaN
			// for zero velocity, because this is plain double division.
			m_acceleration = velocity.MetersPerSecond / time.TotalSeconds;
		}

		private Acceleration(double metersPerSecond2)
		{
			m_acceleration = metersPerSecond2;
		}

		/// <summary>Gets or sets the acceleration.</summary>
		/// <value>The acceleration.</value>
		public double MetersPerSecond2
		{
			get { return m_acceleration; }
			set { m_acceleration = value; }
		}

		/// <summary>
		/// Accessor to retrieve Acceleration as Feet/Second/Second
		/// </summary>
		/// <value></value>
		public double FeetPerSecond2
		{
			// The per-second-squared part is the same in both units, so the length conversion
			// alone is enough.
			get { return Length.MetersToFeet(MetersPerSecond2); }
			set { MetersPerSecond2 = Length.FeetToMeters(value); }
		}

		/// <summary>Adds two <see cref="Acceleration"/>s together.</summary>
		/// <param name="accel1">The left accelleration.</param>
		/// <param name="accel2">The right accelleration.</param>
		/// <returns>The result.</returns>
		public static Acceleration operator +(Acceleration accel1, Acceleration accel2)
		{
			return Acceleration.FromMetersPerSecond2(accel1.MetersPerSecond2 + accel2.MetersPerSecond2);
		}

		/// <summary>Subtracts away one <see cref="Acceleration"/> from another.</summary>
		/// <param name="accel1">The left accelleration.</param>
		/// <param name="accel2">The right accelleration.</param>
		/// <returns>The result.</returns>
		public static Acceleration operator -(Acceleration accel1, Acceleration accel2)
		{
			return Acceleration.FromMetersPerSecond2(accel1.MetersPerSecond2 - accel2.MetersPerSecond2);
		}

		/// <summary>
		/// Divides one acceleration by another.
		/// </summary>
		/// <param name="accel1"></param>
		/// <param name="accel2"></param>
		/// <returns></returns>
		public static double operator /(Acceleration accel1, Acceleration accel2)
		{
			// The result is a unitless ratio. Dividing by a zero acceleration gives infinity or
			// NaN.
			return accel1.MetersPerSecond2 / accel2.MetersPerSecond2;
		}

		/// <summary>Multiplies an acceleration by a timespan to get the change in velocity.</summary>
		/// <param name="accel">The accel.</param>
		/// <param name="time">The time.</param>
		/// <returns>The velocity</returns>
		public static Velocity operator *(Acceleration accel, TimeSpan time)
		{
			// For example, G times 2 s gives 19.6133 m/s.
			return Velocity.FromMetersPerSecond(accel.MetersPerSecond2 * time.TotalSeconds);
		}

		/// <summary>Creates a Acceleration from units of meters per second squared</summary>
		/// <param name="metersPerSecond2">Meters per second squared</param>
		/// <returns>Acceleration</returns>
		public static Acceleration FromMetersPerSecond2(double metersPerSecond2)
		{
			return new Acceleration(metersPerSecond2);
		}

		/// <summary>
		/// Creates a Acceleration from units of feet per second squared
		/// </summary>
		/// <param name="feetPerSecond2">Float</param>
		/// <returns>Acceleration</returns>
		public static Acceleration FromFeetPerSecond2(double feetPerSecond2)
		{
			return Acceleration.FromMetersPerSecond2(Length.FeetToMeters(feetPerSecond2));
		}

		/// <summary>Represents value of 9.80665 meters per second squared.</summary>
		public static readonly Acceleration G = Acceleration.FromMetersPerSecond2(9.80665);

		/// <summary>Returns a String that represents the current acceleration.</summary>
		/// <returns>A string of acceleration in meters/sec/sec</returns>
		public override string ToString()
		{
			// G4 keeps four significant digits, so G prints as "9.807 m/sec²".
			return string.Format("{0:G4} m/sec²", MetersPerSecond2);
		}
	}
}
