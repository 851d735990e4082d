using Brimerel.GCMS.Data.PhysicalQuantity;

namespace Brimerel.GCMS.Data
{
   /// <summary>
   /// A ramp with a TemperatureRate.
   /// </summary>
   public class TemperatureRamp : Ramp<Temperature, TemperatureSpan, TemperatureRate>, System.ICloneable
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="TemperatureRamp"/> class.
      /// </summary>
      public TemperatureRamp()
      {
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="TemperatureRamp"/> class.
      /// </summary>
      /// <param name="rate">The rate.</param>
      /// <param name="finalValue">The final temperature value.</param>
      /// <param name="holdTime">The hold time.</param>
      public TemperatureRamp(TemperatureRate rate, Temperature finalValue, System.TimeSpan holdTime) :
         base(rate, finalValue, holdTime)
      {
      }

      /// <summary>Creates a new object that is a copy of the current instance.</summary>
      /// <returns>A new object that is a copy of this instance.</returns>
      public object Clone()
      {
         // Only rate, final value and hold time are copied. This class isn't sealed, so a derived
         // ramp clones as a plain TemperatureRamp.
         return new TemperatureRamp(this.Rate, this.FinalValue, this.HoldTime);
      }
   }
}
