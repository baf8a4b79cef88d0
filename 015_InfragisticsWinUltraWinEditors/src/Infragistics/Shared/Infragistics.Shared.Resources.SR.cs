/*
 * Looks up localized strings and objects in the assembly's embedded resources, and supplies
 * designer attributes that get their text through that lookup. SR is a lazily created singleton
 * that holds one ResourceManager per name in a semicolon-separated list. Every static GetString
 * and GetUncustomizedString overload ends in GetStringHelper, which tries the resource customizer
 * first (string path only), then the resource managers in order, and then applies string.Format
 * when arguments are supplied. The attribute subclasses call SR when their text is read, and the
 * license attribute builds a static table of product entries from a version number when the type
 * is first used.
 */
namespace Infragistics.Shared 
{
    using System;
    using System.Resources;
    using System.Reflection;
    using System.Globalization;
    using System.ComponentModel;
    using System.Threading;

    /// <summary>
    /// Has only a private constructor, so the single instance comes from GetLoader, and callers use
    /// the static members.
    /// </summary>
    internal sealed class SR 
    {
        /// <summary>
        /// The shared instance. It is null until the first lookup, and GetLoader sets it exactly
        /// once.
        /// </summary>
        private static SR loader ;

        /// <summary>
        /// Resource managers in the order their names appear in the list. Lookups return the first
        /// non-null hit, so earlier names take precedence over later ones for the same key.
        /// </summary>
        private ResourceManager[] resources ;

	    /// <summary>
	    /// Takes two passes over the split names: the first counts the non-empty ones so the array
	    /// is sized exactly, the second fills it. For example, "a;;b" splits into three entries,
	    /// gives a count of 2, and yields two managers. The single name used here yields one
	    /// manager.
	    /// </summary>
	    private SR() 
	    {
            string resource = "Infragistics.Win.UltraWinEditors.strings" ;
		    string[] resourceNames = resource.Split( new char[] { ';' } );

            int resourceCount = 0;
            foreach (string name in resourceNames)
            {
                if (name != null && name.Length > 0)
                    resourceCount += 1;
            }
            this.resources = new System.Resources.ResourceManager[resourceCount];
            // Resource names are resolved inside the assembly that contains SR, not the calling
            // assembly.
            Assembly assembly = GetType().Assembly ;

            int i = 0;
            foreach( string resourceName in resourceNames )
            {
                if (resourceName != null && resourceName.Length > 0)
                    this.resources[i++] = new ResourceManager(resourceName, assembly);
            }
	    }

        /// <summary>
        /// Double-checked creation: the unlocked null test skips the lock once the loader exists,
        /// and the second test inside the lock stops two threads that both saw null from each
        /// building an instance. The lock object is the SR Type itself.
        /// </summary>
        private static SR GetLoader()
        {
            if (loader == null)
            {
                Type listType = typeof(SR);
                Monitor.Enter(listType);
                try
                {
                    if (loader == null)
                    {
                        loader = new SR();
                    }
                }
                finally
                {
                    Monitor.Exit(listType);
                }
            }
            return loader;
        }
        /// <summary>
        /// Forwards with a null culture. A null culture reaches ResourceManager.GetString, which
        /// then uses the current UI culture.
        /// </summary>
        public static string GetString(string name)
        {
            return GetString(null, name);
        }

        /// <summary>
        /// Forwards the arguments with a null culture, so the text is looked up for the current UI
        /// culture and then formatted.
        /// </summary>
        public static string GetString(string name, params object[] args)
        {
            return GetString(null, name, args);
        }

        /// <summary>
        /// Passes null arguments, so GetStringHelper skips formatting and returns the raw text.
        /// </summary>
        public static string GetString( CultureInfo culture, string name )
        {
            return GetString(culture, name, null);
        }

        /// <summary>
        /// The true flag lets a customized string override the resource text. The
        /// GetUncustomizedString overloads pass false instead.
        /// </summary>
        public static string GetString( CultureInfo culture, string name, params object[] args )
        {
            return SR.GetStringHelper(true, culture, name, args);
        }

        /// <summary>
        /// Never returns null. A key that neither the customizer nor any resource manager knows
        /// produces an empty string. Formatting problems leave the unformatted text in place.
        /// </summary>
        private static string GetStringHelper(bool allowCustomizedStrings, System.Globalization.CultureInfo culture, string name, params object[] args)
        {
            string format = null;

            // A non-null customized string wins outright, and the resource managers are not
            // consulted at all.
            if (allowCustomizedStrings)
                format = global::ResourceCustomizerLocator.Customizer.GetCustomizedString(name);

            if (format == null)
            {
                SR loader = GetLoader();
                if (loader == null)
                    return string.Empty;

                // Returns the first match across the managers in list order, or null when none has
                // the key.
                format = loader.GetString(name, culture);

                // With VS.NET.2008 - B1, VS has changed to partially load not yet localized 
                // Assemblies which provokes LoadStrings to throws an exception. The colde
                // below is a workaround as otherwise VS.NET is crashing.
                if (format == null)
                    format = string.Empty;
            }

            // Formatting runs only with at least one argument and text longer than two characters,
            // since the shortest placeholder, "{0}", is three characters. For example, "Count {0}"
            // with args [3] becomes "Count 3".
            if (args != null && args.Length > 0 && format.Length > 2)
            {
                // Any exception from string.Format, such as a "{1}" placeholder with only one
                // argument, is swallowed, and the text is returned unformatted.
                try
                {
                    // By passing null for IFormatProvider we just use the default
                    // format provider.
                    format = string.Format(null, format, args);
                }
                catch
                {
                }
            }

            return format;
        }

        /// <summary>
        /// Instance lookup used by GetStringHelper. It walks the managers in order and returns null
        /// when none has the key, and the caller turns that null into an empty string.
        /// </summary>
        private string GetString( string name, CultureInfo culture )
        {
            foreach (ResourceManager resource in this.resources)
            {
                string str = resource.GetString(name, culture);
                if (null != str)
                    return str;
            }

            return null;
        }

        /// <summary>
        /// Get the named string, always uncustomized.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string GetUncustomizedString(string name)
        {
            return GetUncustomizedString(null, name);
        }

        /// <summary>
        /// Get the named string, always uncustomized.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        public static string GetUncustomizedString(string name, params object[] args)
        {
            return GetUncustomizedString(null, name, args);
        }

        /// <summary>
        /// Get the named string, always uncustomized.
        /// </summary>
        /// <param name="culture"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string GetUncustomizedString(System.Globalization.CultureInfo culture, string name)
        {
            // Null arguments mean the text comes back without formatting.
            return GetUncustomizedString(culture, name, null);
        }

        /// <summary>
        /// Get the named string, always uncustomized.
        /// </summary>
        /// <param name="culture"></param>
        /// <param name="name"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        public static string GetUncustomizedString(System.Globalization.CultureInfo culture, string name, params object[] args)
        {
            // The false flag skips the customizer, so only the resource managers supply the text.
            return SR.GetStringHelper(false, culture, name, args);
        }



        /// <summary>
        /// Object lookup bypasses both the customizer and formatting. Unlike the string path, a
        /// miss returns null rather than an empty value.
        /// </summary>
        public static object GetObject(string name)
        {
            return GetObject(null, name);
        }

        public static object GetObject( CultureInfo culture, string name )
        {
            SR loader = GetLoader();
            if (loader == null)
                return null;
            return loader.GetObject(name, culture);
        }

        /// <summary>
        /// Same first-match-wins walk as the string lookup, but over ResourceManager.GetObject.
        /// </summary>
        private object GetObject( string name, CultureInfo culture )
        {
            foreach (ResourceManager resource in this.resources)
            {
                object resObj = resource.GetObject(name, culture);
                if (null != resObj)
                    return resObj;
            }

            return null;
        }
    }

    // Localized the strings that are displayed for our component.
    //
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
    internal sealed class LocalizedCategoryAttribute : CategoryAttribute
    {
        /// <summary>
        /// The category text passed here is used as a resource key when the category is localized.
        /// </summary>
        public LocalizedCategoryAttribute(string category)
            : base(category)
        {
        }

        /// <summary>
        /// The category is resolved without the customizer, so only the embedded resources decide
        /// how it is displayed.
        /// </summary>
        protected override string GetLocalizedString(string value)
        {
            return SR.GetUncustomizedString(null, value);
        }
    }

    // Localized the strings that are displayed for our component.
    //
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
    internal sealed class LocalizedDescriptionAttribute : DescriptionAttribute
    {
        /// <summary>
        /// Marks that the resource lookup has already run, so the localized description is fetched
        /// once and then cached in DescriptionValue.
        /// </summary>
        private bool loaded = false;

        public LocalizedDescriptionAttribute(string description)
            : base(description)
        {
        }

        public override string Description
        {
            get
            {
                if (this.loaded == false)
                {
                    this.loaded = true;
                    // The flag is set before this line, so the nested this.Description read skips
                    // this block and returns base.Description, the key passed to the constructor.
                    // That key is looked up, and its localized text replaces the stored value.
                    base.DescriptionValue = SR.GetUncustomizedString(null, this.Description);
                }
                return base.Description;
            }
        }
    }

    // Localized the strings that are displayed for our component.
    // 
    #region LocalizedUltraPropertyPageAttribute class

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    internal sealed class LocalizedUltraPropertyPageAttribute : Infragistics.Shared.UltraPropertyPageAttribute
    {
        public LocalizedUltraPropertyPageAttribute(string tabCaption, Type ultraPropControlType)
            : base(tabCaption, ultraPropControlType)
        {
        }

        public LocalizedUltraPropertyPageAttribute(string tabCaption, string ultraPropControlType)
            : base(tabCaption, ultraPropControlType)
        {
        }

        /// <summary>
        /// Gets the tab caption of the property page that the attribute instance defines.
        /// </summary>
        public override string TabCaption
        {
            get
            {
                // Nothing is cached here, so each read looks up the base caption as a resource key
                // again.
                return SR.GetUncustomizedString(null, base.TabCaption);
            }
        }
    }
    #endregion //LocalizedUltraPropertyPageAttribute class

    /// <summary>
	/// This attribute is used for localizing the DisplayName description attibutes.
	/// It loads LocalizedDisplayName from the resource file
	/// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
	internal sealed class LocalizedDisplayNameAttribute : DisplayNameAttribute
	{
		/// <summary>
		/// Set on the first DisplayName read. After that, the cached displayName is returned even
		/// when the lookup gave an empty string.
		/// </summary>
		private bool loaded = false;
        /// <summary>
        /// Resource key passed to the constructor. The base DisplayNameAttribute is built with its
        /// default, parameterless constructor.
        /// </summary>
        private string resourceName = null;
        private string displayName = null;
		
		public LocalizedDisplayNameAttribute(string resourceName)
		{
			this.resourceName = resourceName;
		}

		public override string DisplayName
		{
			get
			{
                if (this.loaded == false)
                {
                    this.loaded = true;
                    // Unlike the other localized attributes, this uses GetString, so a customized
                    // string can replace the resource text.
                    this.displayName = SR.GetString(null, this.resourceName);
                }

                return this.displayName;
			}
		}
	}
}

namespace Infragistics.Shared
{
	using System;

	/// <summary>
	/// Attribute used to license this assembly.
	/// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    internal sealed class UltraLicenseAttribute : Infragistics.Shared.UltraLicenseBaseAttribute
	{
		// licensed with products array...
		//
        private static readonly UltraProductInfoBase[] products;
        
        /// <summary>
        /// Runs once, before the attribute type is first used, and fills the shared products array.
        /// </summary>
        static UltraLicenseAttribute()
        {
            Version version = new Version("18.1.20181.177");
            byte revYear = (byte)version.Major;
            byte revQuarter = (byte)version.Minor;

            // calc the rev build values...
            // over the years the rev build value has increased by one each quarter
            // getting the 2 digit number...	
            int intvValue = (2 * revYear + revQuarter - 23 + 14);

            // Worked from the version above: Major 18 and Minor 1 give 2*18 + 1 - 23 + 14 = 28, so
            // revBuild is "28" and revBuildVer is "25". The "00" format pads a single digit with a
            // leading zero.
            string revBuild = intvValue.ToString("00");
            string revBuildVer = (intvValue - 3).ToString("00");
            // Each product appears in six entries: three directory variants, each paired with a
            // two-digit prefix plus revBuildVer, and the same three paired with a different prefix
            // plus revBuild.
            products = new UltraProductInfoBase[]
        	{
                // customize the licensing directories
                // so that the earlier version always results in
                // NOT finding the license but then notifying the
                // user out-of-date condition. otherwise, the generation
                // of the latest license will be generated in the earlier
                // directory and that would be *wrong*.
                new UltraProductInfo("Infragistics Ultimate", string.Concat("Infragistics\\NetAdvantage\\CLR2x"), string.Concat("52", revBuildVer), new Guid("{B61E6CFB-CDE6-4E42-9164-0FBCBAA8A7A9}"), true, ProductType.Licensed, revYear, revQuarter),
			    new UltraProductInfo("Infragistics Ultimate", string.Concat("Infragistics\\NetAdvantage\\CLR3x"), string.Concat("52", revBuildVer), new Guid("{0D4F3CEC-1B84-4990-990B-8A4B8159A8B5}"), true, ProductType.Licensed, revYear, revQuarter),
                new UltraProductInfo("Infragistics Ultimate", string.Concat("Infragistics\\NetAdvantage\\CLR4x"), string.Concat("52", revBuildVer), new Guid("{FF3F5058-C056-4108-A51A-C46E7473A380}"), true, ProductType.Licensed, revYear, revQuarter),


                new UltraProductInfo("Infragistics Ultimate", string.Concat("Infragistics\\NetAdvantage\\CLR2x"), string.Concat("91", revBuild), new Guid("{B61E6CFB-CDE6-4E42-9164-0FBCBAA8A7A9}"), true, ProductType.Licensed, revYear, revQuarter),
			    new UltraProductInfo("Infragistics Ultimate", string.Concat("Infragistics\\NetAdvantage\\CLR3x"), string.Concat("91", revBuild), new Guid("{0D4F3CEC-1B84-4990-990B-8A4B8159A8B5}"), true, ProductType.Licensed, revYear, revQuarter),
                new UltraProductInfo("Infragistics Ultimate", string.Concat("Infragistics\\NetAdvantage\\CLR4x"), string.Concat("91", revBuild), new Guid("{FF3F5058-C056-4108-A51A-C46E7473A380}"), true, ProductType.Licensed, revYear, revQuarter),

                new UltraProductInfo("Infragistics Professional", string.Concat("Infragistics\\NetAdvantage\\Net\\CLR2x"), string.Concat("53", revBuildVer), new Guid("{FCF31B8B-A325-4C88-9D25-889697B7902C}"), true, ProductType.Licensed, revYear, revQuarter),
			    new UltraProductInfo("Infragistics Professional", string.Concat("Infragistics\\NetAdvantage\\Net\\CLR3x"), string.Concat("53", revBuildVer), new Guid("{5DEBFEDC-01EA-40c5-8E82-1BC473248E95}"), true, ProductType.Licensed, revYear, revQuarter),
                new UltraProductInfo("Infragistics Professional", string.Concat("Infragistics\\NetAdvantage\\Net\\CLR4x"), string.Concat("53", revBuildVer), new Guid("{1A49E383-3A27-4f13-BCEB-7D07AA077E01}"), true, ProductType.Licensed, revYear, revQuarter),

				new UltraProductInfo("Infragistics Professional", string.Concat("Infragistics\\NetAdvantage\\Net\\CLR2x"), string.Concat("92", revBuild), new Guid("{FCF31B8B-A325-4C88-9D25-889697B7902C}"), true, ProductType.Licensed, revYear, revQuarter),
			    new UltraProductInfo("Infragistics Professional", string.Concat("Infragistics\\NetAdvantage\\Net\\CLR3x"), string.Concat("92", revBuild), new Guid("{5DEBFEDC-01EA-40c5-8E82-1BC473248E95}"), true, ProductType.Licensed, revYear, revQuarter),
                new UltraProductInfo("Infragistics Professional", string.Concat("Infragistics\\NetAdvantage\\Net\\CLR4x"), string.Concat("92", revBuild), new Guid("{1A49E383-3A27-4f13-BCEB-7D07AA077E01}"), true, ProductType.Licensed, revYear, revQuarter),

                new UltraProductInfo("NetAdvantage Select", string.Concat("Infragistics\\NetAdvantage\\Net\\Full\\CLR2x"), string.Concat("54", revBuildVer), new Guid("{65FF9BF3-D092-44AE-8DF9-7538186926DD}"), true, ProductType.Licensed, revYear, revQuarter),
			    new UltraProductInfo("NetAdvantage Select", string.Concat("Infragistics\\NetAdvantage\\Net\\Full\\CLR3x"), string.Concat("54", revBuildVer), new Guid("{99BEC9DA-FA15-4a26-8095-EC3CF1DEFA2A}"), true, ProductType.Licensed, revYear, revQuarter),
                new UltraProductInfo("NetAdvantage Select", string.Concat("Infragistics\\NetAdvantage\\Net\\Full\\CLR4x"), string.Concat("54", revBuildVer), new Guid("{0EAA6A3D-8E4F-40DA-9876-6BFAC3C9659D}"), true, ProductType.Licensed, revYear, revQuarter),

			    new UltraProductInfo("NetAdvantage Select", string.Concat("Infragistics\\NetAdvantage\\Net\\Full\\CLR2x"), string.Concat("93", revBuild), new Guid("{65FF9BF3-D092-44AE-8DF9-7538186926DD}"), true, ProductType.Licensed, revYear, revQuarter),
			    new UltraProductInfo("NetAdvantage Select", string.Concat("Infragistics\\NetAdvantage\\Net\\Full\\CLR3x"), string.Concat("93", revBuild), new Guid("{99BEC9DA-FA15-4a26-8095-EC3CF1DEFA2A}"), true, ProductType.Licensed, revYear, revQuarter),
                new UltraProductInfo("NetAdvantage Select", string.Concat("Infragistics\\NetAdvantage\\Net\\Full\\CLR4x"), string.Concat("93", revBuild), new Guid("{0EAA6A3D-8E4F-40DA-9876-6BFAC3C9659D}"), true, ProductType.Licensed, revYear, revQuarter),

                new UltraProductInfo("Infragistics Windows Forms", string.Concat("Infragistics\\NetAdvantage\\Net\\Self\\WinForms\\CLR2x"), string.Concat("28", revBuildVer), new Guid("{39AE5830-084D-4b09-9C1F-57D29568324A}"), true, ProductType.Licensed, revYear, revQuarter),
                new UltraProductInfo("Infragistics Windows Forms", string.Concat("Infragistics\\NetAdvantage\\Net\\Self\\WinForms\\CLR3x"), string.Concat("28", revBuildVer), new Guid("{58C891AB-DD19-447f-A216-ACCC66E89C5D}"), true, ProductType.Licensed, revYear, revQuarter),
                new UltraProductInfo("Infragistics Windows Forms", string.Concat("Infragistics\\NetAdvantage\\Net\\Self\\WinForms\\CLR4x"), string.Concat("28", revBuildVer), new Guid("{BDA9BEE1-767F-4AB3-8BA2-A33CC3164FE4}"), true, ProductType.Licensed, revYear, revQuarter),

                new UltraProductInfo("Infragistics Windows Forms", string.Concat("Infragistics\\NetAdvantage\\Net\\Self\\WinForms\\CLR2x"), string.Concat("48", revBuild), new Guid("{39AE5830-084D-4b09-9C1F-57D29568324A}"), true, ProductType.Licensed, revYear, revQuarter),
                new UltraProductInfo("Infragistics Windows Forms", string.Concat("Infragistics\\NetAdvantage\\Net\\Self\\WinForms\\CLR3x"), string.Concat("48", revBuild), new Guid("{58C891AB-DD19-447f-A216-ACCC66E89C5D}"), true, ProductType.Licensed, revYear, revQuarter),
                new UltraProductInfo("Infragistics Windows Forms", string.Concat("Infragistics\\NetAdvantage\\Net\\Self\\WinForms\\CLR4x"), string.Concat("48", revBuild), new Guid("{BDA9BEE1-767F-4AB3-8BA2-A33CC3164FE4}"), true, ProductType.Licensed, revYear, revQuarter),

                new UltraProductInfo("NetAdvantage Win Client", string.Concat("Infragistics\\NetAdvantage\\Net\\Full\\WinForms\\CLR2x"), string.Concat("57", revBuildVer), new Guid("{EC1C0DCF-1A52-4AE9-9CDC-CB3A9501AFDD}"), true, ProductType.Licensed, revYear, revQuarter),
                new UltraProductInfo("NetAdvantage Win Client", string.Concat("Infragistics\\NetAdvantage\\Net\\Full\\WinForms\\CLR3x"), string.Concat("57", revBuildVer), new Guid("{1F5E9CDC-67B7-456c-AF35-9D79D498BA0A}"), true, ProductType.Licensed, revYear, revQuarter),
                new UltraProductInfo("NetAdvantage Win Client", string.Concat("Infragistics\\NetAdvantage\\Net\\Full\\WinForms\\CLR4x"), string.Concat("57", revBuildVer), new Guid("{54AF595E-C8B0-4a16-8CA0-B9E936A8231F}"), true, ProductType.Licensed, revYear, revQuarter),

                new UltraProductInfo("NetAdvantage Win Client", string.Concat("Infragistics\\NetAdvantage\\Net\\Full\\WinForms\\CLR2x"), string.Concat("95", revBuild), new Guid("{EC1C0DCF-1A52-4AE9-9CDC-CB3A9501AFDD}"), true, ProductType.Licensed, revYear, revQuarter),
                new UltraProductInfo("NetAdvantage Win Client", string.Concat("Infragistics\\NetAdvantage\\Net\\Full\\WinForms\\CLR3x"), string.Concat("95", revBuild), new Guid("{1F5E9CDC-67B7-456c-AF35-9D79D498BA0A}"), true, ProductType.Licensed, revYear, revQuarter),
                new UltraProductInfo("NetAdvantage Win Client", string.Concat("Infragistics\\NetAdvantage\\Net\\Full\\WinForms\\CLR4x"), string.Concat("95", revBuild), new Guid("{54AF595E-C8B0-4a16-8CA0-B9E936A8231F}"), true, ProductType.Licensed, revYear, revQuarter)
        	};
        }
		/// <summary>
		/// Initializes a new instance of the <see cref="UltraLicenseBaseAttribute"/> class
		/// </summary>
        /// <param name="componentName"></param>
        internal UltraLicenseAttribute(string componentName)
            : base(componentName)
		{
        }

        /// <summary>
        /// Returns the same static array instance on every call, so any change a caller makes to
        /// its elements is seen by all callers.
        /// </summary>
        public override UltraProductInfoBase[] GetLicensedWithProducts()
        {
            return products;
        }
    }
}

namespace System.Drawing
{
	/// <summary>
	/// Specifies what assemblies are associated with the bitmaps that are private to
	/// an assembly. This attribute is used when a component needs to use bitmaps
	/// stored in a different assembly. For example, a forms oen might need to use
	/// bitmaps that live in a CustomForm_Bmp assembly.
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly)]
	internal class BitmapSuffixInSameAssemblyAttribute : Attribute
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="BitmapSuffixInSameAssemblyAttribute"/> class
		/// </summary>
		public BitmapSuffixInSameAssemblyAttribute()
		{
		}
	}
}
