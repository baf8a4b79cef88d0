namespace Infragistics.Win.UltraWinListBar
{
	using System.Resources;
	using Infragistics.Shared;

	/// <summary>
	/// Specialized resource lookup class that honors localization and supports NLS
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public sealed class Resources
	{
		#region Constructor
		/// <summary>
		/// The private constructor means this class is only used through its static members.
		/// </summary>
		private Resources()
		{
		}
		#endregion Constructor

		#region GetCustomizer
		/// <summary>
		/// Returns a customizer for for resource strings.
		/// </summary>
		public static ResourceCustomizer Customizer 
		{
            // a helper class is used so that the number of static
            // references in this class is limited
            //
			get 
            {
                // Each call goes through the locator, so this class keeps no static customizer of
                // its own.
                return ResourceCustomizerLocator.Customizer;
            }
		}
		#endregion GetCustomizer 


		#region GetString

        /// <summary>
        /// Gets a localized string given its name
        /// </summary>
        /// <param name="name">The name of the resource</param>
        /// <param name="args">store the value of the format argument for the format string.</param>
        public static string GetString(string name, params object[] args)
        {
            // The args fill the placeholders in the looked-up format string.
            return SR.GetString(name, args);
        }

        /// <summary>
        /// Gets a localized string given its name
        /// </summary>
        /// <param name="name">The name of the resource</param>
        public static string GetString(string name)
        {
            return SR.GetString(name);
        }

		#endregion GetString

		#region GetObject

        /// <summary>
        /// Gets a localized object given its name
        /// </summary>
        /// <param name="name">The name of the resource</param>
        public static object GetObject(string name)
        {
            return SR.GetObject(name);
        }

		#endregion // GetObject
	}
}
