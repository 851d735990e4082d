namespace Brimerel.GCMS.Properties
{
    using System;

    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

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
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        ///   Looks up a localized string similar to Negative.
        /// </summary>
        internal static string Boolean_Negative
        {
            get { return ResourceManager.GetString("Boolean_Negative", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to No.
        /// </summary>
        internal static string Boolean_No
        {
            get { return ResourceManager.GetString("Boolean_No", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Off.
        /// </summary>
        internal static string Boolean_Off
        {
            get { return ResourceManager.GetString("Boolean_Off", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to On.
        /// </summary>
        internal static string Boolean_On
        {
            get { return ResourceManager.GetString("Boolean_On", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Positive.
        /// </summary>
        internal static string Boolean_Positive
        {
            get { return ResourceManager.GetString("Boolean_Positive", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Yes.
        /// </summary>
        internal static string Boolean_Yes
        {
            get { return ResourceManager.GetString("Boolean_Yes", resourceCulture); }
        }
    }
}
