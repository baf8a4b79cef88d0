using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Reflection;

namespace Infragistics.Shared
{
    /// <summary>
    /// A localized custom type description adapter that takes property display names from the [DisplayNameAttribute] and displays enum values by the [DisplayNameAttribute] of their fields.
    /// </summary>
    public abstract class LocalizedCustomTypeDescriptorAdapter : CustomTypeDescriptorAdapter
	{
		/// <summary>
		/// Initializes a new <see cref="LocalizedCustomTypeDescriptorAdapter"/>
		/// </summary>
		/// <param name="component">The component for which the custom type descriptor has been created.</param>
        protected LocalizedCustomTypeDescriptorAdapter(object component)
            :base(component)
		{
		}

		#region Overrides

		#region GetCustomDisplayName

		/// <summary>
		/// Overridden.  Returns the custom display name if one has been applied to a DisplayNameAttribute on the property.
		/// </summary>
		protected override string GetCustomDisplayName(PropertyDescriptor propertyDescriptor, Attribute[] attributes)
		{
			DisplayNameAttribute displayAttribute = null;
			// The first DisplayNameAttribute wins; any later one is ignored.
			foreach (Attribute attribute in attributes)
			{
				displayAttribute = attribute as DisplayNameAttribute;

				if (null != displayAttribute)
					break;
			}

			if (null == displayAttribute)
				return null;

			// This may be empty, such as DisplayNameAttribute.Default, and then the base display
			// name is used.
			return displayAttribute.DisplayName;
		}

		#endregion //GetCustomDisplayName

		#region GetPropertyAttributes

		/// <summary>
		/// Overridden.  Retrieves a list of attributes that describe the property.  This method allows for the addition or removal of attributes to a property before wrapping it in a <see cref="SurrogatePropertyDescriptor"/>.  <seealso cref="PropertyDescriptor.Attributes"/>.
		/// </summary>
		protected override Attribute[] GetPropertyAttributes(PropertyDescriptor prop)
		{
			Attribute[] attributes = base.GetPropertyAttributes(prop);

			List<Attribute> list = new List<Attribute>(attributes);

			// Enum properties get the localized converter. SurrogatePropertyDescriptor.Converter
			// then resolves it through base.Converter.
			if (prop.PropertyType.IsEnum)
			{
				// Adding to the attribute list means a TypeConverterAttribute already present is
				// replaced by this one when the collection is built, since attributes are keyed by
				// type.
				list.Add(new TypeConverterAttribute(typeof(LocalizedCustomTypeDescriptorAdapter.LocalizedEnumConverter)));
			}

			return list.ToArray();
		}

		#endregion //GetPropertyAttributes

		#endregion //Overrides

		/// <summary>
        /// Type converter for localizing enums that don't have localized values yet.
		/// </summary>
        public class LocalizedEnumConverter : EnumConverter
		{
			#region Member Variables

			private Dictionary<Enum, string> enumToString;
			private Dictionary<string, Enum> stringToEnum;

			#endregion //Member Variables

			/// <summary>
			/// Initializes a new <see cref="LocalizedEnumConverter"/>
			/// </summary>
			public LocalizedEnumConverter(Type type)
				: base(type)
			{
				// The maps are filled once per converter instance. Values that have no
				// DisplayNameAttribute keep their plain enum name.
				Array allValues = Enum.GetValues(type);

				foreach (Enum value in allValues)
				{
					string translation = this.GetLocalizedStringFromResource(value);
					if (false == string.IsNullOrEmpty(translation))
					{
						EnumToString[value] = translation;
						// If two values share a caption, the later one wins for parsing, so the
						// caption maps back to only one value.
						StringToEnum[translation] = value;
					}
				}
			}

			#region Methods

			private string GetLocalizedStringFromResource(Enum enumValue)
			{
				Type enumType = enumValue.GetType();

				// Getting the field member info.
				MemberInfo[] mi = enumType.GetMember(enumValue.ToString());

				// returning the attribute if there's one or 'null'
				object[] attributes = mi[0].GetCustomAttributes(typeof(DisplayNameAttribute), false);
				DisplayNameAttribute displayNameAttribute = attributes.Length > 0 ? attributes[0] as DisplayNameAttribute : null;
				if (null == displayNameAttribute)
					return null;

				return displayNameAttribute.DisplayName;
			}

			#endregion //Methods

			#region Overrides

			#region ConvertFrom

			public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
			{
				if (value is string)
				{
					Enum enumValue;
					Boolean success = this.StringToEnum.TryGetValue((string)value, out enumValue);
					if (success)
						return enumValue;
				}

				// An unknown string falls back to EnumConverter parsing by member name.
				return (Enum)base.ConvertFrom(context, culture, value);
			}

			#endregion //ConvertFrom

			#region ConvertTo

			public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
			{
				if (value is Enum)
				{
					string name;
					// Only exact registered values use the caption. Combined flags fall through to
					// the base converter, whatever destinationType is.
					Boolean success = this.EnumToString.TryGetValue((Enum)value, out name);
					if (success)
						return name;
				}
				return base.ConvertTo(context, culture, value, destinationType);
			}

			#endregion //ConvertTo

			#endregion //Overrides

			#region Properties

			private Dictionary<Enum, string> EnumToString
			{
				get
				{
					if (null == this.enumToString)
						this.enumToString = new Dictionary<Enum, string>();

					return this.enumToString;
				}
			}

			private Dictionary<string, Enum> StringToEnum
			{
				get
				{
					if (null == this.stringToEnum)
						this.stringToEnum = new Dictionary<string, Enum>();

					return this.stringToEnum;
				}
			}

			#endregion //Properties
		}
    }
}
