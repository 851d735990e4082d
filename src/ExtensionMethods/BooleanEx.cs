using Brimerel.GCMS.Properties;

namespace Brimerel.GCMS.ExtensionMethods
{
   /// <summary>
   /// Extension methods for <see cref="bool"/>.
   /// </summary>
   public static class BooleanEx
   {
      /// <summary>
      /// Returns one of two messages depending on the value.
      /// </summary>
      /// <param name="value">The value.</param>
      /// <param name="trueMsg">Message returned when the value is true.</param>
      /// <param name="falseMsg">Message returned when the value is false.</param>
      /// <returns>The matching message.</returns>
      public static string ToString(this bool value, string trueMsg, string falseMsg)
      {
         // Either message is returned as given, including null.
         return value ? trueMsg : falseMsg;
      }

      /// <summary>
      /// Returns the localized On/Off text for the value.
      /// </summary>
      public static string ToOnOff(this bool value)
      {
         // The text comes from the assembly resources, so it follows the resource culture or the
         // current UI culture.
         return ToString(value, Resources.Boolean_On, Resources.Boolean_Off);
      }

      /// <summary>
      /// Returns the localized Yes/No text for the value.
      /// </summary>
      public static string ToYesNo(this bool value)
      {
         return ToString(value, Resources.Boolean_Yes, Resources.Boolean_No);
      }

      /// <summary>
      /// Returns the localized Positive/Negative text for the value.
      /// </summary>
      public static string ToPositiveNegative(this bool value)
      {
         return ToString(value, Resources.Boolean_Positive, Resources.Boolean_Negative);
      }
   }
}
