using System;
using System.Resources;
using System.Reflection;
using System.Globalization;
using System.Threading; 
using Infragistics.Shared;

namespace Infragistics.Shared
{
	#region SR
	
	/// <summary>
	/// Loads localised strings and objects from the assembly's resources, created once and shared.
	/// </summary>
	internal sealed class SR
	{
		private static SR   loader;
		
		/// <summary>
		/// May hold several resource names separated by semicolons; empty entries are skipped.
		/// </summary>
		const string s_resourceNames = "Infragistics.Win.UltraWinExplorerBar.strings";

		// Capture all the resources into an array
		//
		private ResourceManager[] resources = null;



		private SR()
		{

			// Capture all the resources into an array. The s_resourceNames is a semicolon delimited
			// list of qualified resource names.
			//
			string s_resources = s_resourceNames;

			int resCount = 0;

			string[] rs = s_resources.Split(new char[] {';'});

			for ( int i = 0; i < rs.Length; i++ )
			{
				string s = rs[i];

				if ( null == s || 0 == s.Length )
					continue;

				resCount++;
			}


			// The first pass only counts the non-empty names so that the array can be sized
			// exactly.
			this.resources = new ResourceManager[ resCount ];

			Assembly assembly = this.GetType().Assembly;

			int j = 0;

			for ( int i = 0; i < rs.Length; i++ )
			{
				string s = rs[i];

				if ( null == s || 0 == s.Length )
					continue;

				this.resources[j++] = new ResourceManager( s, assembly );
			}
			
		}

		/// <summary>
		/// Double-checked creation under a lock on the type, so concurrent first calls build only
		/// one loader.
		/// </summary>
		private static SR GetLoader()
		{
			if( loader == null )
			{
				Type type = typeof( SR );
				System.Threading.Monitor.Enter( type );
				try
				{
					if( loader == null )
					{
						loader = new SR();
					}
				}
				finally
				{
					System.Threading.Monitor.Exit( type );
				}
			}

			return loader;
		}

		public static string GetString(string name)
		{
			return GetString( null, name );
		}

		public static string GetString(string name, params object [] args )
		{
			return GetString( null, name, args );
		}
		
		public static string GetString(CultureInfo culture, string name )
		{
			return GetString( culture, name, null );
		}

		public static string GetString(CultureInfo culture, string name, params object [] args )
		{
			return GetStringHelper( true, culture, name, args );
		}

		/// <summary>
		/// A customised string, when allowed, takes priority over the resources; a name found
		/// nowhere yields an empty string, never null.
		/// </summary>
		private static string GetStringHelper( bool allowCustomizedStrings, CultureInfo culture, string name, params object [] args )
		{
			string message = null;


			if ( allowCustomizedStrings  )
				message = global::ResourceCustomizerLocator.Customizer.GetCustomizedString( name );

			if ( message == null )
			{
				SR loader = GetLoader();
				if( loader == null )
					return string.Empty;
				message = loader.GetString( name, culture );

				if ( null == message )
					message = string.Empty;
			}

			// Formatting is skipped for very short messages, and a format error leaves the message
			// unformatted rather than throwing.
			if ( args != null && args.Length > 0 && message.Length > 2 )
			{
				try
				{
                    message = string.Format( null, message, args );
                }
				catch { }
			}
			return message;
		}

		/// <summary>
		/// Resource managers are searched in order, so the first one that defines the name wins.
		/// </summary>
		private string GetString( string name, CultureInfo culture )
		{

			// We need to iterate thru the list of resource managers since
			// the requested name could reside in any one of them.
			//
			// Return the string using the culture specified
			foreach ( ResourceManager res in this.resources )
			{
				string s = res.GetString( name, culture );
				
				if ( null != s )
					return s;
			}

			return null;
		}


		public static string GetUncustomizedString(string name)
		{
			return GetUncustomizedString( null, name );
		}

		public static string GetUncustomizedString(string name, params object [] args )
		{
			return GetUncustomizedString( null, name, args );
		}
		
		public static string GetUncustomizedString(CultureInfo culture, string name )
		{
			return GetUncustomizedString( culture, name, null );
		}

		public static string GetUncustomizedString(CultureInfo culture, string name, params object [] args )
		{
			return GetStringHelper( false, culture, name, args );
		}

		public static object GetObject(string name)
		{
			return GetObject(null, name);
		}

		public static object GetObject(CultureInfo culture, string name)
		{
			SR loader = GetLoader();
			return (loader == null)? null : loader.GetObject(name, culture);
		}

		/// <summary>
		/// Same search order as GetString; user customisations are not consulted for objects.
		/// </summary>
		private object GetObject( string name, CultureInfo culture )
		{
			// We need to iterate thru the list of resource managers since
			// the requested name could reside in any one of them.
			//
			// Return the object using the culture specified
			foreach ( ResourceManager res in this.resources )
			{
				object o = res.GetObject( name, culture );
				
				if ( null != o )
					return o;
			}

			return null;

		}
	}

	#endregion //SR
}
