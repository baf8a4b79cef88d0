using System;
using Infragistics.Win;
using Infragistics.Shared;
using System.Windows.Forms;
namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Provides access to the resources used in the assembly.
	/// </summary>
	public class Resources
	{
		// no public no-arg constructor for this class
		private Resources()
		{
		}

		/// <summary>
		/// Resource customizer object used to retrieve resource strings used in the assembly
		/// </summary>
		public static Infragistics.Shared.ResourceCustomizer Customizer 
		{
			// All resource lookups in this class go through the shared string pool; this exposes
			// its customizer so strings can be overridden.
			get { return ResourceCustomizerLocator.Customizer; }
		}

		/// <summary>
		/// Retrieves a formatted string from the default string pool using the supplied name.
		/// </summary>
		/// <param name="name">Name of resource to retrieve</param>
		/// <param name="args">List of arguments to use to format resource string via <see cref="String.Format(string,object[])"/> method.</param>
		/// <returns>Formatted string from string pool.</returns>
		public static string GetString( string name, params Object[] args )
		{
			return Infragistics.Shared.SR.GetString( name, args );
		}

		/// <summary>
		/// Retrieves a string from the default string pool using the supplied name.
		/// </summary>
		/// <param name="name">Name of resource to retrieve</param>
		/// <returns>String from string pool.</returns>
		public static string GetString( string name )
		{
			return Infragistics.Shared.SR.GetString( name );
		}

		/// <summary>
		/// Retrieves an non string object from the string pool using the supplied name.
		/// </summary>
		/// <param name="name">Name of non string resource to retrieve</param>
		/// <returns>String object from string pool.</returns>
		public static object GetObject( string name )
		{
			return Infragistics.Shared.SR.GetObject( name );
		}
	}
}
