using Infragistics.Shared;
using System.Runtime.InteropServices;

#pragma warning disable 0618
namespace Infragistics.Win {
	/// <summary>
	/// Hidden from COM callers.
	/// </summary>
	[System.Runtime.InteropServices.ComVisibleAttribute(false)]
	public sealed class Resources {
		/// <summary>
		/// The private constructor prevents instances. Every member is static.
		/// </summary>
		private Resources() {
		}

		/// <summary>
		/// Returns the resource customizer for the assembly.
		/// </summary>
		public static ResourceCustomizer Customizer {
			get {
				// Returns whatever customizer ResourceCustomizerLocator currently holds.
				return ResourceCustomizerLocator.Customizer;
			}
		}
		
		/// <summary>
		/// Returns a string from the resource manager.
		/// </summary>
		/// <param name="name"> - name of the string to return from the WinGridStrings resource.</param>
		/// <param name="args"> - arguements used to format the resource string.</param>
		/// <returns>A localized string from the WinGridStrings resource.</returns>
		/// <seealso cref="Infragistics.Shared.ResourceCustomizer"/>
		/// <seealso cref="ResourceCustomizer.GetString"/>
		/// <seealso cref="ResourceCustomizer.SetCustomizedString"/>
		public static string GetString(string name, params object[] args) {
			// Forwards to SR.GetString. The args are passed through unchanged for formatting.
			return SR.GetString(name, args);
		}
		
		/// <summary>
		/// Returns a string from the resource manager.
		/// </summary>
		/// <param name="name"> - name of the string to return from the WinGridStrings resource.</param>
		/// <returns>A localized string from the WinGridStrings resource.</returns>
		/// <seealso cref="Infragistics.Shared.ResourceCustomizer"/>
		/// <seealso cref="ResourceCustomizer.GetString"/>
		/// <seealso cref="ResourceCustomizer.SetCustomizedString"/>
		public static string GetString(string name) {
			return SR.GetString(name);
		}
		
		/// <summary>
		/// Returns an object from the resource manager.
		/// </summary>
		/// <param name="name"> - name of the object to return from the WinGridStrings resource.</param>
		/// <returns>An object from the WinGridStrings resource.</returns>
		/// <seealso cref="Infragistics.Shared.ResourceCustomizer"/>
		/// <seealso cref="ResourceCustomizer.GetObject"/>
		/// <seealso cref="ResourceCustomizer.SetCustomizedObject"/>
		public static object GetObject(string name) {
			// Forwards to SR.GetObject. No cast or conversion is done here.
			return SR.GetObject(name);
		}
	}
	
}
