using Brimerel.GCMS.Data.PhysicalQuantity;

namespace Brimerel.GCMS.Data
{
   /// <summary>
   /// Represents a collection of <i>Ramps</i>.
   /// </summary>
   public class PressureRampCollection : RampCollection<PressureRamp, Pressure, Pressure, PressureRate>, System.ICloneable
   {
      /// <summary>Creates a new object that is a copy of the current instance.</summary>
      /// <returns>A new object that is a copy of this instance.</returns>
      public object Clone()
      {
         // Each ramp is cloned, so editing a ramp in the copy leaves the original's ramps
         // unchanged. The order is kept.
         PressureRampCollection collection = new PressureRampCollection();
         foreach (PressureRamp ramp in this)
         {
            collection.Add((PressureRamp) ramp.Clone());
         }
         return collection;
      }
   }
}
