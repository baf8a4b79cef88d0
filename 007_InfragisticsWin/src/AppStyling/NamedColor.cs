using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using Microsoft.Win32;
using Infragistics.Shared;

namespace Infragistics.Win.AppStyling
{
    /// <summary>
    /// Represents a color that can be used as a color model reference.
    /// </summary>
    /// <seealso cref="NamedColorGroup"/>
    /// <seealso cref="ColorModelPart"/>
    public class NamedColor
    {
        /// <summary>
        /// Instances start with version 0, so the first read of Actual always calculates.
        /// Incrementing this value invalidates every cached actual color at once.
        /// </summary>
        private static int currentColorVersion = 1;
        private Color original;
        private Color actual;
        private int version;
        private PropertyInfo property;
        
        private const string XpColorPrefix = "OfficeXp.";
        private const string Office2003ColorPrefix = "Office2003.";
        private const string VS2005ColorPrefix = "VS2005.";
        private const string Office2007ColorPrefix = "Office2007.";
        private const string WindowsVistaColorPrefix = "WindowsVista.";

        // Create the NamedColor table with a case insensitive string comparer.
        // The color names should be case-insensitive as they would
        // be case-insensitive in a color's name property.
        // 
        private static Dictionary<string, NamedColor> colors;
        private static readonly string ColorsLock = "NamedColors";

        /// <summary>
        /// The static constructor builds the name table that every lookup in this class reads.
        /// </summary>
        static NamedColor()
        {
            try
            {
                // A failure to subscribe to system events is swallowed so the table is still
                // built. Cached colors would then refresh only on Office2007 scheme changes.
                InitUserPreferenceChanged();
            }
            catch { }

            Office2007ColorTable.ColorSchemeChanged += OnOffice2007SchemeChanged;

            // Names are compared ignoring case, as a color's Name property would be.
            colors = new Dictionary<string, NamedColor>(25, StringComparer.CurrentCultureIgnoreCase);

            // Compile all the colors in the known assemblies.
            //
            AddColors( colors, typeof( Shared.XPItemColor ), XpColorPrefix, BindingFlags.Public | BindingFlags.Static );
            // XPItemColor exposes static properties, while the table types expose instance
            // properties. CalcActualColor relies on this split. A duplicate name would make
            // Dictionary.Add throw inside the type initializer.
            AddColors( colors, typeof( VisualStudio2005ColorTable ), VS2005ColorPrefix, BindingFlags.Public | BindingFlags.Instance );
            AddColors( colors, typeof( Office2003ColorTable ), Office2003ColorPrefix, BindingFlags.Public | BindingFlags.Instance );
            AddColors( colors, typeof( Office2007ColorTable ), Office2007ColorPrefix, BindingFlags.Public | BindingFlags.Instance );
            AddColors( colors, typeof( WindowsVistaColorTable ), WindowsVistaColorPrefix, BindingFlags.Public | BindingFlags.Instance );
        }

        private NamedColor( Color original, PropertyInfo property )
        {
            this.original = original;
            this.property = property;
        }

        /// <summary>
        /// Gets the actual color that this color refers to. If the color is a standard color,
        /// this property returns the standard value. If the color is a custom color, this 
        /// property returns the current custom value, based on the current theme and current 
        /// user color preferences.
        /// </summary>
        internal Color Actual
        {
            get
            {
                // Recomputes lazily, only after a version bump since the last read.
                if ( this.version != currentColorVersion )
                {
                    this.version = currentColorVersion;
                    this.actual = this.CalcActualColor();
                }
                return this.actual;
            }
        }

        /// <summary>
        /// Gets the original color that this color reference was created from. This is the value
        /// saved in the style library.
        /// </summary>
        internal Color Original { get { return this.original; } }

        private static Dictionary<string, NamedColor> Colors { get { return colors; } }

        /// <summary>
        /// Returns the specified color or if it is a valid named color, gets the named
        /// color.
        /// </summary>
        /// <param name="namedColor">The color.</param>
        /// <returns>The original color if the color is transparent or not a named color, otherwise the actual color represented by the color name.</returns>
        public static Color GetActualColor( Color namedColor )
        {
            // Colors made by GetColor carry only their prefixed name, so they are resolved through
            // the table here. Any other color is returned as is.
            if ( namedColor.IsNamedColor && NamedColor.IsCustomColor( namedColor.Name ) )
                return NamedColor.GetCurrentColor( namedColor );

            return namedColor;
        }

        /// <summary>
        /// Returns the custom named colors for a particular color group.
        /// </summary>
        /// <param name="colors">The named color group to access.</param>
        /// <returns>An array of colors that associated with the specified enum value.</returns>
        public static Color[] GetColors( NamedColorGroup colors )
        {
            Utilities.VerifyEnumIsValid(colors, "colors");

            String prefix;
            switch ( colors )
            {
                case NamedColorGroup.OfficeXp:
                    prefix = XpColorPrefix;
                    break;
                case NamedColorGroup.Office2003:
                    prefix = Office2003ColorPrefix;
                    break;
                case NamedColorGroup.VisualStudio2005:
                    prefix = VS2005ColorPrefix;
                    break;
                case NamedColorGroup.Office2007:
                    prefix = Office2007ColorPrefix;
                    break;
                case NamedColorGroup.WindowsVista:
                    prefix = WindowsVistaColorPrefix;
                    break;
                default:
                    prefix = null;
                    break;
            }
            return NamedColor.CopyToArray( prefix );
        }

        /// <summary>
        /// Returns the named color specified by the color name or Color.Empty if there 
        /// is no named color that matches the specified name.
        /// </summary>
        /// <param name="colorName">The name of the color.</param>
        public static Color GetColor( string colorName )
        {
            // The returned Color holds just the name; its current value comes from GetActualColor.
            if ( NamedColor.IsCustomColor( colorName ) )
                return Color.FromName( colorName );

            return Color.Empty;
        }

        #region Private methods

        internal static Color GetCurrentColor( Color namedColor )
        {
            return NamedColor.GetCurrentColor( namedColor.Name );
        }

        internal static Color GetCurrentColor( string colorName )
        {
            NamedColor nc;

            // The null check is needed because Dictionary.TryGetValue throws on a null key.
            if (colorName != null && NamedColor.Colors.TryGetValue(colorName, out nc))
                return nc.Actual;

            return Color.Empty;
        }

        internal static bool IsCustomColor( string colorName )
        {
            return colorName != null && NamedColor.Colors.ContainsKey(colorName);
        }

        // Added so we could get the original color which is important when trying to save the data.
        //
        internal static NamedColor GetNamedColor(string colorName)
        {
            NamedColor nc;
            // Yields null for an unknown name. Unlike GetCurrentColor, a null name is not checked
            // and reaches the dictionary.
            NamedColor.Colors.TryGetValue(colorName, out nc);
            return nc;
        }

        #endregion //Internal methods

        #region Private/Internal static methods

        private static Color[] CopyToArray( string prefix )
        {
            Dictionary<string, NamedColor>.KeyCollection keys = NamedColor.Colors.Keys;
            List<Color> colorList = new List<Color>();

            foreach (string key in keys)
            {
                // Each prefix ends in a dot, so one group's prefix cannot match the start of
                // another group's names.
                if (key.StartsWith(prefix))
                    colorList.Add(NamedColor.Colors[key].Original);
            }

            // Sorting by name gives a stable order regardless of dictionary enumeration order.
            colorList.Sort(new ColorComparer());

            return colorList.ToArray();
        }       

        private static void AddColors( Dictionary<string, NamedColor> table, Type colorClassType, string prefix, BindingFlags flags )
        {
            PropertyInfo[] properties;
            // Only properties of type Color are registered. Each name is the prefix plus the
            // property name, for example "Office2003." followed by the property.
            properties = properties = colorClassType.GetProperties(flags);

            foreach (PropertyInfo property in properties)
            {
                if ( property.PropertyType == typeof( Color ) )
                {
                    string colorName = prefix + property.Name;
                    // The PropertyInfo is kept so the current value can be read from the table
                    // later.
                    table.Add( colorName, new NamedColor( Color.FromName( colorName ), property ) );
                }
            }
        }
        #endregion //Private/Internal static methods

        #region User preference changed event

        private static void OnUserPreferenceChanged(object sender, UserPreferenceChangedEventArgs e)
        {
            // Only color preference changes bump the version; other categories leave cached colors
            // alone.
            if (e.Category == UserPreferenceCategory.Color)
                System.Threading.Interlocked.Increment(ref NamedColor.currentColorVersion);
        }

        private static void InitUserPreferenceChanged()
        {
            SystemEvents.UserPreferenceChanged += new UserPreferenceChangedEventHandler(OnUserPreferenceChanged);
        }
        #endregion

        #region Actual Calculation

        /// <summary>
        /// The name prefix selects which table instance the stored property is read from. A name
        /// matching no prefix yields Color.Empty.
        /// </summary>
        private Color CalcActualColor()
        {
            // The colors are dynamically determined based on the properties so we 
            // need to lock it while calculating the actual color to avoid contention.
            //
            lock (ColorsLock)
            {
                if (this.original.Name.StartsWith(Office2003ColorPrefix))
                    return (Color)this.property.GetValue(Office2003ColorTable.Colors, Type.EmptyTypes);
                else if (this.original.Name.StartsWith(VS2005ColorPrefix))
                    return (Color)this.property.GetValue(VisualStudio2005ColorTable.Colors, Type.EmptyTypes);
                else if (this.original.Name.StartsWith(XpColorPrefix))
                    return (Color)this.property.GetValue(/* static */ null, Type.EmptyTypes);
                else if (this.original.Name.StartsWith(Office2007ColorPrefix))
                    return (Color)this.property.GetValue(Office2007ColorTable.Colors, Type.EmptyTypes);
                else if ( this.original.Name.StartsWith( WindowsVistaColorPrefix ) )
                    return (Color)this.property.GetValue(WindowsVistaColorTable.Colors, Type.EmptyTypes);
            }

            return Color.Empty;
        }
        #endregion // Actual Calculation

        #region Office2007 Changed

        private static void OnOffice2007SchemeChanged(object sender, EventArgs e)
        {
            System.Threading.Interlocked.Increment( ref NamedColor.currentColorVersion );
        }
        #endregion //Office2007 Changed

        #region ToString

        /// <summary>
        /// Returns the string representation of the original color.
        /// </summary>
        /// <returns>The string representation of the original color.</returns>
        public override string ToString() { return this.original.ToString(); }
        #endregion

        #region Base class overrides

        /// <summary>
        /// Overridden.
        /// </summary>
        /// <param name="obj">The object to compare with.</param>
        /// <returns>True if the object is a <see cref="NamedColor"/> with the same original color.</returns>
        public override bool Equals(object obj)
        {
            // Equality and the hash code both use only the original color, so they stay consistent
            // with each other.
            if (this == obj)
                return true;

            NamedColor rhs = obj as NamedColor;
            return (rhs != null && rhs.original == this.original);
        }

        /// <summary>
        /// Overridden.
        /// </summary>
        /// <returns>The hash code of the original color.</returns>
        public override int GetHashCode()
        {
            return this.original.GetHashCode();
        }

        #endregion // Base class overrides

        #region CompareTo
        private class ColorComparer : IComparer<Color>
        {
            #region IComparer<Color> Members
            int IComparer<Color>.Compare(Color x, Color y)
            {
                // Equal colors compare as 0; otherwise ordering is a culture-sensitive comparison
                // of names.
                if ( x == y )
                    return 0;

                return x.Name.CompareTo( y.Name );
            }
            #endregion
        } 
        #endregion

        #region Color operator
        /// <summary>
        /// Explicitly converts a <see cref="NamedColor"/> to a <see cref="Color"/>.
        /// </summary>
        /// <param name="colorRef">The named color to convert.</param>
        
        public static explicit operator Color(NamedColor colorRef)
        {
            // A null reference converts to Color.Empty rather than throwing.
            return colorRef != null ? colorRef.Actual : Color.Empty;
        }
        #endregion
    }
}
