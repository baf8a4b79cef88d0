/*
 * Holds the keyboard mappings for the combo: each entry pairs a key with an UltraComboAction, two
 * UltraComboState masks and two SpecialKeys masks. Two tables can fill it: LoadDefaultMappings
 * appends an 18-entry set in which every entry carries an Alt modifier mask, and
 * InternalLoadAllActions clears the collection and loads a 12-entry set whose modifier masks are
 * all zero. The typed indexer, enumerator and CopyTo each call VerifyMappingsAreLoaded before they
 * touch the items. CreateActionStateMappingsCollection gives the base class a state mask for each
 * of the nine actions used in those tables.
 */
using System;
using System.Windows.Forms;
using System.Collections;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using System.Collections.Generic;


namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// A collection of <see cref="ComboKeyActionMapping"/> objects.
	/// </summary>
	/// <seealso cref="ComboKeyActionMapping"/>
	public class ComboKeyActionMappings : Infragistics.Win.KeyActionMappingsBase
	{
		/// <summary>
		/// Initializes a new instance of the <b>ComboKeyActionMappings</b> class.
		/// </summary>
		public ComboKeyActionMappings() : base( 75 )
		{
		}

		#region InternalLoadAllActions

		/// <summary>
		/// Internal. Loads all actions.
		/// </summary>
		internal void InternalLoadAllActions() 
		{
			// Twelve entries, one per row, in which both modifier columns are zero. Up appears
			// twice: PrevRow has UltraComboState.Row in the fourth column, and FirstRow has it in
			// the third. Right and Left are split the same way on HasEdit and Row. F4 is the only
			// entry whose state columns are both zero.
			ComboKeyActionMapping[] allActions = new ComboKeyActionMapping[]
				{
					new ComboKeyActionMapping(Keys.Up,          UltraComboAction.PrevRow,      0,                                      UltraComboState.Row,                        0,                                    0),
					new ComboKeyActionMapping(Keys.Down,        UltraComboAction.NextRow,      0,                                      UltraComboState.Row,                        0,                                    0),
					new ComboKeyActionMapping(Keys.Up,          UltraComboAction.FirstRow,     UltraComboState.Row,                    0,                                          0,                                    0),
					new ComboKeyActionMapping(Keys.Right,       UltraComboAction.FirstRow,     UltraComboState.Row|UltraComboState.HasEdit,0,                                     0,                                    0),
					new ComboKeyActionMapping(Keys.Home,        UltraComboAction.FirstRow,     0,                                      UltraComboState.IsDroppedDown,              0,                                    0),
					new ComboKeyActionMapping(Keys.End,         UltraComboAction.LastRow,      0,                                      UltraComboState.IsDroppedDown,              0,                                    0),
					new ComboKeyActionMapping(Keys.Right,       UltraComboAction.NextRow,      UltraComboState.HasEdit,                UltraComboState.Row,                        0,                                    0),
					new ComboKeyActionMapping(Keys.Left,        UltraComboAction.PrevRow,      UltraComboState.HasEdit,                UltraComboState.Row,                        0,                                    0),
					new ComboKeyActionMapping(Keys.Prior,       UltraComboAction.PageUp,       0,                                      UltraComboState.Row,                        0,                                    0),
					new ComboKeyActionMapping(Keys.Next,        UltraComboAction.PageDown,     0,                                      UltraComboState.Row,                        0,                                    0),
					new ComboKeyActionMapping(Keys.Escape,      UltraComboAction.CloseDropdown,0,                                      UltraComboState.IsDroppedDown,              0,                                    0),
                    new ComboKeyActionMapping(Keys.F4,          UltraComboAction.ToggleDropdown, 0,                                    0,                                          0,                                    0)
				};

			// Clear runs before anything is added, so after this method the collection holds only
			// the twelve entries above, whatever was loaded before.
			this.Clear();

			// Adds the entries in array order, so entries that share a key keep the same relative
			// order as in the table.
			for ( int i = 0; i < allActions.Length; i++ )
				this.Add( allActions[i] );
		}
		#endregion //InternalLoadAllActions

		#region LoadDefaultMappings
		/// <summary>
		/// Resets the collection to its default contents.
		/// </summary>
		public override void LoadDefaultMappings()
		{
			// Eighteen entries. Alt sits in the fifth column of the first sixteen, combined with
			// Ctrl for Home and End. The last two put Alt in the sixth column instead and map Up
			// and Down to ToggleDropdown, while earlier rows map the same keys to row movement.
			// Return appears twice: CommitSelectionForSuggestMode with IsDroppedDownInSuggestMode,
			// followed by CloseDropdown with IsDroppedDown.
			ComboKeyActionMapping[] defaultActions = new ComboKeyActionMapping[]
				{
					new ComboKeyActionMapping(Keys.Up,							UltraComboAction.PrevRow,                 UltraComboState.ValueProvidedByCheckedItemList,    UltraComboState.Row,       SpecialKeys.Alt,     0),
					new ComboKeyActionMapping(Keys.Down,						UltraComboAction.NextRow,                 UltraComboState.ValueProvidedByCheckedItemList,    UltraComboState.Row,       SpecialKeys.Alt,     0),
					new ComboKeyActionMapping(Keys.Up,							UltraComboAction.FirstRow,                UltraComboState.Row,                               0,                         SpecialKeys.Alt,     0),
					new ComboKeyActionMapping(Keys.Down,						UltraComboAction.FirstRow,                UltraComboState.Row,                               0,                         SpecialKeys.Alt,     0),
					new ComboKeyActionMapping(Keys.Right,						UltraComboAction.FirstRow,                UltraComboState.Row|UltraComboState.HasEdit,       0,                         SpecialKeys.Alt,     0),
					new ComboKeyActionMapping(Keys.Left,						UltraComboAction.FirstRow,                UltraComboState.Row|UltraComboState.HasEdit,       0,                         SpecialKeys.Alt,     0),
					new ComboKeyActionMapping(Keys.Home,						UltraComboAction.FirstRow,                0,                                                 UltraComboState.IsDroppedDown,SpecialKeys.Alt|SpecialKeys.Ctrl,     0),
					new ComboKeyActionMapping(Keys.End,							UltraComboAction.LastRow,                 0,                                                 UltraComboState.IsDroppedDown,SpecialKeys.Alt|SpecialKeys.Ctrl,     0),
					new ComboKeyActionMapping(Keys.Right,						UltraComboAction.NextRow,                 UltraComboState.HasEdit,                           UltraComboState.Row,       SpecialKeys.Alt,     0),
					new ComboKeyActionMapping(Keys.Left,						UltraComboAction.PrevRow,                 UltraComboState.HasEdit,                           UltraComboState.Row,       SpecialKeys.Alt,     0),
					new ComboKeyActionMapping(Keys.Prior,						UltraComboAction.PageUp,                  UltraComboState.ValueProvidedByCheckedItemList,    UltraComboState.Row,       SpecialKeys.Alt,     0),
					new ComboKeyActionMapping(Keys.Next,						UltraComboAction.PageDown,                UltraComboState.ValueProvidedByCheckedItemList,    UltraComboState.Row,       SpecialKeys.Alt,     0),
					new ComboKeyActionMapping(Keys.Escape,						UltraComboAction.CloseDropdown,           0,                                                 UltraComboState.IsDroppedDown,SpecialKeys.Alt,       0),
					new ComboKeyActionMapping(Keys.Return,						UltraComboAction.CommitSelectionForSuggestMode,0,                                            UltraComboState.IsDroppedDownInSuggestMode,SpecialKeys.Alt,      0),
					new ComboKeyActionMapping(Keys.Return,						UltraComboAction.CloseDropdown,           0,                                                 UltraComboState.IsDroppedDown,SpecialKeys.Alt,       0),
                    new ComboKeyActionMapping(Keys.F4,							UltraComboAction.ToggleDropdown,          0,                                                 0,                         SpecialKeys.Alt,     0),
                    new ComboKeyActionMapping(Keys.Up,							UltraComboAction.ToggleDropdown,          0,                                                 0,                         0,                   SpecialKeys.Alt),
                    new ComboKeyActionMapping(Keys.Down,						UltraComboAction.ToggleDropdown,          0,                                                 0,                         0,                   SpecialKeys.Alt),
				};

			// Appends each default entry in array order. Unlike InternalLoadAllActions, there is
			// no Clear call here.
			for ( int i = 0; i < defaultActions.Length; i++ )
				this.Add( defaultActions[i] );
		}
		#endregion LoadDefaultMappings
	
		#region Indexer

		/// <summary>
		/// Indexer. Returns and sets an item in the collection.
		/// </summary>
        public ComboKeyActionMapping this[ int index ]
		{
			// Calls VerifyMappingsAreLoaded before reading. The result of GetItem is then cast, so
			// an item that is not a ComboKeyActionMapping throws InvalidCastException.
			get { VerifyMappingsAreLoaded(); return (ComboKeyActionMapping)this.GetItem( index ); }
			// The setter also verifies first, then writes straight into the underlying List slot
			// at that index.
			set { VerifyMappingsAreLoaded(); this.List[index] = value; }
		}

		#endregion Indexer

		#region GetEnumerator

		/// <summary>
		/// Returns an enumerator that can iterate through the collection.
		/// </summary>
		/// <returns>An IEnumerator interface reference.</returns>
        public ComboKeyActionMappingEnumerator GetEnumerator()
		{
			// Verifies before the enumerator is built, so enumeration sees the same contents as
			// the indexer.
			VerifyMappingsAreLoaded();

            // Wraps this collection in the typed enumerator below, whose Current casts each
            // element to ComboKeyActionMapping.
            return new ComboKeyActionMappingEnumerator( this );
		}

		#endregion GetEnumerator

		#region CopyTo

		/// <summary>
		/// Copies the elements of the collection to an array.
		/// </summary>
		/// <param name="array">Array to be copied to.</param>
		/// <param name="index">Starting index.</param>
		public void CopyTo( ComboKeyActionMapping[] array, int index )
		{
			// Verifies first, so the copied contents match what the indexer and the enumerator
			// return.
			VerifyMappingsAreLoaded();

			// The cast to Array makes the call resolve to the base CopyTo(Array, int) overload
			// rather than back into this typed method.
			base.CopyTo( (Array)array, index );
		}

		#endregion CopyTo

		#region CreateActionStateMappingsCollection

		/// <summary>
		/// Creates the set of valid bit masks that can be applied to combo related actions.
		/// </summary>
		/// <returns>Returns an object from a derived class that derives from ActionStateMappingsCollection.</returns>
		/// <seealso cref="Infragistics.Win.KeyActionMappingsBase.ActionStateMappingsCollection"/>
		protected override ActionStateMappingsCollection CreateActionStateMappingsCollection()
		{
			// Nine mappings, one for each action used in the two key tables. The second argument
			// is zero in all nine. The third argument carries a state mask for six actions: Row
			// for the four movement and paging actions, IsDroppedDown for CloseDropdown, and
			// IsDroppedDownInSuggestMode for CommitSelectionForSuggestMode. It is zero for
			// FirstRow, LastRow and ToggleDropdown.
			return new ActionStateMappingsCollection(  new ActionStateMapping[] { new ActionStateMapping(UltraComboAction.PrevRow, 0, (long)UltraComboState.Row),
				new ActionStateMapping(UltraComboAction.NextRow, 0, (long)UltraComboState.Row),
				new ActionStateMapping(UltraComboAction.FirstRow, 0, 0),
				new ActionStateMapping(UltraComboAction.LastRow, 0, 0),
				new ActionStateMapping(UltraComboAction.PageUp, 0, (long)UltraComboState.Row),
				new ActionStateMapping(UltraComboAction.PageDown, 0, (long)UltraComboState.Row),
				new ActionStateMapping(UltraComboAction.CloseDropdown, 0, (long)UltraComboState.IsDroppedDown),
				new ActionStateMapping(UltraComboAction.CommitSelectionForSuggestMode, 0, (long)UltraComboState.IsDroppedDownInSuggestMode),
                new ActionStateMapping(UltraComboAction.ToggleDropdown, 0, 0) } );
		}

		#endregion CreateActionStateMappingsCollection

		#region ComboKeyActionMappingEnumerator

		/// <summary>
		/// Enumerator object that can iterate through the elements of an 
		/// <see cref="Infragistics.Win.UltraWinGrid.ComboKeyActionMappings"/> object.
		/// </summary>
		/// <seealso cref="Infragistics.Win.UltraWinGrid.ComboKeyActionMappings"/>
		public class ComboKeyActionMappingEnumerator : Infragistics.Shared.DisposableObjectEnumeratorBase
		{
			/// <summary>
			/// Initializes a new instance of the <b>ComboKeyActionMappingEnumerator</b> class.
			/// </summary>
			/// <param name="mappings">A ComboKeyActionMappings instance.</param>
			public ComboKeyActionMappingEnumerator( ComboKeyActionMappings mappings ) : base( mappings ) { }

			/// <summary>
			/// Returns the current ComboKeyActionMapping in the collection.
			/// </summary>
			public ComboKeyActionMapping Current { get { return (ComboKeyActionMapping)((IEnumerator)this).Current ; } }
		}

		#endregion ComboKeyActionMappingEnumerator
	}

}
