using System;
using System.Collections;
using System.Windows.Forms;
using System.Reflection;

namespace Infragistics.Win.Misc
{
    #region UltraNavigationBarKeyActionMapping Class

    /// <summary>
    /// UltraNavigationBarKeyActionMapping Class 
    /// </summary>
    /// <remarks>
    /// <para class="body">
    /// The KeyActionMapping class is used to inform the
    /// navigation bar how to react in response to a key-press.
    /// KeyActionMapping instances are placed into the
    /// navigation bar's KeyActionMappings collection.
    /// </para>
    /// <para class="body">
    /// A KeyActionMapping dictates that when a
    /// particular type of key is pressed, a particular 
    /// navigation bar action is taken.
    /// </para>
    /// <para class="body">
    /// Each KeyActionMapping is independent of other
    /// mappings, but is related to other mappings through
    /// the use of ActionStateKey objects.
    /// </para>
    /// <para class="body">
    /// If their are multiple actions for a key-press to 
    /// target, a mechanism must be put in place to allow
    /// one action to be performed. A mapping that wants
    /// to be performed will be associated with a key that
    /// should eventually be set. And mappings that do not
    /// want to be performed will be associated with a 
    /// key that should eventually be cleared.
    /// </para>
    /// </remarks>
	public class UltraNavigationBarKeyActionMapping : KeyActionMappingBase
	{
		/// <summary>
		/// Creates a new instance of the UltraNavigationBarKeyActionMapping class.
		/// </summary>
		/// <param name="keyCode">A Keys enum value indicating the key to pass to the PerformUltraNavigationBarAction method.</param>
		/// <param name="actionCode">A member of the UltraNavigationBarAction enum which is passed to PerFormUltraNavigationBarAction method if the specified keys is pressed and the specified keystate is in effect.</param>
		/// <param name="stateDisallowed">A member of the UltraNavigationBarStates enum indicating the state that is disallowed in order for the specified key to result in the specified action.</param>
		/// <param name="stateRequired">A member of the UltraNavigationBarStates enum indicating the state required in order for the specified key to result in the specified action.</param>
		/// <param name="specialKeysDisallowed">A SpecialKeys enum value indicating the special key that is disallowed in order for the specified key to result in the specified action.</param>
		/// <param name="specialKeysRequired">A SpecialKeys enum value indicating the special key that is required in order for the specified key to result in the specified action.</param>
		public UltraNavigationBarKeyActionMapping( 
			Keys keyCode,
			UltraNavigationBarAction actionCode,
			UltraNavigationBarStates stateDisallowed,
			UltraNavigationBarStates stateRequired,
			SpecialKeys specialKeysDisallowed,
			SpecialKeys specialKeysRequired ) : base( keyCode, actionCode, (long)stateDisallowed, (long)stateRequired, specialKeysDisallowed, specialKeysRequired )
		{			
		}

		#region ActionCode

		/// <summary>
		/// The member of the UltraNavigationBarAction enum which is passed to PerFormUltraNavigationBarAction method if the specified keys is pressed and the specified keystate is in effect.
		/// </summary>
		public UltraNavigationBarAction ActionCode
		{
			get
			{
				return (UltraNavigationBarAction)base.ActionCode;
			}
			set
			{
				// Rejects values outside the enum before they reach the untyped base storage.
				if ( !Enum.IsDefined( typeof(UltraNavigationBarAction), value ))
					throw new System.ArgumentException(Shared.SR.GetString("LE_ArgumentException_13"));

				base.ActionCode = value;
			}
		}

		#endregion // ActionCode

		#region StateDisallowed

		/// <summary>
		/// The UltraNavigationBarStates that is disallowed in order to execute an action.
		/// </summary>
		public UltraNavigationBarStates StateDisallowed
		{
			get
			{
				return (UltraNavigationBarStates)(base.StateDisallowed);
			}
			set
			{
				// States are stored as a long in the base so the base class can test them as bit
				// flags.
				base.StateDisallowed = (long) value;		
			}
		}

		#endregion // StateDisallowed

		#region StateRequired

		/// <summary>
		/// The UltraNavigationBarStates that is required in order to execute an action.
		/// </summary>
		public UltraNavigationBarStates StateRequired
		{
			get
			{
				return (UltraNavigationBarStates)(base.StateRequired);
			}
			set
			{
				base.StateRequired = (long) value;		
			}
		}

		#endregion // StateRequired
	}

	#endregion // UltraNavigationBarKeyActionMapping Class

	#region UltraNavigationBarKeyActionMappings Collection

    /// <summary>
    /// Represents a collection of key action mappings.
    /// </summary>
    public class UltraNavigationBarKeyActionMappings : KeyActionMappingsBase
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the UltraNavigationBarKeyActionMappings class.
        /// </summary>
        public UltraNavigationBarKeyActionMappings()
            : base(50)
        {
        }

        #endregion Constructor

        #region Base class overrides

		#region LoadDefaultMappings

		/// <summary>
		/// Loads the mappings collection with default mappings.
		/// </summary>
		public override void LoadDefaultMappings() 
		{
			// Mappings for the same key are told apart by their required and disallowed states, so
			// changing one entry's states can make two entries match the same key press or none.
			UltraNavigationBarKeyActionMapping [] mappingsArray = new UltraNavigationBarKeyActionMapping [] 
				{     
				new UltraNavigationBarKeyActionMapping(
				Keys.Right,
				UltraNavigationBarAction.ActivateFirstLocation,
				UltraNavigationBarStates.InEditMode | UltraNavigationBarStates.LocationActive | UltraNavigationBarStates.LocationExpanded, 
				UltraNavigationBarStates.None,
				SpecialKeys.Alt,
				0 ),

				new UltraNavigationBarKeyActionMapping(
				Keys.Right,
				UltraNavigationBarAction.ActivateFirstLocation,
				UltraNavigationBarStates.InEditMode | UltraNavigationBarStates.LocationExpanded | UltraNavigationBarStates.FirstLocationButtonActive,
				UltraNavigationBarStates.LastLocationButtonActive,
				SpecialKeys.Alt,
				0 ),

				new UltraNavigationBarKeyActionMapping(
				Keys.Left,
				UltraNavigationBarAction.ActivateLastLocation,
				UltraNavigationBarStates.InEditMode | UltraNavigationBarStates.LocationActive | UltraNavigationBarStates.LocationExpanded,
				UltraNavigationBarStates.None,
				SpecialKeys.Alt,
				0 ),

				new UltraNavigationBarKeyActionMapping(
				Keys.Left,
				UltraNavigationBarAction.ActivateLastLocation,
				UltraNavigationBarStates.InEditMode | UltraNavigationBarStates.LocationExpanded | UltraNavigationBarStates.LastLocationButtonActive,
				UltraNavigationBarStates.FirstLocationButtonActive,
				SpecialKeys.Alt,
				0 ),

				new UltraNavigationBarKeyActionMapping(
				Keys.Right,
				UltraNavigationBarAction.ActivateNextLocation,
				UltraNavigationBarStates.InEditMode | UltraNavigationBarStates.LocationExpanded | UltraNavigationBarStates.LastLocationButtonActive,
				UltraNavigationBarStates.LocationActive,
				SpecialKeys.Alt,
				0 ),

				new UltraNavigationBarKeyActionMapping(
				Keys.Left,
				UltraNavigationBarAction.ActivatePreviousLocation,
				UltraNavigationBarStates.InEditMode | UltraNavigationBarStates.LocationExpanded | UltraNavigationBarStates.FirstLocationButtonActive,
				UltraNavigationBarStates.LocationActive,
				SpecialKeys.All,
				0 ),

				new UltraNavigationBarKeyActionMapping(
				Keys.Down,
				UltraNavigationBarAction.ActivateFirstLocation,
				UltraNavigationBarStates.InEditMode | UltraNavigationBarStates.LocationActive, 
				UltraNavigationBarStates.LocationExpanded,
				SpecialKeys.Alt,
				0 ),
					
				new UltraNavigationBarKeyActionMapping(
				Keys.Down,
				UltraNavigationBarAction.ActivateFirstLocation,
				UltraNavigationBarStates.InEditMode | UltraNavigationBarStates.FirstLocationListItemActive, 
				UltraNavigationBarStates.LocationExpanded | UltraNavigationBarStates.LastLocationListItemActive,
				SpecialKeys.Alt,
				0 ),

				new UltraNavigationBarKeyActionMapping(
				Keys.Up,
				UltraNavigationBarAction.ActivateLastLocation,
				UltraNavigationBarStates.InEditMode | UltraNavigationBarStates.LocationActive,
				UltraNavigationBarStates.LocationExpanded,
				SpecialKeys.Alt,
				0 ),

				new UltraNavigationBarKeyActionMapping(
				Keys.Up,
				UltraNavigationBarAction.ActivateLastLocation,
				UltraNavigationBarStates.InEditMode | UltraNavigationBarStates.LastLocationListItemActive,
				UltraNavigationBarStates.LocationExpanded | UltraNavigationBarStates.FirstLocationListItemActive,
                SpecialKeys.Alt,
                0 ),

				new UltraNavigationBarKeyActionMapping(
				Keys.Down,
				UltraNavigationBarAction.ActivateNextLocation,
				UltraNavigationBarStates.InEditMode | UltraNavigationBarStates.LastLocationListItemActive,
				UltraNavigationBarStates.LocationActive | UltraNavigationBarStates.LocationExpanded,
				SpecialKeys.Alt,
				0 ),

				new UltraNavigationBarKeyActionMapping(
				Keys.Up, 
				UltraNavigationBarAction.ActivatePreviousLocation,
				UltraNavigationBarStates.InEditMode | UltraNavigationBarStates.FirstLocationListItemActive,
				UltraNavigationBarStates.LocationActive | UltraNavigationBarStates.LocationExpanded,
				SpecialKeys.Alt,
				0 ),

				new UltraNavigationBarKeyActionMapping(
				Keys.Enter,
				UltraNavigationBarAction.SelectActiveLocation, 
				UltraNavigationBarStates.InEditMode, 
				UltraNavigationBarStates.LocationActive,
				SpecialKeys.All,
				0 ),

				new UltraNavigationBarKeyActionMapping(
				Keys.Down, 
				UltraNavigationBarAction.ExpandActiveLocation,
				UltraNavigationBarStates.InEditMode | UltraNavigationBarStates.LocationExpanded, 
				UltraNavigationBarStates.ActiveLocationHasDropDownButton,
				SpecialKeys.Alt,
				0 ),

				new UltraNavigationBarKeyActionMapping(
				Keys.Escape, 
				UltraNavigationBarAction.CloseLocationsDropDownList,
				UltraNavigationBarStates.InEditMode, 
				UltraNavigationBarStates.LocationExpanded,
				SpecialKeys.All,
				0 ),

				new UltraNavigationBarKeyActionMapping(
				Keys.Enter,
				UltraNavigationBarAction.CloseLocationsDropDownList, 
				UltraNavigationBarStates.InEditMode, 
				UltraNavigationBarStates.LocationExpanded,
				SpecialKeys.All,
				0 ),

				new UltraNavigationBarKeyActionMapping(
				Keys.Escape, 
				UltraNavigationBarAction.ClosePreviousLocationsDropDownList,
				UltraNavigationBarStates.None, 
				UltraNavigationBarStates.InEditMode | UltraNavigationBarStates.PreviousLocationsDropDownVisible,
				SpecialKeys.All,
				0 ),

				new UltraNavigationBarKeyActionMapping(
				Keys.F4, 
				UltraNavigationBarAction.ClosePreviousLocationsDropDownList,
				UltraNavigationBarStates.None, 
				UltraNavigationBarStates.InEditMode | UltraNavigationBarStates.PreviousLocationsDropDownVisible,
				SpecialKeys.All,
				0 ),

				new UltraNavigationBarKeyActionMapping(
				Keys.F4, 
				UltraNavigationBarAction.OpenPreviousLocationsDropDownList,
				UltraNavigationBarStates.PreviousLocationsDropDownVisible,
				UltraNavigationBarStates.None,
				SpecialKeys.All,
				0 ),

				new UltraNavigationBarKeyActionMapping(
				Keys.Escape,
				UltraNavigationBarAction.ExitEditModeCancel,
				UltraNavigationBarStates.PreviousLocationsDropDownVisible, 
				UltraNavigationBarStates.InEditMode,
				SpecialKeys.All,
				0 ),

				new UltraNavigationBarKeyActionMapping(
				Keys.Enter, 
				UltraNavigationBarAction.ExitEditModeCommit, 
				UltraNavigationBarStates.None, 
				UltraNavigationBarStates.InEditMode | UltraNavigationBarStates.EditorHasText,
				SpecialKeys.All,
				0 ),
																																	
				new UltraNavigationBarKeyActionMapping(
				Keys.PageUp,   
				UltraNavigationBarAction.PageUp,
				UltraNavigationBarStates.InEditMode, 
				UltraNavigationBarStates.LocationExpanded,
				SpecialKeys.All,
				0 ),

				new UltraNavigationBarKeyActionMapping(
				Keys.PageDown, 
				UltraNavigationBarAction.PageDown,
				UltraNavigationBarStates.InEditMode, 
				UltraNavigationBarStates.LocationExpanded,
				SpecialKeys.All,
				0 ),


				new UltraNavigationBarKeyActionMapping(
				Keys.Home,
				UltraNavigationBarAction.ActivateFirstLocation,
				UltraNavigationBarStates.InEditMode, 
				UltraNavigationBarStates.LocationExpanded,
				SpecialKeys.All,
				0 ),

				new UltraNavigationBarKeyActionMapping(
				Keys.End,
				UltraNavigationBarAction.ActivateLastLocation,
				UltraNavigationBarStates.InEditMode, 
				UltraNavigationBarStates.LocationExpanded,
				SpecialKeys.All,
				0 )
				};

			//  Add the mappings to the collection.
			for (int i=0;i<mappingsArray.Length;i++)
				this.Add( mappingsArray[i] );          
		}

		#endregion // LoadDefaultMappings

		#region this [ int index ] ( Returns UltraNavigationBarKeyActionMapping )

		/// <summary>
		/// Returns or sets a UltraNavigationBarKeyActionMapping at a specified index.
		/// </summary>
		/// <param name="index">The index of the mapping.</param>
		public new UltraNavigationBarKeyActionMapping this [ int index ]
		{
			get
			{
				// make sure the defaults have been loaded
				this.VerifyMappingsAreLoaded();
				// Returns null if the stored item is not a navigation bar mapping.
				return base.GetItem(index) as UltraNavigationBarKeyActionMapping;
			}
			set
			{
				// make sure the defaults have been loaded
				this.VerifyMappingsAreLoaded();
				// Writes straight to the inner list without the type check that the base Add path
				// may apply.
				this.List[index] = value;
			}
		}

		#endregion // this [ int index ] ( Returns UltraNavigationBarKeyActionMapping )

		#region GetEnumerator

		/// <summary>
		/// Creates and returns a UltraNavigationBarKeyActionMappingEnumerator object corresponding to this collection.
		/// </summary>
		/// <returns></returns>
		public UltraNavigationBarKeyActionMappingEnumerator GetEnumerator()
		{
			// Loading defaults first means an untouched collection enumerates the default mappings
			// instead of nothing.
			this.VerifyMappingsAreLoaded();
			return new UltraNavigationBarKeyActionMappingEnumerator( this );
		}

		#endregion // GetEnumerator

		#region CopyTo
		/// <summary>
		/// Copies the elements in this collection to an System.Array, starting at a particular System.Array index. 
		/// </summary>
		/// <param name="array">The System.Array that is the destination of the elements.</param>
		/// <param name="index">A 32-bit integer that represents the index in the System.Array at which copying begins.</param>
		public void CopyTo(UltraNavigationBarKeyActionMapping [] array, int index)
		{
			this.VerifyMappingsAreLoaded();
			base.CopyTo( array, index );
		}

		#endregion // CopyTo

		#region CreateActionStateMappingsCollection

		/// <summary>
		/// Creates an instance of the ActionStateMappingsCollection collection class.
		/// </summary>
		/// <returns>An instance of the ActionStateMappingsCollection collection class.</returns>
		protected override ActionStateMappingsCollection CreateActionStateMappingsCollection()
		{
			// Only these four activation actions get action state entries; the other actions in
			// the defaults have none.
			return new ActionStateMappingsCollection( new ActionStateMapping[] 
				{
					new ActionStateMapping( UltraNavigationBarAction.ActivateFirstLocation, 1L, 0L ),
					new ActionStateMapping( UltraNavigationBarAction.ActivateLastLocation, 1L, 0L ),
					new ActionStateMapping( UltraNavigationBarAction.ActivateNextLocation, 1L, 0L ),
					new ActionStateMapping( UltraNavigationBarAction.ActivatePreviousLocation, 1L, 0L )
				});
		}

		#endregion // CreateActionStateMappingsCollection

		#endregion // Base class overrides

        #region UltraNavigationBarKeyActionMappingEnumerator

		/// <summary>
		/// UltraNavigationBarKeyActionMappingEnumerator Class
		/// </summary>
		public class UltraNavigationBarKeyActionMappingEnumerator : Infragistics.Shared.DisposableObjectEnumeratorBase
		{
			/// <summary>
			/// Creates an instance of the UltraNavigationBarKeyActionMappingEnumerator class
			/// </summary>
			/// <param name="mappings">UltraNavigationBarKeyActionMappings object</param>
			public UltraNavigationBarKeyActionMappingEnumerator(UltraNavigationBarKeyActionMappings mappings) : base(mappings)
			{
			}

			/// <summary>
			/// Gets the current element in the collection.
			/// </summary>
			public UltraNavigationBarKeyActionMapping Current
			{
				get
				{ 
					// Casts the base current item, so a foreign item in the list would throw here.
					return (UltraNavigationBarKeyActionMapping)((IEnumerator)this).Current;
				}
			}
		}

		#endregion UltraNavigationBarKeyActionMappingEnumerator 
    }

	#endregion // UltraNavigationBarKeyActionMappings Collection

}
