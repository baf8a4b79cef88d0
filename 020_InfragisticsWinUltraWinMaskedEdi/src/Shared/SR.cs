using System.Globalization;
using System.Resources;

namespace Infragistics.Shared
{
	/// <summary>
	/// Reads this assembly's strings; a name the table does not hold reads as an empty string.
	/// </summary>
	internal sealed class SR
	{
		private static readonly ResourceManager resources = new ResourceManager( "Infragistics.Win.UltraWinMaskedEdit.strings", typeof( SR ).Assembly );

		private SR()
		{
		}

		public static string GetString( string name )
		{
			return GetString( name, null );
		}

		/// <summary>
		/// The string, formatted with the arguments when there are any.
		/// </summary>
		public static string GetString( string name, params object[] args )
		{
			string message = resources.GetString( name, CultureInfo.CurrentUICulture ) ?? string.Empty;

			if ( args != null && args.Length > 0 && message.Length > 0 )
				message = string.Format( CultureInfo.CurrentCulture, message, args );

			return message;
		}

		public static string GetUncustomizedString( string name )
		{
			return GetString( name, null );
		}
	}
}
