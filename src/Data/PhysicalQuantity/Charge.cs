using System;
using System.Xml.Serialization;

namespace Brimerel.GCMS.Data.PhysicalQuantity
{
	/// <summary>
	/// Represents a value for charge.
	/// </summary>
   public struct Charge
	{
		/// <summary>
		/// Coulombs is the only stored value, and MilliampHours is [XmlIgnore], so only Coulombs is
		/// serialized.
		/// </summary>
		private double m_coulombs;

		/// <summary>Represents value of 1.602176565e-19 coulombs.</summary>
      public static readonly Charge Elementary = Charge.FromCoulombs(1.602176565e-19);

		/// <summary>Represents value of 1 coulombs.</summary>
		public static readonly Charge Coulomb = Charge.FromCoulombs(1.0);

		private Charge(double coulombs)
		{
			m_coulombs = coulombs;
		}

		/// <summary>
		/// Gets or sets the Charge in Coloumbs.
		/// </summary>
		/// <value>The Coloumbs.</value>
		public double Coulombs
		{
			get { return m_coulombs; }
			set { m_coulombs = value; }
		}

		/// <summary>
		/// Accessor for milliamp-hours
		/// </summary>
		[XmlIgnore]
		public double MilliampHours
		{
			// This uses the conversion helpers so both directions share CoulombsPerMilliampHours.
			get { return Charge.CoulombsToMilliampHours(m_coulombs); }
			set { this.m_coulombs = Charge.MilliampHoursToCoulombs(value); }
		}

		/// <summary>Adds two charges together.</summary>
		/// <param name="charge1">The left charge.</param>
		/// <param name="charge2">The right charge.</param>
		/// <returns>The result.</returns>
		public static Charge operator +(Charge charge1, Charge charge2)
		{
			return Charge.FromCoulombs(charge1.Coulombs + charge2.Coulombs);
		}

		/// <summary>Subtracts away one <see cref="Charge"/> from another.</summary>
		/// <param name="charge1">The left charge.</param>
		/// <param name="charge2">The right charge.</param>
		/// <returns>The result.</returns>
		public static Charge operator -(Charge charge1, Charge charge2)
		{
			return Charge.FromCoulombs(charge1.Coulombs - charge2.Coulombs);
		}

		/// <summary>
		/// Divides one charge by another.
		/// </summary>
		/// <param name="charge1"></param>
		/// <param name="charge2"></param>
		/// <returns></returns>
		public static double operator /(Charge charge1, Charge charge2)
		{
			return charge1.Coulombs / charge2.Coulombs;
		}

		/// <summary>Multiplies a charge by a rate to get the current (amps).</summary>
		/// <param name="charge">The charge.</param>
		/// <param name="rate">The current duration.</param>
		/// <returns>The current.</returns>
		public static Current operator *(Charge charge, Rate rate)
		{
			// Coulombs times hertz is coulombs per second, which is amperes. For example, 2 C at 5
			// Hz gives 10 A.
			return Current.FromAmps(charge.Coulombs * rate.Hertz);
		}

		/// <summary>Multiplies a charge by a rate to get the current (amps).</summary>
		/// <param name="rate">The current duration.</param>
		/// <param name="charge">The charge.</param>
		/// <returns>The current.</returns>
		public static Current operator *(Rate rate, Charge charge)
		{
			return Current.FromAmps(charge.Coulombs * rate.Hertz);
		}

		/// <summary>
		/// Divides a charge by a timespan to get the current.
		/// </summary>
		/// <param name="charge">The charge.</param>
		/// <param name="time">The time.</param>
		/// <returns>The current.</returns>
		public static Current operator /(Charge charge, TimeSpan time)
		{
			// For example, 7.2 C over 2 s gives 3.6 A. A zero TimeSpan gives infinity or NaN.
			return Current.FromAmps(charge.Coulombs / time.TotalSeconds);
		}

		/// <summary>Creates a Charge from units of coulombs</summary>
		/// <param name="coulombs">Coulombs</param>
		/// <returns>Charge</returns>
		public static Charge FromCoulombs(double coulombs)
		{
			return new Charge(coulombs);
		}

		/// <summary>Creates a Charge from units of milliamp hours.</summary>
		/// <param name="milliampHours">The milliamp hours.</param>
		/// <returns></returns>
		public static Charge FromMilliampHours(double milliampHours)
		{
			return new Charge(Charge.MilliampHoursToCoulombs(milliampHours));
		}

		/// <summary>
		/// Converts coulombs to milliamp hours
		/// </summary>
		/// <param name="coulombs"></param>
		/// <returns></returns>
		public static double CoulombsToMilliampHours(double coulombs)
		{
			// For example, 3600 C is 1000 mAh.
			return (coulombs / Charge.CoulombsPerMilliampHours);
		}

		/// <summary>
		/// Converts milliamp hours to coulombs.
		/// </summary>
		/// <param name="milliampHours"></param>
		/// <returns></returns>
		public static double MilliampHoursToCoulombs(double milliampHours)
		{
			return milliampHours * Charge.CoulombsPerMilliampHours;
		}

		/// <summary>Returns a String that represents the current charge.</summary>
		/// <returns></returns>
		public override string ToString()
		{
			// G4 keeps four significant digits, so Elementary prints as "1.602e-19 C".
			return string.Format("{0:G4} C", this.Coulombs);
		}

		/// <summary>
		/// 1 mAh is 0.001 A for 3600 s, which is 3.6 C. As a const, it can be used above its
		/// declaration.
		/// </summary>
		private const double CoulombsPerMilliampHours = 1e-3 * 60.0 * 60.0;
	}
}
