namespace Infragistics.Shared
{
	using System;
	using System.Resources;
	using System.Reflection;
	using System.Diagnostics;
	using System.Globalization;
	using System.Threading;

	/// <summary>
	/// Lazily created singleton holding one ResourceManager per resource base name.
	/// </summary>
	internal sealed class SR
	{
		private static SR loader = null;
		private ResourceManager[] resources;

		private SR()
		{
			string assemList = AssemblyRef.BaseResourceName;
			// A semicolon-separated list; empty entries are skipped. Names are counted first so
			// the array is sized exactly. Here the list holds a single name.
			string[] names = assemList.Split(';');
			int i=0;
			foreach (string s in names) 
				if (s != null && s.Length > 0)
					i++;

			resources = new ResourceManager[i];
			Assembly assem = this.GetType().Assembly;

			int j=0;
			foreach (string s in names) 
				if (s != null && s.Length > 0)
					resources[j++] = new ResourceManager(s, assem);
		}

		private static SR GetLoader() 
		{
			if (loader == null) 
			{
				Type type = typeof(SR);

				// Double-checked lock on the SR type, so only one loader is built when threads
				// race.
				Monitor.Enter(type);
				try 
				{
					if (loader == null)
						loader = new SR();
				}
				finally 
				{
					Monitor.Exit(type);
				}
			}
			return loader;
		}


		public static string GetString(string name) 
		{
			return SR.GetString(null, name);
		}

		public static string GetString(string name, params object[] args) 
		{
			return SR.GetString(null, name, args);
		}

		public static string GetString(CultureInfo culture, string name)
		{
			return SR.GetString (culture, name, null);
		}

		public static string GetString(CultureInfo culture, string name, params object[] args) 
		{
			return SR.GetStringHelper(true, culture, name, args);
		}

		/// <summary>
		/// Lookup order is customized string first (skipped by the Uncustomized overloads), then
		/// product resources. A missing name yields an empty string, so value is never null below.
		/// </summary>
		private static string GetStringHelper(bool allowCustomizedStrings, CultureInfo culture, string name, params object[] args) 
		{
			string value = null;

			if ( allowCustomizedStrings )
			{
				value = global::ResourceCustomizerLocator.Customizer.GetCustomizedString( name );
			}
			// If the string wasn't sand boxed in a language pack resource dll,
			if ( value == null )
			{
				// then get the string from the actual product resource assembies.
				SR sys = SR.GetLoader();
				if (sys == null)
					return string.Empty;
				value = sys.GetString(name, culture);
				if (value == null)
					value = string.Empty;
			}

			// Formatting happens only when arguments are given and the text has at least three
			// characters, the length of the shortest placeholder "{0}". On a bad pattern the
			// unformatted text is returned, and Debug builds assert.
			if ( args != null && args.Length != 0 && value.Length > 2 ) 
			{
				try 
				{
					value = string.Format(null, value, args);
				}
				catch 
				{
					Debug.Assert(false, "Error formatting resource string.");
				}
			}
			return value;
		}

		/// <summary>
		/// The first manager that knows the name wins, in list order. Returns null if none does.
		/// </summary>
		private string GetString(string name, CultureInfo culture) 
		{
			for (int i=0; i<resources.Length; i++) 
			{
				string s = resources[i].GetString(name, culture);
				if (s != null)
					return s;
			}
			return null;
		}

		/// <summary>
		/// Retrieves the string from the resources without the customization.
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public static string GetUncustomizedString( string name )
		{
			return SR.GetUncustomizedString( null, name );
		}

		/// <summary>
		/// Retrieves the formatted string from the resources without the customization.
		/// </summary>
		/// <param name="name"></param>
		/// <param name="args"></param>
		/// <returns></returns>
		public static string GetUncustomizedString( string name, params object[] args )
		{
			return SR.GetUncustomizedString( null, name, args );
		}

		/// <summary>
		/// Retrieves the string from the resources with the specified culture and without the customization.
		/// </summary>
		/// <param name="culture"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		public static string GetUncustomizedString( CultureInfo culture, string name )
		{
			return SR.GetUncustomizedString( culture, name, null );
		}

		/// <summary>
		/// Retrieves the formatted string from the resources with the specified culture and without the customization.
		/// </summary>
		/// <param name="culture"></param>
		/// <param name="name"></param>
		/// <param name="args"></param>
		/// <returns></returns>
		public static string GetUncustomizedString( CultureInfo culture, string name, params object[] args )
		{
			return SR.GetStringHelper( false, culture, name, args );
		}

		/// <summary>
		/// Retrieves an object of specified type. Only works for
		/// bitmaps and strings.
		/// </summary>
		/// <param name="name">Resource name</param>
		/// <returns>Object of the specified type</returns>
		public static object GetObject( string name )
		{
			return SR.GetObject( null, name );
		}

		/// <summary>
		/// Retrieves an object of specified type. Only works for
		/// bitmaps and strings.
		/// </summary>
		/// <param name="name">Resource name</param>
		/// <returns>Object of the specified type</returns>
		public static object GetObject( CultureInfo culture, string name )
		{
			SR sys = SR.GetLoader();
			if (sys == null)
				return null;
			return sys.GetObject(name, culture);
		}

		/// <summary>
		/// Retrieves an object of specified type. Only works for
		/// bitmaps and strings.
		/// </summary>
		/// <param name="name">Resource name</param>
		/// <returns>Object of the specified type</returns>		
		private object GetObject( string name, CultureInfo culture ) 
		{
			for ( int i = 0; i < resources.Length; i++ ) 
			{
				object result = resources[i].GetObject(name, culture);
				if (result != null)
					return result;
			}
			return null;
		}
	}
}
