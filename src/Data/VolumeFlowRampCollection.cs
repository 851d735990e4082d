using Brimerel.GCMS.Data.PhysicalQuantity;

namespace Brimerel.GCMS.Data
{
   /// <summary>
   /// Represents a collection of <i>Ramps</i>.
   /// </summary>
   public class VolumeFlowRampCollection : RampCollection<VolumeFlowRamp, VolumeFlow, VolumeFlow, VolumeFlowRate>, System.ICloneable
   {
      /// <summary>Creates a new object that is a copy of the current instance.</summary>
      /// <returns>A new object that is a copy of this instance.</returns>
      public object Clone()
      {
         // Each ramp is cloned, so edits to ramps in the copy don't reach the original. The order
         // is kept.
         VolumeFlowRampCollection collection = new VolumeFlowRampCollection();
         foreach (VolumeFlowRamp ramp in this)
         {
            collection.Add((VolumeFlowRamp) ramp.Clone());
         }
         return collection;
      }
   }
}
