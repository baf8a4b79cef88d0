using System;
using System.Runtime.InteropServices;
using System.Resources;

namespace Infragistics.Shared
{
	#region Resources

	/// <summary>
	/// Allows string constants to be replaced by custom values.
	/// </summary>
	/// <remarks>
	/// <para>You can use the static 'Customizer ' property to get the customizer object to 
	/// specify the customized strings.</para>
	/// </remarks>
	/// <example>
	/// [C#]
	/// <code>
	///		Infragistics.Shared.Resources.Customizer.SetCustomizedString( 
	///			"MessageText_0", 
	///			"Good Morning, {0}" );
	///		Infragistics.Shared.Resources.Customizer.SetCustomizedString( 
	///			"TooltipTitleText", 
	///			"Help" );
	/// </code>
	/// </example>
	[ComVisible(false)]
	public sealed class Resources
	{
		private Resources() { }

		/// <summary>
		/// Returns the object used to retrieve customized strings
		/// </summary>
		public static ResourceCustomizer Customizer
		{
			get 
			{
				// All callers share the single customizer returned by ResourceCustomizerLocator.
				return ResourceCustomizerLocator.Customizer;
			}
		}

		/// <summary>
		/// Retrieves the formatted string for the specified resource
		/// </summary>
		/// <param name="name">The name of the resource to retrieve</param>
		/// <param name="args">The arguments to the string</param>
		/// <returns>The formatted string</returns>
		public static string GetString(string name, params Object[] args)
		{
			// Lookups go through SR.GetString, which may consult the customizer, so customised
			// text replaces the built-in strings here too.
			return SR.GetString( name, args );
		}

		/// <summary>
		/// Retrieves the formatted string for the specified resource
		/// </summary>
		/// <param name="name">The name of the resource to retrieve</param>
		/// <returns>The formatted string</returns>
		public static string GetString(string name)
		{
			return SR.GetString(name);
		}

		/// <summary>
		/// Retrieves the object for the specified resource
		/// </summary>
		/// <param name="name">The name of the resource</param>
		/// <exception cref="System.Resources.MissingManifestResourceException">Thrown when the specified name does not exist.</exception>
		public static object GetObject( string name )
		{
			return SR.GetObject( name );
		}
	}

	#endregion // Resources
}
