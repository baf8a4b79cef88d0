using System.Resources;

namespace BrateTor
{
	/// <summary>
	/// Die Texte der Meldungen dieser Bibliothek (Resources.resx).
	/// </summary>
	internal static class Resources
	{
		private static readonly ResourceManager s_resourceManager = new ResourceManager( "BrateTor.Resources", typeof( Resources ).Assembly );

		/// <summary>Meldung, wenn ein 2D-Vektor nicht aus genau zwei Werten besteht.</summary>
		internal static string ERR_2_ELEMENTS {
			get { return s_resourceManager.GetString( "ERR_2_ELEMENTS", null ); }
		}

		/// <summary>Meldung, wenn ein Vektor nicht aus genau drei Werten besteht.</summary>
		internal static string ERR_3_ELEMENTS {
			get { return s_resourceManager.GetString( "ERR_3_ELEMENTS", null ); }
		}

		/// <summary>Meldung, wenn ein Richtungsvektor die Länge null hat.</summary>
		internal static string ERR_NOT_NULL {
			get { return s_resourceManager.GetString( "ERR_NOT_NULL", null ); }
		}
	}
}
