using Brimerel.GCMS.Data.PhysicalQuantity;

namespace Brimerel.GCMS.Data
{
   /// <summary>
   /// A ramp with a VolumeFlowRate.
   /// </summary>
   public sealed class VolumeFlowRamp : Ramp<VolumeFlow, VolumeFlow, VolumeFlowRate>, System.ICloneable
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="VolumeFlowRamp"/> class.
      /// </summary>
      public VolumeFlowRamp()
      {
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="VolumeFlowRamp"/> class.
      /// </summary>
      /// <param name="rate">The volume flow rate.</param>
      /// <param name="finalValue">The final volume flow value.</param>
      /// <param name="holdTime">The hold time after the ramp.</param>
      public VolumeFlowRamp(VolumeFlowRate rate, VolumeFlow finalValue, System.TimeSpan holdTime) :
         base(rate, finalValue, holdTime)
      {
      }

      /// <summary>Creates a new object that is a copy of the current instance.</summary>
      /// <returns>A new object that is a copy of this instance.</returns>
      public object Clone()
      {
         // Only the three values the constructor takes are copied into the new ramp.
         return new VolumeFlowRamp(this.Rate, this.FinalValue, this.HoldTime);
      }
   }
}
