using Brimerel.GCMS.Data.PhysicalQuantity;

namespace Brimerel.GCMS.Data
{
   /// <summary>
   /// A collection of temperature ramps.
   /// </summary>
   public class TemperatureRampCollection : RampCollection<TemperatureRamp, Temperature, TemperatureSpan, TemperatureRate>, System.ICloneable
   {
      /// <summary>Creates a new object that is a copy of the current instance.</summary>
      /// <returns>A new object that is a copy of this instance.</returns>
      public object Clone()
      {
         // Each ramp is cloned, so edits to ramps in the copy don't reach the original. The order
         // is kept.
         TemperatureRampCollection collection = new TemperatureRampCollection();
         foreach (TemperatureRamp ramp in this)
         {
            collection.Add((TemperatureRamp) ramp.Clone());
         }
         return collection;
      }
   }
}
