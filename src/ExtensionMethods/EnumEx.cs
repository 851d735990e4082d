using System;
using System.Collections.Generic;
using System.Resources;

namespace Brimerel.GCMS.ExtensionMethods
{
   /// <summary>
   /// Extension methods for enumerations.
   /// </summary>
   public static class EnumEx
   {
      /// <summary>
      /// ResourceManagers are reused across calls, one for each namespace and assembly.
      /// </summary>
      private static Dictionary<string, ResourceManager> ResManagers = new Dictionary<string, ResourceManager>();

      /// <summary>
      /// Returns the value if it is defined in its enumeration; otherwise the default value.
      /// </summary>
      /// <typeparam name="T">The enumeration type.</typeparam>
      /// <param name="value">The value.</param>
      /// <param name="defaultValue">The default value.</param>
      /// <returns>A defined enumeration value.</returns>
      public static T RestrictToValid<T>(T value, T defaultValue)
      {
         if (!typeof(T).IsEnum)
         {
            throw new ArgumentException("Type is not an enumeration.");
         }
         // A flags combination that is not itself declared counts as undefined. For example,
         // Read|Write is replaced by defaultValue when only Read and Write are declared.
         if (!Enum.IsDefined(typeof(T), value))
         {
            return defaultValue;
         }
         return value;
      }

      /// <summary>
      /// Returns the localized text for the enumeration value.
      /// </summary>
      /// <param name="value">The value.</param>
      /// <returns>The localized text.</returns>
      public static string ToString(Enum value)
      {
         return ToStringMsg(value);
      }

      /// <summary>
      /// Looks up the localized text for the enumeration value in the "Enumerations" resources
      /// of the enumeration's namespace, falling back to the value's name.
      /// </summary>
      /// <param name="value">The value.</param>
      /// <returns>The localized text.</returns>
      public static string ToStringMsg(this Enum value)
      {
         string text;
         try
         {
            Type enumType = value.GetType();
            // The assembly is part of the key because the same namespace in two assemblies has
            // separate resources.
            string managerKey = enumType.Namespace + "," + enumType.Assembly.FullName;

            ResourceManager manager;
            // The cache is shared by every thread, so lookups and additions take turns on it.
            lock (ResManagers)
            {
               if (!ResManagers.TryGetValue(managerKey, out manager))
               {
                  manager = new ResourceManager(enumType.Namespace + ".Enumerations", enumType.Assembly);
                  ResManagers[managerKey] = manager;
               }
            }

            // A nested enum's key keeps its outer type with "+". For example, Mode nested in class
            // Oven gives the key "Oven+Mode.Value".
            string typeName = enumType.DeclaringType != null
               ? enumType.FullName.Substring(enumType.Namespace.Length + 1)
               : enumType.Name;

            // A missing key returns null and falls back to the value's name.
            text = manager.GetString(typeName + "." + value.ToString()) ?? value.ToString();
         }
         catch
         {
            // Any lookup failure, such as a missing resource file, falls back to the value's name.
            text = value.ToString();
         }
         return text;
      }
   }
}
