/*
 * Carries the context of one style-library parse: the load option, library and categories fixed at
 * construction, plus mutable fields such as the resource name or role state that parsing code sets
 * as it goes (ResourceInfo.Create and StateInfo.Create set them). Each Parse method converts a
 * string through StyleUtilities. On failure it rethrows when the load option is not None, and
 * otherwise yields null. Most results then pass through StoreValue, which hands non-null values to
 * the owning library.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization.Formatters.Soap;
using System.Windows.Forms;
using Shared = Infragistics.Shared;

namespace Infragistics.Win.AppStyling
{
	/// <summary>
	/// Describes the parse options.
	/// </summary>
	internal class StyleParseInfo
	{
		#region Member Data

		private StyleLoadOption loadOption;
		private StyleSetInfo styleSet;
		private string styleRoleName;
		private string componentName; 
		private RoleState roleState;
		private string resourceName; 
		private string sharedObjectName;
		private StyleLibraryInfo library;
		/// <summary>
		/// Defaults to All, and the two-argument constructor also passes All, so only the
		/// three-argument constructor narrows which categories, such as Resources, get loaded.
		/// </summary>
		private Runtime.StyleLibraryCategories categories = Runtime.StyleLibraryCategories.All;
		#endregion Member Data

		#region Constructors

		internal StyleParseInfo(StyleLoadOption loadOption, StyleLibraryInfo library)
			: this( loadOption, library, Runtime.StyleLibraryCategories.All )
		{
		}

		// Added new ctor that allows specifying the serializable categories
		internal StyleParseInfo( StyleLoadOption loadOption, StyleLibraryInfo library, Runtime.StyleLibraryCategories categories )
		{
			this.loadOption = loadOption;
			this.library = library;
			this.categories = categories;
		}
		#endregion Constructors

		#region Internal/Public Properties

		internal StyleLoadOption LoadOption
		{
			get { return this.loadOption; }
		}

		internal bool CanThrowExceptions
		{
			// Under StyleLoadOption.None parse failures are swallowed and the value becomes null;
			// any other option lets them propagate.
			get { return this.loadOption != StyleLoadOption.None; }
		}

		internal StyleLibraryInfo Library
		{
			get
			{
				// Falls back to the style set's owner when no library was given, and is null if
				// neither is set; StoreValue repeats this lookup.
				if (this.library == null)
				{
					if (this.styleSet == null)
						return null;

					return this.styleSet.Owner;
				}

				return this.library;
			}
		}

		internal StyleSetInfo StyleSet
		{
			get { return this.styleSet; }
			set { this.styleSet = value; }
		}

		internal string StyleRoleName
		{
			get { return this.styleRoleName; }
			set { this.styleRoleName = value; }
		}

		internal string ComponentName
		{
			get { return this.componentName; }
			set { this.componentName = value; }
		}

		internal RoleState RoleState
		{
			get { return this.roleState; }
			set { this.roleState = value; }
		}

		internal string ResourceName
		{
			get { return this.resourceName; }
			set { this.resourceName = value; }
		}

		internal string SharedObjectName
		{
			get { return this.sharedObjectName; }
			set { this.sharedObjectName = value; }
		}

		// Added property to get the serializable categories
		internal Runtime.StyleLibraryCategories Categories
		{
			get { return this.categories; }
		}

		#endregion Internal/Public Properties

		#region Value Parsing methods

		internal object ParseColor(string colorString)
		{
			object value;

			try
			{
				value = StyleUtilities.ParseColor(colorString);
			}
			catch
			{
				if (this.CanThrowExceptions)
					throw;

				value = null;
			}

			return this.StoreValue(value);
		}

		internal object ParseCursor(string value)
		{
			object cursor = null;

			try
			{
				cursor = StyleUtilities.ParseCursor(value);
			}
			catch
			{
				if (this.CanThrowExceptions)
					throw;
			}

			return cursor;
		}

		internal object ParseDateTime(string value)
		{
			object date;

			try
			{
				// Accepts only the sortable "s" pattern and adjusts the result to UTC; any other
				// format fails and follows the CanThrowExceptions rule.
				date = DateTime.ParseExact(value, "s", StyleUtilities.CultureInfo, System.Globalization.DateTimeStyles.AdjustToUniversal);
			}
			catch
			{
				if (this.CanThrowExceptions)
					throw;

				date = null;
			}

			return this.StoreValue(date);
		}

		internal DefaultableBoolean ParseDefaultableBool(string value)
		{
			// Example: "Default" equals the default, so ParseEnum returns null and this yields
			// Default; an unrecognised string in None mode also gives null and thus Default.
			object dBool = this.ParseEnum(DefaultableBoolean.Default, value);

			if (dBool is DefaultableBoolean)
				return (DefaultableBoolean)dBool;

			return DefaultableBoolean.Default;
		}

		internal object ParseEnum(Type enumType, string value)
		{
			try
			{
				return StyleUtilities.ParseEnum(enumType, value);
			}
			catch (ArgumentException)
			{
				if (!this.CanThrowExceptions)
					return null;

				// Only ArgumentException is translated; the new message names the rejected string
				// and the enum's full type name.
				throw new ArgumentException(Shared.SR.GetString("InvalidEnumStringValue", value, enumType.FullName));
			}
		}

		internal object ParseEnum(Enum defaultValue, string value)
		{
			object @enum = this.ParseEnum(defaultValue.GetType(), value);

			// the absence of a property implies the default value.
			if (@enum != null && Object.Equals(defaultValue, @enum))
				@enum = null;

			// A value equal to the default was turned into null, so only non-default values reach
			// the library.
			return StoreValue(@enum);
		}

		internal object ParseFloat(string value, float defaultValue)
		{
			object floatingValue;

			try
			{
				// A value equal to defaultValue returns null at once without calling StoreValue;
				// with a default of 1, "1" yields null while "2" is stored as 2f.
				float f = StyleUtilities.ParseFloat(value);

				// the absence of a property implies the default value.
				//
				if (f != defaultValue)
					floatingValue = f;
				else
					return null;
			}
			catch
			{
				if (this.CanThrowExceptions)
					throw;

				floatingValue = null;
			}

			return this.StoreValue(floatingValue);
		}

		internal object ParseImage(string value)
		{
			object image = null;
			try
			{
				// A deserialized object that is not an Image becomes null without error; like
				// ParseCursor, the result is returned without passing through StoreValue.
				Image ui = StyleUtilities.ParseSerializedObject(value) as Image;
				if (ui != null)
					image = ui;
			}
			catch
			{
				if (this.CanThrowExceptions)
					throw;
			}

			return image;
		}

		internal object ParseShort(string value, short defaultValue)
		{
			object shortValue;

			try
			{
				short s = StyleUtilities.ParseShort(value);

				// the absence of a property implies the default value.
				if (s != defaultValue)
					shortValue = s;
				else
					shortValue = null;
			}
			catch
			{
				if (this.CanThrowExceptions)
					throw;

				shortValue = null;
			}

			return this.StoreValue(shortValue);
		}

		internal object ParseStyleProperty(StyleProperty property, string value)
		{
			// The property's default must be an Enum or the cast throws; the string is then parsed
			// and collapsed to null at the default like any enum.
			object defaultValue = StyleUtilities.GetDefaultValue(property);

			// we need to pass in a style enum
			//
			return this.ParseEnum((Enum)defaultValue, value);
		}

		internal object ParseStretchMargins(string marginsString)
		{
			object marginsObject;

			try
			{
				marginsObject = StyleUtilities.ParseStretchMargins(marginsString);
			}
			catch
			{
				if (this.CanThrowExceptions)
					throw;

				marginsObject = null;
			}

			return this.StoreValue(marginsObject);
		}

		internal object StoreValue(object value)
		{
			// Null values skip the library, so missing or default properties stay null.
			if (value != null)
			{
				StyleLibraryInfo lib = this.library;

				if (lib == null)
					lib = this.styleSet == null ? null : this.styleSet.Owner;

				if (lib != null)
					value = lib.StoreValue(value);
			}

			return value;
		}
		#endregion
	}
}
