using System;
using System.Xml.Serialization;

namespace Brimerel.GCMS.Data.PhysicalQuantity
{
	/// <summary>Density object</summary>
	public struct Density 
	{
		/// <summary>m_density</summary>
		private double m_density;

		/// <summary>Constructor</summary>
		/// <param name="mass">Mass</param>
		/// <param name="volume">volume</param>
		public Density(Mass mass, Volume volume)
		{
			// The value is stored in g/cm³, so mass is taken in grams and volume in cm³. A zero
			// volume yields Infinity or NaN rather than an exception.
			this.m_density = mass.Grams / volume.CubicCentimeters;
		}

		/// <summary>Constructor</summary>
		/// <param name="gramsPerCubicCentimeter"></param>
		private Density(double gramsPerCubicCentimeter)
		{
			this.m_density = gramsPerCubicCentimeter;
		}

		#region PROPERTIES

		///<summary>GramsPerCubicCentimeter.</summary> 
		public double GramsPerCubicCentimeter
		{
			// This is the only unit without XmlIgnore, so XmlSerializer writes density in g/cm³.
			get { return m_density; }
			set { m_density = value; }
		}

		///<summary>KilogramsPerCubicMeter.</summary> 
        [XmlIgnoreAttribute]
        public double KilogramsPerCubicMeter 
		{ 
			get 
			{ 
				// 1 g/cm³ equals 1000 kg/m³, so a density of 1.0 reads as 1000.
				return (this.GramsPerCubicCentimeter * 1000); 
			}
			set 
			{ 
				this.GramsPerCubicCentimeter = value / 1000; 
			}
		}

		#endregion

		#region OPERATORS

		/// <summary>Divide Density.</summary>
		/// <param name="density1">arg1</param>
		/// <param name="density2">arg2</param>
		/// <returns>A double</returns>
		public static double operator /(Density density1, Density density2)
		{
			// A dimensionless ratio of two densities. A zero divisor gives Infinity or NaN.
			return (density1.GramsPerCubicCentimeter / density2.GramsPerCubicCentimeter);
		}

		/// <summary>Density times Volume equals Mass</summary>
		/// <param name="density"></param>
		/// <param name="volume"></param>
		/// <returns>A Mass</returns>
		public static Mass operator *(Density density, Volume volume)
		{
			// g/cm³ times cm³ gives grams: 0.79 g/cm³ times 10 cm³ is 7.9 g.
			return Mass.FromGrams(density.GramsPerCubicCentimeter * volume.CubicCentimeters);
		}

		/// <summary>Volume times Density equals Mass</summary>
		/// <param name="volume"></param>
		/// <param name="density"></param>
		/// <returns>A Mass</returns>
		public static Mass operator *(Volume volume, Density density)
		{
			// Same formula as the other operand order, so both orders agree.
			return Mass.FromGrams(density.GramsPerCubicCentimeter * volume.CubicCentimeters);
		}
		#endregion

		#region STATIC METHODS

		/// <summary>Create Density from grams per CubicCentimeter</summary>
		/// <param name="gramsPerCubicCentimeter">gramsPerCubicCentimeter</param>
		/// <returns>A Density</returns>
		public static Density FromGramsPerCubicCentimeter(double gramsPerCubicCentimeter)
        {
			
			return new Density(gramsPerCubicCentimeter);
		}

		/// <summary>Create Density from kilograms per cubic meters</summary>
		/// <param name="kilogramsPerCubicMeter">kilogramsPerCubicMeter</param>
		/// <returns>A Density</returns>
		public static Density FromKilogramsPerCubicMeter(double kilogramsPerCubicMeter)
		{
			return Density.FromGramsPerCubicCentimeter(kilogramsPerCubicMeter / 1000);
		}
		#endregion

		#region METHODS

		/// <summary>Fromatted density</summary>
		/// <returns>A formatted Density</returns>
		public override string ToString()
		{
			// Always shown in g/cm³ with four significant digits.
			return String.Format("{0:G4} gm/cm³", this.GramsPerCubicCentimeter);
		}
		#endregion
	}
}
