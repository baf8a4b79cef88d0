namespace Infragistics.Win.UltraWinDock
{	
    using System;
    using System.Resources;
    using Infragistics.Shared;

    /// <summary>
    /// A utility class to provide access to resources
    /// </summary>
    public class Resources
    {
		/// <summary>
		/// Private constructor: the class only has static members and is never instantiated.
		/// </summary>
		private Resources() {} 

		/// <summary>
		/// Returns the <see cref="ResourceCustomizer"/> used to customize resource strings.
		/// </summary>
        public static ResourceCustomizer Customizer
        {
            // Customizer shared through the locator, so customized strings apply to every lookup.
            get { return ResourceCustomizerLocator.Customizer; }
        }

        /// <summary>
        /// Returns a localized resource string based on the passed in resource identifier and accompanying argument array.
        /// </summary>
        /// <param name="name">Enumeration identifier of a predefined resource string.</param>
        /// <param name="args">An array of various arguments whose types conform with the predefined format parameters required by the predefined resource string.</param>
        /// <returns>Localized resource string based on the passed in resource identifier and accompanying argument array.</returns>
		public static string GetString(string name, params object[] args)
		{
            return SR.GetString( name, args );
        }

		/// <summary>
        /// Returns a localized resource string based on the passed in resource identifier.
		/// </summary>
		/// <param name="name">Resource identifier.</param>
		/// <returns>Localized resource string based on the passed in resource identifier.</returns>
		public static string GetString(string name)
		{
			return SR.GetString(name);
		}

		/// <summary>
		/// Returns a localized resource object based on the passed in object identifier.
		/// </summary>
		/// <param name="name">Object identifier.</param>
		/// <returns>Localized resource object based on the passed in object identifier.</returns>
		public static object GetObject(string name)
		{
			return SR.GetObject(name);
		}
	}
}
