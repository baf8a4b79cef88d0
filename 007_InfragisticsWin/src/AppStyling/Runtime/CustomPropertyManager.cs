using System;
using System.Collections;
using Infragistics.Win.AppStyling.Definitions;
using System.ComponentModel;
using System.Globalization;
using System.Collections.Generic;

namespace Infragistics.Win.AppStyling.Runtime
{
    #region CustomPropertyManager Class


    /// <summary>
    /// Provides value and metadata access to the <see cref="AppStyleProperty"/> objects provided for each <see cref="CustomComponentRoleBase"/>.
    /// </summary>
    /// <seealso cref="CustomComponentRoleBase.CustomProperties"/>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class CustomPropertyManager : ICustomTypeDescriptor 
    {
		#region Private Vars

        private StyleUtilities.StyleHashtable<string, object> values;
        private PropertyDescriptorCollection properties;
        private CustomPropertyChangedEventHandler propChangedDelegate;
		private Infragistics.Win.AppStyling.StyleUtilities.StyleHashtable<string, ColorCategory> categories;

		private CustomPropertyOwnerSettingsBase owner;

		#endregion //Private Vars

		#region Constructor

		internal CustomPropertyManager(CustomPropertyOwnerSettingsBase owner)
            : this(owner, null)
        {
        }

        internal CustomPropertyManager(CustomPropertyOwnerSettingsBase owner, AppStyleProperty[] properties)
        {
			this.owner = owner;
            this.Initialize(properties);
        }

		#endregion //Constructor

		#region Public Properties

        /// <summary>
        /// Gets or sets the value of a specified property.
        /// </summary>
        /// <seealso cref="GetPropertyNames"/>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public object this[string propertyName]
        {
            get { return this.GetPropertyDescriptor(propertyName).GetValue(this); }
            set { this.GetPropertyDescriptor(propertyName).SetValue(this, value); }
        }
        #endregion Public Properties

		#region Properties 

		#region PropertyCount
		/// <summary>
		/// Returns the number of custom properties.
		/// </summary>
		public int PropertyCount { get { return this.properties.Count; } }
		#endregion //PropertyCount	
    
		#endregion //Properties

		#region Methods

		#region NEW GetColorCategory
		/// <summary>
		/// Returns the color category for the specified appearance property. If no categories have been set, Default is returned
		/// </summary>
		/// <param name="propertyName"></param>
		/// <returns></returns>
		public ColorCategory GetColorCategory(string propertyName)
		{
			if (this.categories == null)
				return ColorCategory.Default;

			ColorCategory category;

			this.categories.TryGetValue(propertyName, out category);

			return category;	
		}
		#endregion //NEW GetColorCategory	
    
		#region NEW SetColorCategory
		/// <summary>
		/// Sets the color category for the specified appearance property
		/// </summary>
		/// <param name="propertyName"></param>
		/// <param name="category"></param>
		public void SetColorCategory(string propertyName, ColorCategory category)
		{
			if (this.categories == null)
				this.categories = StyleUtilities.CreateHashtable<string, ColorCategory>();

			if (category != null && category.IsDefault == false)
			{
				ColorCategory oldCategory = this.GetColorCategory(propertyName);

				if (category == oldCategory)
					return;

				if (category != null && category != ColorCategory.None && category != ColorCategory.Default)
				{
					ApplicationStyleLibrary lib = this.owner.Library;
					if (lib != null && !lib.ColorCategories.Contains(category))
						throw new ArgumentException(Shared.SR.GetString("DifferentOwningApplicationLibrary"));
				}

				this.categories[propertyName] = category;
			}
			else
			{
				if (this.categories.ContainsKey(propertyName))
					this.categories.Remove(propertyName);
			}
		}
		#endregion //NEW SetColorCategory	

        private AppStylePropertyDescriptor GetPropertyDescriptor(string propertyName)
        {
            return this.GetPropertyDescriptor(propertyName, true);
        }
        private AppStylePropertyDescriptor GetPropertyDescriptor(string propertyName, bool validate)
        {
            PropertyDescriptor pd = this.properties.Find(propertyName, true);
            if (pd == null)
            {
                if (validate)
                    throw new ArgumentException(Shared.SR.GetString("CustomPropertyDoesNotExist", propertyName));
                else
                    return null;
            }
            return pd as AppStylePropertyDescriptor; 
        }

        /// <summary>
        /// Returns the names of the <see cref="CustomComponentRoleBase.CustomProperties"/> for a <see cref="CustomComponentRoleBase"/>
        /// </summary>
        /// <returns></returns>
        public string[] GetPropertyNames()
        {
            int count = this.properties.Count;

            string[] names = new string[count];

            for (int i = 0; i < names.Length; i++)
            {
                names[i] = this.properties[i].Name;
            }

            return names;
        }
		#endregion Methods

		#region Private/Internal Methods

		#region SetValue

		private void SetValue(AppStylePropertyDescriptor property, object value)
        {
            this.SetValue(property, value, true);
        }
        private void SetValue(AppStylePropertyDescriptor property, object value, bool canRaiseChangeEvent)
        {
            object dataValue = value == null ? null : ValueConstraint.ValueToDataValue(value, property.PropertyType, StyleUtilities.CultureInfo, null);
			
			AppStyleProperty prop = property.StyleProperty;
			if (prop != null)
			{
				string setErrorMessage = null;
				bool dataValueIsValid = prop.ConverterResolved.Validate(prop, ref dataValue, ref setErrorMessage);

				if (dataValueIsValid == false)
				{
					throw new System.ArgumentException(setErrorMessage);
				}
			}

			this.values[property.Name] = dataValue;

            if (canRaiseChangeEvent)
                this.OnPropertyChanged(new CustomPropertyChangedEventArgs(property.Name));
        }
        private object GetValue(AppStylePropertyDescriptor property)
        {
            object val;
            this.values.TryGetValue(property.Name, out val);

            return val;
        }
		#endregion //SetValue

		#region Initialize
		internal void Initialize(AppStyleProperty[] properties)
        {
            this.values = StyleUtilities.CreateHashtable<string,object>();  

            if (properties == null)
                properties = new 
#if !DEBUG
                Infragistics.Win.AppStyling.Definitions.
#endif
                AppStyleProperty[0];
            AppStylePropertyDescriptor [] newProps = new AppStylePropertyDescriptor[properties.Length];

            this.values.Clear();

			if (null != this.categories)
				this.categories.Clear();

            for (int i = 0; i < newProps.Length; i++)
            {
                Attribute[] array = null;
                if (properties[i].Attributes != null)
                {
                    array = new Attribute[properties[i].Attributes.Count];
                    properties[i].Attributes.CopyTo(array, 0);
                }
                
                newProps[i] = new AppStylePropertyDescriptor(properties[i], array);

                // init the values to reset values
                this.SetValue(newProps[i], properties[i].ConverterResolved.GetResetValue(properties[i]), false);
            }

            this.properties = new PropertyDescriptorCollection(newProps);
            this.properties = this.properties.Sort();
        }

        #endregion //Initialize	
    
		#region ShouldSerialize

		internal bool ShouldSerialize(string propertyName)
        {
            AppStylePropertyDescriptor propertyDescriptor = this.GetPropertyDescriptor(propertyName, false);

            if (propertyDescriptor == null)
                return false;

			ColorCategory cat = this.GetColorCategory(propertyName);
			if (cat != null && cat.IsDefault == false)
				return true;

            AppStyleProperty p = propertyDescriptor.StyleProperty;

            AppStylePropertyConverter converter = p.ConverterResolved;
            object dataValue = this.GetValue(propertyDescriptor);

			return converter.ShouldSerialize(p, dataValue);	
        }
		internal bool ShouldSerialize()
        {
            int count = this.properties.Count;

            for (int i = 0; i < count; i++)
            {
                if (this.ShouldSerialize(this.properties[i].Name))
                    return true;
            }

            return false;
        }
		#endregion // ShouldSerialize

		#region GetValueAsString

		internal string GetValueAsString(string propertyName)
        {
            AppStylePropertyDescriptor propertyDescriptor = this.GetPropertyDescriptor(propertyName, false);

            if (propertyDescriptor == null)
                return null;

            AppStyleProperty p = propertyDescriptor.StyleProperty;

            AppStylePropertyConverter converter = p.ConverterResolved;
            object dataValue = this.GetValue(propertyDescriptor);
            return converter.ConvertToString(p, dataValue);
        }
		#endregion //GetValueAsString

		#region ExcludeProperty

			private static bool ExcludeProperty(PropertyDescriptor property, Attribute attribute)
			{
				if (attribute != null)
				{
					Attribute attrib = property.Attributes[attribute.GetType()];
					if (attrib != null)
					{
						return !attribute.Match(attrib);
					}
					return !attribute.IsDefaultAttribute();
				}
				return false;
			}

		#endregion //ExcludeProperty

		#endregion //Private/Internal Methods

		#region Public Methods

		#region Reset
		/// <summary>
		/// Resets the values to those of the associated <see cref="PropertyDescriptor"/> objects.
		/// </summary>
		public void Reset()
		{
			if (this.properties != null)
			{
				foreach (PropertyDescriptor prop in this.properties)
				{
					prop.ResetValue(this);
				}
			}

			if (this.categories != null)
				this.categories.Clear();

			TypeDescriptor.Refresh(this);	
		}
		#endregion //Reset



		#endregion //Public Methods

		#region Events

		/// <summary>
        /// Invoked when the value of a custom property has changed.
        /// </summary>
        public event CustomPropertyChangedEventHandler PropertyChanged
        {
            add
            {
                if (this.propChangedDelegate == null)
                    this.propChangedDelegate = value;
                else
                    this.propChangedDelegate += value;
            }
            remove 
            {
                if (this.propChangedDelegate != null)
                    this.propChangedDelegate -= value;
            }
        }

        /// <summary>
        /// Raises the change event
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnPropertyChanged(CustomPropertyChangedEventArgs e)
        {
            if (this.propChangedDelegate != null)
                this.propChangedDelegate(this, e);
        }

		#endregion //Events
		
		#region Base Class Overrides

		#region ToString
		/// <summary>
		/// Overridden. Returns an empty string.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
        {
            return string.Empty;
        }
		#endregion //ToString	

		#endregion //Base Class Overrides
		
		#region ICustomTypeDescriptor Members

        TypeConverter ICustomTypeDescriptor.GetConverter()
        {
            return TypeDescriptor.GetConverter(this, true);
        }

        EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(this, attributes, true);
        }

        EventDescriptorCollection ICustomTypeDescriptor.GetEvents()
        {
            return TypeDescriptor.GetEvents(this, true);
        }

        string ICustomTypeDescriptor.GetComponentName()
        {
            return TypeDescriptor.GetComponentName(this, true);
        }

        object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd)
        {
            return this;
        }

        AttributeCollection ICustomTypeDescriptor.GetAttributes()
        {
            return TypeDescriptor.GetAttributes(this, true);
        }

        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes)
        {
            PropertyDescriptor[] list;

            if (attributes != null && attributes.Length > 0)
            {
                List<PropertyDescriptor> copyList = new List<PropertyDescriptor>();

                // Is attribute in exclude list? Add attribute subset to new collection.
                for (int i = 0; i < properties.Count; i++)
                {
                    bool exclude = false;
                    for (int j = 0; j < attributes.Length; j++)
                    {
                        if (ExcludeProperty(properties[i], attributes[j]))
                        {
                            exclude = true;
                            break;
                        }
                    }

                    if (!exclude)
                    {
                        copyList.Add(properties[i]);
                    }
                }
                list = copyList.ToArray();
            }
            else
            {
                list = new PropertyDescriptor[properties.Count];
                properties.CopyTo(list, 0);
            }

            return new PropertyDescriptorCollection(list);
        }

        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
        {
            return ((ICustomTypeDescriptor)this).GetProperties(null);
        }

        object ICustomTypeDescriptor.GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(this, editorBaseType, true);
        }

        PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty()
        {
            if (properties.Count > 0)
                return properties[0];
            return null;
        }

        EventDescriptor ICustomTypeDescriptor.GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(this, true);
        }

        string ICustomTypeDescriptor.GetClassName()
        {
            return TypeDescriptor.GetClassName(this, true);
        }

        #endregion

        #region AppStylePropertyDescriptor Subclass

        sealed class AppStylePropertyDescriptor : PropertyDescriptor
        {
            private AppStyleProperty property;

            internal AppStylePropertyDescriptor(AppStyleProperty property, Attribute[] attrs)
                : base(property.PropertyName, attrs)
            {
                if (property == null)
                    throw new ArgumentNullException();
                this.property = property;
            }


            public AppStyleProperty StyleProperty
            { get { return this.property; } }

            private static void VerifyComponent(object component)
            {
                if (!(component is CustomPropertyManager))
                    throw new ArgumentException();
            }

            private AppStylePropertyConverter GetStyleConverter()
            {
                return property.ConverterResolved;
            }
            
            public override void SetValue(object component, object value)
            {
                VerifyComponent(component);

                CustomPropertyManager manager = component as CustomPropertyManager;
                
                manager.SetValue(this, value);
                this.OnValueChanged(component, EventArgs.Empty);
            }


            public override object GetValue(object component)
            {
                VerifyComponent(component);
                CustomPropertyManager manager = component as CustomPropertyManager;
                return manager.GetValue(this);
            }

            public override bool CanResetValue(object component)
            {
                return true;
            }

            public override Type ComponentType
            {
                get { return typeof(CustomPropertyManager); }
            }

            public override bool IsReadOnly
            {
                get { return false; }
            }

            public override Type PropertyType
            {
                get { return this.property.PropertyType; }
            }


            public override bool ShouldSerializeValue(object component)
            {
                AppStylePropertyConverter converter = this.GetStyleConverter();
                
                return converter.ShouldSerialize(this.property, this.GetValue(component));			
            }

            public override void ResetValue(object component)
            {
                AppStylePropertyConverter converter = GetStyleConverter();
                this.SetValue(component, converter.GetResetValue(this.property));
            }

            public override PropertyDescriptorCollection GetChildProperties(object component, Attribute[] filter)
            {
                return null;
            }

            public override object GetEditor(Type editorBaseType)
            {
                return TypeDescriptor.GetEditor(property.PropertyType, editorBaseType);
            }

            public override TypeConverter Converter
            {
                get { return TypeDescriptor.GetConverter(this.PropertyType);   }
            }

            public override string DisplayName
            {
                get 
                {
                    return this.property.DisplayName;
                }
            }

            public override string ToString()
            {
                return property.PropertyType.ToString();
            }

            public override string Description
            {
                get
                {
                    if (this.property.Description != null)
                        return this.property.Description;

                    return base.Description;
                }
            }
        }

		#endregion AppStylePropertyDescriptor Subclass
	}

    #endregion //CustomPropertyManager Class	
    
}
