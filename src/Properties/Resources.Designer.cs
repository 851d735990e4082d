namespace Brimerel.GCMS.Properties
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal Resources()
        {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("Brimerel.GCMS.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Negative.
        /// </summary>
        internal static string Boolean_Negative
        {
            get { return ResourceManager.GetString("Boolean_Negative"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to No.
        /// </summary>
        internal static string Boolean_No
        {
            get { return ResourceManager.GetString("Boolean_No"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Off.
        /// </summary>
        internal static string Boolean_Off
        {
            get { return ResourceManager.GetString("Boolean_Off"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to On.
        /// </summary>
        internal static string Boolean_On
        {
            get { return ResourceManager.GetString("Boolean_On"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Positive.
        /// </summary>
        internal static string Boolean_Positive
        {
            get { return ResourceManager.GetString("Boolean_Positive"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Yes.
        /// </summary>
        internal static string Boolean_Yes
        {
            get { return ResourceManager.GetString("Boolean_Yes"); }
        }
    }
}
