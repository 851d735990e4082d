using Brimerel.GCMS.Data.PhysicalQuantity;

namespace Brimerel.GCMS.Data
{
   /// <summary>
   /// Defines a <i>Ramp</i> with a PressureRate.
   /// </summary>
   public sealed class PressureRamp : Ramp<Pressure, Pressure, PressureRate>, System.ICloneable
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="PressureRamp"/> class.
      /// </summary>
      public PressureRamp()
      {
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="PressureRamp"/> class.
      /// </summary>
      /// <param name="rate">The rate of the ramp.</param>
      /// <param name="finalValue">The final value of the ramp.</param>
      /// <param name="holdTime">The amount of time the PressureRamp should hold after the pressure ramps.</param>
      public PressureRamp(PressureRate rate, Pressure finalValue, System.TimeSpan holdTime) :
         base(rate, finalValue, holdTime)
      {
      }

      /// <summary>Creates a new object that is a copy of the current instance.</summary>
      /// <returns>A new object that is a copy of this instance.</returns>
      public object Clone()
      {
         // Only the three values the constructor takes are copied into the new ramp. Later changes
         // to this instance's properties don't touch the copy.
         return new PressureRamp(this.Rate, this.FinalValue, this.HoldTime);
      }
   }
}
