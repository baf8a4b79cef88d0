using System.Resources;

namespace Infragistics.Win.UltraWinTabbedMdi
{
	/// <summary>
	/// Provides exception messages used in the control.
	/// </summary>
	/// <remarks>
	/// <p class="body">All the exception messages can be accessed through the GetExceptionMessage static method, providing the exception number.</p>
	/// </remarks>
	public class Resources
	{
		private Resources() { }

		/// <summary>
		/// An instance of the 'ResourceCustomizer' class that you can use to obtain alternate resource (i.e. localized) strings for the Infragistics controls.
		/// </summary>
		public static Infragistics.Shared.ResourceCustomizer Customizer
		{
			// Every member forwards to the shared resource helpers. The private constructor stops
			// anyone creating an instance.
			get { return ResourceCustomizerLocator.Customizer; }
		}

		/// <summary>
		/// Returns the string with the specified name in a specified format for the current UI culture, substituting specified arguments for placeholders in the string
		/// </summary>
		/// <param name="name">The name of the resource to retrieve.</param>
		/// <param name="args">An array of objects whose values replace the placeholders in the resource string.</param>
		/// <returns>A localized string if one is found based on the ResourceCustomizer or an empty string if a value is not found for resource with the specified name.</returns>
		public static string GetString( string name, params object [] args )
		{
			// This overload substitutes the args into the placeholders of the resource string.
			return Shared.SR.GetString( name, args );
		}

		/// <summary>
		/// Returns the string with the specified name in a specified format for the current UI culture
		/// </summary>
		/// <param name="name">The name of the resource to retrieve.</param>
		/// <returns>A localized string if one is found based on the ResourceCustomizer or an empty string if a value is not found for resource with the specified name.</returns>
		public static string GetString( string name )
		{
			return Shared.SR.GetString( name );
		}

		/// <summary>
		/// Returns the  object with the specified name for the current UI culture.
		/// </summary>
		/// <param name="name">The name of the resource to retrieve.</param>
		/// <returns>A localized object if one is found based on the ResourceCustomizer or an empty string if a value is not found for resource with the specified name.</returns>
		public static object GetObject( string name )
		{
			return Shared.SR.GetObject( name );
		}
	}
}
