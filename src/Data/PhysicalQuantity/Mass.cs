/*
 * Keeps a mass as grams in one double and converts it to kilograms, pounds and daltons through
 * fixed factors. Factories, unit setters and arithmetic all go through the gram field. The
 * division and multiplication operators pass the mass, with a Volume or an Acceleration, to
 * Density and Force. It carries no [DataContract], but the derived units are still [XmlIgnore], so
 * only Grams reaches XML.
 */
using System;
using System.Xml.Serialization;

namespace Brimerel.GCMS.Data.PhysicalQuantity
{
	/// <summary>
	/// A value structure that encapsulates a value and code to perform actions upon that value.
	/// </summary>
	public struct Mass
	{
		/// <summary>
		/// A pound is exactly 453.59237 g, so 2 lb gives 907.18474 g.
		/// </summary>
		const double GramsPerPound = 453.59237;
		const double GramsPerDalton = 1.660538921e-24;

		double m_grams;

		private Mass(double grams)
		{
			m_grams = grams;
		}

		public double Grams { get { return m_grams; } set { m_grams = value; } }
		[XmlIgnore]
		public double Kilograms { get { return m_grams / 1000; } set { m_grams = value * 1000; } }
		[XmlIgnore]
		public double Pounds { get { return GramsToPounds(m_grams); } set { m_grams = PoundsToGrams(value); } }
		[XmlIgnore]
		public double Daltons { get { return GramsToDaltons(m_grams); } set { m_grams = DaltonsToGrams(value); } }

		/// <summary>
		/// The conversion is explicit because it applies mass–energy equivalence: kilograms times
		/// the square of the speed held in Velocity.C, giving joules.
		/// </summary>
		public static explicit operator Energy(Mass mass)
		{
			return Energy.FromJoules(mass.Kilograms * (Velocity.C.MetersPerSecond * Velocity.C.MetersPerSecond));
		}

		public static Mass operator +(Mass mass1, Mass mass2)
		{
			return Mass.FromGrams(mass1.Grams + mass2.Grams);
		}

		public static Mass operator -(Mass mass1, Mass mass2)
		{
			return Mass.FromGrams(mass1.Grams - mass2.Grams);
		}

		/// <summary>
		/// Dividing two masses cancels the unit and returns a plain ratio. A zero divisor gives
		/// infinity or NaN.
		/// </summary>
		public static double operator /(Mass mass1, Mass mass2)
		{
			return mass1.Grams / mass2.Grams;
		}

		public static Density operator /(Mass mass, Volume volume)
		{
			return new Density(mass, volume);
		}

		public static Force operator *(Mass mass, Acceleration accel)
		{
			return new Force(mass, accel);
		}

		public static Force operator *(Acceleration accel, Mass mass)
		{
			return new Force(mass, accel);
		}


		public static readonly Mass Gram = Mass.FromGrams(1);
		public static readonly Mass Kilogram = Mass.FromKilograms(1);
		public static readonly Mass Pound = Mass.FromPounds(1);
		public static readonly Mass Dalton = Mass.FromDaltons(1);

		/// <summary>
		/// These constants are stored directly in grams. Electron falls in the dalton range of
		/// ToString, while Sun and Earth print in kilograms.
		/// </summary>
		public static readonly Mass Electron = Mass.FromGrams(9.10938291e-28);
		public static readonly Mass Proton = Mass.FromGrams(1.672621777e-24);
		public static readonly Mass Neutron = Mass.FromGrams(1.674927351e-24);

		public static readonly Mass Sun = Mass.FromGrams(1.9891e33);
		public static readonly Mass Earth = Mass.FromGrams(5.9736e27);


		public static Mass FromGrams(double grams) { return new Mass(grams); }
		public static Mass FromKilograms(double kilograms) { return new Mass(kilograms * 1000); }
		public static Mass FromPounds(double pounds) { return new Mass(PoundsToGrams(pounds)); }
		public static Mass FromDaltons(double daltons) { return new Mass(DaltonsToGrams(daltons)); }


		public static double GramsToPounds(double grams) { return grams / GramsPerPound; }
		public static double PoundsToGrams(double pounds) { return pounds * GramsPerPound; }

		public static double GramsToDaltons(double grams) { return grams / GramsPerDalton; }
		public static double DaltonsToGrams(double daltons) { return daltons * GramsPerDalton; }

		public override string ToString()
		{
			string value;
			// Chooses a display unit by size. Below 1e-20 g it shows daltons, so one Dalton prints
			// as "1 Da". Below 100 g it shows grams, and otherwise kilograms, so 250 g prints as
			// "0.25 kg". A negative value is below every threshold and takes the dalton branch.
			if (m_grams < 1e-20)
				value = String.Format("{0:G4} Da", this.Daltons);
			else if (m_grams < 100)
				value = String.Format("{0:G4} g", this.Grams);
			else
				value = String.Format("{0:G4} kg", this.Kilograms);
			return value;
		}
	}
}
