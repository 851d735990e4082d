using System;
using System.Xml.Serialization;

namespace Brimerel.GCMS.Data.PhysicalQuantity
{
	/// <summary>
	/// Represents a value for  area.
	/// </summary>
	public struct Area
	{
		/// <summary>
		/// Square meters is the only stored value. The other unit properties are [XmlIgnore], so
		/// only SquareMeters goes into XML.
		/// </summary>
		private double m_squareMeters;
		/// <summary>
		/// A square foot is the square of Length's foot, a square inch is 1/144 of a square foot,
		/// and an acre is 43,560 square feet.
		/// </summary>
		private const double SquareMetersPerSquareFoot = Length.MetersPerFoot * Length.MetersPerFoot;
		private const double SquareMetersPerSquareInch = SquareMetersPerSquareFoot / 144;
		private const double SquareMetersPerAcre = 43560 * SquareMetersPerSquareFoot;

		private Area(double squareMeters)
		{
			m_squareMeters = squareMeters;
		}

		/// <summary>
		/// Gets or sets the area.
		/// </summary>
		/// <value>The area.</value>
		public double SquareMeters
		{
			get { return m_squareMeters; }
			set { m_squareMeters = value; }
		}

		/// <summary>
		/// Accessor to retrieve Area as Hectares
		/// </summary>
		[XmlIgnore]
		public double Hectares
		{
			// 1 ha is 10,000 m², so 2.5 ha is 25,000 m².
			get { return this.SquareMeters / 10000; }
			set { this.SquareMeters = value * 10000; }
		}

		/// <summary>
		/// Accessor to retrieve Area as Square Feet
		/// </summary>
		[XmlIgnore]
		public double SquareFeet
		{
			// For example, 1 m² is about 10.764 ft².
			get { return this.SquareMeters / SquareMetersPerSquareFoot; }
			set { this.SquareMeters = value * SquareMetersPerSquareFoot; }
		}

		/// <summary>
		/// Accessor to retrieve Area as Square Inches
		/// </summary>
		[XmlIgnore]
		public double SquareInches
		{
			get { return this.SquareMeters / SquareMetersPerSquareInch; }
			set { this.SquareMeters = value * SquareMetersPerSquareInch; }
		}

		/// <summary>
		/// Accessor to retrieve Area as Acres
		/// </summary>
		[XmlIgnore]
		public double Acres
		{
			get { return this.SquareMeters / SquareMetersPerAcre; }
			set { this.SquareMeters = value * SquareMetersPerAcre; }
		}

		/// <summary>Adds two <see cref="Area"/>s together.</summary>
		/// <param name="area1">The left area.</param>
		/// <param name="area2">The right area.</param>
		/// <returns>The result.</returns>
		public static Area operator +(Area area1, Area area2)
		{
			return Area.FromSquareMeters(area1.SquareMeters + area2.SquareMeters);
		}

		/// <summary>Subtracts away one <see cref="Area"/> from another.</summary>
		/// <param name="area1">The left area.</param>
		/// <param name="area2">The right area.</param>
		/// <returns>The result.</returns>
		public static Area operator -(Area area1, Area area2)
		{
			return Area.FromSquareMeters(area1.SquareMeters - area2.SquareMeters);
		}

		/// <summary>
		/// Divides one area by another.
		/// </summary>
		/// <param name="area1"></param>
		/// <param name="area2"></param>
		/// <returns></returns>
		public static double operator /(Area area1, Area area2)
		{
			// The result is a unitless ratio. A zero divisor gives infinity or NaN.
			return area1.SquareMeters / area2.SquareMeters;
		}

		/// <summary>
		/// Multiplies an <see cref="Area"/> by a <see cref="Length"/> and returns the <see cref="Volume"/>.
		/// </summary>
		/// <param name="area">The area.</param>
		/// <param name="length">The length.</param>
		/// <returns></returns>
		public static Volume operator *(Area area, Length length)
		{
			// Square meters times meters gives cubic meters, for example 2 m² × 3 m = 6 m³.
			return Volume.FromCubicMeters(area.SquareMeters * length.Meters);
		}

		/// <summary>
		/// Multiplies a <see cref="Length"/> by an <see cref="Area"/> and returns the <see cref="Volume"/>.
		/// </summary>
		/// <param name="length">The length.</param>
		/// <param name="area">The area.</param>
		/// <returns></returns>
		public static Volume operator *(Length length, Area area)
		{
			// This mirrors the operator above so the operands may appear in either order.
			return Volume.FromCubicMeters(area.SquareMeters * length.Meters);
		}

		/// <summary>
		/// Multiplies the specified area.
		/// </summary>
		/// <param name="area">The area.</param>
		/// <param name="scale">The scale.</param>
		/// <returns></returns>
		public static Area operator *(Area area, Double scale) 
		{
			return Area.FromSquareMeters(area.SquareMeters * scale);
		}

		/// <summary>
		/// Multiplies the specified scale.
		/// </summary>
		/// <param name="scale">The scale.</param>
		/// <param name="area">The area.</param>
		/// <returns></returns>
		public static Area operator *(Double scale, Area area) 
		{
			return Area.FromSquareMeters(area.SquareMeters * scale);
		}

		/// <summary>
		/// Divides the specified area.
		/// </summary>
		/// <param name="area">The area.</param>
		/// <param name="scale">The scale.</param>
		/// <returns></returns>
		public static Area operator /(Area area, Double scale) 
		{
			// Dividing by zero gives infinity or NaN rather than throwing.
			return Area.FromSquareMeters(area.SquareMeters / scale);
		}

		/// <summary>Creates an Area from units of squared meters</summary>
		/// <param name="squareMeters">Squared Meters</param>
		/// <returns>Area</returns>
		public static Area FromSquareMeters(double squareMeters)
		{
			return new Area(squareMeters);
		}

		/// <summary>
		/// Creates an Area from units of hectares
		/// </summary>
		/// <param name="hectares">Hectares</param>
		/// <returns>Area</returns>
		public static Area FromHectares(double hectares)
		{
			return Area.FromSquareMeters(hectares * 10000);
		}

		/// <summary>
		/// Creates an Area from units of squared feet
		/// </summary>
		/// <param name="squareFeet"></param>
		/// <returns></returns>
		public static Area FromSquareFeet(double squareFeet)
		{
			return Area.FromSquareMeters(squareFeet * SquareMetersPerSquareFoot);
		}

		/// <summary>
		/// Creates an Area from units of squared inches
		/// </summary>
		/// <param name="squareInches">Squared inches</param>
		/// <returns>Area</returns>
		public static Area FromSquareInches(double squareInches)
		{
			return Area.FromSquareMeters(squareInches * SquareMetersPerSquareInch);
		}

		/// <summary>
		/// Creates an Area from units of acres.
		/// </summary>
		/// <param name="acres">Aces</param>
		/// <returns>Area</returns>
		public static Area FromAcres(double acres)
		{
			return Area.FromSquareMeters(acres * SquareMetersPerAcre);
		}

		/// <summary>Returns a String that represents the current area.</summary>
		/// <returns></returns>
		public override string ToString()
		{
			// G4 keeps four significant digits, for example "1.235e+04 m²" for 12,345 m².
			return string.Format("{0:G4} m²", this.SquareMeters);
		}
	}
}
