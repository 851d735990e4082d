using System;
using System.Xml.Serialization;

namespace Brimerel.GCMS.Data.PhysicalQuantity
{
	/// <summary>Force object</summary>
	public struct Force
	{

		/// <summary>m_newtons</summary>
		private double m_newtons;

		/// <summary>Constructor</summary>
		/// <param name="mass">Mass</param>
		/// <param name="accel">Acceleration</param>
		public Force(Mass mass, Acceleration accel)
		{
			// F = m·a, with mass in kilograms and acceleration in m/s², gives newtons.
			this.m_newtons = mass.Kilograms * accel.MetersPerSecond2;
		}

		/// <summary>Constructor</summary>
		/// <param name="newtons"></param>
		private Force(double newtons)
		{
			this.m_newtons = newtons;
		}

		///<summary>Newtons</summary> 
		public double Newtons
		{
			get { return m_newtons; }
			set { m_newtons = value; }
		}

		///<summary>Dynes</summary> 
        [XmlIgnoreAttribute]
        public double Dynes 
		{ 
			get 
			{ 
				// 1 N is 1e5 dyn, because 1 kg·m/s² equals 1000 g times 100 cm/s².
				return (this.Newtons * 100000.0); 
			}
			set 
			{ 
				this.Newtons = value / 100000.0; 
			}
		}

		/// <summary>Add Force.</summary>
		/// <param name="force1">arg1</param>
		/// <param name="force2">arg2</param>
		/// <returns>A Force</returns>
        public static Force operator +(Force force1, Force force2)
        {
            return Force.FromNewtons(force1.Newtons + force2.Newtons);
        }

		/// <summary>Subtract Force.</summary>
		/// <param name="force1">arg1</param>
		/// <param name="force2">arg2</param>
		/// <returns>A Force</returns>
        public static Force operator -(Force force1, Force force2)
        {
            return Force.FromNewtons(force1.Newtons - force2.Newtons);
        }

		/// <summary>Divide Force.</summary>
		/// <param name="force1">arg1</param>
		/// <param name="force2">arg2</param>
		/// <returns>A double</returns>
        public static double operator /(Force force1, Force force2)
        {
            // A dimensionless ratio. A zero divisor gives Infinity or NaN.
            return force1.Newtons / force2.Newtons;
        }

		/// <summary>Distance times Force equals Energy.</summary>
		/// <param name="force">Force</param>
		/// <param name="distance">Distance</param>
		/// <returns>An Energy</returns>
		public static Energy operator *(Force force, Length distance)
        {
            // N × m = J: 3 N over 2 m gives 6 J.
            return Energy.FromJoules(force.Newtons * distance.Meters);
        }

		/// <summary>force times distance equals energy</summary>
		/// <param name="distance"></param>
		/// <param name="force"></param>
		/// <returns>A Energy</returns>
		public static Energy operator *(Length distance, Force force)
        {
            return Energy.FromJoules(force.Newtons * distance.Meters);
        }

		/// <summary>Force per Area is Pressure.</summary>
		/// <param name="force"></param>
		/// <param name="area"></param>
		/// <returns>A Pressure.</returns>
        public static Pressure operator /(Force force, Area area)
        {
            // N / m² = Pa. A zero area gives Infinity or NaN.
            return Pressure.FromPascals(force.Newtons / area.SquareMeters);
        }

		/// <summary>Create a Force from Newtons.</summary>
		/// <param name="newtons">newtons</param>
		/// <returns>A Force</returns>
		public static Force FromNewtons(double newtons)
		{
			return new Force(newtons);
		}

		/// <summary>Create a Force from Dynes.</summary>
		/// <param name="dynes">dynes</param>
		/// <returns>A Force</returns>
		public static Force FromDynes(double dynes)
		{
			return Force.FromNewtons(dynes / 100000.0);
		}

		/// <summary>Poundals to Force</summary>
		/// <param name="poundals">poundals</param>
		/// <returns>A Force</returns>
		public static Force FromPoundals(double poundals)
		{
			// One poundal accelerates one pound at 1 ft/s², so the force is built as that mass
			// times that acceleration. This is about 0.138 N per poundal.
			return Mass.FromPounds(poundals) * Acceleration.FromFeetPerSecond2(1);
		}
    
		/// <summary>Fromatted Force</summary>
		/// <returns>A formatted string</returns>
		public override string ToString()
		{
			// Always shown in newtons with four significant digits.
			return String.Format("{0:G4} N", this.Newtons);
		}
	}
}
