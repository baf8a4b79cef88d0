using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Globalization;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Shared.Serialization
{
    #region Utils
	/// <summary>
	/// Utility class containing static methods used by Infragistics serialization providers.
	/// </summary>
    [System.Runtime.InteropServices.ComVisible( false )]
	public class Utils
	{
		/// <summary>
		/// Private constructor so the class is only used through its static members.
		/// </summary>
		private Utils() {}

		#region ConvertToString

		/// <summary>
		/// Attempts to convert the specified value to a string.
		/// </summary>
		/// <param name="value">Object to convert to the specified format.</param>
		/// <param name="useCurrentCulture">When true use the current culture to perform the conversion; otherwise, encoding will be performed using the invariant culture.</param>
		/// <returns></returns>
		/// <remarks>
		/// <p class="body">If the value object implements IFormattable, ToString will be invoked with a null format passing the culture specified by the culture parameter.
		/// If the value object does not implement IFormattable the method will attemp to identify an appropriate type converter on either the type of the value object or the value
		/// type. If a converter that supports string conversion is identified it is used to convert converted to string, passing the culture specified by the culture parameter.</p>
		/// </remarks>
		public static string ConvertToString( object value, bool useCurrentCulture )
		{
			return ConvertToString( value, null, useCurrentCulture );
		}

		/// <summary>
		/// Attempts to convert the specified value to a string.
		/// </summary>
		/// <param name="value">Object to convert to the specified format.</param>
		/// <param name="format">A format string containing formatting specifications.</param>
		/// <param name="useCurrentCulture">When true use the current culture to perform the conversion; otherwise, encoding will be performed using the invariant culture.</param>
		/// <returns>A string representation of the value.</returns>
		/// <remarks>
		/// <p class="body">If the value object implements IFormattable, ToString will be invoked the specified format and culture parameters.
		/// If the value object does not implement IFormattable the method will attemp to identify an appropriate type converter on either the type of the value object or the value
		/// type. If a converter that supports string conversion is identified it is used to convert converted to string, passing the culture specified by the culture parameter.</p>
		/// </remarks>
		public static string ConvertToString( object value, string format, bool useCurrentCulture )
		{
			// Culture is fixed here so the format-provider overload never sees a null provider
			// from this path.
			CultureInfo culture = useCurrentCulture ? CultureInfo.CurrentCulture : CultureInfo.InvariantCulture;
			return ConvertToString( value, format, culture );
		}

		/// <summary>
		/// Attempts to convert the specified value to a string.
		/// </summary>
		/// <param name="value">Object to convert to the specified format.</param>
		/// <param name="formatProvider">object that provides culture information needed to perform the conversion.</param>
		/// <returns>A string representation of the value.</returns>
		public static string ConvertToString( object value, IFormatProvider formatProvider )
		{
			return ConvertToString( value, null, formatProvider );
		}

		/// <summary>
		/// Attempts to convert the specified value to a string.
		/// </summary>
		/// <param name="value">Object to convert to the specified format.</param>
		/// <param name="format">A format string containing formatting specifications.</param>
		/// <param name="formatProvider">object that provides culture information needed to perform the conversion.</param>
		/// <returns>A string representation of the value.</returns>
		/// <remarks>
		/// <p class="body">If the value object implements IFormattable, ToString will be invoked the specified format and culture parameters.
		/// If the value object does not implement IFormattable the method will attemp to identify an appropriate type converter on either the type of the value object or the value
		/// type. If a converter that supports string conversion is identified it is used to convert converted to string, passing the culture specified by the culture parameter.</p>
		/// </remarks>
		public static string ConvertToString( object value, string format, IFormatProvider formatProvider )
		{
			// Null in gives null out, so callers must treat null as "no text".
			if ( value == null )
				return null;
			
			// A null provider falls back to the current culture, not the invariant one.
			if ( formatProvider == null )
				formatProvider = CultureInfo.CurrentCulture;

			// IFormattable values take the format string; the type-converter path below ignores
			// format entirely.
			IFormattable formattable = value as IFormattable;

			if (formattable != null)
			{
				return formattable.ToString( format, formatProvider );
			}
			else
			{
				// Type converters need a CultureInfo; any other IFormatProvider falls back to the
				// current culture here.
				CultureInfo culture = formatProvider as CultureInfo;

				if ( culture == null )
					culture = CultureInfo.CurrentCulture;

				// The result is null if the conversion produces something other than a string.
				return ConvertValue( value, typeof(string), culture) as string;
			}
		}
		#endregion // ConvertToString

		#region ConvertValue

		/// <summary>
		/// Converts the specified value to the specified destination type.
		/// </summary>
		/// <param name="value">Object to convert.</param>
		/// <param name="destinationType">Type to convert value to.</param>
		/// <returns>An object of the specified destinationType.</returns>
		public static object ConvertValue( object value, Type destinationType )
		{
			return ConvertValue( value, destinationType, false );
		}

		/// <summary>
		/// Converts the specified value to the specified destination type.
		/// </summary>
		/// <param name="value">Object to convert.</param>
		/// <param name="destinationType">Type to convert value to.</param>
		/// <param name="useCurrentCulture">When true use the current culture to perform the conversion; otherwise, encoding will be performed using the invariant culture.</param>
		/// <returns>An object of the specified destinationType.</returns>
		public static object ConvertValue( object value, Type destinationType, bool useCurrentCulture )
		{
			CultureInfo culture = useCurrentCulture ? CultureInfo.CurrentCulture : CultureInfo.InvariantCulture;
			return ConvertValue( value, destinationType, culture );
		}

		/// <summary>
		/// Converts the specified value to the specified destination type.
		/// </summary>
		/// <param name="value">Object to convert.</param>
		/// <param name="destinationType">Type to convert value to.</param>
		/// <param name="culture">Object that provides culture information to use during the conversion.</param>
		/// <returns>An object of the specified destinationType.</returns>
		public static object ConvertValue( object value, Type destinationType, CultureInfo culture )
		{
			// Checked before value, so a null destination type throws even when value is null.
			if ( destinationType == null )
                throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_2") );

			if ( value == null )
				return null;

			// Nullable<T> targets are converted as T; a null value already returned above, so this
			// never has to build an empty Nullable.
			if ( destinationType.IsGenericType && destinationType.GetGenericTypeDefinition( ) == typeof( Nullable<> ) )
				destinationType = Nullable.GetUnderlyingType( destinationType );

			Type sourceType = value.GetType( );

			// Values already of the target type or a subtype come back as the same instance,
			// unconverted.
			if ( sourceType == destinationType || destinationType.IsAssignableFrom( sourceType ) )
				return value;

			if ( culture == null )
				culture = CultureInfo.CurrentCulture;

			// Primitive, string and DateTime targets go through Convert.ChangeType and may throw
			// on bad input; callers below catch that.
			if ( value is IConvertible && 
				( destinationType.IsPrimitive || destinationType == typeof( string ) || destinationType == typeof( DateTime ) ) )
				return Convert.ChangeType( value, destinationType, culture ); 

			TypeConverter converter = TypeDescriptor.GetConverter( destinationType );						

			// The target type's converter is tried first; the source type's converter is only used
			// when the target's cannot read this source type.
			if ( !converter.CanConvertFrom( sourceType ) )
			{
				TypeConverter sourceConverter = TypeDescriptor.GetConverter( sourceType );

				if ( sourceConverter.CanConvertTo( destinationType ) )
					return sourceConverter.ConvertTo( null, culture, value, destinationType );

				// Value-type sources such as integers are cast straight into enum targets, even
				// when the number names no member.
				if ( destinationType.IsEnum && sourceType.IsValueType )
					return Enum.ToObject( destinationType, value );

				// couldn't find anything to convert with, just return the value
				return value;
			}

			// Converter exceptions propagate to the caller.
			return converter.ConvertFrom( null, culture, value );
		}

		/// <summary>
		/// Converts the specified value to the specified enumeration type.
		/// </summary>
		/// <param name="value">Object to convert.</param>
		/// <param name="defaultValue">Enumerated value used as the default value, if conversion fails. This parameter also specifies the destination enumerated type.</param>
		/// <returns>Enumerated object of the same type as the default value.</returns>
		/// <remarks>
		/// <p class="body">This method tries to determine whether the specified value is an enumeration of the same type a the default value. If 
		/// the value type is not the same as the default value type, the default value type and the type of it's underlying value are used to 
		/// convert the value object. If the converted value is a valid constant of the destination type, it is returned; otherwise, the default 
		/// value is returned.</p>
		/// </remarks>
		public static Enum ConvertEnum( object value, Enum defaultValue )
		{
			// Null returns the default; defaultValue itself must be non-null because its type
			// picks the target enum.
			if ( value == null )
				return defaultValue;			

			Type sourceType = value.GetType( );
			Type destType = defaultValue.GetType( );

			// if the value is an enumerated type and isn't the same type as
			// the property we need to set then just return the default
			if ( sourceType.IsEnum && sourceType != destType )
				return defaultValue;

			object convertedValue;

			if ( sourceType == destType )
			{	
				convertedValue = value;
			}
			else
			{	
				// Non-enum values are first converted to the enum's underlying type, e.g. "2" to
				// int 2 for an int-backed enum.
				convertedValue = DisposableObject.ConvertValue( value, Enum.GetUnderlyingType( destType ) );
			}				

			// Defined members are returned as the enum type; for an enum with members 0, 1, 2 the
			// value 5 falls through.
			if ( Enum.IsDefined( destType, convertedValue ) )
				return (Enum)Enum.ToObject( destType, convertedValue );
			
			// Flags enums accept undefined combinations, e.g. 1 | 4 when only 1 and 4 are
			// declared.
			if ( destType.IsDefined(typeof(FlagsAttribute), false) )
			{
				return (Enum)Enum.ToObject( destType, convertedValue );
			}
			
			// A non-flags value with no matching member yields the default rather than an
			// out-of-range enum.
			return defaultValue;
		}

		/// <summary>
		/// Specifies whether an object has a simple type.
		/// </summary>
		/// <param name="value">Object to test.</param>
		/// <returns>True if the object has simple type; otherwise false.</returns>
		public static bool IsSimpleType( object value)
		{
			if ( value == null )
				return false;

			return IsSimpleType( value.GetType( ) );
		}

		/// <summary>
		/// Specifies whether the specified type is a simple type.
		/// </summary>
		/// <param name="type">Type to test.</param>
		/// <returns>True if the type is simple type; otherwise false.</returns>
		public static bool IsSimpleType( Type type )
		{
			// decimal, DateTime and DBNull are not primitive, so they are listed by hand.
			if ( type == typeof( string ) || 
				type == typeof( decimal ) || 
				type == typeof( DateTime ) || 
				type == typeof( DBNull ) )
				return true;

			if ( type.IsPrimitive )
				return true;

			return false;
		}
		#endregion // ConvertValue

		#region IsSafelySerializable

		/// <summary>
		/// Specifies whether the specified value can be safely serialized using the CodeDom.
		/// </summary>
		/// <param name="value">Value to test.</param>
		/// <returns>True if the object can be safely serialized; otherwise, false.</returns>
		public static bool IsSafelySerializable( object value )
		{
			if ( value == null )
				return false;

			return IsSafelySerializable( value.GetType( ) );
		}

		/// <summary>
		/// Specifies whether the specified value can be safely serialized using the CodeDom.
		/// </summary>
		/// <param name="type">Type to test.</param>
		/// <returns>True to indicate that the value can be safely serialized; otherwise, false.</returns>
		public static bool IsSafelySerializable( Type type )
		{
			if ( type == null)
				return false;

			// Any [Serializable] type passes without the other checks.
			if ( type.IsSerializable )
				return true;

			if ( IsSimpleType( type ) )
				return true;

			// Size, Rectangle and Point are listed separately so they pass even without relying on
			// IsSerializable.
			if ( type == typeof( Size ) ||
				type == typeof( Rectangle ) ||
				type == typeof( Point ) )
				return true;						

			// Image and Icon subclasses such as Bitmap are accepted too.
			if ( type == typeof( Icon ) || 
				type == typeof( Image ) ||
				type.IsSubclassOf( typeof( Image ) ) ||
				type.IsSubclassOf( typeof( Icon ) ) )
				return true;
			
			return false;
		}
 
		/// <summary>
		/// Specifies whether the specified value type can be safely serialized using tha Infragistics CodeDom serialization support.
		/// </summary>
		/// <param name="type">Type to test.</param>
		/// <returns>True to indicate that instances of the type can be safely serialized; otherwise, false.</returns>
		public static bool IsSafelyInfragisticsSerializable( Type type )
		{
			if ( !IsSafelySerializable( type ) )
				return false;		
            
			// Inherited attributes count, and only the first one found is read.
			object[] attribs = type.GetCustomAttributes( typeof( InfragisticsSerializable ), true );

			if ( attribs.Length == 0 )
				return false;

			InfragisticsSerializable att = attribs[0] as InfragisticsSerializable;

			return att.Serializable;
		}
		#endregion // IsSafelySerializable

		#region SerializeObjectProperty

		/// <summary>
		/// Adds an object value to the <see cref="SerializationInfo"/> object to be serialized.
		/// </summary>
		/// <param name="info"><see cref="SerializationInfo"/> containing the serialized state.</param>
		/// <param name="name">Name to associate with the value.</param>
		/// <param name="value">Value to serialize.</param>
		public static void SerializeObjectProperty( SerializationInfo info, string name, object value )
		{
			// Null or non-serializable values add no entry, so deserialization must handle a
			// missing name.
			if ( value == null || info == null )
				return;

			if ( !IsSafelySerializable( value ) )
				return;

			// Types matched by DisposableObject.HasSamePublicKey are stored through TypeWrapper;
			// any other value goes into an ObjectWrapper.
			if ( value is Type && DisposableObject.HasSamePublicKey( (Type)value ) )
			{
				info.AddValue( name, new TypeWrapper( (Type)value ) );
				return;
			}

			ObjectWrapper object_wrapper = new ObjectWrapper( value );
			info.AddValue( name, object_wrapper );
		}

		/// <summary>
		/// Returns an object from the <see cref="SerializationInfo"/> object that is to be deserialized.
		/// </summary>
		/// <param name="info"><see cref="SerializationInfo"/> containing the serialized state.</param>
		/// <param name="name">Name associated with the value.</param>
		/// <returns>An object deserialized from the <see cref="SerializationInfo"/> object using the specified <i>name</i>.</returns>
		public static object DeserializeObjectProperty( SerializationInfo info, string name )
		{
			if ( info == null )
                throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_4") );

			// info.GetValue throws when the name is absent.
			return DeserializeObjectHelper( info.GetValue( name, typeof( object ) ) );
		}

		/// <summary>
		/// Returns an object from the <see cref="SerializationEntry"/> object that is to be deserialized.
		/// </summary>
		/// <param name="entry"><see cref="SerializationEntry"/> to be deserialized.</param>
		/// <returns>An object deserialized from the <see cref="SerializationEntry"/> object using the specified <i>name</i>.</returns>
		public static object DeserializeObjectProperty( SerializationEntry entry )
		{
			return DeserializeObjectHelper( entry.Value );
		}

		internal static object DeserializeObjectHelper( object value )
		{
			if ( value == null )
				return null;

			// Wrapped values have their inner value screened by the same serializability test
			// before being returned.
			if ( value is ObjectWrapper )
			{
				if ( ( (ObjectWrapper)value ).Value != null )
				{
					if ( !IsSafelySerializable( ((ObjectWrapper)value).Value ) )
						return null;
				}

				return value as IObjectReference;
			}
			else
			{
				if ( value != null && !IsSafelySerializable( value ) )
					return null;
			}
			
			return value;
		}
		#endregion // SerializeObjectProperty

		#region SerializeAndCastProperty

		/// <summary>
		/// Adds a value to the <see cref="SerializationInfo"/> object to be serialized.
		/// </summary>
		/// <param name="info">Serialized object.</param>
		/// <param name="name">Name associated with the value to serialize.</param>
		/// <param name="value">Value to serialized.</param>
		/// <remarks>
		/// <p class="body">This method call AddValue on the SerializationInfo object only if the value is not null and not one of the
		/// special types that recieves special serialization treatment. These types include, enumerated types, type objects and cursors.</p>
		/// </remarks>
		public static void SerializeProperty( SerializationInfo info, string name, object value )
		{
			if ( info == null )
                throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_4") );

			// if the value is null, just return
			if ( value == null )
				return;

			// Enums are stored as their underlying integer using the invariant culture, so stored
			// data does not depend on the enum type's name or on locale.
			if ( value is Enum )
			{	
				Type underlyingType = Enum.GetUnderlyingType( value.GetType( ) );
				info.AddValue( name, ((IConvertible)value).ToType( underlyingType, CultureInfo.InvariantCulture ) );
			}
			else if ( value is Cursor )
				info.AddValue( name, new CursorWrapper( value as Cursor ) );
			else if ( value is Type && DisposableObject.HasSamePublicKey( (Type)value ) )
				info.AddValue( name, new TypeWrapper( value as Type ) );
			else
				info.AddValue( name, value );
		}

		/// <summary>
		/// Deserializes an object.
		/// </summary>
		/// <param name="entry">Entry to deserialize.</param>
		/// <param name="destinationType">Type of the deserialized object.</param>
		/// <param name="defaultValue">Default value.</param>
		/// <returns>The deserialized object or the default value.</returns>
		public static object DeserializeProperty( SerializationEntry entry, Type destinationType, object defaultValue )
		{
			bool succeeded;
			return DeserializeProperty( entry, destinationType, defaultValue, out succeeded ); 
		}

		/// <summary>
		/// Deserializes an object.
		/// </summary>
		/// <param name="entry">Entry to deserialize.</param>
		/// <param name="destinationType">Type of the deserialized object.</param>
		/// <param name="defaultValue">Default value.</param>
		/// <param name="succeeded">True if deserialization is successful; otherwise, false.</param>
		/// <returns>The deserialized object or the default value.</returns>
		public static object DeserializeProperty( SerializationEntry entry, Type destinationType, object defaultValue, out bool succeeded )
		{
			// On failure the default is returned, and succeeded reports whether conversion worked.
			object newValue = defaultValue;

			if ( destinationType == null )
                throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_2") );

			// A null default is only allowed for reference types, since a value type needs a real
			// default.
			if ( defaultValue == null )
			{
				if ( destinationType.IsValueType )
                    throw new System.ArgumentException( SR.GetString("LE_ArgumentException_21") );
			}
			else if ( defaultValue.GetType() != destinationType && defaultValue.GetType().IsSubclassOf( destinationType ) == false )
			{
                throw new System.ArgumentException( SR.GetString("LE_ArgumentException_21") );
			}

			// Conversion errors are caught so a bad entry falls back to the default rather than
			// stopping deserialization.
			try
			{
			    if (destinationType.IsEnum)
				{				
					// An enum destination with a null default throws inside ConvertEnum; the catch
					// turns that into a failure.
					newValue = ConvertEnum( entry.Value, defaultValue as Enum );
				}
				else if ( entry.Value is CursorWrapper && destinationType == typeof(Cursor) )
				{
					newValue = entry.Value;
				}
				else
				{
					newValue = ConvertValue( entry.Value, destinationType );
				}

				succeeded = true;
			}
			catch
			{
				succeeded = false;
			}

			return newValue;
		}

		/// <summary>
		/// Deserializes an object.
		/// </summary>
		/// <typeparam name="T">Destination value type.</typeparam>
		/// <param name="entry">Entry to deserialize.</param>
		/// <param name="field">Field to deserialize.</param>
		/// <returns>True of deserialization succeeded; otherwise, false. </returns>
		public static bool DeserializeProperty<T>( SerializationEntry entry, ref T field )
		{
			Type destinationType = typeof( T );

			try
			{
				if ( typeof( T ).IsEnum )
				{
					// field supplies both the enum type and the fallback; a failed conversion
					// leaves field unchanged and returns false.
					field = (T)(object)ConvertEnum( entry.Value, field as Enum );
				}
				else if ( entry.Value is CursorWrapper && destinationType == typeof( Cursor ) )
				{
					field = (T)entry.Value;
				}
				else
				{
					// A null result for a value-type T throws on unboxing, which is reported as
					// false.
					field = (T)ConvertValue( entry.Value, destinationType );
				}

				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Deserializes an object.
		/// </summary>
		/// <typeparam name="T">Destination value type.</typeparam>
		/// <param name="entry">Entry to deserialize.</param>
		/// <param name="defaultValue">Default value.</param>
		/// <returns>The deserialized object or the default value.</returns>
		public static T DeserializeProperty<T>( SerializationEntry entry, T defaultValue )
		{
			bool succeeded;
			return DeserializeProperty( entry, defaultValue, out succeeded );
		}

		/// <summary>
		/// Deserializes an object.
		/// </summary>
		/// <typeparam name="T">Destination value type.</typeparam>
		/// <param name="entry">Entry to deserialize.</param>
		/// <param name="defaultValue">Default value.</param>
		/// <param name="succeeded">True if deserialization is successful; otherwise, false.</param>
		/// <returns>The deserialized object or the default value.</returns>
		public static T DeserializeProperty<T>( SerializationEntry entry, T defaultValue, out bool succeeded )
		{
			// The default is passed by ref and overwritten only when conversion succeeds.
			succeeded = DeserializeProperty( entry, ref defaultValue );
			return defaultValue;
		}
		#endregion // SerializeAndCastProperty
	}
    #endregion // Utils
}
