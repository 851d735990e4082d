using System;

using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Brimerel.GCMS.Data.PhysicalQuantity
{
	/// <summary>Current object</summary>
	[DataContract]
	public struct Current
	{
		/// <summary>Zero Current</summary>
		public static readonly Current Zero = new Current(0);

		/// <summary>1 Amp amperes (A)</summary>
		/// <remarks>An ampere is that constant current which, if maintained in two straight parallel conductors of 
		/// infinite length, of negligible circular cross-section, and placed 1 m apart in vacuum, will produce 
		/// between these conductors a force equal to 2 × 10–7 N/m of length.</remarks>
		public static readonly Current Amp = Current.FromAmps(1);

		/// <summary>m_amps</summary>
		private double m_amps;

		/// <summary>Constructor</summary>
		/// <param name="amps"></param>
		private Current(double amps)
		{
			this.m_amps = amps;
		}

		///<summary>Amps</summary> 
		[DataMember]
		public double Amps
		{
			// Amps is the only stored value and the only DataMember, so data contract output
			// carries amperes alone. Every other unit reads and writes through it.
			get { return m_amps; }
			set { m_amps = value; }
		}

		///<summary>MilliAmps</summary> 
		[XmlIgnoreAttribute]
		public double MilliAmps
		{
			// The scaled units are marked XmlIgnore, so XmlSerializer also writes only Amps and a
			// round trip keeps a single source value.
			get { return this.Amps * 1000; }
			set { this.Amps = value / 1000; }
		}

		///<summary>MicroAmps</summary> 
		[XmlIgnoreAttribute]
		public double MicroAmps
		{
			get { return this.Amps * 1000000; }
			set { this.Amps = value / 1000000; }
		}

		///<summary>NanoAmps</summary> 
		[XmlIgnoreAttribute]
		public double NanoAmps
		{
			get { return this.Amps * 1000000000; }
			set { this.Amps = value / 1000000000; }
		}

		///<summary>PicoAmps</summary> 
		[XmlIgnoreAttribute]
		public double PicoAmps
		{
			// Factors run up to 1e15 for femto. For example, 2.5e-13 A reads back as 250 PicoAmps.
			get { return this.Amps * 1000000000000; }
			set { this.Amps = value / 1000000000000; }
		}

		///<summary>FemtoAmps</summary> 
		[XmlIgnoreAttribute]
		public double FemtoAmps
		{
			get { return this.Amps * 1000000000000000; }
			set { this.Amps = value / 1000000000000000; }
		}

		/// <summary>Add Amps</summary>
		/// <param name="current1">current 1</param>
		/// <param name="current2">current 2</param>
		/// <returns>A Current</returns>
		public static Current operator +(Current current1, Current current2)
		{
			return FromAmps(current1.Amps + current2.Amps);
		}

		/// <summary>Subtract Amps</summary>
		/// <param name="current1">current 1</param>
		/// <param name="current2">current 2</param>
		/// <returns>A Current</returns>
		public static Current operator -(Current current1, Current current2)
		{
			return FromAmps(current1.Amps - current2.Amps);
		}

		/// <summary>Divide Amps</summary>
		/// <param name="current1">current 1</param>
		/// <param name="current2">current 2</param>
		/// <returns>A Current</returns>
		public static double operator /(Current current1, Current current2)
		{
			// This is a ratio of two currents, not a Current. A zero divisor gives Infinity or NaN
			// by double rules rather than throwing.
			return (current1.Amps / current2.Amps);
		}

		/// <summary>Current times Time equals Charge</summary>
		/// <param name="current"></param>
		/// <param name="time"></param>
		/// <returns>A Charge</returns>
		public static Charge operator *(Current current, TimeSpan time)
		{
			// Amperes times seconds is coulombs: 2 mA for 1.5 s gives 0.003 C. TotalSeconds keeps
			// fractional seconds.
			return Charge.FromCoulombs(current.Amps * time.TotalSeconds);
		}

		/// <summary>Current times Time equals Charge</summary>
		/// <param name="time"></param>
		/// <param name="current"></param>
		/// <returns>A Charge</returns>
		public static Charge operator *(TimeSpan time, Current current)
		{
			return Charge.FromCoulombs(current.Amps * time.TotalSeconds);
		}

		/// <summary>Current times Resistance equals Voltage</summary>
		/// <param name="current"></param>
		/// <param name="resistance"></param>
		/// <returns>A Voltage</returns>
		public static Voltage operator *(Current current, Resistance resistance)
		{
			return Voltage.FromVolts(current.Amps * resistance.Ohms);
		}

		/// <summary>Current times Resistance equals Voltage</summary>
		/// <param name="resistance"></param>
		/// <param name="current"></param>
		/// <returns>A Voltage</returns>
		public static Voltage operator *(Resistance resistance, Current current)
		{
			// Delegates so that both operand orders share one formula.
			return (current * resistance);
		}

		/// <summary>Create a Current from Amps</summary>
		/// <param name="amps">Amps</param>
		/// <returns>Current object</returns>
		public static Current FromAmps(double amps)
		{
			return new Current(amps);
		}

		/// <summary>Create a Current from Milliamps</summary>
		/// <param name="milliamps">milliamps</param>
		/// <returns>Current object</returns>
		public static Current FromMilliAmps(double milliamps)
		{
			// The factories divide by the same powers of ten that the matching properties multiply
			// by, so FromMilliAmps(x).MilliAmps returns x up to rounding.
			return Current.FromAmps(milliamps / 1000);
		}

		/// <summary>Create a Current from Microamps</summary>
		/// <param name="microamps">microamps</param>
		/// <returns>Current object</returns>
		public static Current FromMicroAmps(double microamps)
		{
			return Current.FromAmps(microamps / 1000000);
		}

		/// <summary>Create a Current from NanoAmps</summary>
		/// <param name="nanoamps">nanoamps</param>
		/// <returns>Current object</returns>
		public static Current FromNanoAmps(double nanoamps)
		{
			return Current.FromAmps(nanoamps / 1000000000);
		}

		/// <summary>Create a Current from PicoAmps</summary>
		/// <param name="picoamps">picoamps</param>
		/// <returns>Current object</returns>
		public static Current FromPicoAmps(double picoamps)
		{
			return Current.FromAmps(picoamps / 1000000000000);
		}

		/// <summary>Create a Current from FemtoAmps</summary>
		/// <param name="femtoamps">femtoamps</param>
		/// <returns>Current object</returns>
		public static Current FromFemtoAmps(double femtoamps)
		{
			return Current.FromAmps(femtoamps / 1000000000000000);
		}

		/// <summary>Overridden. Convert the Current to a string.</summary>
		/// <returns>System.String object</returns>
		public override string ToString()
		{
			// Always shown in mA with four significant digits. The G format switches to exponent
			// form for tiny values, so 1 pA prints as 1E-09 mA.
			return String.Format("{0:G4} mA", this.MilliAmps);
		}
	}
}
