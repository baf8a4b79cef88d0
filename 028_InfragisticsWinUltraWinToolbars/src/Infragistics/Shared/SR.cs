using System;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Threading;

namespace Infragistics.Shared
{
	/// <summary>
	/// SR class.
	/// </summary>
	internal sealed class SR
	{
		#region Resource Names

		internal const string LC_Appearance = "LC_Appearance";
		internal const string LC_Behavior = "LC_Behavior";
		internal const string LC_Data = "LC_Data";
		internal const string LD_NavigationToolbar_P_MaximumNavigationItems = "LD_NavigationToolbar_P_MaximumNavigationItems";
		internal const string LD_NavigationToolbar_P_MenuSettings = "LD_NavigationToolbar_P_MenuSettings";
		internal const string LD_NavigationToolbar_P_Settings = "LD_NavigationToolbar_P_Settings";
		internal const string LD_NavigationToolbar_P_Visible = "LD_NavigationToolbar_P_Visible";

		#endregion

		#region Private Fields

		private static SR loader = null;
		private ResourceManager[] resources;

		#endregion

		#region Private Ctor

		/// <summary>
		/// The name may list several resource bases separated by ';'. Empty segments are skipped,
		/// so the array holds only real entries.
		/// </summary>
		private SR() : base()
		{
			string name = "Infragistics.Win.UltraWinToolbars.strings";
			string[] names = name.Split(new char[]{';'});

			// get the resource managers that we need to check.
			int count = 0;
			
			foreach(string checkName in names)
				if (checkName != null && checkName.Length > 0)
					count++;

			this.resources = new ResourceManager[count];

			Assembly assembly = this.GetType().Assembly;

			int index = 0;
			foreach(string checkName in names)
				if (checkName != null && checkName.Length > 0)
				this.resources[index++] = new ResourceManager(checkName, assembly);
		}

		#endregion

		#region Methods that are required to be present on custom invokers

		/// <summary>
		/// Double-checked lock: the inner check stops two threads that both saw null from each
		/// building a loader.
		/// </summary>
		private static SR GetLoader()
		{
			if (loader == null)
			{
				Type type1 = typeof(SR);
				Monitor.Enter(type1);
				try
				{
					if (loader == null)
					{
						loader = new SR();
					}
				}
				finally
				{
					Monitor.Exit(type1);
				}
			}
			return loader;
		}

		#region GetString

		/// <summary>
		/// Gets the requested resource string.
		/// </summary>
		/// <param name="name">The name of the resource string</param>
		/// <returns>
		/// Returns a String value
		/// </returns>
		public static string GetString(string name)
		{
			return GetString(null, name);
		}

		/// <summary>
		/// Gets the requested resource string.
		/// </summary>
		/// <param name="name">The name of the resource string</param>
		/// <param name="args">Arguments to use as format specifiers.</param>
		/// <returns>
		/// Returns a String value
		/// </returns>
		public static string GetString(string name, params object[] args)
		{
			return GetString(null, name, args);
		}

		/// <summary>
		/// Gets the requested resource string.
		/// </summary>
		/// <param name="culture">The culture to use when getting the requested string.</param>
		/// <param name="name">The name of the resource string</param>
		/// <returns>
		/// Returns a String value
		/// </returns>
		public static string GetString(CultureInfo culture, string name)
		{
			return GetString(culture, name, null);
		}

		/// <summary>
		/// Gets the requested resource string.
		/// </summary>
		/// <param name="culture">The culture to use when getting the requested string.</param>
		/// <param name="name">The name of the resource string</param>
		/// <param name="args">Arguments to use as format specifiers.</param>
		/// <returns>
		/// Returns a String value
		/// </returns>
		public static string GetString(CultureInfo culture, string name, params object[] args)
		{
			return GetStringHelper(true, culture, name, args);
		}

		private static string GetStringHelper(bool allowCustomizedStrings, CultureInfo culture, string name, params object[] args)
		{
			string resString = null;
			
			// A customized string, when one exists, takes priority over the embedded resources.
			// The uncustomized overloads skip this step.
			if (allowCustomizedStrings)
				resString = global::ResourceCustomizerLocator.Customizer.GetCustomizedString(name);

			if (resString == null)
			{
				SR sys = GetLoader();
				if (sys == null)
					return string.Empty;
				resString = sys.GetString(name, culture);
				// A missing resource yields an empty string, never null, so callers can use the
				// result directly.
				if (resString == null)
					resString = string.Empty;
			}
			if (args != null && args.Length > 0)
			{
				// Formatting is skipped for strings of two characters or fewer. A format failure
				// is swallowed, and the unformatted text is returned.
				if (resString.Length > 2)
				{
					try
					{
						resString = String.Format(CultureInfo.CurrentCulture, resString, args);
					}
					catch{}
				}
			}
			return resString;
		}

		private string GetString(string name, CultureInfo culture)
		{
			// Managers are searched in the order the names were given; the first non-null hit
			// wins.
			foreach (ResourceManager resource in resources)
			{
				string s = resource.GetString(name, culture);

				if (s != null)
					return s;
			}

			return null;
		}
		#endregion

		#region GetUncustomizedString

		/// <summary>
		/// Gets the requested uncustomized resource string.
		/// </summary>
		/// <param name="name">The name of the resource string</param>
		/// <returns></returns>
		public static string GetUncustomizedString(string name)
		{
			return GetUncustomizedString(null, name);
		}

		/// <summary>
		/// Gets the requested uncustomized resource string.
		/// </summary>
		/// <param name="name">The name of the resource string</param>
		/// <param name="args">Arguments to use as format specifiers.</param>
		/// <returns>
		/// Returns a String value
		/// </returns>
		public static string GetUncustomizedString(string name, params object[] args)
		{
			return GetUncustomizedString(null, name, args);
		}

		/// <summary>
		/// Gets the requested uncustomized resource string.
		/// </summary>
		/// <param name="culture">The culture to use when getting the requested string.</param>
		/// <param name="name">The name of the resource string</param>
		/// <returns>
		/// Returns a String value
		/// </returns>
		public static string GetUncustomizedString(CultureInfo culture, string name)
		{
			return GetUncustomizedString(culture, name, null);
		}

		/// <summary>
		/// Gets the requested uncustomized resource string.
		/// </summary>
		/// <param name="culture">The culture to use when getting the requested string.</param>
		/// <param name="name">The name of the resource string</param>
		/// <param name="args">Arguments to use as format specifiers.</param>
		/// <returns>
		/// Returns a String value
		/// </returns>
		public static string GetUncustomizedString(CultureInfo culture, string name, params object[] args)
		{
			return GetStringHelper(false, culture, name, args);
		}
		#endregion

		#region GetObject
		/// <summary>
		/// Gets the requested resource object.
		/// </summary>
		/// <param name="name">The name of the object</param>
		/// <returns>
		/// Returns an Object value
		/// </returns>
		public static object GetObject(string name)
		{
			return GetObject(null, name);
		}

		/// <summary>
		/// Gets the requested resource object
		/// </summary>
		/// <param name="culture">The culture to use when getting the requested object.</param>
		/// <param name="name">The name of the object</param>
		/// <returns>
		/// Returns an Object value
		/// </returns>
		public static object GetObject(CultureInfo culture, string name)
		{
			SR sys = GetLoader();
			if (sys == null)
				return null;
			return sys.GetObject(name, culture);
		}

		private object GetObject(string name, CultureInfo culture)
		{
			foreach (ResourceManager resource in resources)
			{
				object o = resource.GetObject(name, culture);

				if (o != null)
					return o;
			}

			return null;
		}
		#endregion

		#endregion
	}

	[AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
	internal sealed class LocalizedCategoryAttribute : System.ComponentModel.CategoryAttribute
	{
		public LocalizedCategoryAttribute(string category) : base(category) { }

		/// <summary>
		/// Category names are looked up as resource keys. Customizations are ignored here.
		/// </summary>
		protected override string GetLocalizedString(string value)
		{
			return SR.GetUncustomizedString(null, value);
		}
	}

	[AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
	internal sealed class LocalizedDescriptionAttribute : System.ComponentModel.DescriptionAttribute
	{
		public LocalizedDescriptionAttribute(string description) : base(description) { }

		private bool loaded = false;

		public override string Description
		{
			get
			{
				// The lookup runs only once: the resolved text replaces DescriptionValue, so later
				// calls return the cached result.
				if (!loaded)
				{
					loaded = true;
					DescriptionValue = SR.GetUncustomizedString(null, base.Description);
				}
				return base.Description;
			}
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	internal sealed class LocalizedUltraPropertyPageAttribute : UltraPropertyPageAttribute
	{
		public LocalizedUltraPropertyPageAttribute(string tabCaption, Type ultraPropControlType) : base(tabCaption, ultraPropControlType) { }
		public LocalizedUltraPropertyPageAttribute(string tabCaption, string ultraPropControlType) : base(tabCaption, ultraPropControlType) { }

		public override string TabCaption
		{
			get
			{
				// The caption is resolved on every access, with no caching.
				return SR.GetUncustomizedString(null, base.TabCaption);
			}
		}
	}
}
