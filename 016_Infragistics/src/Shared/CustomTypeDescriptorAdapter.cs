using System;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Globalization;
using System.Collections.Generic;
using System.Drawing;

namespace Infragistics.Shared
{
	/// <summary>
	/// A custom type description adapter that allows localizing the properties.
	/// </summary>
	public abstract class CustomTypeDescriptorAdapter : ICustomTypeDescriptor
	{
		// The component.
		// 
		/// <summary>
		/// The component for which a custom type descriptor has been constructed.
		/// </summary>
		protected object component;

		#region Constructor
		// Constructor.
		// 
		/// <summary>
		/// Initializes a new <see cref="CustomTypeDescriptorAdapter"/>
		/// </summary>
		/// <param name="component">The component for which the custom type descriptor has been created.</param>
		protected CustomTypeDescriptorAdapter(object component)
		{
			// The component must never be null, since every member below forwards to it.
			if (component == null)
				throw new ArgumentNullException("component");

			// Initialize the component.
			// 
			this.component = component;
		}
		#endregion //Constructor

		#region Properties

		#region Private

		internal object Component
		{
			get { return this.component; }
		}

		#endregion //Private

		#endregion //Properties

		#region Methods

		#region Private

		/// <summary>
		/// Every kept property is wrapped in a SurrogatePropertyDescriptor so that reads, writes
		/// and editors go through this adapter. The attributes argument may be null when it comes
		/// from the parameterless GetProperties.
		/// </summary>
		private PropertyDescriptorCollection GetFilteredProperties(PropertyDescriptorCollection properties, Attribute[] attributes)
		{
			ArrayList filteredProperties = new ArrayList();

			foreach (PropertyDescriptor descriptor in properties)
			{
				// Filter attributes here.
				if (this.ShouldIncludeProperty(descriptor, attributes) == false)
					continue;

				// The attributes are fetched before the display name is asked for, so
				// GetCustomDisplayName sees any attributes a subclass added or removed.
				Attribute[] propertyAttributes = this.GetPropertyAttributes(descriptor);
				string displayName = this.GetCustomDisplayName(descriptor, propertyAttributes);
				SurrogatePropertyDescriptor surrogateAttribute = new SurrogatePropertyDescriptor(descriptor.Name, propertyAttributes, descriptor, this, displayName);
				filteredProperties.Add(surrogateAttribute);
			}

			// The ArrayList is turned into a typed array because the PropertyDescriptorCollection
			// constructor takes PropertyDescriptor[].
			return new PropertyDescriptorCollection((PropertyDescriptor[])filteredProperties.ToArray(typeof(PropertyDescriptor)));
		}

		#endregion //Private

		#region Protected

		#region GetCustomDisplayName

		/// <summary>
		/// Returns the custom display name if there is one for the property.  If the name returned is null or empty, then the <see cref="PropertyDescriptor.DisplayName"/> implementation will be used(from the default PropertyDescriptor).  The default implementation returns null.
		/// </summary>
		/// <param name="propertyDescriptor">The property to get the custom displayname for.  The name of the property can be retrieved off of the display name.</param>
		/// <param name="attributes">The attributes applied to the property.</param>
		/// <returns>The custom display name for the property or null/empty if there is no customized display name.</returns>
		protected virtual string GetCustomDisplayName(PropertyDescriptor propertyDescriptor, Attribute[] attributes)
		{
			return null;
		}

		#endregion //GetCustomDisplayName

		#region GetPropertyAttributes

		/// <summary>
		/// Retrieves a list of attributes that describe the property.  This method allows for the addition or removal of attributes to a property before wrapping it in a <see cref="SurrogatePropertyDescriptor"/>.  <seealso cref="PropertyDescriptor.Attributes"/>.
		/// </summary>
		/// <param name="prop">The property to retrieve the attributes on.</param>
		/// <returns>An array representing the attributes describing the list.</returns>
		protected virtual Attribute[] GetPropertyAttributes(PropertyDescriptor prop)
		{
			Attribute[] attributes = new Attribute[prop.Attributes.Count];
			prop.Attributes.CopyTo(attributes, 0);
			return attributes;
		}

		#endregion //GetPropertyAttributes

		#region ShouldIncludeProperty

		/// <summary>
		/// Allows for filtering out a property.  The default implementation returns true.
		/// </summary>
		/// <param name="propertyDescriptor">The property being inspected for inclusion.</param>
		/// <param name="attributes">The set of attributes for the property to be wrapped by a <see cref="SurrogatePropertyDescriptor"/>.</param>
		protected virtual bool ShouldIncludeProperty(PropertyDescriptor propertyDescriptor, Attribute[] attributes)	
		{
			return true;
		}

		#endregion //ShouldIncludeProperty

		#region WrapPropertyValue

		/// <summary>
		/// Allows for wrapping a value.  The default implementation just returns the value that was passed in.
		/// </summary>
		/// <param name="value">The value to wrap.</param>
		/// <returns>A new value that should be used instead of the passed in value.</returns>
		protected virtual object WrapPropertyValue(object value)	
		{
			return value;
		}

		#endregion //WrapPropertyValue

		#endregion //Protected

		#endregion //Methods

		#region Instance Overrides

		#region GetHashCode
		// Overridden.
		/// <summary>
		/// Returns a hash code for the type descriptor.
		/// </summary>
		/// <returns>A hash code for the object.</returns>
		public override int GetHashCode()
		{
			// Hash and equality both rest on the wrapped component, so two adapters over the same
			// object hash alike.
			return component.GetHashCode();
		}
		#endregion //GetHashCode

		#region Equals
		// Overridden.
		/// <summary>
		/// Determines whether the specified object is equal to the current type descriptor.
		/// </summary>
		/// <param name="obj">The <see cref="Object"/> to compare with the current type descriptor.</param>
		/// <returns>true if the specified object is equal to the current type descriptor; otherwise, false.</returns>
		public override bool Equals(object obj)
		{
			if (obj is CustomTypeDescriptorAdapter == false)
				return false;

			CustomTypeDescriptorAdapter other = (CustomTypeDescriptorAdapter)obj;
			// Equality uses reference identity of the component plus the exact adapter type, so
			// two different adapter subclasses over one object are not equal.
			return (other.component == this.component && other.GetType() == this.GetType());
		}
		#endregion //Equals

		#endregion //Instance Overrides

		#region ICustomTypeDescriptor Implementation

		#region GetConverter
		// ICustomTypeDescriptor implementation.
		// 
		public virtual TypeConverter GetConverter()
		{
			// The converter is wrapped so that an adapter passed in as a value or context instance
			// is unwrapped before the real converter sees it.
			return new SurrogateTypeConverter(TypeDescriptor.GetConverter(this.component));
		}
		#endregion GetConverter

		#region GetEvents

		public virtual EventDescriptorCollection GetEvents(Attribute[] attributes)
		{
			return TypeDescriptor.GetEvents(this.component, attributes);
		}

		public virtual EventDescriptorCollection GetEvents()
		{
			return TypeDescriptor.GetEvents(this.component);
		}

		#endregion GetEvents

		#region GetComponentName
		public virtual string GetComponentName()
		{
			return TypeDescriptor.GetComponentName(this.component);
		}
		#endregion //GetComponentName

		#region GetPropertyOwner
		/// <summary>
		/// Grid edits are aimed at the wrapped component, not at the adapter.
		/// </summary>
		public virtual object GetPropertyOwner(PropertyDescriptor pd)
		{
			return this.component;
		}
		#endregion //GetPropertyOwner

		#region GetAttributes
		public virtual AttributeCollection GetAttributes()
		{
			return TypeDescriptor.GetAttributes(this.component);
		}
		#endregion //GetAttributes

		#region GetProperties
		// ICustomTypeDescriptor implementation.
		// 
		public virtual PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			return this.GetFilteredProperties(TypeDescriptor.GetProperties(this.component, attributes), attributes);
		}

		// ICustomTypeDescriptor implementation.
		// 
		public virtual PropertyDescriptorCollection GetProperties()
		{
			// false leaves TypeDescriptor's own descriptor cache in use; null attributes then
			// reach ShouldIncludeProperty.
			return this.GetFilteredProperties(TypeDescriptor.GetProperties(this.component, false), null);
		}

		#endregion GetProperties

		#region GetEditor
		public virtual object GetEditor(Type editorBaseType)
		{
			return TypeDescriptor.GetEditor(this.component, editorBaseType);
		}
		#endregion //GetEditor

		#region GetDefaultProperty
		public virtual PropertyDescriptor GetDefaultProperty()
		{
			return TypeDescriptor.GetDefaultProperty(this.component);
		}
		#endregion //GetDefaultProperty

		#region GetDefaultEvent
		public virtual EventDescriptor GetDefaultEvent()
		{
			return TypeDescriptor.GetDefaultEvent(this.component);
		}
		#endregion //GetDefaultEvent

		#region GetClassName
		public virtual string GetClassName()
		{
			return TypeDescriptor.GetClassName(this.component);
		}
		#endregion //GetClassName

		#endregion ICustomTypeDescriptor Implementation

		#region SurrogatePropertyDescriptor
		/// <summary>
		/// Forwards every operation to the original descriptor, unwrapping an adapter component
		/// first. Only the display name, the converter and the editor change.
		/// </summary>
		private class SurrogatePropertyDescriptor : PropertyDescriptor
		{
			#region Member Variables

			private PropertyDescriptor originalProperty;
			private CustomTypeDescriptorAdapter adapter;
			private string localizedDisplayName;

			#endregion //Member Variables

			// Construction.
			// 
			public SurrogatePropertyDescriptor(string name, Attribute[] attribs, PropertyDescriptor originalProperty, CustomTypeDescriptorAdapter adapter, string localizedDisplayName)
				: base(name, attribs)
			{
				this.originalProperty = originalProperty;
				this.adapter = adapter;
				this.localizedDisplayName = localizedDisplayName;
			}

			// Abstract implementation.
			// 
			public override void SetValue(object component, object value)
			{
				// Unwrap is needed because the grid passes the adapter, not the real component, as
				// the owner.
				this.originalProperty.SetValue(Unwrap(component), value);
			}

			// Abstract implementation.
			// 
			public override object GetValue(object component)
			{
				object value = this.originalProperty.GetValue(Unwrap(component));
				// The value is read from the real component, then passed through the adapter's
				// WrapPropertyValue hook.
				return this.adapter.WrapPropertyValue(value);
			}

			// Abstract implementation.
			// 
			public override bool CanResetValue(object component)
			{
				return this.originalProperty.CanResetValue(Unwrap(component));
			}

			// Abstract implementation.
			// 
			public override Type ComponentType
			{
				get { return this.originalProperty.ComponentType; }
			}

			// Abstract implementation.
			// 
			public override bool IsReadOnly
			{
				get { return this.originalProperty.IsReadOnly; }
			}

			// Abstract implementation.
			// 
			public override Type PropertyType
			{
				get { return this.originalProperty.PropertyType; }
			}

			// Abstract implementation.
			// 
			public override bool ShouldSerializeValue(object component)
			{
				return this.originalProperty.ShouldSerializeValue(Unwrap(component));
			}

			// Abstract implementation.
			// 
			public override void ResetValue(object component)
			{
				this.originalProperty.ResetValue(Unwrap(component));
			}

			// Abstract implementation.
			// 
			public override void AddValueChanged(object component, EventHandler handler)
			{
				this.originalProperty.AddValueChanged(Unwrap(component), handler);
			}

			// Overridden.
			/// <summary>
			/// Gets a collection of objects that represents the child properties of the specified object.
			/// </summary>
			/// <returns>A <see cref="PropertyDescriptorCollection"/> that represents the properties for this data type, or null if there are no properties.</returns>
			public override PropertyDescriptorCollection GetChildProperties(object component, Attribute[] filter)
			{
				return this.originalProperty.GetChildProperties(Unwrap(component), filter);
			}

			#region GetEditor
			/// <summary>
			/// Only a UITypeEditor is wrapped; any other editor kind, or null, is returned as it
			/// is.
			/// </summary>
			public override object GetEditor(Type editorBaseType)
			{
				object retVal = this.originalProperty.GetEditor(editorBaseType);

				if (retVal is UITypeEditor)
					retVal = new SurrogateUITypeEditor((UITypeEditor)retVal);

				return retVal;
			}
			#endregion //GetEditor

			// Abstract implementation.
			// 
			public override void RemoveValueChanged(object component, EventHandler handler)
			{
				this.originalProperty.RemoveValueChanged(Unwrap(component), handler);
			}

			// Overridden
			// "Reflect" the original converter.
			//
			public override TypeConverter Converter
			{
				get
				{
					TypeConverter converter = this.originalProperty.Converter;

                    // An EnumConverter from the original descriptor would ignore the
                    // LocalizedEnumConverter TypeConverterAttribute that this descriptor may
                    // carry. base.Converter resolves from this descriptor's own attributes
                    // instead.
                    if (this.PropertyType.IsEnum && converter is EnumConverter)
                    {
                        // Switch to default converter so that our generic surrogate enum converter
                        // doesn't get used.
                        // 
                        converter = base.Converter;
                    }

					// The result is always wrapped, including the enum case above.
					return new SurrogateTypeConverter(converter);
				}
			}

			// Overridden.
			// 
			public override string ToString()
			{
				// we need this to preserve the default display in the property grid
				// in context of custom "Type Descriptor"
				return this.originalProperty.ToString();
			}

            #region DisplayName

            public override string DisplayName
            {
                get 
                {
                    // A null or empty custom name falls back to the original DisplayName.
                    if (!string.IsNullOrEmpty(this.localizedDisplayName))
						return this.localizedDisplayName;

					return this.originalProperty.DisplayName;
                }
            }

            #endregion //DisplayName

            #region OriginalDescriptor

            public PropertyDescriptor OriginalDescriptor
            {
                get { return this.originalProperty; }
            }

            #endregion //OriginalDescriptor

            #region Private Methods

			/// <summary>
			/// Only one level is unwrapped; an adapter that wraps another adapter yields the inner
			/// adapter.
			/// </summary>
			private static object Unwrap(object component)
			{
				if (component is CustomTypeDescriptorAdapter)
				{
					component = ((CustomTypeDescriptorAdapter)component).Component;
				}
				return component;
			}

            #endregion //Private Methods

            #region Instance Overrides

            #region GetHashCode
			// Overridden.
			/// <summary>
			/// Returns the hashcode for the object.
			/// </summary>
			/// <returns>A hash code for the object.</returns>
			public override int GetHashCode()
			{
				// Hashes like the original descriptor, so a surrogate and its original can share a
				// hash bucket.
				return this.originalProperty.GetHashCode();
			}
			#endregion //GetHashCode

			#region Equals
			// Overridden.
			/// <summary>
			/// Determines whether the specified object is equal to the current PropertyDescriptor.
			/// </summary>
			/// <param name="obj">The <see cref="Object"/> to compare with the current property.</param>
			/// <returns>true if the specified object is equal to the current property; otherwise, false.</returns>
			public override bool Equals(object obj)
			{
				// If the object being compared is of the same type.
				if (obj is SurrogatePropertyDescriptor)
					// Pass the original object to compare with the base.
					return base.Equals(obj);
				// If the object being compared is not the same type.
				else
					// Pass the object to compare with the base.
					return this.originalProperty.Equals(obj);
			}
			#endregion //Equals


            #endregion //Instance Overrides
        }
		#endregion SurrogatePropertyDescriptor

		#region SurrogateTypeConverter
		/// <summary>
		/// Forwards to the original converter after unwrapping adapters in both the context and the
		/// value. The original must not be null, since it is used without a check.
		/// </summary>
		private class SurrogateTypeConverter : TypeConverter
		{
			#region Construction
			public SurrogateTypeConverter(TypeConverter original)
			{
				this.original = original;
			}
			#endregion Construction

			#region CanConvertFrom
			public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
			{
				return this.original.CanConvertFrom(GetActualContext(context), sourceType);
			}
			#endregion CanConvertFrom
			#region CanConvertTo
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				return this.original.CanConvertTo(GetActualContext(context), destinationType);
			}
			#endregion CanConvertTo
			#region GetActualValue
			public static object GetActualValue(object value)
			{
				if (value is CustomTypeDescriptorAdapter)
				{
					return ((CustomTypeDescriptorAdapter)value).Component;
				}
				return value;
			}
			#endregion GetActualValue

			#region GetActualContext
			public static ITypeDescriptorContext GetActualContext(ITypeDescriptorContext context)
			{
				if (context == null)
				{
					return null;
				}
				// A new context wrapper is made on each call. Null is kept as null because
				// converters accept a null context.
				return new SurrogateTypeDescriptorContext(context);
			}
			#endregion GetActualContext

			#region ConvertFrom
			public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
			{
				return this.original.ConvertFrom(GetActualContext(context), culture, GetActualValue(value));
			}
			#endregion ConvertFrom

			#region ConvertTo
			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
			{
				return this.original.ConvertTo(GetActualContext(context), culture, GetActualValue(value), destinationType);
			}
			#endregion ConvertTo

			#region CreateInstance
			public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues)
			{
				return this.original.CreateInstance(GetActualContext(context), propertyValues);
			}
			#endregion CreateInstance

			#region GetCreateInstanceSupported
			public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
			{
				return this.original.GetCreateInstanceSupported(GetActualContext(context));
			}
			#endregion GetCreateInstanceSupported

			#region GetProperties
			public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
			{
                PropertyDescriptorCollection props = this.original.GetProperties(GetActualContext(context), GetActualValue(value), attributes);

                // When the value was an adapter, the child properties are filtered and wrapped
                // again, so nested objects keep custom names and filtering. Null or empty results
                // pass through untouched.
                if (props != null && props.Count > 0 && value is CustomTypeDescriptorAdapter)
                {
                    props = ((CustomTypeDescriptorAdapter)value).GetFilteredProperties(props, attributes);
                }

                return props;
			}
			#endregion GetProperties

			#region GetPropertiesSupported
			public override bool GetPropertiesSupported(ITypeDescriptorContext context)
			{
				return this.original.GetPropertiesSupported(GetActualContext(context));
			}
			#endregion GetPropertiesSupported

			#region GetStandardValues
			public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
			{
				return this.original.GetStandardValues(GetActualContext(context));
			}
			#endregion GetStandardValues

			#region GetStandardValuesExclusive
			public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
			{
				return this.original.GetStandardValuesExclusive(GetActualContext(context));
			}
			#endregion GetStandardValuesExclusive

			#region GetStandardValuesSupported
			public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
			{
				return this.original.GetStandardValuesSupported(GetActualContext(context));
			}
			#endregion GetStandardValuesSupported

			#region IsValid
			public override bool IsValid(ITypeDescriptorContext context, object value)
			{
				return this.original.IsValid(GetActualContext(context), GetActualValue(value));
			}
			#endregion IsValid

			#region Private
			TypeConverter original;
			#endregion
		}
		#endregion SurrogateTypeConverter

		#region SurrogateTypeDescriptorContext
		/// <summary>
		/// Exposes the real component and the real descriptor to converters and editors that
		/// inspect the context.
		/// </summary>
		private class SurrogateTypeDescriptorContext : ITypeDescriptorContext, IServiceProvider
		{
			#region Construction
			public SurrogateTypeDescriptorContext(ITypeDescriptorContext context)
			{
				this.original = context;
			}
			#endregion Construction

			#region OnComponentChanged
			public void OnComponentChanged()
			{
				this.original.OnComponentChanged();
			}
			#endregion OnComponentChanged

			#region OnComponentChanging
			public bool OnComponentChanging()
			{
				return this.original.OnComponentChanging();
			}
			#endregion OnComponentChanging

			#region Container
			public IContainer Container
			{
				get
				{
					return this.original.Container;
				}
			}
			#endregion Container

			#region Instance
			/// <summary>
			/// An adapter instance is replaced by its component, so context.Instance casts in the
			/// wrapped code still work.
			/// </summary>
			public object Instance
			{
				get
				{
					object instance = this.original.Instance;
					if (instance is CustomTypeDescriptorAdapter)
					{
						instance = ((CustomTypeDescriptorAdapter)instance).Component;
					}
					return instance;
				}
			}
			#endregion Instance

			#region PropertyDescriptor
			public PropertyDescriptor PropertyDescriptor
			{
				get
				{
					// Gives the unwrapped descriptor so that code comparing or casting it sees the
					// original type.
					PropertyDescriptor originalProperty = this.original.PropertyDescriptor;
					if (originalProperty is SurrogatePropertyDescriptor)
					{
						return ((SurrogatePropertyDescriptor)originalProperty).OriginalDescriptor;
					}
					return originalProperty;
				}
			}
			#endregion PropertyDescriptor

			#region GetService
			public object GetService(Type serviceType)
			{
				// The constructor is only reached with a non-null context, so this check only
				// matters if that changes.
				if (this.original == null)
				{
					return null;
				}
				return this.original.GetService(serviceType);
			}
			#endregion GetService

			#region Private
			private ITypeDescriptorContext original;
			#endregion
		}
		#endregion SurrogateTypeDescriptorContext

		#region SurrogateUITypeEditor
		/// <summary>
		/// Wraps an editor so that it receives the unwrapped context and value. The value it
		/// returns is passed back unchanged.
		/// </summary>
		private class SurrogateUITypeEditor : UITypeEditor
		{
			#region Member Variables

			private UITypeEditor originalEditor;
			#endregion //Member Variables
			#region Construction
			public SurrogateUITypeEditor(UITypeEditor originalEditor)
			{
				this.originalEditor = originalEditor;
			}
			#endregion Construction
			#region GetActualContext
			public static ITypeDescriptorContext GetActualContext(ITypeDescriptorContext context)
			{
				if (context == null)
				{
					return null;
				}
				return new SurrogateTypeDescriptorContext(context);
			}
			#endregion GetActualContext

			#region GetActualObject
			private static object GetActualObject(object value)
			{
				if (value is CustomTypeDescriptorAdapter)
				{
					return ((CustomTypeDescriptorAdapter)value).component;
				}
				return value;
			}
			#endregion GetActualObject
			#region EditValue
			public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
			{
				return originalEditor.EditValue(GetActualContext(context), provider, GetActualObject(value));
			}
			#endregion EditValue
			#region GetEditStyle
			public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
			{
				return originalEditor.GetEditStyle(GetActualContext(context));
			}
			#endregion GetEditStyle
			#region GetPaintValueSupported
			public override bool GetPaintValueSupported(ITypeDescriptorContext context)
			{
				return originalEditor.GetPaintValueSupported(GetActualContext(context));
			}
			#endregion GetPaintValueSupported
			#region IsDropDownResizable
			public override bool IsDropDownResizable
			{
				get
				{
					return this.originalEditor.IsDropDownResizable;
				}
			}
			#endregion IsDropDownResizable
			#region PaintValue
			public override void PaintValue(PaintValueEventArgs e)
			{
				// The event args are rebuilt because PaintValueEventArgs is immutable; graphics
				// and bounds carry over unchanged.
				PaintValueEventArgs newArgs = new PaintValueEventArgs(GetActualContext(e.Context), GetActualObject(e.Value), e.Graphics, e.Bounds);
				this.originalEditor.PaintValue(newArgs);
			}
			#endregion PaintValue
			#region Instance Overrides
			#region Equals
			public override bool Equals(object obj)
			{
				if (obj is SurrogateUITypeEditor)
				{
					return base.Equals(obj);
				}
				return this.originalEditor.Equals(obj);
			}
			#endregion Equals

			#region GetHashCode
			public override int GetHashCode()
			{
				return this.originalEditor.GetHashCode();
			}
			#endregion GetHashCode

			#region ToString
			public override string ToString()
			{
				return this.originalEditor.ToString();
			}
			#endregion ToString
			#endregion //Instance Overrides 
		}
		#endregion SurrogateUITypeEditor

	}
}
