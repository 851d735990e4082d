/*
 * Stores a pressure in kilopascals and converts it to pascals, dynes per square centimetre, bar,
 * PSI and Torr. PressureRate stores a pressure change per minute as a Pressure. Pressure acts as
 * both its own value type and its own span type for IValue and IValueSpan. PressureRate implements
 * IValueRate, which lets Ramp take final minus start and turn that span into a duration. The
 * operators route through Add, Subtract and Multiply, and operators with Rate, TimeSpan and Area
 * produce PressureRate or Force.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Brimerel.GCMS.Data.PhysicalQuantity
{
	/// <summary>
	/// A value structure that encapsulates a value and code to perform actions upon that value.
	/// </summary>
	[DataContract]
	public struct Pressure : IValue<Pressure, Pressure>, IValueSpan<Pressure, Pressure>
	{
		const double KPA_per_Bar = 100.0;
		const double KPA_per_PSI = 6.894757;
		/// <summary>
		/// One standard atmosphere is 101.325 kPa and 760 Torr, so one Torr is about 0.13332 kPa
		/// and Atmosphere.Torr reads back about 760.
		/// </summary>
		const double KPA_per_Torr = 101.325 / 760.0;

		double m_kpa;

		private Pressure(double kpa)
		{
			m_kpa = kpa;
		}

		[DataMember]
		public double KPA { get { return m_kpa; } set { m_kpa = value; } }
		[XmlIgnore]
		public double Pascals { get { return m_kpa * 1000; } set { m_kpa = value / 1000; } }
		/// <summary>
		/// One pascal is ten dynes per square centimetre, so 1 kPa is 10000 dyn/cm².
		/// </summary>
		[XmlIgnore]
		public double DynesPerCm2 { get { return m_kpa * 10000; } set { m_kpa = value / 10000; } }
		[XmlIgnore]
		public double Bar { get { return KPAtoBar(m_kpa); } set { m_kpa = BarToKPA(value); } }
		[XmlIgnore]
		public double PSI { get { return KPAtoPSI(m_kpa); } set { m_kpa = PSItoKPA(value); } }
		[XmlIgnore]
		public double Torr { get { return KPAtoTorr(m_kpa); } set { m_kpa = TorrToKPA(value); } }

		public static Pressure operator +(Pressure value1, Pressure value2)
		{
			return value1.Add(value2);
		}

		public static Pressure operator -(Pressure value1, Pressure value2)
		{
			return value1.Subtract(value2);
		}

		public static Pressure operator *(Pressure value, double scale)
		{
			return value.Multiply(scale);
		}

		public static Pressure operator *(double scale, Pressure value)
		{
			return value.Multiply(scale);
		}

		/// <summary>
		/// Division is multiplication by the reciprocal. A zero scale gives an infinite or NaN
		/// pressure instead of an exception.
		/// </summary>
		public static Pressure operator /(Pressure value, double scale)
		{
			return value.Multiply(1.0 / scale);
		}

		/// <summary>
		/// The rate is read per minute so the product lands directly in kPa per minute, the unit
		/// PressureRate stores.
		/// </summary>
		public static PressureRate operator *(Pressure pressure, Rate rate)
		{
			return PressureRate.FromKPAperMinute(pressure.KPA * rate.PerMinute);
		}

		public static PressureRate operator *(Rate rate, Pressure pressure)
		{
			return PressureRate.FromKPAperMinute(pressure.KPA * rate.PerMinute);
		}

		/// <summary>
		/// For example, 50 kPa over a 10-minute TimeSpan gives 5 kPa/min. A zero TimeSpan divides
		/// by zero minutes and yields an infinite or NaN rate.
		/// </summary>
		public static PressureRate operator /(Pressure pressure, TimeSpan time)
		{
			return PressureRate.FromKPAperMinute(pressure.KPA / time.TotalMinutes);
		}

		public static double operator /(Pressure value1, Pressure value2)
		{
			return value1.KPA / value2.KPA;
		}

		/// <summary>
		/// Force uses SI units, so kilopascals become pascals before multiplying by square meters.
		/// For example, 2 kPa on 0.5 m² gives 1000 N.
		/// </summary>
		public static Force operator *(Pressure pressure, Area area)
		{
			return Force.FromNewtons(pressure.Pascals * area.SquareMeters);
		}

		public static Force operator *(Area area, Pressure pressure)
		{
			return Force.FromNewtons(pressure.Pascals * area.SquareMeters);
		}


		public static readonly Pressure Zero = new Pressure(0.0);

		public static readonly Pressure Atmosphere = Pressure.FromKPA(101.325);


		public static Pressure FromKPA(double kpa) { return new Pressure(kpa); }
		public static Pressure FromPascals(double pascals) { return Pressure.FromKPA(pascals / 1000); }
		public static Pressure FromDynesPerCm2(double dynesPerCm2) { return Pressure.FromKPA(dynesPerCm2 / 10000); }

		public static Pressure FromBar(double bar) { return new Pressure(Pressure.BarToKPA(bar)); }
		public static Pressure FromPSI(double psi) { return new Pressure(Pressure.PSItoKPA(psi)); }
		public static Pressure FromTorr(double torr) { return new Pressure(Pressure.TorrToKPA(torr)); }


		public static double BarToKPA(double bar) { return bar * KPA_per_Bar; }
		public static double KPAtoBar(double kpa) { return kpa / KPA_per_Bar; }

		public static double PSItoKPA(double psi) { return psi * KPA_per_PSI; }
		public static double KPAtoPSI(double kpa) { return kpa / KPA_per_PSI; }

		/// <summary>
		/// These two skip kPa and apply fixed bar factors directly: 1 psi is about 0.0689 bar, and
		/// 1 bar is about 14.5 psi.
		/// </summary>
		public static double PSItoBar(double psi) { return psi * 0.06894757; }
		public static double BarToPSI(double bar) { return bar * 14.50377438972831; }

		public static double TorrToKPA(double torr) { return torr * KPA_per_Torr; }
		public static double KPAtoTorr(double kpa) { return kpa / KPA_per_Torr; }

		/// <summary>
		/// F2 always shows two decimals, so 5 kPa prints as "5.00 kPa".
		/// </summary>
		public override string ToString() { return String.Format("{0:F2} kPa", this.KPA); }

		/// <summary>
		/// The operators delegate to these methods. Subtract is what Ramp.CalcRampTime calls on the
		/// final value to get the span it hands to PressureRate.CalcTime.
		/// </summary>
		public Pressure Add(Pressure span) { return FromKPA(KPA + span.KPA); }
		public Pressure Subtract(Pressure value) { return FromKPA(KPA - value.KPA); }
		public Pressure Multiply(double scale) { return FromKPA(KPA * scale); }
		public double Divide(Pressure span) { return KPA / span.KPA; }
	}

	[DataContract]
	public struct PressureRate : IValueRate<Pressure, Pressure>
	{
		/// <summary>
		/// The rate is held as the pressure change over one minute, and PerSecond and every factory
		/// scale into this form.
		/// </summary>
		Pressure m_perMinute;

		/// <summary>
		/// Divides by TotalMinutes, so 30 kPa over 15 minutes stores 2 kPa per minute.
		/// </summary>
		[Obsolete("Use (pressure / time) instead.")]
		public PressureRate(Pressure pressure, TimeSpan time)
		{
			m_perMinute = pressure / time.TotalMinutes;
		}

		private PressureRate(Pressure perMinute)
		{
			m_perMinute = perMinute;
		}

		[DataMember]
		public Pressure PerMinute { get { return m_perMinute; } set { m_perMinute = value; } }
		[XmlIgnore]
		public Pressure PerSecond { get { return m_perMinute / 60; } set { this.PerMinute = value * 60; } }

		public static Pressure operator *(PressureRate pressureRate, TimeSpan time)
		{
			return pressureRate.Multiply(time);
		}

		public static Pressure operator *(TimeSpan time, PressureRate pressureRate)
		{
			return pressureRate.Multiply(time);
		}


		/// <summary>
		/// Averages a change over a duration, so FromKPA(20, 4 min) stores 5 kPa/min. FromBAR and
		/// FromPSI convert the per-minute quotient through the Pressure factories.
		/// </summary>
		public static PressureRate FromKPA(double kpa, TimeSpan time)
		{
			return new PressureRate(Pressure.FromKPA(kpa / time.TotalMinutes));
		}
		public static PressureRate FromBAR(double bar, TimeSpan time)
		{
			return new PressureRate(Pressure.FromBar(bar / time.TotalMinutes));
		}
		public static PressureRate FromPSI(double psi, TimeSpan time)
		{
			return new PressureRate(Pressure.FromPSI(psi / time.TotalMinutes));
		}

		public static PressureRate FromKPAperMinute(double kpaPerMinute)
		{
			return new PressureRate(Pressure.FromKPA(kpaPerMinute));
		}
		public static PressureRate FromBARperMinute(double barPerMinute)
		{
			return new PressureRate(Pressure.FromBar(barPerMinute));
		}
		public static PressureRate FromPSIperMinute(double psiPerMinute)
		{
			return new PressureRate(Pressure.FromPSI(psiPerMinute));
		}


		public static readonly PressureRate Zero = new PressureRate(Pressure.Zero);

		public override string ToString()
		{
			return String.Format("{0:F2} kPa/min", this.PerMinute.KPA);
		}

		/// <summary>
		/// Multiplies the per-minute value by the elapsed minutes, so 5 kPa/min over 90 seconds
		/// gives 7.5 kPa. The result keeps the rate's sign.
		/// </summary>
		public Pressure Multiply(TimeSpan time)
		{
			return Pressure.FromKPA(PerMinute.KPA * time.TotalMinutes);
		}

		/// <summary>
		/// The absolute quotient makes falling and rising steps take the same positive time, whatever
		/// the sign of the rate. A zero rate with a nonzero span makes TimeSpan.FromMinutes throw.
		/// </summary>
		public TimeSpan CalcTime(Pressure span)
		{
			return TimeSpan.FromMinutes(Math.Abs(span.KPA / PerMinute.KPA));
		}
	}
}
