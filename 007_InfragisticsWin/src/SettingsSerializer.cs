#region Using directives

using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Infragistics.Shared.Serialization;

#endregion Using directives

namespace Infragistics.Win
{
	/// <summary>
	/// Writes and reads back the settings of an <see cref="Appearance"/>, <see cref="FontData"/>
	/// or <see cref="ValueListItem"/>: the writable public properties that the designer would
	/// persist (their ShouldSerialize method answers true), each under its own name, through
	/// <see cref="Utils"/> as the other serialized objects of the suite are.
	/// </summary>
	internal static class SettingsSerializer
	{
		#region GetObjectData

		/// <summary>
		/// Adds each persisted setting whose value can be serialized.
		/// </summary>
		internal static void GetObjectData( object owner, SerializationInfo info )
		{
			GetObjectData( owner, info, string.Empty );
		}

		/// <summary>
		/// Adds each persisted setting whose value can be serialized, its name after the prefix.
		/// </summary>
		internal static void GetObjectData( object owner, SerializationInfo info, string prefix )
		{
			foreach ( PropertyDescriptor property in TypeDescriptor.GetProperties( owner ) )
			{
				if ( property.IsReadOnly ||
					property.SerializationVisibility != DesignerSerializationVisibility.Visible ||
					!property.ShouldSerializeValue( owner ) )
					continue;

				object value = property.GetValue( owner );

				if ( property.PropertyType == typeof( object ) )
					Utils.SerializeObjectProperty( info, prefix + property.Name, value );
				else if ( value is Enum || value is Cursor || ( value != null && value.GetType().IsSerializable ) )
					Utils.SerializeProperty( info, prefix + property.Name, value );
			}
		}

		#endregion GetObjectData

		#region SetObjectData

		/// <summary>
		/// Sets the property that the entry is named after; returns false when there is none.
		/// </summary>
		internal static bool SetObjectData( object owner, SerializationEntry entry )
		{
			return SetObjectData( owner, entry.Name, entry );
		}

		/// <summary>
		/// Sets the named property from the entry; returns false when there is none.
		/// </summary>
		internal static bool SetObjectData( object owner, string name, SerializationEntry entry )
		{
			PropertyDescriptor property = TypeDescriptor.GetProperties( owner )[ name ];

			if ( property == null || property.IsReadOnly )
				return false;

			if ( property.PropertyType == typeof( object ) )
				property.SetValue( owner, Utils.DeserializeObjectProperty( entry ) );
			else
				property.SetValue( owner, Utils.DeserializeProperty( entry, property.PropertyType, property.GetValue( owner ) ) );

			return true;
		}

		#endregion SetObjectData
	}
}
