/*
 * Holds an electrical potential in volts, with kilovolt and millivolt views. It combines with
 * Charge, Current and Resistance through Ohm's law and the power and energy relations. Only Volts
 * is a data member, and the scaled views are [XmlIgnore].
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Brimerel.GCMS.Data.PhysicalQuantity
{
	/// <summary>
	/// A value structure that encapsulates a value and code to perform actions upon that value.
	/// </summary>
	[DataContract]
	public struct Voltage
	{
		double m_volts;

		private Voltage(double volts)
		{
			m_volts = volts;
		}

		[DataMember]
		public double Volts { get { return m_volts; } set { m_volts = value; } }
		[XmlIgnore]
		public double Kilovolts { get { return this.Volts / 1000; } set { this.Volts = value * 1000; } }
		[XmlIgnore]
		public double Millivolts { get { return this.Volts * 1000; } set { this.Volts = value / 1000; } }

		public static Voltage operator +(Voltage voltage1, Voltage voltage2) { return Voltage.FromVolts(voltage1.Volts + voltage2.Volts); }
		public static Voltage operator -(Voltage voltage1, Voltage voltage2) { return Voltage.FromVolts(voltage1.Volts - voltage2.Volts); }

		/// <summary>
		/// Volts times coulombs gives joules, and the reversed operand order forwards to this
		/// operator.
		/// </summary>
		public static Energy operator *(Voltage voltage, Charge charge) { return Energy.FromJoules(charge.Coulombs * voltage.Volts); }
		public static Energy operator *(Charge charge, Voltage voltage) { return voltage * charge; }

		public static Power operator *(Voltage voltage, Current current) { return Power.FromWatts(voltage.Volts * current.Amps); }
		public static Power operator *(Current current, Voltage voltage) { return voltage * current; }

		public static double operator /(Voltage voltage1, Voltage voltage2) { return voltage1.Volts / voltage2.Volts; }
		/// <summary>
		/// Applies Ohm's law in both directions: 5 V over 250 Ω gives 0.02 A, and 5 V over 0.02 A
		/// gives 250 Ω. A zero divisor follows double rules and yields infinity or NaN.
		/// </summary>
		public static Current operator /(Voltage voltage, Resistance resistance) { return Current.FromAmps(voltage.Volts / resistance.Ohms); }
		public static Resistance operator /(Voltage voltage, Current current) { return Resistance.FromOhms(voltage.Volts / current.Amps); }


		public static readonly Voltage Zero = new Voltage(0);


		public static Voltage FromVolts(double volts) { return new Voltage(volts); }
		/// <summary>
		/// Both scaled factories go through FromVolts, so 1500 mV becomes 1.5 V.
		/// </summary>
		public static Voltage FromKilovolts(double kilovolts) { return Voltage.FromVolts(kilovolts * 1000); }
		public static Voltage FromMillivolts(double millivolts) { return Voltage.FromVolts(millivolts / 1000); }

		public override string ToString() { return String.Format("{0:G4} V", this.Volts); }
	}
}
