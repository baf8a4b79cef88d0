using System;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTabControl
{
	#region UltraTabControlKeyActionMapping Class

	/// <summary>
	/// Container class allowing the settings for a key action mapping to be stored.
	/// </summary>
	public class UltraTabControlKeyActionMapping : KeyActionMappingBase
	{
		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="keyCode">Specifies the key associated with the mapping</param>
		/// <param name="actionCode">Specifies which action (<see cref="UltraTabControlAction"/>) should be initiated when the parameters are satisfied</param>
		/// <param name="statesDisallowed">Specifies which states (<see cref="UltraTabControlStates"/>) if present should disallow the action</param>
		/// <param name="statesRequired">Specifies which states (<see cref="UltraTabControlStates"/>) must be present to cause the action</param>
		/// <param name="specialKeysDisallowed">Specifies which special keys (<see cref="SpecialKeys"/>) if present will disallow the action.</param>
		/// <param name="specialKeysRequired">Specifies which special keys (<see cref="SpecialKeys"/>) must be present to cause the action</param>
		public UltraTabControlKeyActionMapping( Keys keyCode, UltraTabControlAction actionCode, UltraTabControlStates statesDisallowed, UltraTabControlStates statesRequired, SpecialKeys specialKeysDisallowed, SpecialKeys specialKeysRequired )			: base( keyCode, actionCode, (long)statesDisallowed, (long)statesRequired, specialKeysDisallowed, specialKeysRequired )
		{
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// Specifies which action (<see cref="UltraTabControlAction"/>) should be initiated when the parameters are satisfied
		/// </summary>
		public new UltraTabControlAction ActionCode
		{
			get { return (UltraTabControlAction)base.ActionCode; }
			set
			{
				// Enum.IsDefined rejects values with no named member, such as an integer cast to
				// UltraTabControlAction. This check runs only in the setter, because the
				// constructor passes the action straight to the base.
				if ( !Enum.IsDefined( typeof(UltraTabControlAction), value ) )
					throw new ArgumentException( SR.GetString( "LE_V2_Exception_12" ) );
				base.ActionCode = value;
			}
		}


		/// <summary>
		/// Specifies which states (<see cref="UltraTabControlStates"/>) if present should disallow the action
		/// </summary>
		public new UltraTabControlStates StateDisallowed
		{
			get { return (UltraTabControlStates)base.StateDisallowed; }
			// The states are stored as long in the base class, so any combination of flags
			// round-trips through this cast without validation.
			set { base.StateDisallowed = (long)value; }
		}


		/// <summary>
		/// Specifies which states (<see cref="UltraTabControlStates"/>) must be present to cause the action
		/// </summary>
		public new UltraTabControlStates StateRequired
		{
			get { return (UltraTabControlStates)base.StateRequired; }
			// The same long storage applies here. Zero means no state is required.
			set { base.StateRequired = (long)value; }
		}

		#endregion Properties
	}

	#endregion UltraTabControlKeyActionMapping Class

	#region UltraTabControlKeyActionMappingsCollection Class

	/// <summary>
	/// Collection class containing the key action mappings for an Ultra TabControl.
	/// </summary>
	public class UltraTabControlKeyActionMappingsCollection : KeyActionMappingsBase
	{
		/// <summary>
		/// Default constructor
		/// </summary>
		public UltraTabControlKeyActionMappingsCollection( ) : base( 30 )
		{
		}

		#region Methods

		/// <summary>
		/// Inserts the default mappings
		/// </summary>
		public override void LoadDefaultMappings( )
		{
			#region Default Mappings
			// Every default mapping lists Alt as disallowed, so none of these shortcuts fire while
			// Alt is held. All of them also require TabsDisplayed, so they do nothing when no tabs
			// are shown.
			UltraTabControlKeyActionMapping[] mappings = 
				{
				// Navigation
					new UltraTabControlKeyActionMapping(Keys.Up, UltraTabControlAction.NavigateUp, 0, UltraTabControlStates.TabsDisplayed, SpecialKeys.Alt, SpecialKeys.None),
					new UltraTabControlKeyActionMapping(Keys.Down, UltraTabControlAction.NavigateDown, 0, UltraTabControlStates.TabsDisplayed, SpecialKeys.Alt, SpecialKeys.None),
					new UltraTabControlKeyActionMapping(Keys.Left, UltraTabControlAction.NavigateLeft, 0, UltraTabControlStates.TabsDisplayed, SpecialKeys.Alt, SpecialKeys.None),
					new UltraTabControlKeyActionMapping(Keys.Right, UltraTabControlAction.NavigateRight, 0, UltraTabControlStates.TabsDisplayed, SpecialKeys.Alt, SpecialKeys.None),
					new UltraTabControlKeyActionMapping(Keys.Home, UltraTabControlAction.NavigateToFirstTab, 0, UltraTabControlStates.TabsDisplayed, SpecialKeys.Alt, SpecialKeys.None),
					new UltraTabControlKeyActionMapping(Keys.End, UltraTabControlAction.NavigateToLastTab, 0, UltraTabControlStates.TabsDisplayed, SpecialKeys.Alt, SpecialKeys.None),
					new UltraTabControlKeyActionMapping(Keys.PageUp, UltraTabControlAction.NavigatePageUp, 0, UltraTabControlStates.TabsDisplayed, SpecialKeys.Alt, SpecialKeys.None),
					new UltraTabControlKeyActionMapping(Keys.PageDown, UltraTabControlAction.NavigatePageDown, 0, UltraTabControlStates.TabsDisplayed, SpecialKeys.Alt, SpecialKeys.None),

					// Selection
					new UltraTabControlKeyActionMapping(Keys.Space, UltraTabControlAction.SelectActiveTab, UltraTabControlStates.ActiveTabIsSelected, UltraTabControlStates.TabsDisplayed, SpecialKeys.Alt, SpecialKeys.None),
					new UltraTabControlKeyActionMapping(Keys.Return, UltraTabControlAction.SelectActiveTab, UltraTabControlStates.ActiveTabIsSelected, UltraTabControlStates.TabsDisplayed, SpecialKeys.Alt, SpecialKeys.None),

					// Tab Control Navigation via Ctrl+Tab
					new UltraTabControlKeyActionMapping(Keys.Tab, UltraTabControlAction.NavigateNextTab, UltraTabControlStates.WizardStyle, UltraTabControlStates.TabsDisplayed, SpecialKeys.Alt | SpecialKeys.Shift, SpecialKeys.Ctrl ),
					new UltraTabControlKeyActionMapping(Keys.Tab, UltraTabControlAction.NavigatePreviousTab, UltraTabControlStates.WizardStyle, UltraTabControlStates.TabsDisplayed, SpecialKeys.Alt, SpecialKeys.Ctrl | SpecialKeys.Shift ),

					new UltraTabControlKeyActionMapping(Keys.W, UltraTabControlAction.CloseActiveTab, 0, UltraTabControlStates.TabsDisplayed | UltraTabControlStates.ActiveTabCanBeClosed, SpecialKeys.Alt | SpecialKeys.Shift, SpecialKeys.Ctrl )
				};
			#endregion // Default Mappings

			for ( int i = 0; i < mappings.Length; i++ )
				this.Add( mappings[i] );
		}

		/// <summary>
		/// Initializes the Action/State mappings
		/// </summary>
		/// <returns></returns>
		protected override KeyActionMappingsBase.ActionStateMappingsCollection CreateActionStateMappingsCollection( )
		{
			#region ActionStateMapping

			// Only the row actions and CloseActiveTab carry a nonzero state here. The row actions
			// need TabsMultiRow and CloseActiveTab needs ActiveTabCanBeClosed. Every other action
			// has zero in both fields, so its state here never blocks it. CloseActiveTab is also
			// gated on ActiveTabCanBeClosed by its key mapping above.
			ActionStateMapping[] actionStateMappings = 
				{
					new ActionStateMapping( UltraTabControlAction.ActivateFirstTab, 0, 0 ),
					new ActionStateMapping( UltraTabControlAction.ActivateLastTab, 0, 0 ),
					new ActionStateMapping( UltraTabControlAction.ActivateNextTab, 0, 0 ),
					new ActionStateMapping( UltraTabControlAction.ActivatePreviousTab, 0, 0 ),
					new ActionStateMapping( UltraTabControlAction.ActivateTabNextPage, 0, 0 ),
					new ActionStateMapping( UltraTabControlAction.ActivateTabNextRow, 0, (long)UltraTabControlStates.IsMultiRow ),
					new ActionStateMapping( UltraTabControlAction.ActivateTabPreviousPage, 0, 0 ),
					new ActionStateMapping( UltraTabControlAction.ActivateTabPreviousRow, 0, (long)UltraTabControlStates.IsMultiRow ),
					new ActionStateMapping( UltraTabControlAction.NavigateDown, 0, 0 ),
					new ActionStateMapping( UltraTabControlAction.NavigateLeft, 0, 0 ),
					new ActionStateMapping( UltraTabControlAction.NavigateNextRow, 0, (long)UltraTabControlStates.IsMultiRow ),
					new ActionStateMapping( UltraTabControlAction.NavigateNextTab, 0, 0 ),
					new ActionStateMapping( UltraTabControlAction.NavigatePageDown, 0, 0 ),
					new ActionStateMapping( UltraTabControlAction.NavigatePageUp, 0, 0 ),
					new ActionStateMapping( UltraTabControlAction.NavigatePreviousRow, 0, (long)UltraTabControlStates.IsMultiRow ),
					new ActionStateMapping( UltraTabControlAction.NavigatePreviousTab, 0, 0 ),
					new ActionStateMapping( UltraTabControlAction.NavigateRight, 0, 0 ),
					new ActionStateMapping( UltraTabControlAction.NavigateToFirstTab, 0, 0 ),
					new ActionStateMapping( UltraTabControlAction.NavigateToLastTab, 0, 0 ),
					new ActionStateMapping( UltraTabControlAction.NavigateUp, 0, 0 ),
					new ActionStateMapping( UltraTabControlAction.SelectActiveTab, 0, 0 ),
					new ActionStateMapping( UltraTabControlAction.SelectFirstTab, 0, 0 ),
					new ActionStateMapping( UltraTabControlAction.SelectLastTab, 0, 0 ),
					new ActionStateMapping( UltraTabControlAction.SelectNextTab, 0, 0 ),
					new ActionStateMapping( UltraTabControlAction.SelectPreviousTab, 0, 0 ),
					new ActionStateMapping( UltraTabControlAction.SelectTabNextPage, 0, 0 ),
					new ActionStateMapping( UltraTabControlAction.SelectTabNextRow, 0, (long)UltraTabControlStates.IsMultiRow ),
					new ActionStateMapping( UltraTabControlAction.SelectTabPreviousPage, 0, 0 ),
					new ActionStateMapping( UltraTabControlAction.SelectTabPreviousRow, 0, (long)UltraTabControlStates.IsMultiRow ),
					new ActionStateMapping( UltraTabControlAction.CloseActiveTab, 0, (long)UltraTabControlStates.ActiveTabCanBeClosed ),
				};

			#endregion // ActionStateMapping

			return new KeyActionMappingsBase.ActionStateMappingsCollection( actionStateMappings );
		}

		#endregion Methods

		#region Properties

		/// <summary>
		/// Indexer
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public new UltraTabControlKeyActionMapping this[ int index ]
		{
			get
			{
				// Mappings are verified as loaded before indexing, so this works even if
				// LoadDefaultMappings has not run yet.
				this.VerifyMappingsAreLoaded( );
				return (UltraTabControlKeyActionMapping)this.GetItem( index );
			}
			set
			{
				// The setter takes an UltraTabControlKeyActionMapping, which keeps the list
				// holding only this type. The getter and the enumerator cast to this type.
				this.VerifyMappingsAreLoaded( );
				this.List[ index ] = value;
			}
		}

		#endregion Properties

		#region Type-Specific Methods

		/// <summary>
		/// Gets an enumerator for the collection
		/// </summary>
		/// <returns></returns>
		public new UltraTabControlKeyActionMappingEnumerator GetEnumerator( )
		{
			// Mappings are verified as loaded before enumeration, like the indexer does.
			this.VerifyMappingsAreLoaded( );
			return new UltraTabControlKeyActionMappingEnumerator( this );
		}

		
		/// <summary>
		/// Returns true if the specified action is allowed in the given state
		/// </summary>
		/// <param name="actionCode"></param>
		/// <param name="currentState"></param>
		/// <returns></returns>
		public bool IsActionAllowed( UltraTabControlAction actionCode, UltraTabControlStates currentState )
		{
			// The state is widened to long so it matches how the mappings store their state masks.
			return this.IsActionAllowed( actionCode, (long)currentState );
		}

		/// <summary>
		/// Copies the items to the specified array
		/// </summary>
		/// <param name="array"></param>
		/// <param name="index"></param>
		public void CopyTo( UltraTabControlKeyActionMapping[] array, int index )
		{
			// The typed array is passed to the untyped base CopyTo after the mappings are verified
			// as loaded.
			this.VerifyMappingsAreLoaded( );
			base.CopyTo( (Array)array, index );
		}

		/// <summary>
		/// Enumerator
		/// </summary>
		public class UltraTabControlKeyActionMappingEnumerator : Shared.DisposableObjectEnumeratorBase
		{
			/// <summary>
			/// Initializes a new enumerator over the specified mappings.
			/// </summary>
			/// <param name="mappings"></param>
			public UltraTabControlKeyActionMappingEnumerator( UltraTabControlKeyActionMappingsCollection mappings ) : base( mappings )
			{
			}

			/// <summary>
			/// Returns the current object in the enumeration
			/// </summary>
			public UltraTabControlKeyActionMapping Current
			{
				get
				{
					// The item comes from the untyped base enumerator and is cast here. This
					// relies on the collection holding only UltraTabControlKeyActionMapping items.
					return (UltraTabControlKeyActionMapping)((System.Collections.IEnumerator)this).Current;
				}
			}
		}

		#endregion Type-Specific Methods
	}

	#endregion UltraTabControlKeyActionMappingsCollection Class
}
