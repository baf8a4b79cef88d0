using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Gives access to the strings of the toolbars assembly and to its resource customizer, through which an application replaces them.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public sealed class Resources
	{
		private Resources()
		{
		}

		/// <summary>
		/// Returns the resource customizer for the assembly.
		/// </summary>
		public static ResourceCustomizer Customizer
		{
			get { return ResourceCustomizerLocator.Customizer; }
		}

		/// <summary>
		/// Returns a string from the resource manager, formatted with the arguments.
		/// </summary>
		public static string GetString(string name, params object[] args)
		{
			return SR.GetString(name, args);
		}

		/// <summary>
		/// Returns a string from the resource manager.
		/// </summary>
		public static string GetString(string name)
		{
			return SR.GetString(name);
		}

		/// <summary>
		/// Returns an object from the resource manager.
		/// </summary>
		public static object GetObject(string name)
		{
			return SR.GetObject(name);
		}
	}
}
