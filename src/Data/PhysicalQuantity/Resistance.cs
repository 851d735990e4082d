using System;

namespace Brimerel.GCMS.Data.PhysicalQuantity
{
	/// <summary>
	/// A value structure that encapsulates a value and code to perform actions upon that value.
	/// </summary>
	public struct Resistance
	{
		double m_ohms;

		private Resistance(double ohms)
		{
			m_ohms = ohms;
		}

		public double Ohms { get { return m_ohms; } set { m_ohms = value; } }

		public static Resistance operator +(Resistance resistance1, Resistance resistance2)
		{
			return Resistance.FromOhms(resistance1.Ohms + resistance2.Ohms);
		}

		public static Resistance operator -(Resistance resistance1, Resistance resistance2)
		{
			return Resistance.FromOhms(resistance1.Ohms - resistance2.Ohms);
		}

		/// <summary>
		/// Apart from default(Resistance), which is zero ohms, this is the only way to create a
		/// value outside the struct.
		/// </summary>
		public static Resistance FromOhms(double ohms) { return new Resistance(ohms); }

		/// <summary>
		/// G4 gives four significant digits, followed by the ohm sign.
		/// </summary>
		public override string ToString() { return String.Format("{0:G4} Ω", this.Ohms); }
	}
}
