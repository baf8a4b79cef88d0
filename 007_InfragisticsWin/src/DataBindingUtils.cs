using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Reflection;
using System.Globalization;
using System.Collections.Generic;
using System.Collections;


namespace Infragistics.Win
{
	/// <summary>
	/// Static helpers for binding: property lists, known value types, conversion and design-time
	/// sample data.
	/// </summary>
	public class DataBindingUtils
	{
	    /// <summary>
        /// Delegate for creating property descriptors for "Value" properties.
	    /// </summary>
        /// <param name="type"></param>
	    /// <param name="name"></param>
	    /// <returns></returns>
	    public delegate PropertyDescriptor ValuePropertyDescriptorCreator(Type type, string name);
		


	    /// <summary>
        /// Gets collection of PropertyDescriptors based on the given BindingManagerBase.
	    /// </summary>
        /// <param name="bm"></param>
	    /// <param name="customDescriptorCreator"></param>
	    /// <returns></returns>
        public static PropertyDescriptorCollection GetItemProperties(BindingManagerBase bm, ValuePropertyDescriptorCreator customDescriptorCreator)
			{

			    // Since PropertyDescriptorCollection wants to be unique in its names, we need to 
				//	remove duplicates (this can happen if there are multiple columns with the same 
				//	name but different 'cases')
			PropertyDescriptorCollection props = bm.GetItemProperties();
			// Keeps the last descriptor of each exact name and drops earlier ones, so the
			// collection's names are unique.
			RemoveDuplicates(props);

				//
				//	We need to determine if the binding manager is a CurrencyManager.  If it 
				//	is not, we don't need to cast any properties, since a binding manager
				//	such as PropertyManager is bound to a specific propery and should not
				//	be given a 'custom' property since it will not know how to use a custom
				//	bind.

			CurrencyManager cm = bm as CurrencyManager;
            // Non-currency managers, such as a PropertyManager, get the raw properties.
            if (null == cm) // not the right type
				return props;

            IList list = cm.List;
            Type type = null;
            Type listType = null;
            // Check list type, not binding manager, because setting DataSource on the UltraCombo to a
            // BindingSource changes the BindingManager type.
            //
            if (list is BindingSource)
            {
                // A BindingSource with a null inner list leaves listType null, and so
                // HasBindingList false.
                if (((BindingSource)list).List != null)
                    listType = ((BindingSource)list).List.GetType();
            }
            else if (list != null)
                listType = list.GetType();
			// IsAssignableFrom with a null listType returns false.
			bool HasBindingList = typeof(IBindingList).IsAssignableFrom(listType);

            // See if the list is a BindingList<T> or List<T> of a known type.
            //
            if (listType != null && listType.IsGenericType)
            {
                Type listGenericDefType = listType.GetGenericTypeDefinition();
                if (listGenericDefType == typeof(System.ComponentModel.BindingList<>)
                    || listGenericDefType == typeof(System.Collections.Generic.List<>))
                {
                    Type[] typeParams = listType.GetGenericArguments();
                    // A BindingList<int> or List<string> becomes a single Value property instead
                    // of being treated as a binding list.
                    if (typeParams != null && typeParams.GetLength(0) == 1 && IsKnownType(typeParams[0]))
                    {
                        type = typeParams[0];
                        HasBindingList = false;
                    }
                }
            }

			//	Determine if we should let the PropertyDescriptor do the work or
			//	create a customer descriptor.
            if (HasBindingList)
                return props;

			// Type lookup order: generic argument, first property's component type, array element
			// type, then first non-null item.
			if (null == type && props.Count > 0)
				type = props[0].ComponentType;

			if (null == type && list is Array)

				type = list.GetType().GetElementType();
			if (null == type
					// Use the type of the first non-null item in the list.
					//
                    && list.Count > 0)
				{						
                // An all-null list leaves type null, and IsKnownType(null) then returns false.
                foreach (object listObject in list)
					{
                    if (listObject != null)
						{
                        type = listObject.GetType();
                        break;
						}
						}
					}
			
			//	Use our custom PropertyDescriptor, if applicable
            if (IsKnownType(type))
				{
                // Replaces every property with one "Value" descriptor built by the caller's
                // creator, so a list of 3 strings shows one Value column.
                PropertyDescriptorCollection valueProps = new PropertyDescriptorCollection(new PropertyDescriptor[] { customDescriptorCreator.Invoke(type, "Value") });
                return valueProps;
            }

			//	Just fall back on the original if all else fails.  This would happen
			//	if we have our 'dummy' properties.
			return props;
		}

	    /// <summary>
	    /// Returns true if the given type is a *known* type -- ergo, not complex (a struct isn't considered to be a known type).
	    /// </summary>
	    /// <param name="type"></param>
	    /// <returns></returns>
	    public static bool IsKnownType(Type type)
	    {
            if (type == null)
                return false;

            // Structs other than DateTime, Color, decimal and enums are not known; IntPtr and
            // UIntPtr count as primitive.
            if (type.IsPrimitive
                || typeof(DateTime) == type
                || typeof(DayOfWeek) == type
                || typeof(decimal) == type
                || typeof(string) == type
                || typeof(Color) == type
                || type.IsEnum
                )
            {
	            return true;
	        }
	        return false;
	    }

	    /// <summary>
	    /// Creates a new instance of the given type. If the given type is a known type, a non-null value is returned, else null is returned.
	    /// </summary>
	    /// <param name="type"></param>
	    /// <returns></returns>
	    public static object CreateObjectOfKnownType(Type type)
	    {
			//	Create and set value, depending on type.  Add more as needed.
			object value = null;

            // Returns null for any type not listed, including enums other than DayOfWeek.
            if (typeof(DateTime) == type)
                value = DateTime.Now;
            else if (typeof(char) == type)
                return (char)(0);
            else if (typeof(bool) == type)
                return false;
            else if (typeof(DayOfWeek) == type)
                value = DateTime.Now.DayOfWeek;
            else if (typeof(int) == type)
                value = 0;
            else if (typeof(uint) == type)
                value = (uint)0;
            else if (typeof(short) == type)
                value = (short)0;
            else if (typeof(ushort) == type)
                value = (ushort)0;
            else if (typeof(long) == type)
                value = (long)0;
            else if (typeof(ulong) == type)
                value = (ulong)0;
            else if (typeof(float) == type)
                value = (float)0;
            else if (typeof(double) == type)
                value = (double)0;
            else if (typeof(decimal) == type)
                value = 0.00m;
            else if (typeof(byte) == type)
                value = (byte)0;
            else if (typeof(sbyte) == type)
                value = (sbyte)0;
            else if (typeof(string) == type)
                value = String.Empty;
            else if (typeof(Color) == type)
                value = Color.Empty; // return Color.Empty because we want a non-null return value

	        return value;
		}
	    /// <summary>
	    /// Returns a string that is the last portion of the given complex string - for example, the string "Orders.Employee.LastName" would return "LastName".
	    /// </summary>
	    /// <param name="text"></param>
	    /// <returns></returns>
        public static string StripMember(string text)
		{
            // Null or empty gives String.Empty; text with no dot comes back whole, and a trailing
            // dot gives an empty string.
            if (text == null || text.Length < 1)
				return String.Empty;

			//	If we're dealing with the 'dot notation' for a relationship 
			//	member, we'll need to strip off all but the last part of the
			//	text to place in the dropdown list.
			//		
            string[] parts = text.Split('.');
			int idx = parts.Length - 1;

			return parts[idx];
		}

	    /// <summary>
	    /// Returns the object to use when comparing list objects; for a DataRowView this is its underlying DataRow.
	    /// </summary>
	    /// <param name="listObject"></param>
	    /// <returns></returns>
	    public static object GetObjectForComparison(object listObject)
	    {
	        // Compares DataRowViews by their DataRow, since two views of one row are different
	        // objects.
	        DataRowView rowView = listObject as DataRowView;
	        if (rowView != null)
	            return rowView.Row;

	        return listObject;
	    }

	    /// <summary>
	    /// Removes duplicates from the given collection, modifying the collection in the process, so that it is acceptable to convert into a ComponentModel.PropertyDescriptorCollection.
	    /// </summary>
	    /// <param name="props"></param>
	    private static void RemoveDuplicates(PropertyDescriptorCollection props)
		{
			// Since PropertyDescriptorCollection wants to be unique in its names, we need to 
			//	remove duplicates (this can happen if there are multiple columns with the same 
			//	name but different 'cases')
			//
            HashSet<string> propNames = new HashSet<string>();
			// Walks backwards so RemoveAt does not shift indexes still to be visited; names are
			// compared case-sensitively.
			for (int i = props.Count - 1; i >= 0; i--)
			{
				PropertyDescriptor prop = props[i];

                        if (propNames.Contains(prop.Name))
                        {
					props.RemoveAt(i);
				}
				else
                            propNames.Add(prop.Name);
			}
		}

		// Converts the 'source' to 'destinationType', using the given culture and/or formatInfo.
		// In order to show exceptions to user during DataErrorValidate event, changed the signature  to return
		//	boolean value which indicates whether a valid conversion occured.
		//
		public static object DataBindConvert(object source, Type destinationType, CultureInfo culture, string formatString, IFormatProvider formatInfo, out bool validConversion)
		{
			validConversion = true;
			// Null and DBNull pass through unchanged and count as a valid conversion.
			if (source == null || source is System.DBNull)
            {
				return source;
            }

			//	If it is a straight assignment, let it through without further
			//	type checking.  
			Type sourceType = source.GetType();
			// IsSubclassOf is false for interfaces, so a source that only implements
			// destinationType still goes through conversion.
			if (sourceType == destinationType || sourceType.IsSubclassOf(destinationType))
				return source;

			// Use the TypeConverter for types with registered TypeConverters.
			TypeConverter tc = System.ComponentModel.TypeDescriptor.GetConverter(sourceType);
			// The source converter is tried before the destination converter; only
			// NotSupportedException is swallowed, so other converter errors reach the caller.
			if (tc != null && tc.CanConvertTo(destinationType))
			{
				try
				{
					return tc.ConvertTo(null, culture, source, destinationType);
				}
				catch (NotSupportedException) { }
			}
			// Use the TypeConverter for types with registered TypeConverters.
			tc = System.ComponentModel.TypeDescriptor.GetConverter(destinationType);
			if (tc != null && tc.CanConvertFrom(sourceType))
			{
				try
				{
					return tc.ConvertFrom(null, culture, source);
				}
				catch (NotSupportedException) { }
			}

            if (destinationType == typeof(string))
            {
                string text = Utilities.ToString(source
                    , formatString
                    , formatInfo
                    , false
                );
                // A null formatted result falls back to the plain ToString.
                return text != null ? text : source.ToString();
            }

			// However, if source is IConvertible (which implements to/from for all
			//	primitive types), then bail out and use a .Net primitive type conversions.
			if (source is System.IConvertible)
			{
				// formatInfo takes precedence over culture; only InvalidCastException is caught,
				// so format or overflow errors propagate.
				try
				{
					// Need null-check here since passing null to ChangeType for the 2-arg 
					//	overload on .NET 2.0 results in Runtime exception
					if (formatInfo != null)
						return System.Convert.ChangeType(source, destinationType, formatInfo);
					else if (culture != null)
						return System.Convert.ChangeType(source, destinationType, culture);
					else
						return System.Convert.ChangeType(source, destinationType);
				}
				catch (System.InvalidCastException)
				{
				}
			}

			// Give up
			validConversion = false;
			// validConversion false tells the caller that null here is a failure, not a null
			// value.
			return null;
		}

		#region ShowGridSample 

		private static System.Collections.Generic.Dictionary<Type, object> sampleData = null;

		// SampleData dictionary is used to map a type to preset sample data
		public static object GetSampleDataForType(Type type)
		{
			// Built once on first call and then reused; the check is not locked, so concurrent
			// first calls may each build it.
			if (null == sampleData)
			{
				sampleData = new Dictionary<Type, object>(20);
				DateTime now = DateTime.Now;
				Random randomGen = new Random();

				// Initialize all the sample data
				sampleData[typeof(DateTime)] = new DateTime(now.Year, 1, 1, 0, 0, 0);
				sampleData[typeof(DayOfWeek)] = now.DayOfWeek;
				sampleData[typeof(int)] = randomGen.Next(100);
				// Every integer slot except int holds a boxed int, not the named type, so callers
				// must not unbox these as the key type.
				sampleData[typeof(uint)] = randomGen.Next(100);
				sampleData[typeof(short)] = randomGen.Next(100);
				sampleData[typeof(ushort)] = randomGen.Next(100);
				sampleData[typeof(long)] = randomGen.Next(100);
				sampleData[typeof(ulong)] = randomGen.Next(100);
				// float, double and decimal slots hold doubles, e.g. 0.5 * 37 = 18.5.
				sampleData[typeof(float)] = 0.5 * randomGen.Next(100);
				sampleData[typeof(double)] = 0.5 * randomGen.Next(100);
				sampleData[typeof(decimal)] = 0.5 * randomGen.Next(100);
				sampleData[typeof(byte)] = randomGen.Next(100);
				// Overwrites the earlier float entry with an int.
				sampleData[typeof(float)] = randomGen.Next(100);
				sampleData[typeof(sbyte)] = randomGen.Next(100);

                // use the localizable version of the word "Text"
                sampleData[typeof(string)] = Shared.SR.GetString("DesignTime_SampleData_String");
				sampleData[typeof(Color)] = Color.FromArgb(0, 0, 0);
				// About an even chance of true or false, fixed for the life of the cache.
				sampleData[typeof(bool)] = (randomGen.Next(100) % 2 == 0); // Random bool values
			}

			object sampleValue = null;

			if (sampleData.TryGetValue(type, out sampleValue))
				return sampleValue;

			// Types with no entry get DBNull.Value, never null.
			return DBNull.Value;
		}
		#endregion //ShowGridSample

        /// <summary>
        /// Returns the properties of the items of the given data source (a list, list source or
        /// typed list); an empty collection when there is no data source.
        /// </summary>
        public static PropertyDescriptorCollection GetPropertiesFromDataSource(object dataSource)
        {
            return ListBindingHelper.GetListItemProperties(dataSource);
        }

        public static CurrencyManager GetCurrencyManager(BindingContext bindingContext, object dataSource, string dataMember)
        {
            // A BindingSource resolves its own chain instead of going through the BindingContext.
            if (dataSource is BindingSource)
                return GetCurrencyManagerHelper((BindingSource)dataSource, dataMember);
            else
                return bindingContext[dataSource, dataMember] as CurrencyManager;
        }

        // This logic is copied from the .Net BindingContext.
        private static CurrencyManager GetCurrencyManagerHelper(ICurrencyManagerProvider cmp, string dataMember)
        {
            if (cmp == null)
                return null;

            string listName = dataMember;
            // "Orders.Lines.Item" first resolves "Orders", then recurses on "Lines.Item" with the
            // related manager's list.
            int index = listName == null ? -1 : listName.IndexOf('.');
            if (index >= 0)
                listName = dataMember.Substring(0, index);

            CurrencyManager cm = cmp.GetRelatedCurrencyManager(listName);
            if (index >= 0)
            {
                index = index + 1;
                // A trailing dot, such as "Orders.", stops at the "Orders" manager.
                if (index < dataMember.Length && cm != null)
                {
                    listName = dataMember.Substring(index, dataMember.Length - index);
                    cm = GetCurrencyManagerHelper(cm.List as ICurrencyManagerProvider, listName);
                }
            }
            return cm;
        }

        /// <summary>
        /// Determines if the specified <paramref name="type"/> implements the generic IEnumerable interface and extracts the generic type.
        /// </summary>
        /// <param name="type">Data Type which may implement IEnumerable</param>
        /// <returns>returns true if the type implements IEnumerable, false otherwise</returns>
        public static bool ImplementsGenericIEnumerable(Type type)
        {
            Type listType;
            return ImplementsGenericIEnumerable(type, out listType);
        }

        /// <summary>
        /// Determines if the specified <paramref name="type"/> implements the generic IEnumerable interface and extracts the generic type.
        /// </summary>
        /// <param name="type">Data Type which may implement IEnumerable</param>
        /// <param name="listType">Type being enumerated</param>
        /// <returns>returns true if the type implements IEnumerable, false otherwise</returns>
        public static bool ImplementsGenericIEnumerable(Type type, out Type listType)
        {
            // Known types, nullable ones included, are values rather than lists, so a string is
            // not read as IEnumerable<char>.
            if (type == null || IsKnownType(Infragistics.Win.Utilities.GetUnderlyingType(type)))
            {
                listType = null;
                return false;
            }

            // The lock covers only this read; the later Adds are not under it.
            lock (GenericEnumerableListTypeMap)
            {
                Type spType;
                if (GenericEnumerableListTypeMap.TryGetValue(type, out spType))
                {
                    listType = spType;
                    return true;
                }
            }

            List<Type> nextList = new List<Type>(type.GetInterfaces());
            // The type itself is added so a type that is itself IEnumerable<T> is also matched.
            nextList.Add(type);

            for (int i = 0; i < nextList.Count; i++)
            {
                Type it = nextList[i];
                if (it != typeof(IEnumerable) &&
                    it != typeof(ICollection) &&
                    it != typeof(IList) &&
                    it != typeof(IBindingList) &&
                    it != typeof(IBindingListView) &&
                    it != typeof(ITypedList) &&
                    it.IsGenericType)
                {
                    Type genericDef = it.GetGenericTypeDefinition();
                    if (genericDef == typeof(IEnumerable<>))
                    {
                        Type[] typeArgs = it.GetGenericArguments();
                        // IEnumerable<object> is skipped since it says nothing about the item
                        // shape.
                        if (typeArgs != null && typeArgs.Length == 1 && typeArgs[0] != typeof(object))
                        {
                            Type genericType = typeArgs[0];

                            // When data source is a list of values, it would be useful for that
                            // Value to be treated as an object with Value property for the purposes
                            // of binding. Then user can just pick "Value" in the bound fields
                            // and it would bind to the list of values. This is useful in a 
                            // no-code solution where the user may not know of this nuance.
                            // So determine if the generic type implements the IEnumerable<T>
                            // interface and no properties have been defined for it then we
                            // treat it as a list of values as opposed to list of objects.
                            if (IsKnownType(genericType))
                            {
                                // Add throws if a racing call already cached this type.
                                GenericEnumerableListTypeMap.Add(type, genericType);

                                listType = genericType;
                                return true;
                            }

                            // In addition, also get the underlying generic type
                            // so that data source/member properties list can
                            // get underlying types even though the base generic
                            // type may not have implemented IListSource/IBindingList.
                            //
                            genericType = Infragistics.Win.Utilities.GetUnderlyingType(genericType);

                            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(genericType);
                            // Element types with no properties are not cached and give false.
                            if (null != props && props.Count > 0)
                            {
                                GenericEnumerableListTypeMap.Add(type, genericType);

                                listType = genericType;
                                return true;
                            }
                        }
                    }
                }
            }

            listType = null;
            return false;
        }

        #region Design-Time Support

        /// <summary>
        /// Cache from a checked enumerable type to its element type, filled by
        /// ImplementsGenericIEnumerable.
        /// </summary>
        private static Dictionary<Type, Type> GenericEnumerableListTypeMap = new Dictionary<Type, Type>();

        #endregion  //Design-Time Support
	}


    /// <summary>
    /// PropertyDescriptor that represents a value. Meant to be used as a 
    /// fake property descriptor by controls that want to simulate that edit
    /// is bound to a list of values.
    /// 
    /// Eg. if the data source is a list of strings, we want the user
    /// to be able to bind the 'Value' of the string object to the edit.
    /// </summary>
   public abstract class ValuePropertyDescriptorBase : PropertyDescriptor
    {
        #region Data

        private Type type;

        #endregion // Data

        #region Constructor

        /// <summary>
        /// Creates a new instance of the ValuePropertyDescriptorBase class.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="name">The name.</param>
        public ValuePropertyDescriptorBase(Type type, string name)
            : base(name, null)
        {
            this.type = type;
        }

        #endregion // Constructor

        #region Overrides

        /// <summary>
        /// Gets the type of the component this <see cref="PropertyDescriptor"/> is bound to.
        /// </summary>
        public override Type ComponentType
        {
            get { return type; }
        }

        /// <summary>
        /// Indicates whether resetting the component will change the value of the component. <i>ResetValue</i> is not used in meant context.
        /// </summary>
        /// <param name="component"></param>
        /// <returns></returns>
        public override bool CanResetValue(object component)
        {
            return false;
        }

        /// <summary>
        /// Gets the value of the component property. <i>GetValue</i> is not used in meant context.
        /// </summary>
        /// <param name="component"></param>
        /// <returns></returns>
        public override object GetValue(object component)
        {
            // The list item itself is the value, so binding to Value returns the whole item.
            return component;
        }

        /// <summary>
        /// Gets the type of the property.
        /// </summary>
        public override Type PropertyType
        {
            get { return type; }
        }

        /// <summary>
        /// <i>ResetValue</i> is not used in meant context.
        /// </summary>
        /// <param name="component"></param>
        public override void ResetValue(object component)
        {
        }

        /// <summary>
        /// Indicates whether the value of this property needs to be persisted. <i>ShouldSerializeValue</i> is not used in meant context.
        /// </summary>
        /// <param name="component"></param>
        /// <returns></returns>
        public override bool ShouldSerializeValue(object component)
        {
            // Always true, so the value is always treated as needing persistence.
            return true;
        }

        #endregion	//Overrides

    }

    /// <summary>
    /// Class representing a Exception that occurs when a filter is transformed for DataSources that use Typed-XSD.
    /// </summary>
    public class DataFilterException : System.Exception
    {
        /// <summary>
        /// Construct a new DataFilterException with the given message and innerException.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="innerException"></param>
        public DataFilterException(string message, Exception innerException) :
            base(message + " Inner exception is: " + innerException.Message, innerException)
        {
        }
    }

    /// <summary>
    /// EditorDataFilterConvertArgs is an event argument that is raised when an EmbeddableEditor needs to convert text to a value
    ///	or vice versa.
    /// </summary>
    public class EditorDataFilterConvertArgs
    {
        private ConversionDirection direction;
        private bool handled;
        private object valueMbr;
        private System.Type destinationType;
        private bool isValid;
        private EmbeddableEditorBase editor;
        private EmbeddableEditorOwnerBase owner;
        private object ownerContext;

        internal EditorDataFilterConvertArgs(ConversionDirection direction, object valueMbr, System.Type destinationType,
            EmbeddableEditorBase editor, EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            this.direction = direction;
            this.handled = false;
            this.valueMbr = valueMbr;
            this.destinationType = destinationType;
            this.isValid = true;
            this.editor = editor;

            // The owner is required because Context reads through it.
            if (owner == null)
                throw new System.Exception("Internal error: owner arg should never be null.");

            this.owner = owner;
            this.ownerContext = ownerContext;
        }

        /// <summary>
        /// Direction that the ConversionValue event needs to be raised.
        /// </summary>
        public ConversionDirection Direction
        {
            get { return this.direction; }
        }

        /// <summary>
        /// Flag to indicate whether the conversion was handled by the implementing method.
        /// When set to true, the FieldLayout stops raising the event.
        /// When set to false, the FieldLayout raises the next implementing ConversionValue method (or the DataType default).
        /// </summary>
        public bool Handled
        {
            get { return this.handled; }
            set { this.handled = value; }
        }

        /// <summary>
        /// Object to convert.  The developer is required to convert a valid Value to text if one is not set.
        /// The Text is to appear in the editor.
        /// </summary>
        public object Value { get { return this.valueMbr; } }

        /// <summary>
        /// The object type of the value Text is to be cast into.  This type is determined via the FieldLayout's 
        ///	filter layout with a check to see if the column is unbound; if so, the property represents the 
        ///	default DataType of the field.
        /// </summary>
        public System.Type DestinationType
        {
            get { return this.destinationType; }
        }

        /// <summary>
        /// This field is loosely related to the Handled property.  This field should be set to true if the developer 
        ///	wants to display an icon in the UI that the editor is currently displaying invalid text per the data filter.
        /// </summary>
        public bool IsValid
        {
            get { return this.isValid; }
            set { this.isValid = value; }
        }

        /// <summary>
        /// The EmbeddableEditor that is applying the conversion.
        /// </summary>
        public EmbeddableEditorBase Editor
        {
            get { return this.editor; }
        }

        /// <summary>
        /// Returns the context (ownerContext) as defined by the FieldLayout.
        /// </summary>
        public object Context
        {
            // Maps the internal context to the owner's external one on every read.
            get { return owner.GetExternalContext(ownerContext); }
        }
    }
}
