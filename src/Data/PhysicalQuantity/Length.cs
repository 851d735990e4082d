/*
 * Holds a length as one double in meters and converts it to and from metric and imperial units on
 * demand. Every setter and every From factory normalizes to meters, and every getter converts back
 * out. Only Meters is a [DataMember]; the other unit properties are [XmlIgnore] views of the same
 * field. Operators combine lengths with each other, with plain scales, and with Rate and TimeSpan
 * values to produce Area and Velocity.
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
    public struct Length
    {
        internal const double MetersPerInch = 0.0254;
        /// <summary>
        /// The imperial factors derive from the exact inch: 12 × 0.0254 gives 0.3048 m per foot,
        /// and 5280 × 0.3048 gives 1609.344 m per mile. A const may refer to one declared later, so
        /// the position of FeetPerMile does not matter.
        /// </summary>
        internal const double MetersPerFoot = 12 * MetersPerInch;
        internal const double MetersPerMile = FeetPerMile * MetersPerFoot;
        const double FeetPerMile = 5280.0;

        /// <summary>
        /// This is the only state, so a default Length is zero meters.
        /// </summary>
        double m_meters;

        private Length(double meters)
        {
            m_meters = meters;
        }

        [DataMember]
        public double Meters { get { return m_meters; } set { m_meters = value; } }

        [XmlIgnore]
        public double Kilometers { get { return m_meters / 1000.0; } set { m_meters = value * 1000.0; } }

        [XmlIgnore]
        public double Centimeters { get { return m_meters * 100.0; } set { m_meters = value / 100.0; } }

        [XmlIgnore]
        public double Millimeters { get { return m_meters * 1000.0; } set { m_meters = value / 1000.0; } }

        [XmlIgnore]
        public double Micrometers { get { return m_meters * 1000000.0; } set { m_meters = value / 1000000.0; } }

        [XmlIgnore]
        public double Miles { get { return MetersToMiles(m_meters); } set { m_meters = MilesToMeters(value); } }

        [XmlIgnore]
        public double Feet { get { return MetersToFeet(m_meters); } set { m_meters = FeetToMeters(value); } }

        [XmlIgnore]
        public double Inches { get { return MetersToInches(m_meters); } set { m_meters = InchesToMeters(value); } }


        public static Length operator +(Length length1, Length length2) { return Length.FromMeters(length1.Meters + length2.Meters); }
        public static Length operator -(Length length1, Length length2) { return Length.FromMeters(length1.Meters - length2.Meters); }

        /// <summary>
        /// Dividing two lengths cancels the unit and returns a plain ratio. A zero divisor yields
        /// infinity or NaN under double rules instead of throwing.
        /// </summary>
        public static double operator /(Length length1, Length length2) { return length1.Meters / length2.Meters; }
        /// <summary>
        /// Meters times meters gives square meters, so 2 m × 3 m gives 6 m².
        /// </summary>
        public static Area operator *(Length length1, Length length2) { return Area.FromSquareMeters(length1.Meters * length2.Meters); }

        /// <summary>
        /// A length times a frequency in hertz gives meters per second. Both operand orders are
        /// defined so the product commutes.
        /// </summary>
        public static Velocity operator *(Length length, Rate rate) { return Velocity.FromMetersPerSecond(length.Meters * rate.Hertz); }
        public static Velocity operator *(Rate rate, Length length) { return Velocity.FromMetersPerSecond(length.Meters * rate.Hertz); }

        public static Length operator *(Length length, double scale) { return Length.FromMeters(length.Meters * scale); }
        public static Length operator *(double scale, Length length) { return length * scale; }
        public static Length operator /(Length length, double scale) { return Length.FromMeters(length.Meters / scale); }

        /// <summary>
        /// Velocity builds itself from the length and the elapsed time.
        /// </summary>
        public static Velocity operator /(Length length, TimeSpan time) { return new Velocity(length, time); }


        /// <summary>
        /// These unit constants are static readonly because a struct value cannot be const. They
        /// depend only on the const factors, so their initializer order is not a concern.
        /// </summary>
        public static readonly Length Meter = Length.FromMeters(1);
        public static readonly Length Kilometer = Length.FromKilometers(1);

        public static readonly Length Centimeter = Length.FromCentimeters(1);
        public static readonly Length Millimeter = Length.FromMillimeters(1);
        public static readonly Length Micron = Length.FromMicrometers(1);

        public static readonly Length Mile = Length.FromMiles(1);
        public static readonly Length Foot = Length.FromFeet(1);
        public static readonly Length Inch = Length.FromInches(1);

        public static Length FromKilometers(double kilometers) { return new Length(kilometers * 1000.0); }
        public static Length FromMeters(double meters) { return new Length(meters); }

        public static Length FromCentimeters(double centimeters) { return new Length(centimeters / 100.0); }
        public static Length FromMillimeters(double milliimeters) { return new Length(milliimeters / 1000.0); }
        public static Length FromMicrometers(double microns) { return new Length(microns / 1000000.0); }

        public static Length FromMiles(double miles) { return new Length(MilesToMeters(miles)); }
        public static Length FromFeet(double feet) { return new Length(Length.FeetToMeters(feet)); }
        public static Length FromInches(double inches) { return new Length(Length.InchesToMeters(inches)); }


        /// <summary>
        /// For example, 3218.688 m / 1609.344 gives 2 miles.
        /// </summary>
        public static double MetersToMiles(double meters) { return meters / MetersPerMile; }
        public static double MilesToMeters(double miles) { return miles * MetersPerMile; }

        /// <summary>
        /// Kilometer conversions pass through meters, so 1.609344 km becomes 1609.344 m and then 1
        /// mile.
        /// </summary>
        public static double KilometersToMiles(double kilometers) { return MetersToMiles(kilometers * 1000); }
        public static double MilesToKilometers(double miles) { return MilesToMeters(miles) / 1000; }

        public static double MetersToFeet(double meters) { return meters / MetersPerFoot; }
        public static double FeetToMeters(double feet) { return feet * MetersPerFoot; }

        public static double MetersToInches(double meters) { return meters / MetersPerInch; }
        public static double InchesToMeters(double inches) { return inches * MetersPerInch; }

        /// <summary>
        /// G4 keeps four significant digits, so 1609.344 m prints as "1609 m". Very small or very
        /// large values switch to exponent form.
        /// </summary>
        public override string ToString() { return String.Format("{0:G4} m", this.Meters); }
    }
}
