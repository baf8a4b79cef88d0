namespace Infragistics.Win.AppStyling.Definitions
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using Infragistics.Shared;

	/// <summary>
	/// Describes a custom property that may be supported in the style resolver for associated 
	/// component/shared object/editors.
	/// </summary>
	/// <seealso cref="ComponentRoleDefinition.CustomProperties"/>
	/// <seealso cref="ComponentRoleDefinition.SupportedProperties"/>
	/// <seealso cref="SharedObjectDefinition.CustomProperties"/>
	/// <seealso cref="EditorDefinition.CustomProperties"/>
	/// <seealso cref="AppStylePropertyConverter"/>
	/// <seealso cref="Converters"/>
	/// <seealso cref="ValueConstraint"/>
	/// <seealso cref="ValueListItem"/>
	public sealed class AppStyleProperty
	{
		#region Member Variables

		private string propertyName;
		private System.Type propertyType;
		private AppStylePropertyConverter converter;
		private ValueConstraint constraint;
		private string description;
		private object defaultValue;
		private string displayName;
		private AttributeCollection attributes;

		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="AppStyleProperty"/> class.
		/// </summary>
		/// <param name="propertyName">The property name</param>
		/// <param name="propertyType">The type includes both the .NET type material path the converter as well.</param>
		public AppStyleProperty(string propertyName, System.Type propertyType)
			: this(propertyName, propertyType, null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="AppStyleProperty"/> class.
		/// </summary>
		/// <param name="propertyName">The property name</param>
		/// <param name="propertyType">The type includes both the .NET type material path the converter as well.</param>
		/// <param name="converter">Conversion methods.</param>
		public AppStyleProperty(string propertyName, System.Type propertyType, AppStylePropertyConverter converter)
			: this(propertyName, propertyType, converter, null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="AppStyleProperty"/> class.
		/// </summary>
		/// <param name="propertyName">The property name</param>
		/// <param name="propertyType">The type includes both the .NET type material path the converter as well.</param>
		/// <param name="converter">Conversion methods.</param>
		/// <param name="attributes">Optional attributes, ie. browsable, etc.</param>
		public AppStyleProperty(string propertyName, System.Type propertyType, AppStylePropertyConverter converter, AttributeCollection attributes)
			: this(propertyName, propertyType, converter, null, attributes)
		{
		}

		/// <summary>
		/// The only constructor that stores a display name; the public overloads pass null, so
		/// DisplayName falls back to PropertyName.
		/// </summary>
		internal AppStyleProperty(string propertyName, System.Type propertyType, AppStylePropertyConverter converter, string displayName, AttributeCollection attributes)
		{
			// Name and type are checked before the dot test, because IndexOfAny on a null name
			// would throw the wrong exception.
			if (propertyName == null)
				throw new ArgumentNullException("propertyName");

			if (propertyType == null) 
				throw new ArgumentNullException("propertyType");

			// A dot is rejected in the name, so a name like "Back.Color" throws here; only
			// undotted names such as "BackColor" are accepted.
			if (-1 < propertyName.IndexOfAny(new char[] { '.' }))
				throw new ArgumentException(SR.GetString("InvalidCustomPropertyName"));

			this.propertyName = propertyName;
			this.propertyType = propertyType;
			this.converter = converter;
			this.displayName = displayName;
			this.attributes = attributes;
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// The publicly-visible name of the property.
		/// </summary>
		public string PropertyName
		{
			get
			{
				return this.propertyName;
			}
		}

		/// <summary>
		/// The type of the property value, determines how properties are serialized.
		/// </summary>
		public System.Type PropertyType
		{
			get
			{
				return this.propertyType;
			}
		}

		/// <summary>
		/// Gets or sets the converter used for this property.
		/// </summary>
		/// <remarks>
		/// If null, the <see cref="Converters.Default"/> instance will be used to handle reading, writing,
		/// validation, etc.
		/// </remarks>
		/// <seealso cref="PropertyType"/>
		public AppStylePropertyConverter Converter
		{
			get
			{
				return this.converter;
			}
			set
			{
				this.converter = value;
			}
		}


		/// <summary>
		/// Never null: an unset Converter resolves to the shared Converters.Default instance, so
		/// callers need no null check.
		/// </summary>
		internal AppStylePropertyConverter ConverterResolved
		{
			get
			{
				if (this.converter != null)
					return this.converter;

				return Converters.Default;
			}
		}

		/// <summary>
		/// Gets or sets a non-localized description that will be displayed in user interfaces instead of <see cref="PropertyName"/>.
		/// </summary>
		public string Description
		{
			get
			{
				return this.description;
			}
			set
			{
				this.description = value;
			}
		}

		/// <summary>
		/// Gets or sets a value constraint.
		/// </summary>
		/// <remarks>
		/// If set, the constraint can be use dto determine the valid value options. The constraint may 
		/// also specify a list of <see cref="AppStyleProperty"/> instances and their <see cref="ValueConstraint"/>
		/// instances to cache the values from those constraints. The constraint should not specify <see cref="AppStylePropertyEditorProvider"/>
		/// instances.
		/// </remarks>
		public ValueConstraint Constraint
		{
			get 
			{
				return this.constraint;
			}
			set 
			{
				this.constraint = value;
			}
		}

		/// <summary>
		/// Gets or sets the reset value for this property.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The value should be the immutable initial value for the property. It will be used by the default editor
		/// to determine the value to reset in the UI. It will also be used byt the default implementation if 
		/// <see cref="AppStylePropertyConverter.ShouldSerialize(AppStyleProperty,Object)"/> to determine if something
		/// should be serialized.
		/// </p>
		/// <p class="body">
		/// If a reset value is not provided the default converter will use an reasonable immutable value, i.e.
		/// <see cref="Color.Empty"/>, <see cref="FontStyle.Regular"/>, etc.
		/// </p>
		/// </remarks>
		public object DefaultValue
		{
			get
			{
				return this.defaultValue;
			}
			set
			{
				this.defaultValue = value;
			}
		}

		/// <summary>
		/// Gets the display name (nor <see cref="PropertyName"/>.
		/// </summary>
		internal string DisplayName
		{
			// A null display name falls back to the property name; an empty string is returned as
			// is.
			get 
			{
				if (this.displayName != null)
					return this.displayName;

				return this.propertyName;
			}
		}

		/// <summary>
		/// Gets the attributes which determine how the property will be displayed.
		/// </summary>
		public AttributeCollection Attributes
		{
			get 
			{
				return this.attributes;
			}
		}


		/// <summary>
		/// The clone takes a new display name and keeps the same attributes. Constraint,
		/// default value and description are copied by reference, not deep-copied.
		/// </summary>
		internal AppStyleProperty Clone(string displayName)
		{
			AppStyleProperty clone = new AppStyleProperty(this.propertyName, this.propertyType, this.converter, displayName, this.attributes);
			clone.constraint = this.constraint;
			clone.defaultValue = this.defaultValue;
			clone.description = this.description;
			return clone;
		}

		#endregion Properties
	}

	/// <summary>
	/// Used to convert custom properties associated with various components.
	/// </summary>
	/// <seealso cref="AppStyleProperty.Converter"/>
	public abstract class AppStylePropertyConverter
	{
		/// <summary>
		/// Gets the string representation of the value.
		/// </summary>
		/// <param name="property">The property for which the value is.</param>
		/// <param name="value">The value.</param>
		/// <returns></returns>
		public abstract string ConvertToString(AppStyleProperty property, object value);

		/// <summary>
		/// Gets the value from its string representation.
		/// </summary>
		/// <param name="property">The property</param>
		/// <param name="value">The string representation of the value.</param>
		/// <returns></returns>
		public abstract object ConvertFromString(AppStyleProperty property, string value);

		/// <summary>
		/// Returns the initial value to use to reset this property's value.
		/// </summary>
		/// <param name="property">The property for which to return a reset value.</param>
		/// <returns></returns>
		public abstract object GetResetValue(AppStyleProperty property);

		/// <summary>
		/// Determines if a property's value should be serialized.
		/// </summary>
		/// <param name="property">The property in question.</param>
		/// <param name="value">The value.</param>
		/// <returns>True if the value should be serialized.</returns>
		public abstract bool ShouldSerialize(AppStyleProperty property, object value);

		/// <summary>
		/// Called immediately before a value is set on a style via <see cref="UIElementStyle.Add(AppStyleProperty,Object)"/>.
		/// </summary>
		/// <param name="property">The property for which the value is to be set</param>
		/// <param name="value">The new property value.</param>
		/// <param name="errorMessage">Output only parameter - can be set with a more specific error message about why the property failed validation. If not set, a default message will be provided.</param>
		/// <returns>True if the value is valid.</returns>
		public abstract bool Validate(AppStyleProperty property, ref object value, ref string errorMessage);
	}

	/// <summary>
	/// Orders properties by PropertyName with the culture-aware string CompareTo; nulls sort first,
	/// and the same instance compares equal.
	/// </summary>
	internal class AppStylePropertyComparer : System.Collections.Generic.IComparer<AppStyleProperty>
	{
		#region IComparer<AppStyleProperty> Members
		int System.Collections.Generic.IComparer<AppStyleProperty>.Compare(AppStyleProperty x, AppStyleProperty y)
		{
			// Reference equality short-circuits, so two nulls compare equal before the null checks
			// run.
			if (x == y)
				return 0;

			if (x == null)
				return -1;

			if (y == null)
				return 1;

			return x.PropertyName.CompareTo(y.PropertyName);
		}
		#endregion
	}
}
