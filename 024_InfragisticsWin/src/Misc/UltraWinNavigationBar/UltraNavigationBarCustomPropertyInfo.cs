using System;
using System.ComponentModel;
using Enum    = System.Enum;

using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
	/// <summary>
	/// Meta data object for storing information about a custom property
	/// </summary>
	internal class UltraNavigationBarCustomPropertyInfo : IComparable
	{
		#region Members
		/// <summary>
		/// Its integer value is also the property cache slot index used by CacheProperty and
		/// GetPropertyValue.
		/// </summary>
		UltraNavigationBarApplicationStylingCustomProperty	identifier;
		string					name = string.Empty ;
		string					description = string.Empty ;
		Type	type;
		/// <summary>
		/// Reported to the style library as the default, and passed on to the cache resolution
		/// step.
		/// </summary>
		object	unresolvedDefaultValue;
		object	ultimateDefaultValue;
		AppStyleProperty		appStyleProperty = null;
		NavigationBarPropertyIds	propertyId;
		#endregion // Members

		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="identifier">Unique custom property indentifier</param>
		/// <param name="name">Unique name</param>
		/// <param name="type">type of this object's value</param>
        /// <param name="unresolvedDefaultValue">Unresolved value to return in unresolved situations</param>
        /// <param name="ultimateDefaultValue">Unresolved value to return in unresolved situations</param>
		/// <param name="description">Description of the object</param>
		public UltraNavigationBarCustomPropertyInfo( UltraNavigationBarApplicationStylingCustomProperty identifier,
											 string name, 
											 Type type,
											 object unresolvedDefaultValue,
											 object ultimateDefaultValue,
											 NavigationBarPropertyIds propertyId,											 
											 string description )
		{
			this.identifier			= identifier;
			this.name				= name;
			this.type				= type;
			this.unresolvedDefaultValue = unresolvedDefaultValue;
			this.ultimateDefaultValue = ultimateDefaultValue;
            this.propertyId         = propertyId;
			this.description		= description;
		}
		#endregion // Constructor

		#region Properties

			#region Identifier / Name

		/// <summary>
		/// Returns the custom property id.
		/// </summary>
		public UltraNavigationBarApplicationStylingCustomProperty Identifier
		{
			get
			{
				return this.identifier;
			}
		}
		
		/// <summary>
		/// Returns the custom property name.
		/// </summary>
		public string Name
		{
			get
			{
				return this.name;
			}
		}
		#endregion // Identifier / Name

			#region Description
		/// <summary>
		/// Returns the custom property description
		/// </summary>
		public string Description
		{
			get
			{
				return this.description;
			}
		}
			#endregion // Description

			#region Type
		/// <summary>
		/// Gets the value type for the custom property
		/// </summary>
		public Type Type
		{
			get
			{
				return this.type;
			}
		}
			#endregion // Type

			#region UnresolvedDefaultValue
        /// <summary>
        /// Gets the value type for the custom property
        /// </summary>
        public object UnresolvedDefaultValue
		{
			get
			{
				return this.unresolvedDefaultValue;
			}
		}
			#endregion // UnresolvedDefaultValue

			#region UltimateDefaultValue
        /// <summary>
        /// Gets the value type for the custom property
        /// </summary>
        public object UltimateDefaultValue
		{
			get
			{
				return this.ultimateDefaultValue;
			}
		}
			#endregion // UltimateDefaultValue

			#region AppStyleProperty
		/// <summary>
		/// Returns an AppStyleProperty object for this object
		/// </summary>
		public AppStyleProperty AppStyleProperty
		{
			get
			{
				// Created once and then reused. A null converter leaves value conversion to the
				// style library's handling of Type.
				if (null == this.appStyleProperty)
				{
					AppStylePropertyConverter converter = null;

					// The AppStyleProperty's name is this object's Name, and CacheProperty looks
					// up the style value by that same string. The two must agree.
					appStyleProperty = new AppStyleProperty( this.Name, this.Type, converter );
					appStyleProperty.DefaultValue = this.unresolvedDefaultValue;
					appStyleProperty.Description = this.description;
				}

				return this.appStyleProperty;
			}
		}
			#endregion // AppStyleProperty

			#region PropertyId

		/// <summary>
		/// Gets the property identifier
		/// </summary>
		public NavigationBarPropertyIds PropertyId
		{
			get
			{
				return this.propertyId;
			}
		}
			#endregion // PropertyId
			
		
		#endregion // Properties

		#region Methods

			#region ToName
		/// <summary>
		/// Converts the enum to a string.
		/// </summary>
		/// <param name="value"></param>
		/// <returns>States as a string</returns>
		public static string ToName( UltraNavigationBarApplicationStylingCustomProperty value )
		{
			return value.ToString();
		}
			#endregion // ToName

			#region ToInteger
		/// <summary>
		/// Converts the enum to an int.
		/// </summary>
		/// <param name="value"></param>
		/// <returns>States as an int</returns>
		public static int ToInteger( UltraNavigationBarApplicationStylingCustomProperty value )
		{
			return (int)value;
		}
			#endregion // ToInteger		

			#region CacheProperty	
		/// <summary>
		/// Returns the value of the specified property, checking first to see if the value is cached,
		/// and if so, returning the cached value instead of the actual property value that was passed in.
		/// </summary>
		/// <param name="navigationBar"></param>
		/// <param name="actualPropertyValue"></param>
		/// <returns></returns>	
		public object CacheProperty( UltraNavigationBar navigationBar, object actualPropertyValue )
		{
			object returnValue = null;

			ComponentRole role = navigationBar.ComponentRole;
			// When the style defines no value for this name, null is passed on, and the resolution
			// falls back to the actual and default values.
			object appStyledValue = role.HasProperty( Name) ? role.GetProperty( Name ) : null;

			// The result is cached under the identifier's integer value, and GetPropertyValue
			// reads that same slot back.
			returnValue = role.CachePropertyValue( appStyledValue, actualPropertyValue, this.UnresolvedDefaultValue, this.UltimateDefaultValue, ToInteger( this.Identifier ) );
			return returnValue;
		}
			#endregion // CacheProperty		

			#region IComparable.CompareTo
		/// <summary>
		/// Same ordering rule as the role info: ascending by identifier, with equal ids on distinct
		/// objects returning 1.
		/// </summary>
		int IComparable.CompareTo( object value )
		{
			UltraNavigationBarCustomPropertyInfo info = value as UltraNavigationBarCustomPropertyInfo;

			if ( null == info )
				throw new ArgumentException( "UltraNavigationBarCustomPropertyInfo's IComparable.CompareTo method called with an invalid object" );

			if ( ( object )value == ( object )this )
				return 0;

			int thisValue = UltraNavigationBarCustomPropertyInfo.ToInteger( info.Identifier );
			int otherValue = UltraNavigationBarCustomPropertyInfo.ToInteger( this.Identifier );

			if (otherValue >= thisValue)
                return 1;
            else
                return -1;
		}
			#endregion // IComparable.CompareTo

		#endregion // Methods
	
	}
}
