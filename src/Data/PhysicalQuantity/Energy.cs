using System;
using System.Xml.Serialization;

namespace Brimerel.GCMS.Data.PhysicalQuantity
{
	/// <summary>Energy object</summary>
	public struct Energy
	{
		/// <summary>Joules per Erg</summary>
		private const double JoulesPerErg = 1e-7;

		/// <summary>Joules per KiloWattHour</summary>
		/// <remarks>3600 kWs / hr / 1 Kw</remarks>
		private const double JoulesPerKilowattHour = 3.6e6;

		/// <summary>Joules per calorie</summary>
		private const double JoulesPerCalorie = 4.1840;

        /// <summary>1 Joule</summary>
		public static readonly Energy Joule = Energy.FromJoules(1);

        /// <summary>1 Erg</summary>
		public static readonly Energy Erg = Energy.FromErgs(1);

        /// <summary>1 Calorie</summary>
		public static readonly Energy Calorie = Energy.FromCalories(1);

        /// <summary>1 kWh</summary>
		public static readonly Energy KilowattHour = Energy.FromKilowattHours(1);

        /// <summary>1 electron-volt</summary>
		public static readonly Energy ElectronVolt = Energy.FromElectronVolts(1);

		/// <summary>value in Joules</summary>
		private double m_joules;

		/// <summary>Constructor</summary>
		/// <param name="joules">Joules</param>
		private Energy(double joules)
		{
			// The value is stored in joules. Only Joules lacks XmlIgnore, so XmlSerializer writes
			// joules alone.
			this.m_joules = joules;
		}

		#region PROPERTIES
		/// <summary>Joules</summary> 
		public double Joules
		{
			get { return m_joules; }
			set { m_joules = value; }
		}

		/// <summary>Ergs</summary> 
		[XmlIgnoreAttribute]
        public double Ergs
		{
			// An erg is 1e-7 J, so 1 J reads as 1e7 erg.
			get { return Energy.JoulesToErgs(m_joules); }
			set { m_joules = Energy.ErgsToJoules(value); }
		}

		/// <summary>KilowattHours</summary> 
		[XmlIgnoreAttribute]
        public double KilowattHours
		{
			get { return Energy.JoulesToKilowattHours(m_joules); }
			set { m_joules = Energy.KilowattHoursToJoules(value); }
		}

		/// <summary>Calories</summary> 
		[XmlIgnoreAttribute]
        public double Calories
		{
			get { return Energy.JoulesToCalories(m_joules); }
			set { m_joules = Energy.CaloriesToJoules(value); }
		}

		/// <summary>ElectronVolts</summary> 
		[XmlIgnoreAttribute]
        public double eV
		{
			// 1 eV is the energy one elementary charge gains across 1 V. Joules per eV is
			// therefore the elementary charge in coulombs, taken from Charge.Elementary.
			get { return Energy.JoulesToElectronVolts(m_joules); }
			set { m_joules = Energy.ElectronVoltsToJoules(value); }
		}

		/// <summary>ElectronVolts</summary> 
		[XmlIgnoreAttribute]
        public double MeV
		{
			// MeV is built on eV: 1 MeV is 1e6 eV.
			get { return this.eV / 1e6; }
			set { this.eV = value * 1e6; }
		}
		#endregion

		#region OPERATORS

		/// <summary>Energy converted into Mass via E=mc?</summary>
		/// <param name="energy"></param>
		/// <returns>A mass</returns>
		public static explicit operator Mass(Energy energy)
        {
            // Mass-energy equivalence m = E / c², using Velocity.C. For example, 1 J gives about
            // 1.11e-17 kg. The conversion is explicit, so it never happens silently in arithmetic.
            return Mass.FromKilograms(energy.Joules / (Velocity.C.MetersPerSecond * Velocity.C.MetersPerSecond));
        }

		/// <summary>Add Energy.</summary>
		/// <param name="energy1">arg1</param>
		/// <param name="energy2">arg2</param>
		/// <returns>An Energy</returns>
        public static Energy operator +(Energy energy1, Energy energy2)
        {
            return Energy.FromJoules(energy1.Joules + energy2.Joules);
        }

		/// <summary>Subtract Energy.</summary>
		/// <param name="energy1">arg1</param>
		/// <param name="energy2">arg2</param>
		/// <returns>An Energy</returns>
        public static Energy operator -(Energy energy1, Energy energy2)
        {
            return Energy.FromJoules(energy1.Joules - energy2.Joules);
        }

		/// <summary>Divide Energy</summary>
		/// <param name="energy1">arg1</param>
		/// <param name="energy2">arg2</param>
		/// <returns>A double</returns>
		public static double operator /(Energy energy1, Energy energy2)
		{
			// A dimensionless ratio. A zero divisor gives Infinity or NaN.
			return (energy1.Joules / energy2.Joules);
		}

		/// <summary>Energy divided by Charge yields potential Voltage.</summary>
		/// <param name="energy"></param>
		/// <param name="charge"></param>
		/// <returns>A Voltage</returns>
		public static Voltage operator /(Energy energy, Charge charge)
        {
            // J / C = V. A zero charge gives Infinity or NaN.
            return Voltage.FromVolts(energy.Joules / charge.Coulombs);
        }

		/// <summary>Energy per Quantity is Charge.</summary>
		/// <param name="energy"></param>
		/// <param name="voltage"></param>
		/// <returns></returns>
        public static Charge operator /(Energy energy, Voltage voltage)
        {
            // J / V = C. A zero voltage gives Infinity or NaN.
            return Charge.FromCoulombs(energy.Joules / voltage.Volts);
        }

		/// <summary>Energy per Time equals Power.</summary>
		/// <param name="energy">Energy</param>
		/// <param name="rate">Rate</param>
		/// <returns>A Power</returns>
		public static Power operator *(Energy energy, Rate rate)
        {
            // A rate in hertz is per second, so J × 1/s = W: 5 J at 2 Hz gives 10 W.
            return Power.FromWatts(energy.Joules * rate.Hertz);
        }

		/// <summary>Energy per Time equals Power.</summary>
		/// <param name="rate">Rate</param>
		/// <param name="energy">Energy</param>
		/// <returns>A Power</returns>
		public static Power operator *(Rate rate, Energy energy)
        {
            return Power.FromWatts(energy.Joules * rate.Hertz);
        }

		/// <summary>Energy per Time equals Power.</summary>
		/// <param name="energy"></param>
		/// <param name="time"></param>
		/// <returns></returns>
        public static Power operator /(Energy energy, TimeSpan time)
        {
            // Dividing by TotalSeconds keeps fractional seconds. A zero span gives infinite or NaN
            // power.
            return Power.FromWatts(energy.Joules / time.TotalSeconds);
        }

		/// <summary>Energy per Length equals Force.</summary>
		/// <param name="energy"></param>
		/// <param name="distance"></param>
		/// <returns></returns>
        public static Force operator /(Energy energy, Length distance)
        {
            // J / m = N. A zero distance gives Infinity or NaN.
            return Force.FromNewtons(energy.Joules / distance.Meters);
        }
		#endregion

		#region STATIC METHODS

		/// <summary>Converts a Joules value to Ergs.</summary>
		/// <param name="joules">Joules</param>
		/// <returns>A double</returns>
        public static double JoulesToErgs(double joules)
        {
            return joules / Energy.JoulesPerErg;
        }

		/// <summary>Converts a value of Ergs to Joules.</summary>
		/// <param name="ergs">Ergs</param>
		/// <returns>A double</returns>
        public static double ErgsToJoules(double ergs)
        {
            return ergs * Energy.JoulesPerErg;
        }

		/// <summary>Converts a value of Joules to KilowattHours.</summary>
		/// <param name="joules">Joules</param>
		/// <returns>A double</returns>
        public static double JoulesToKilowattHours(double joules)
        {
            // 3.6e6 J is 1000 W sustained for 3600 s.
            return joules / Energy.JoulesPerKilowattHour;
        }

		/// <summary>Converts a value of KilowattHours to Joules.</summary>
		/// <param name="kilowattHours">Kilowatt hours</param>
		/// <returns>A double</returns>
        public static double KilowattHoursToJoules(double kilowattHours)
        {
            return kilowattHours * Energy.JoulesPerKilowattHour;
        }

		/// <summary>Converts a value of Joules to Calories.</summary>
		/// <param name="joules">Joules</param>
		/// <returns>A double</returns>
        public static double JoulesToCalories(double joules)
        {
            // 4.184 J is the thermochemical calorie. Food Calories (kcal) are 1000 times this.
            return joules / Energy.JoulesPerCalorie;
        }

		/// <summary>Converts a value of Calories to Joules.</summary>
		/// <param name="calories">Calories</param>
		/// <returns>A double</returns>
        public static double CaloriesToJoules(double calories)
        {
            return calories * Energy.JoulesPerCalorie;
        }

		/// <summary>Converts a value of Joules to ElectronVolts.</summary>
		/// <param name="joules">Joules</param>
		/// <returns>A double</returns>
        public static double JoulesToElectronVolts(double joules)
        {
			return joules / Charge.Elementary.Coulombs;
        }

		/// <summary>Converts a value of ElectronVolts to Joules.</summary>
		/// <param name="eV">eletron volts</param>
		/// <returns>A double</returns>
        public static double ElectronVoltsToJoules(double eV)
        {
			return eV * Charge.Elementary.Coulombs;
        }

		/// <summary>Create Energy from Joules</summary>
		/// <param name="joules">joules</param>
		/// <returns>An Energy</returns>
		public static Energy FromJoules(double joules)
		{
			return new Energy(joules);
		}

		/// <summary>Create Energy from Ergs</summary>
		/// <param name="ergs">ergs</param>
		/// <returns>An Energy</returns>
		public static Energy FromErgs(double ergs)
		{
			return new Energy(ErgsToJoules(ergs));
		}

		/// <summary>Create Energy from kilowatt hours</summary>
		/// <param name="kilowattHours">kilowattHours</param>
		/// <returns>An Energy</returns>
		public static Energy FromKilowattHours(double kilowattHours)
		{
			return new Energy(KilowattHoursToJoules(kilowattHours));
		}

		/// <summary>Create Energy from Calories</summary>
		/// <param name="calories">calories</param>
		/// <returns>An Energy</returns>
		public static Energy FromCalories(double calories)
		{
			return new Energy(CaloriesToJoules(calories));
		}

		/// <summary>Create Energy from eV</summary>
		/// <param name="eV">electron volts</param>
		/// <returns>An Energy</returns>
		public static Energy FromElectronVolts(double eV)
		{
			return new Energy(ElectronVoltsToJoules(eV));
		}
		#endregion

		#region METHODS

		/// <summary>Overridden. Returns the energy as a formatted string.</summary>
		/// <returns>A string.</returns>
		public override string ToString()
		{
			string result;

			// Values below 1e-9 J print in MeV, and this includes zero and negative values. 1e-9 J
			// is about 6.24e3 MeV, so particle-scale energies stay readable while larger ones
			// print in joules.
			if (this.m_joules < 1e-9)
			{
				result = String.Format("{0:G4} MeV", this.MeV);
			}
			else
			{
				result = String.Format("{0:G4} J", this.Joules);
			}

			return result;
		}
		#endregion
	}
}
