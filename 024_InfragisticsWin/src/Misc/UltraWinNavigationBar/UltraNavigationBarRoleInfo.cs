/*
 * Describes each navigation bar styling role (its name, the role it derives from, its supported
 * states and its supported properties) and builds a UIRoleDefinition from these on demand. The
 * collection creates one info object per value of the role enum, sets the base role and states
 * through a switch, and sorts the list by identifier so that an enum value can be used as a list
 * position. Role names and role definitions are then returned as arrays in that order.
 */
using System;
using System.Collections;

using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
using InfragisticsWinAppStylingDefinitions = Infragistics.Win.AppStyling.Definitions;

	#region UltraNavigationBarRoleInfo
    /// <summary>
	/// Meta data object for storing role information
	/// Supports IComparable so that sorting can occur automatically based on the Identifier value
    /// </summary>
	internal class UltraNavigationBarRoleInfo : IComparable
	{
		#region Members

		/// <summary>
		/// The identifier drives both the sort order and lookup by position in the collection.
		/// </summary>
		UltraNavigationBarApplicationStylingRole	identifier = 0;
		string						roleName = string.Empty;
		string						baseRoleName = string.Empty;
		/// <summary>
		/// Null when the collection has no case for a role; reading UIRoleDefinition then fails
		/// because ToRoleState rejects null.
		/// </summary>
		RoleState[]			roleStates = null;
		SupportedRoleProperties	supportedRoleProperties = SupportedRoleProperties.None;
		/// <summary>
		/// Created on the first read of UIRoleDefinition and reused after that.
		/// </summary>
		UIRoleDefinition		uiRoleDefinition = null;

		#endregion // Members

		#region Constructor

		/// <summary>
		/// UltraNavigationBarRoleInfo Constructor
		/// </summary>
		/// <param name="identifier">Id for this role</param>
		/// <param name="roleName">Name of this role</param>
		/// <param name="baseRoleName">Name of this rols base role, if any</param>
		/// <param name="roleStates">Enum array of valid states for this role</param>
		/// <param name="supportedRoleProperties">Flags enum of related supported role properties</param>
		public UltraNavigationBarRoleInfo( UltraNavigationBarApplicationStylingRole identifier, 
			string roleName,
			string baseRoleName,
			RoleState[]	roleStates,   
			SupportedRoleProperties	supportedRoleProperties)
		{
			// The states array is stored as passed, not copied, so the caller's array is the one
			// that States returns.
			this.identifier = identifier;
			this.roleName = roleName;
			this.baseRoleName = baseRoleName;
			this.roleStates = roleStates;
			this.supportedRoleProperties = supportedRoleProperties;
		}

		#endregion Constructor

		#region Properties

			#region Identifier
		/// <summary>
		/// Role Id
		/// </summary>
		public UltraNavigationBarApplicationStylingRole Identifier
		{
			get
			{
				return this.identifier;
			}
		}
			#endregion // Identifier

			#region Name
		/// <summary>
		/// Role Name. This role is related to a higher level role.
		/// </summary>
		public string Name
		{
			get
			{
				return this.roleName;
			}
		}
			#endregion // Name

			#region BaseName
		/// <summary>
		/// Related higher level role
		/// </summary>
		public string BaseName
		{
			get
			{
				return this.baseRoleName;
			}
		}		
			
			#endregion // BaseName

			#region States
		/// <summary>
		/// Valid Role States for this role.
		/// </summary>
		public RoleState[] States
		{
			get
			{
				return this.roleStates;
			}
		}
			#endregion // States

			#region UIRoleDefinition
		/// <summary>
		/// Returns an IRoleDefinition object for this role.
		/// </summary>
		public UIRoleDefinition UIRoleDefinition
		{
			get
			{
				// The states array is folded into one flags value when the definition is built, so
				// later changes to the array returned by States do not reach a definition that
				// already exists.
				if ( null == this.uiRoleDefinition )
					this.uiRoleDefinition = new UIRoleDefinition( this.Name, this.BaseName, ToRoleState(this.States), this.SupportedRoleProperties );

				return this.uiRoleDefinition;
			}
		}
			#endregion // UIRoleDefinition

			#region SupportedRoleProperties
		/// <summary>
		/// Flags enum of related supported role properties
		/// </summary>
		public SupportedRoleProperties SupportedRoleProperties
		{
			get
			{
				return this.supportedRoleProperties;
			}
		}
			#endregion // SupportedRoleProperties
			
		#endregion Properties

		#region Methods

			#region ToName
		/// <summary>
		/// Converts the enum to a string.
		/// </summary>
		/// <param name="value"></param>
		/// <returns>States as a string</returns>
		public static string ToName( UltraNavigationBarApplicationStylingRole value )
		{
			// The enum member name becomes the role name. Renaming a member therefore changes the
			// role name and breaks any base-role string in Populate that refers to it.
			return value.ToString();
		}
			#endregion // ToName

			#region ToInteger
		/// <summary>
		/// Converts the enum to an int.
		/// </summary>
		/// <param name="value"></param>
		/// <returns>States as an int</returns>
		public static int ToInteger( UltraNavigationBarApplicationStylingRole value)
		{
			return (int)value;
		}
			#endregion // ToInteger

			#region ToRoleState
		/// <summary>
		/// Converts the array to an ORed enum value
		/// </summary>
		/// <param name="value"></param>
		/// <returns>ORed enum value.</returns>
		public static RoleState ToRoleState( RoleState[] roleStates )
		{
			// Null throws ArgumentNullException; an empty array yields (RoleState)0.
			if (null == roleStates)
				throw new ArgumentNullException();

			RoleState returnValue = (RoleState)0;

			// ORs each state into the result. For example, { Normal, HotTracked, Pressed } gives
			// Normal | HotTracked | Pressed, and a repeated state changes nothing.
			for ( int i = 0; i < roleStates.Length; i++ )
				returnValue |= roleStates[i];

			return returnValue;
		}
			#endregion // ToRoleState

			#region IComparable.CompareTo
		int IComparable.CompareTo( object value )
		{
			UltraNavigationBarRoleInfo info = value as UltraNavigationBarRoleInfo;

			if ( null == info )
				throw new ArgumentException( "UltraNavigationBarRoleInfo's IComparable.CompareTo method called with an invalid object" );

			// An object compared with itself returns 0. Two distinct instances never return 0,
			// even when their identifiers are equal.
			if ( ( object )value == ( object )this )
				return 0;

			// Despite the names, thisValue holds the other object's id and otherValue holds this
			// object's id. For example, this id 2 and other id 5 give 2 >= 5, which is false, so
			// the result is -1 and this sorts first; ids 5 and 2 give 1.
			int thisValue = UltraNavigationBarRoleInfo.ToInteger( info.Identifier );
			int otherValue = UltraNavigationBarRoleInfo.ToInteger( this.Identifier );

            if (otherValue >= thisValue)
                return 1;
            else
                return -1;
		}
			#endregion // IComparable.CompareTo

		#endregion Methods
	}
	#endregion // UltraNavigationBarRoleInfo

	#region UltraNavigationBarRoleInfoCollection
	/// <summary>
	/// Collection used for storing UltraNavigationBarRoleInfo objects
	/// </summary>
	internal class UltraNavigationBarRoleInfoCollection : CollectionBase, IComparer
	{
		#region Constructor

		public UltraNavigationBarRoleInfoCollection() : base()
		{
			this.Populate();
		}

		#endregion // Constructor

		#region Methods

		#region Indexer

		public UltraNavigationBarRoleInfo this[UltraNavigationBarApplicationStylingRole role]
		{
			get
			{
				// This matches the right role only when the enum values run 0 to count-1 with no
				// gaps, since Populate sorts by identifier. Otherwise the position can point at
				// another role or fall out of range.
				int index = UltraNavigationBarRoleInfo.ToInteger( role );
				return this.InnerList[index] as UltraNavigationBarRoleInfo;
			}
		}

		public UltraNavigationBarRoleInfo this[int index]
		{
			get
			{
				return this.InnerList[index] as UltraNavigationBarRoleInfo;
			}
		}

		#endregion // Indexer

		#region Sort

		private void Sort()
		{
			// The collection serves as its own comparer, which gives ascending identifier order.
			this.InnerList.Sort( this );
		}

		#endregion // Sort

		#region Populate

		private void Populate()
		{
			// One info object is built per defined enum value. A value with no case below keeps
			// the base role Base, null states and no supported properties.
			Array roles = Enum.GetValues( typeof( UltraNavigationBarApplicationStylingRole ) );
			int count = roles.Length;

			// Cleared first so the list holds only the entries built in this pass.
			this.InnerList.Clear();

			for ( int i = 0; i < count; i++ )
			{
				UltraNavigationBarApplicationStylingRole currItem = (UltraNavigationBarApplicationStylingRole)roles.GetValue( i );
				string roleName = UltraNavigationBarRoleInfo.ToName( currItem );

				// Base role strings name other roles and form chains. LocationButton derives from
				// NavigationBarButton, which derives from Button, so LocationTextButton and
				// LocationDropDownButton inherit through two levels.
				string baseRoleName = "Base";
				RoleState[] roleState = null;
				// Never changed in the switch, so every role reports zero supported role
				// properties.
				SupportedRoleProperties supportedRoleProperties = (SupportedRoleProperties)(0);

				switch ( currItem )
				{
					case UltraNavigationBarApplicationStylingRole.NavigationBarButton:
						baseRoleName = "Button";
						roleState = new RoleState[] { RoleState.Normal, RoleState.HotTracked, RoleState.Pressed };
						break;

					case UltraNavigationBarApplicationStylingRole.NavigationBarLocationButton:
						baseRoleName = "NavigationBarButton";
						roleState = new RoleState[] { RoleState.Normal, RoleState.HotTracked, RoleState.Pressed };
						break;

					case UltraNavigationBarApplicationStylingRole.NavigationBarPreviousLocationsDropDownButton:
						baseRoleName = "DropDownButton";
						roleState = new RoleState[] { RoleState.Normal, RoleState.HotTracked, RoleState.Pressed };
						break;

					case UltraNavigationBarApplicationStylingRole.NavigationBarPreviousLocationsDropDownList:
						baseRoleName = "ComboValueListDropDown";
						roleState = new RoleState[] { RoleState.Normal };
						break;

					case UltraNavigationBarApplicationStylingRole.NavigationBarActionButton:
						baseRoleName = "NavigationBarButton";
						roleState = new RoleState[] { RoleState.Normal, RoleState.HotTracked, RoleState.Pressed };
						break;

					case UltraNavigationBarApplicationStylingRole.NavigationBarLocationTextButton:
						baseRoleName = "NavigationBarLocationButton";
						roleState = new RoleState[] { RoleState.Normal, RoleState.HotTracked, RoleState.Active, RoleState.Pressed };
						break;

					case UltraNavigationBarApplicationStylingRole.NavigationBarLocationDropDownButton:
						baseRoleName = "NavigationBarLocationButton";
						roleState = new RoleState[] { RoleState.Normal, RoleState.HotTracked, RoleState.Pressed, RoleState.ExpansionIndicator };
						break;

					case UltraNavigationBarApplicationStylingRole.NavigationBarLocationListItem:
						baseRoleName = "Base";
						roleState = new RoleState[] { RoleState.Normal, RoleState.HotTracked, RoleState.Selected };
						break;

					case UltraNavigationBarApplicationStylingRole.NavigationBarControlArea:
						baseRoleName = "ControlArea";
						roleState = new RoleState[] { RoleState.Normal };
						break;

					case UltraNavigationBarApplicationStylingRole.NavigationBarLocationsDropDownList:
						baseRoleName = "Base";
						roleState = new RoleState[] { RoleState.Normal };
						break;

					case UltraNavigationBarApplicationStylingRole.NavigationBarSelectedLocationImageArea:
						baseRoleName = "Base";
						roleState = new RoleState[] { RoleState.Normal };
						break;

					case UltraNavigationBarApplicationStylingRole.NavigationBarEditModeClickArea:
						baseRoleName = "Base";
						roleState = new RoleState[] { RoleState.Normal };
						break;
				}

				UltraNavigationBarRoleInfo roleInfo = new UltraNavigationBarRoleInfo( currItem, roleName, baseRoleName, roleState, supportedRoleProperties);
				this.InnerList.Add( roleInfo );
			}

			// Sorting by identifier is what makes the enum indexer line up with list positions.
			this.Sort();
		}
		#endregion // Populate

		#endregion // Methods

		#region Properties

		#region RoleNames
		/// <summary>
		/// Returnes an array of the role names.
		/// </summary>
		/// <returns>role names array</returns>
		public string[] RoleNames
		{
			get
			{
				// Built fresh on each read, in sorted list order; an empty collection gives an
				// empty array.
				int count = this.Count;
				string[] roleNames = new string[count];

				for ( int i = 0; i < count; i++ )
					roleNames[i] = this[i].Name;

				return roleNames;		
			}
		}
				#endregion // RoleNames

		#region UIRoleDefinitions
			/// <summary>
			/// Returns an array of IRoleDefinitions from this collection
			/// </summary>
			public UIRoleDefinition[] UIRoleDefinitions
			{
				get
				{
					int count = this.Count;
					UIRoleDefinition[] roleDefinitions = new UIRoleDefinition[count];

					// Each element is the cached definition of its info object, so repeated reads
					// share the same definition objects. A role with null states throws here.
					for ( int i = 0; i < count; i++ )
						roleDefinitions[i] = this[i].UIRoleDefinition;

					return roleDefinitions;
				}
			}
			#endregion // UIRoleDefinitions
			
		#endregion // Properties

		#region IComparer interface

        int IComparer.Compare(object x, object y)
        {
            // Cast to IComparable because CompareTo is an explicit implementation. Items that are
            // not info objects compare as 0.
            IComparable itemX = x as UltraNavigationBarRoleInfo ;
            IComparable itemY = y as UltraNavigationBarRoleInfo ;

            if (itemX == null || itemY == null)
                return 0;

            return itemX.CompareTo(itemY);
        }

		#endregion // IComparer interface
	}
    #endregion // UltraNavigationBarRoleInfoCollection
}
