using System;
using System.Resources;
using System.Globalization;

namespace Infragistics.Shared
{
    internal sealed class SR
    {
        // singleton
        static SR loader = null;

        // the actual ResourceManagers used to find the strings
        ResourceManager[] resources;

        private SR() 
        {
            // A semicolon-separated list. Empty entries are skipped, so a trailing ';' is
            // harmless.
            string resourceSets = "Infragistics.Win.strings";
            string[] arr = resourceSets.Split(new char[] { ';' });
            int resourceCount = 0;

            // count the non-empty resource set names
            foreach (string name in arr)
            {
                if (name != null && name.Length > 0)
                    resourceCount++;
            }

            // associate each resource manager with the main assembly
            resources = new ResourceManager[resourceCount];
            // Resources are looked up in the assembly that defines SR.
            System.Reflection.Assembly a = GetType().Assembly;
            int index = 0;
            foreach (string name in arr)
            {
                if(name != null && name.Length > 0)
                    resources[index++] = new ResourceManager(name, a);
            }
        }

        private static SR GetLoader()
        {
            // Double-checked lock, so only one loader is ever built, even when several threads
            // call at once.
            if (loader == null)
            {
                lock (typeof(SR))
                {
                    if (loader == null)
                    {
                        loader = new SR();
                    }
                }
            }
            return loader;
        }

        /// <summary>
        /// search for a message in all the ResourceManagers
        /// </summary>
        public static string GetString(string name)
        {
            return GetString(null, name);
        }


        /// <summary>
        /// searches for the resource string
        /// handles formating
        /// </summary>
        public static string GetString(string name, params object[] args)
        {
            return GetString(null, name, args);
        }


        /// <summary>
        /// search for a message in all the ResourceManagers
        /// </summary>
        public static string GetString(CultureInfo culture, string name)
        {
            return GetString(culture, name, (object[])null);
        }


        /// <summary>
        /// searches for the resource string via the localized strings
        /// handles formating
        /// </summary>
        public static string GetString(CultureInfo culture, string name, params object[] args)
        {
            // Customized strings are checked first. The uncustomized overloads skip that step.
            return GetStringHelper(true, culture, name, args);
        }

        /// <summary>
        /// searches for the resource string
        /// handles formating
        /// </summary>
        private static string GetStringHelper(bool allowCustomizedStrings, CultureInfo culture, string name, params object[] args)
        {

            // search for the resource string
            string message = null;
            // first, check if we have a customized string
            if (allowCustomizedStrings)
                message = global::ResourceCustomizerLocator.Customizer.GetCustomizedString(name);

            if (message == null)
            {
                SR loader = GetLoader();
                // A missing resource produces an empty string, never null, so callers can format
                // and measure the result without a check.
                if (loader == null) return string.Empty;

                message = loader.GetString(name, culture);

                // ensure we never return a null string.
                if (message == null)
                    message = string.Empty;
            }

            // format the string if it has args
            // no need to format an empty or 1-length (ie. ".") string
            if (args != null && args.Length > 0 && message.Length > 2)
            {
                try
                {
                    message = string.Format((IFormatProvider)null, message, args);
                }
                catch
                {   // WARN: this case silently ignores badly formatted strings
                }
            }

            return message;
        }


        /// <summary>
        /// search for a message in all the ResourceManagers. Can look up
        /// messages on only one of the satellite assemblies.
        /// </summary>
        private string GetString(string name, CultureInfo culture)
        {
            // The first manager holding the name wins, so the order of the resource set names sets
            // the precedence.
            for (int i = 0; i < resources.Length; i++)
            {
                string value = resources[i].GetString(name, culture);
                if (value != null) 
                    return value;
            }
            return null;
        }

        public static string GetUncustomizedString(string name)
        {
            return GetUncustomizedString(null, name);
        }


        public static string GetUncustomizedString(string name, params object[] args)
        {
            return GetUncustomizedString(null, name, args);
        }


        /// <summary>
        /// search for a message in all the ResourceManagers
        /// </summary>
        public static string GetUncustomizedString(CultureInfo culture, string name)
        {
            return GetUncustomizedString(culture, name, (object[])null);
        }

        public static string GetUncustomizedString(CultureInfo culture, string name, params object[] args)
        {
            // Bypasses the customizer, so designer-facing text always comes from the resources.
            return GetStringHelper(false, culture, name, args);
        }


        /// <summary>
        /// search for a config in all the ResourceManagers
        /// </summary>
        public static object GetObject(string name)
        {
            return GetObject(null, name);
        }
        public static object GetObject(CultureInfo culture, string name)
        {
            SR loader = GetLoader();
            if (loader == null)
                return null;
            // Objects are looked up the same way as strings: the first non-null value wins, and
            // null is returned when nothing is found.
            return loader.GetObject(name, culture);
        }
        private object GetObject(string name, CultureInfo culture)
        {
            for (int i = 0; i < resources.Length; i++)
            {
                object value = resources[i].GetObject(name, culture);
                if (value != null) 
                    return value;
            }
            return null;
        }
    }
}
