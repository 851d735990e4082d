using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Brimerel.GCMS.Data.PhysicalQuantity
{
	/// <summary>Rate object</summary>
	[DataContract]
	public struct Rate
	{

		/// <summary>DaysPerYear</summary>
		private const double DaysPerYear = 365.2425;

		/// <summary>m_hertz</summary>
		private double m_hertz;

		/// <summary>Constructor</summary>
		/// <param name="hertz"></param>
		private Rate(double hertz)
		{
			this.m_hertz = hertz;
		}

		///<summary>Hertz</summary> 
		[DataMember]
		public double Hertz
		{
			// Hertz is the only stored value and the only DataMember. Every per-period unit
			// derives from it.
			get { return m_hertz; }
			set { m_hertz = value; }
		}

		///<summary>PerSecond</summary> 
		[XmlIgnoreAttribute]
        public double PerSecond
		{
			get { return this.Hertz; }
			set { this.Hertz = value; }
		}

		///<summary>PerMinute</summary> 
		[XmlIgnoreAttribute]
        public double PerMinute
		{
			// Each coarser unit builds on the previous one, so PerDay is Hertz × 60 × 60 × 24. For
			// example, 1 Hz reads 86400 per day.
			get { return this.PerSecond * 60.0; }
			set { this.PerSecond = value / 60.0; }
		}

		///<summary>PerHour</summary> 
		[XmlIgnoreAttribute]
        public double PerHour
		{
			get { return this.PerMinute * 60.0; }
			set { this.PerMinute = value / 60.0; }
		}

		///<summary>PerDay</summary> 
		[XmlIgnoreAttribute]
        public double PerDay
		{
			get { return this.PerHour * 24.0; }
			set { this.PerHour = value / 24.0; }
		}

		///<summary>PerWeek</summary> 
		[XmlIgnoreAttribute]
        public double PerWeek
		{
			get { return this.PerDay * 7.0; }
			set { this.PerDay = value / 7.0; }
		}

		///<summary>PerYear</summary> 
		[XmlIgnoreAttribute]
        public double PerYear
		{
			// 365.2425 days is the mean Gregorian year, so a rate of 1 per day reads about 365.24
			// per year.
			get { return this.PerDay * Rate.DaysPerYear; }
			set { this.PerDay = value / Rate.DaysPerYear; }
		}

		/// <summary>Rate times double == Rate.</summary>
		/// <param name="rate">Rate</param>
		/// <param name="scale">The scale factor.</param>
		/// <returns>A Rate</returns>
		public static Rate operator *(Rate rate, double scale)
		{
			return Rate.FromHertz(rate.Hertz * scale);
		}

		/// <summary>Rate times double equals Rate.</summary>
		/// <param name="scale"></param>
		/// <param name="rate"></param>
		/// <returns>A Rate</returns>
		public static Rate operator *(double scale, Rate rate)
		{
			return Rate.FromHertz(rate.Hertz * scale);
		}

		/// <summary>Divide Rate</summary>
		/// <param name="rate1">arg1</param>
		/// <param name="rate2">arg2</param>
		/// <returns>A double</returns>
		public static double operator /(Rate rate1, Rate rate2)
		{
			// A dimensionless ratio. A zero divisor gives Infinity or NaN.
			return (rate1.Hertz / rate2.Hertz);
		}

		/// <summary>double divided by Rate equals TimeSpan.</summary>
		/// <param name="scale"></param>
		/// <param name="rate"></param>
		/// <returns>A Rate</returns>
		public static TimeSpan operator /(double scale, Rate rate)
		{
			// The time taken for that many cycles: 30 / 2 Hz gives 15 s. A zero rate makes the
			// seconds infinite or NaN, which TimeSpan.FromSeconds rejects with an exception.
			return TimeSpan.FromSeconds(scale / rate.Hertz);
		}

		/// <summary>Rate divided by double equals Rate.</summary>
		/// <param name="rate">Rate</param>
		/// <param name="scale">The scale factor.</param>
		/// <returns>A Rate</returns>
		public static Rate operator /(Rate rate, double scale)
		{
			// A zero scale gives an infinite or NaN rate.
			return Rate.FromHertz(rate.Hertz / scale);
		}

		/// <summary>Create a Rate from Hertz</summary>
		/// <param name="rate">rate</param>
		/// <returns>A Rate</returns>
		public static Rate FromHertz(double rate)
		{
			return new Rate(rate);
		}

		/// <summary>Create a Rate from PerSecond</summary>
		/// <param name="rate">rate</param>
		/// <returns>A Rate</returns>
		public static Rate FromPerSecond(double rate)
		{
			return Rate.FromHertz(rate);
		}

		/// <summary>Create a Rate from PerMinute</summary>
		/// <param name="rate">rate</param>
		/// <returns>A Rate</returns>
		public static Rate FromPerMinute(double rate)
		{
			// 60 per minute becomes 1 Hz.
			return Rate.FromHertz(rate / 60.0);
		}
	}
}
