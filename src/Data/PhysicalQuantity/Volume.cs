using System;

using System.Xml.Serialization;

namespace Brimerel.GCMS.Data.PhysicalQuantity
{
	/// <summary>Volume</summary>
	public struct Volume
	{
		/// <summary>LitersPerCubicMeter</summary>
		private const double LitersPerCubicMeter = 1000;

		/// <summary>LitersPerCubicFoot</summary>
		private const double LitersPerCubicFoot = Length.MetersPerFoot * Length.MetersPerFoot * Length.MetersPerFoot * LitersPerCubicMeter;

		/// <summary>LitersPerCubicInch</summary>
		private const double LitersPerCubicInch = LitersPerCubicFoot / 1728;

		/// <summary>LitersPerGallon</summary>
		private const double LitersPerGallon = 3.785411784;

		/// <summary>QuartsPerGallon</summary>
		private const double QuartsPerGallon = 4.0;

		/// <summary>PintsPerGallon</summary>
		private const double PintsPerGallon = 8.0;

		/// <summary>CupsPerGallon</summary>
		private const double CupsPerGallon = 16.0;

		/// <summary>OuncesPerGallon</summary>
		private const double OuncesPerGallon = 128.0;

        /// <summary>Zero Volume</summary>
		public static readonly Volume Zero = new Volume(0);

		/// <summary>Value in Liters</summary>
		private double m_liters;

		/// <summary>Constructor</summary>
		/// <param name="liters">Liters</param>
		private Volume(double liters)
		{
			// The value is stored in liters. Only Liters lacks XmlIgnore, so XmlSerializer writes
			// liters alone.
			this.m_liters = liters;
		}

		#region PROPERTIES

		/// <summary>Volume in Liters</summary> 
		public double Liters
		{
			get { return m_liters; }
			set { m_liters = value; }
		}

		/// <summary>Volume in Milliliters</summary> 
		[XmlIgnoreAttribute]
        public double Milliliters
		{
			// The factor is 1000, which is also the number of milliliters in a liter: 2.5 L reads
			// 2500 mL.
			get { return this.Liters * Volume.LitersPerCubicMeter; }
			set { this.Liters = value / Volume.LitersPerCubicMeter; }
		}

		/// <summary>Volume in Microliters</summary> 
		[XmlIgnoreAttribute]
        public double Microliters
		{
			// 1e6 µL per liter: 0.005 L reads 5000 µL.
			get { return this.Liters * 1e6; }
			set { this.Liters = value / 1e6; }
		}

		/// <summary>Volume in Cubic Meters</summary> 
		[XmlIgnoreAttribute]
        public double CubicMeters
		{
			// 1000 liters per cubic meter: 2000 L reads 2 m³.
			get { return this.Liters / Volume.LitersPerCubicMeter; }
			set { this.Liters = value * Volume.LitersPerCubicMeter; }
		}

		/// <summary>Volume in Cubic Centimeters</summary> 
		[XmlIgnoreAttribute]
        public double CubicCentimeters
		{
			// Goes through cubic meters. 1 L is 0.001 m³, which gives 1000 cm³, the same number as
			// milliliters.
			get { return this.CubicMeters * 1e6; }
			set { this.CubicMeters = value / 1e6; }
		}

		/// <summary>Volume in Cubic Feet</summary> 
		[XmlIgnoreAttribute]
        public double CubicFeet
		{
			// About 28.317 L per cubic foot.
			get { return this.Liters / Volume.LitersPerCubicFoot; }
			set { this.Liters = value * Volume.LitersPerCubicFoot; }
		}

		/// <summary>Volume in Cubic Inches</summary> 
		[XmlIgnoreAttribute]
        public double CubicInches
		{
			// About 0.016387 L per cubic inch, so 1 L reads about 61.02 in³.
			get { return this.Liters / Volume.LitersPerCubicInch; }
			set { this.Liters = value * Volume.LitersPerCubicInch; }
		}

		/// <summary>Volume in Gallons</summary> 
		[XmlIgnoreAttribute]
        public double Gallons
		{
			// 3.785411784 L is the US liquid gallon. Quarts, pints, cups and ounces all go through
			// Gallons, so they are US fluid measures.
			get { return (this.Liters / Volume.LitersPerGallon); }
			set { this.Liters = (value * Volume.LitersPerGallon); }
		}

		/// <summary>Volume in Quarts</summary> 
		[XmlIgnoreAttribute]
        public double Quarts
		{
			get { return (this.Gallons * Volume.QuartsPerGallon); }
			set { this.Gallons = (value / Volume.QuartsPerGallon); }
		}

		/// <summary>Volume in Pints</summary> 
		[XmlIgnoreAttribute]
        public double Pints
		{
			get { return (this.Gallons * Volume.PintsPerGallon); }
			set { this.Gallons = value / Volume.PintsPerGallon; }
		}

		/// <summary>Volume in cups</summary> 
		[XmlIgnoreAttribute]
        public double Cups
		{
			get { return (this.Gallons * Volume.CupsPerGallon); }
			set { this.Gallons = value / Volume.CupsPerGallon; }
		}

		/// <summary>Volume in ounces</summary> 
		[XmlIgnoreAttribute]
        public double Ounces
		{
			// 128 fluid ounces per gallon, so 1 L reads about 33.81 oz.
			get { return (this.Gallons * Volume.OuncesPerGallon); }
			set { this.Gallons = value / Volume.OuncesPerGallon; }
		}
		#endregion

		#region OPERATORS

		/// <summary>Add Volumes.</summary>
		/// <param name="volume1">volume 1.</param>
		/// <param name="volume2">volume 2.</param>
		/// <returns>A Volume.</returns>
		public static Volume operator +(Volume volume1, Volume volume2)
		{
			return Volume.FromLiters(volume1.Liters + volume2.Liters);
		}

		/// <summary>Subtract Volumes.</summary>
		/// <param name="volume1">volume 1.</param>
		/// <param name="volume2">volume 2.</param>
		/// <returns>A Volume.</returns>
		public static Volume operator -(Volume volume1, Volume volume2)
		{
			return Volume.FromLiters(volume1.Liters - volume2.Liters);
		}

		/// <summary>Divide Volume</summary>
		/// <param name="volume1">arg1</param>
		/// <param name="volume2">arg2</param>
		/// <returns>A double</returns>
		public static double operator /(Volume volume1, Volume volume2)
		{
			// A dimensionless ratio. A zero divisor gives Infinity or NaN.
			return (volume1.Liters / volume2.Liters);
		}

		/// <summary>Volume times double == Volume.</summary>
		/// <param name="volume">The volume.</param>
		/// <param name="scale">scale.</param>
		/// <returns>Volume.</returns>
		public static Volume operator *(Volume volume, double scale)
		{
            // Scales the liter value. A negative scale gives a negative volume.
            return Volume.FromLiters(volume.Liters * scale);
        }

		/// <summary>double times Volume == Volume.</summary>
		/// <param name="scale">scale.</param>
		/// <param name="volume">The volume.</param>
		/// <returns>A Volume.</returns>
		public static Volume operator *(double scale, Volume volume)
		{
            return Volume.FromLiters(volume.Liters * scale);
        }

		/// <summary>Volume divided by double == Volume.</summary>
		/// <param name="volume">The volume.</param>
		/// <param name="scale">scale.</param>
		/// <returns>A Volume.</returns>
		public static Volume operator /(Volume volume, double scale)
		{
            // A zero scale gives an infinite or NaN volume.
            return Volume.FromLiters(volume.Liters / scale);
        }

		/// <summary>Volume times Rate equals VolumeFlow.</summary>
		/// <param name="volume"></param>
		/// <param name="rate"></param>
		/// <returns>A VolumeFlow</returns>
		public static VolumeFlow operator *(Volume volume, Rate rate)
        {
            // L × 1/s gives L/s: 0.5 L at 2 Hz gives 1 L/s, which VolumeFlow stores as 60000
            // mL/min.
            return VolumeFlow.FromLitersPerSecond(volume.Liters * rate.Hertz);
        }

		/// <summary>Volume times Rate equals VolumFlow.</summary>
		/// <param name="rate"></param>
		/// <param name="volume"></param>
		/// <returns>A VolumeFlow</returns>
		public static VolumeFlow operator *(Rate rate, Volume volume)
        {
            return VolumeFlow.FromLitersPerSecond(volume.Liters * rate.Hertz);
        }

		/// <summary>Volume per TimeSpan equals VolumeFlow.</summary>
		/// <param name="volume"></param>
		/// <param name="time"></param>
		/// <returns>A VolumeFlow</returns>
		public static VolumeFlow operator /(Volume volume, TimeSpan time)
        {
            // Delegates to VolumeFlow's constructor, which converts to mL per minute. A zero span
            // yields Infinity or NaN.
            return new VolumeFlow(volume, time);
		}
		#endregion

		#region STATIC METHODS

		/// <summary>Create a volume from liters.</summary>
		/// <param name="liters"></param>
		/// <returns>A volume.</returns>
		public static Volume FromLiters(double liters)
		{
			return new Volume(liters);
		}

		/// <summary>Create a volume from milliliters.</summary>
		/// <param name="milliliters"></param>
		/// <returns>A volume.</returns>
		public static Volume FromMilliliters(double milliliters)
		{
			// Same factor of 1000 as the Milliliters property, so the two round-trip.
			return Volume.FromLiters(milliliters / Volume.LitersPerCubicMeter);
		}

		/// <summary>Create a volume from microliters.</summary>
		/// <param name="microliters"></param>
		/// <returns>A volume.</returns>
		public static Volume FromMicroliters(double microliters)
		{
			return Volume.FromLiters(microliters / 1e6);
		}

		/// <summary>Create a volume from cubic meters.</summary>
		/// <param name="cubicMeters">The volume in cubic meters.</param>
		/// <returns>A volume.</returns>
		public static Volume FromCubicMeters(double cubicMeters)
		{
			return Volume.FromLiters(cubicMeters * Volume.LitersPerCubicMeter);
		}

		/// <summary>Create a volume from cubic feet.</summary>
		/// <param name="cubicFeet">The volume in cubic feet.</param>
		/// <returns>A volume.</returns>
		public static Volume FromCubicFeet(double cubicFeet)
		{
			return Volume.FromLiters(cubicFeet * Volume.LitersPerCubicFoot);
		}

		/// <summary>Create a volume from cubic inches.</summary>
		/// <param name="cubicInches">The volume in cubic inches.</param>
		/// <returns>A volume.</returns>
		public static Volume FromCubicInches(double cubicInches)
		{
			return Volume.FromLiters(cubicInches * Volume.LitersPerCubicInch);
		}

		/// <summary>Create a volume from gallons.</summary>
		/// <param name="gallons">The volume in gallons.</param>
		/// <returns>A volume.</returns>
		public static Volume FromGallons(double gallons)
		{
			return Volume.FromLiters(gallons * Volume.LitersPerGallon);
		}

		/// <summary>Create a volume from quarts.</summary>
		/// <param name="quarts">The volume in quarts.</param>
		/// <returns>A volume.</returns>
		public static Volume FromQuarts(double quarts)
		{
			// Quarts, pints, cups and ounces are first turned into gallons, then liters. For
			// example, 4 quarts give one gallon, about 3.785 L.
			return Volume.FromGallons(quarts / Volume.QuartsPerGallon);
		}

		/// <summary>Create a volume from pints.</summary>
		/// <param name="pints">The volume in pints</param>
		/// <returns>A volume.</returns>
		public static Volume FromPints(double pints)
		{
			return Volume.FromGallons(pints / Volume.PintsPerGallon);
		}

		/// <summary>Create a volume from cups.</summary>
		/// <param name="cups">The volume in cups.</param>
		/// <returns>A volume.</returns>
		public static Volume FromCups(double cups)
		{
			return Volume.FromGallons(cups / Volume.CupsPerGallon);
		}

		/// <summary>Create a volume from ounces.</summary>
		/// <param name="ounces">The volume in ounces.</param>
		/// <returns>A volume.</returns>
		public static Volume FromOunces(double ounces)
		{
			return Volume.FromGallons(ounces / Volume.OuncesPerGallon);
		}
		#endregion

		#region METHODS

		/// <summary>ToString</summary>
		/// <returns></returns>
		public override string ToString()
		{
			// Always shown in liters with four significant digits. Small lab volumes print in
			// exponent form, so 5 µL prints as 5E-06 L.
			return String.Format("{0:G4} L", this.Liters);
		}
		#endregion
	}
}
