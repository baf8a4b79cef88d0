/*
 * Holds the list view's keyboard mappings, each pairing a key and modifier combination with an
 * action plus list-view states the action needs or forbids. LoadDefaultMappings fills the
 * collection from a fixed table of UltraListViewKeyActionMapping objects by passing each one to
 * Add. The indexer, GetEnumerator and CopyTo each call VerifyMappingsAreLoaded before touching the
 * stored list, so every typed read or write goes through that check first.
 * CreateActionStateMappingsCollection supplies a second table, keyed by action rather than by key,
 * that the base class gets through an override. The nested enumerator only adds a Current property
 * typed as UltraListViewKeyActionMapping.
 */
using System;
using Infragistics.Shared;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinListView
{
    /// <summary>
    /// Collection of <see cref="UltraListViewKeyActionMapping"/> objects.
    /// </summary>
    /// <remarks>
    /// This collection represents a <see cref="Keys"/>, <see cref="UltraListViewAction"/> mapping where several
    /// operations defined by the <see cref="UltraListViewAction"/> enum can be executed when the specified key is pressed.
    /// The mapping includes limitations for <seealso cref="SpecialKeys"/> and <seealso cref="UltraListViewStates"/> to restrict 
    /// operations so the <see cref="UltraListView"/> will not execute an action when in an invalid state. 
    /// <seealso cref="UltraListViewStates.None"/>can be specified for the <seealso cref="UltraListViewKeyActionMapping.StateDisallowed"/> property
    /// to essentially disable this keyboard action. This collection can accomodate 100 unique mappings.
    /// Keys that are modifiable during run-time can be appended to this collection, and keyboard commands can be
    /// restricted by adding multiple mappings of the same key and action but with varying disallowed states. 
    /// Mapped actions parameter ranges are validated by the keyboard processing classes.
    /// </remarks>
    public class UltraListViewKeyActionMappings : KeyActionMappingsBase
    {
		#region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public UltraListViewKeyActionMappings()
            : base( 50 ) { }

		#endregion // Constructor

		#region Base Class Overrides

        /// <summary>
        /// Loads the default set of key actions into the actions collection.
        /// </summary>
        public override void LoadDefaultMappings()
        {
            UltraListViewKeyActionMapping[] defaultActionMappings = 
            {
                new UltraListViewKeyActionMapping( System.Windows.Forms.Keys.Home         ,							
													  UltraListViewAction.ActivateFirst           , 
													  UltraListViewStates.ItemInEditMode          , 
													  UltraListViewStates.ItemActive              ,
													  SpecialKeys.All                                                             , 
													  SpecialKeys.None )                                                          ,
													                                              
                new UltraListViewKeyActionMapping( System.Windows.Forms.Keys.End          ,
													  UltraListViewAction.ActivateLast            ,
													  UltraListViewStates.ItemInEditMode          , 
													  UltraListViewStates.ItemActive       			  ,
													  SpecialKeys.All                                                             , 
													  SpecialKeys.None )                                                          ,
													                                                                                                      
                new UltraListViewKeyActionMapping( System.Windows.Forms.Keys.Home         , 
													  UltraListViewAction.ActivateFirstNoSelect   , 
													  UltraListViewStates.ItemInEditMode          , 
													  UltraListViewStates.ItemActive       	      ,
													  SpecialKeys.AltShift                        , 
													  SpecialKeys.Ctrl )                                                          ,
													                                                                                                      
                new UltraListViewKeyActionMapping( System.Windows.Forms.Keys.End          , 
													  UltraListViewAction.ActivateLastNoSelect    , 
													  UltraListViewStates.ItemInEditMode          , 
													  UltraListViewStates.ItemActive       	      ,
													  SpecialKeys.AltShift                        , 
													  SpecialKeys.Ctrl )                                                          ,
													                                                                                                      
                new UltraListViewKeyActionMapping( System.Windows.Forms.Keys.Home         ,
													  UltraListViewAction.ActivateFirstRangeSelect, 
													  UltraListViewStates.ItemInEditMode          , 
													  UltraListViewStates.ItemActive              |
													  UltraListViewStates.SupportsExtendedSelection,
													  SpecialKeys.AltCtrl                         , 
													  SpecialKeys.Shift )                                                         ,
													                                                                                                      
                new UltraListViewKeyActionMapping( System.Windows.Forms.Keys.End          ,
													  UltraListViewAction.ActivateLastRangeSelect , 
													  UltraListViewStates.ItemInEditMode          , 
													  UltraListViewStates.ItemActive              |
													  UltraListViewStates.SupportsExtendedSelection,
													  SpecialKeys.AltCtrl                         , 
													  SpecialKeys.Shift )                                                         ,
													                                                                                                      
                new UltraListViewKeyActionMapping( System.Windows.Forms.Keys.Right        ,
													  UltraListViewAction.ActivateNext            ,
													  UltraListViewStates.ItemInEditMode          , 
													  UltraListViewStates.ItemActive              |
													  UltraListViewStates.SupportsHorizontalItemNavigation,
													  SpecialKeys.All                                                             , 
													  SpecialKeys.None )                                                          ,
													                                                                                                      
                new UltraListViewKeyActionMapping( System.Windows.Forms.Keys.Left         ,
													  UltraListViewAction.ActivatePrevious        ,                     
													  UltraListViewStates.ItemInEditMode          , 
													  UltraListViewStates.ItemActive       		  |
													  UltraListViewStates.SupportsHorizontalItemNavigation,
													  SpecialKeys.All                                                             , 
													  SpecialKeys.None )                                                          ,
													                                                                                                      
                new UltraListViewKeyActionMapping( System.Windows.Forms.Keys.Right        ,
													  UltraListViewAction.ActivateNextNoSelect    , 
													  UltraListViewStates.ItemInEditMode          , 
													  UltraListViewStates.ItemActive       		  |
													  UltraListViewStates.SupportsHorizontalItemNavigation,
													  SpecialKeys.AltShift                        , 
													  SpecialKeys.Ctrl )                                                          ,
													                                                                              
                new UltraListViewKeyActionMapping( System.Windows.Forms.Keys.Right        ,
													  UltraListViewAction.ActivateNextRangeSelect , 
													  UltraListViewStates.ItemInEditMode          , 
													  UltraListViewStates.ItemActive       		  |
													  UltraListViewStates.SupportsExtendedSelection|
													  UltraListViewStates.SupportsHorizontalItemNavigation,
													  SpecialKeys.AltCtrl                         , 
													  SpecialKeys.Shift )                                                         ,
													                                                                                                      
                new UltraListViewKeyActionMapping( System.Windows.Forms.Keys.Left         ,
													  UltraListViewAction.ActivatePreviousNoSelect, 
													  UltraListViewStates.ItemInEditMode          , 
													  UltraListViewStates.ItemActive       		  |
													  UltraListViewStates.SupportsHorizontalItemNavigation,
													  SpecialKeys.AltShift                        , 
													  SpecialKeys.Ctrl )                                                          ,
													                                                                                                      
                new UltraListViewKeyActionMapping( System.Windows.Forms.Keys.Left         ,
													  UltraListViewAction.ActivatePreviousRangeSelect,
													  UltraListViewStates.ItemInEditMode          , 
													  UltraListViewStates.ItemActive              |
													  UltraListViewStates.SupportsExtendedSelection|
													  UltraListViewStates.SupportsHorizontalItemNavigation,
													  SpecialKeys.AltCtrl                         , 
													  SpecialKeys.Shift )                                                         ,
													                                                                                                      
                new UltraListViewKeyActionMapping( System.Windows.Forms.Keys.Up           ,
													  UltraListViewAction.ActivateAbove           , 
													  UltraListViewStates.ItemInEditMode          ,
													  UltraListViewStates.ItemActive              ,
													  SpecialKeys.All                                                             , 
													  SpecialKeys.None )                                                          ,
													                                                                                                      
                new UltraListViewKeyActionMapping( System.Windows.Forms.Keys.Down         ,
													  UltraListViewAction.ActivateBelow           , 
													  UltraListViewStates.ItemInEditMode          ,
													  UltraListViewStates.ItemActive              ,
													  SpecialKeys.All                                                             , 
													  SpecialKeys.None )                                                          ,
													                                                                                                      
                new UltraListViewKeyActionMapping( System.Windows.Forms.Keys.Up           ,
													  UltraListViewAction.ActivateAboveNoSelect   ,
													  UltraListViewStates.ItemInEditMode          , 
													  UltraListViewStates.ItemActive              ,
													  SpecialKeys.AltShift                        , 
													  SpecialKeys.Ctrl )                                                          ,
													                                                                                                      
                new UltraListViewKeyActionMapping( System.Windows.Forms.Keys.Down         ,
													  UltraListViewAction.ActivateBelowNoSelect   , 
													  UltraListViewStates.ItemInEditMode          ,
													  UltraListViewStates.ItemActive              ,
													  SpecialKeys.AltShift                        , 
													  SpecialKeys.Ctrl )                                                          ,
													                                                                                                      
                new UltraListViewKeyActionMapping( System.Windows.Forms.Keys.Up           ,
													  UltraListViewAction.ActivateAboveRangeSelect, 
													  UltraListViewStates.ItemInEditMode          ,
													  UltraListViewStates.ItemActive              |
													  UltraListViewStates.SupportsExtendedSelection,
													  SpecialKeys.Alt                             , 
													  SpecialKeys.Shift )                                                         ,
													                                                                                                      
                new UltraListViewKeyActionMapping( System.Windows.Forms.Keys.Down         ,
													  UltraListViewAction.ActivateBelowRangeSelect, 
													  UltraListViewStates.ItemInEditMode          ,
													  UltraListViewStates.ItemActive              |
													  UltraListViewStates.SupportsExtendedSelection,
													  SpecialKeys.Alt                             , 
													  SpecialKeys.Shift )                                                         ,
													                                                                                                      
                new UltraListViewKeyActionMapping( System.Windows.Forms.Keys.PageUp       , 
													  UltraListViewAction.PageUp                  , 
													  UltraListViewStates.ItemInEditMode          , 
													  UltraListViewStates.ItemActive       		  ,
													  SpecialKeys.All                                                             , 
													  SpecialKeys.None )                                                          ,
													                                                                                                      
                new UltraListViewKeyActionMapping( System.Windows.Forms.Keys.PageDown     ,
													  UltraListViewAction.PageDown                , 
													  UltraListViewStates.ItemInEditMode          , 
													  UltraListViewStates.ItemActive       	      ,
													  SpecialKeys.All                                                             , 
													  SpecialKeys.None )                                                          ,
													                                                                                                      
                new UltraListViewKeyActionMapping( System.Windows.Forms.Keys.PageUp       ,
													  UltraListViewAction.PageUpNoSelect          , 
													  UltraListViewStates.ItemInEditMode          , 
													  UltraListViewStates.ItemActive       	      ,
													  SpecialKeys.AltShift                        , 
													  SpecialKeys.Ctrl )                                                          ,
													                                                                                                      
                new UltraListViewKeyActionMapping( System.Windows.Forms.Keys.PageDown     ,
													  UltraListViewAction.PageDownNoSelect        , 
													  UltraListViewStates.ItemInEditMode          , 
													  UltraListViewStates.ItemActive       	      ,
													  SpecialKeys.AltShift                        , 
													  SpecialKeys.Ctrl )                                                          ,
													                                                                                                      
                new UltraListViewKeyActionMapping( System.Windows.Forms.Keys.PageUp       ,
													  UltraListViewAction.PageUpRangeSelect       ,
													  UltraListViewStates.ItemInEditMode          , 
													  UltraListViewStates.ItemActive              |
													  UltraListViewStates.SupportsExtendedSelection,
													  SpecialKeys.AltCtrl                         , 
													  SpecialKeys.Shift )                                                         ,
													                                                                                                      
                new UltraListViewKeyActionMapping( System.Windows.Forms.Keys.PageDown     ,
													  UltraListViewAction.PageDownRangeSelect     , 
													  UltraListViewStates.ItemInEditMode          , 
													  UltraListViewStates.ItemActive              |
													  UltraListViewStates.SupportsExtendedSelection,
													  SpecialKeys.AltCtrl                         , 
													  SpecialKeys.Shift )                                                         ,
										                                                                                                      
                new UltraListViewKeyActionMapping( System.Windows.Forms.Keys.Space        ,
													  UltraListViewAction.SelectItem              , 
													  UltraListViewStates.ItemInEditMode          |
													  UltraListViewStates.HasCheckboxes           , 
													  UltraListViewStates.ItemActive              |
													  UltraListViewStates.SupportsSelection,
													  SpecialKeys.All                                                             , 
													  SpecialKeys.None )                                                          ,
													                                                                                                      
                new UltraListViewKeyActionMapping( System.Windows.Forms.Keys.A            , 
													  UltraListViewAction.SelectAllItems          , 
													  UltraListViewStates.ItemInEditMode          , 
													  UltraListViewStates.SupportsExtendedSelection ,
													  SpecialKeys.AltShift                        , 
													  SpecialKeys.Ctrl )                                                          ,
													                                                                                                      
                new UltraListViewKeyActionMapping( System.Windows.Forms.Keys.Space        ,
													  UltraListViewAction.ToggleItemSelectedState , 
													  UltraListViewStates.ItemInEditMode          |
													  UltraListViewStates.HasCheckboxes           , 
													  UltraListViewStates.ItemActive              |
													  UltraListViewStates.SupportsSelection,
													  SpecialKeys.AltShift                        , 
													  SpecialKeys.Ctrl )                                                          ,
													                                                                                                      
                new UltraListViewKeyActionMapping( System.Windows.Forms.Keys.Space        ,
													  UltraListViewAction.SetNextCheckStateForSelectedItems ,
													  UltraListViewStates.ItemInEditMode          , 
													  UltraListViewStates.HasCheckboxes           ,
													  SpecialKeys.All                                                             , 
													  SpecialKeys.None )                                                          ,
													                                                                                                      
                new UltraListViewKeyActionMapping( System.Windows.Forms.Keys.F2           ,
													  UltraListViewAction.EnterEditMode           , 
													  UltraListViewStates.ItemInEditMode,
													  UltraListViewStates.ItemActive              ,
													  SpecialKeys.All                                                             , 
													  SpecialKeys.None )                                                          ,
													                                                                                                      
                new UltraListViewKeyActionMapping( System.Windows.Forms.Keys.F2           ,
													  UltraListViewAction.ExitEditModeSaveChanges , 
													  UltraListViewStates.None                    , 
													  UltraListViewStates.ItemInEditMode          ,
													  SpecialKeys.All                                                             , 
													  SpecialKeys.None )                                                          ,
													                                                                                                      
                new UltraListViewKeyActionMapping( System.Windows.Forms.Keys.Enter        ,
													  UltraListViewAction.ExitEditModeSaveChanges , 
													  UltraListViewStates.None                    , 
													  UltraListViewStates.ItemInEditMode          ,
													  SpecialKeys.All                                                             , 
													  SpecialKeys.None )                                                          ,
													                                                                                                      
                new UltraListViewKeyActionMapping( System.Windows.Forms.Keys.Escape       ,
													  UltraListViewAction.ExitEditModeDiscardChanges,
													  UltraListViewStates.None                    , 
													  UltraListViewStates.ItemInEditMode          ,
													  SpecialKeys.All                                                             , 
													  SpecialKeys.None )                                                          ,
													                                                                                                      
				new UltraListViewKeyActionMapping( System.Windows.Forms.Keys.Left         ,                                             
													  UltraListViewAction.ScrollHorizontalBySmallDecrement,  
													  UltraListViewStates.ItemInEditMode          |
													  UltraListViewStates.SupportsHorizontalItemNavigation,												      
													  UltraListViewStates.NeedsHorizontalScrollbar      , 
													  SpecialKeys.All                                                             ,
													  SpecialKeys.None )                                                          ,
													                                                                                                      
                new UltraListViewKeyActionMapping( System.Windows.Forms.Keys.Right        ,                                             	                                                   
													  UltraListViewAction.ScrollHorizontalBySmallIncrement,    
													  UltraListViewStates.ItemInEditMode          |
													  UltraListViewStates.SupportsHorizontalItemNavigation,												      
													  UltraListViewStates.NeedsHorizontalScrollbar      , 
													  SpecialKeys.All                                                             , 
													  SpecialKeys.None )                                                          
            };

            // The 34 table entries go through Add one at a time, in the order they are declared,
            // rather than being written into the underlying list directly, so any handling the
            // base class does in Add also applies to the defaults.
            for ( int i = 0; i < defaultActionMappings.Length; ++i )
                this.Add( defaultActionMappings[i] );
        }


        #region Indexer

        /// <summary>
        /// Retrieves the object at the specified index location of the collection.
        /// </summary>
        /// <param name="index">The zero- based location in the collection of the object to retrieve.</param>
        /// <returns>The object at the specified <paramref name="index"/> position.</returns>
        public new UltraListViewKeyActionMapping this[int index]
        {
            // Returns the mapping at the given zero-based position after the load check below.
            get
            {
                // This runs before the list is read, so a read through the indexer never bypasses
                // the check that GetEnumerator and CopyTo also make.
                this.VerifyMappingsAreLoaded();
                // The base item is converted with "as", so an element of another type comes back
                // as null rather than raising an exception; the enumerator's Current uses a hard
                // cast instead.
                return base.GetItem( index ) as UltraListViewKeyActionMapping;
            }
            // Replaces the mapping at an existing position; the index must already be in range for
            // the underlying list.
            set
            {
                // The same check as the getter runs before the write.
                this.VerifyMappingsAreLoaded();
                // The value is stored straight into the underlying list, not passed through Add,
                // and no type, null or duplicate check is made here.
                this.List[index] = value;
            }
        }


        #endregion // Indexer

        #region GetEnumerator

        /// <summary>
        /// Returns a <see cref="UltraListViewKeyActionMapping"/> <see cref="DisposableObjectEnumeratorBase"/> ordinal that can iterate through a <see cref="UltraListViewKeyActionMappings"/> collection.
        /// </summary>
        /// <returns>An object that implements the <see cref="UltraListViewKeyActionMapping"/> <see cref="DisposableObjectEnumeratorBase"/>.</returns>
        public new UltraListViewKeyActionMappings.UltraListViewKeyActionMappingEnumerator GetEnumerator()
        {
            // The check runs before the enumerator is built, so enumeration sees the collection
            // after the check instead of whatever state it had before.
            this.VerifyMappingsAreLoaded();
            // The enumerator is given this collection itself, not a copy, so it walks the live
            // contents through the non-generic base enumerator.
            return new UltraListViewKeyActionMappings.UltraListViewKeyActionMappingEnumerator( this );
        } // GetEnumerator()

        #endregion //GetEnumerator

        #region CopyTo

        /// <summary>
        /// Copies a collection of <see cref="UltraListViewKeyActionMapping"/>  objects to an <see cref="Array"/>, starting at a specified index.
        /// </summary>
        /// <param name="array">A one-dimensional array that is the destination of the collection's elements. The array must have zero-based indexing.</param>
        /// <param name="index">The zero-based index in <paramref name="array"/> at which copying begins. </param>
        public new void CopyTo( UltraListViewKeyActionMapping[] array, int index )
        {
            // As with the indexer and GetEnumerator, the check runs before any element is copied
            // out.
            this.VerifyMappingsAreLoaded();
            // Copying is left to the base class; the typed array parameter only narrows what
            // callers may pass in, and the zero-based start index follows the usual Array.CopyTo
            // rules.
            base.CopyTo(array, index);
        } // CopyTo( UltraListViewKeyActionMapping[], int )

        #endregion //CopyTo

		#region CreateActionStateMappingsCollection

		/// <summary>
		/// Creates the ActionStateMappingsCollection containing the ActionStateMapping objects which specify the Action can execute when the individual states specified in <see cref="UltraListViewKeyActionMapping.StateDisallowed"/> are active.
		/// </summary>
		protected override KeyActionMappingsBase.ActionStateMappingsCollection CreateActionStateMappingsCollection()
		{
			// Builds a table keyed by action rather than by key: sixteen entries, one each for the
			// plain, NoSelect and PageUp/PageDown activation actions. Every entry passes the same
			// two numeric values, written as long literals in the same long form the mapping
			// constructor uses when it casts its state arguments. None of the RangeSelect actions,
			// the selection and check-state actions, the edit-mode actions or the horizontal
			// scroll actions appear here. The base class calls this override and owns the returned
			// collection; this method only builds a new instance each time it is called.
			return new KeyActionMappingsBase.ActionStateMappingsCollection(
				new KeyActionMappingsBase.ActionStateMapping[]{
				new KeyActionMappingsBase.ActionStateMapping(UltraListViewAction.ActivateFirst                ,0x00000001L, 0x00000002L),
				new KeyActionMappingsBase.ActionStateMapping(UltraListViewAction.ActivateLast                 ,0x00000001L, 0x00000002L),

				new KeyActionMappingsBase.ActionStateMapping(UltraListViewAction.ActivateFirstNoSelect        ,0x00000001L, 0x00000002L),
				new KeyActionMappingsBase.ActionStateMapping(UltraListViewAction.ActivateLastNoSelect         ,0x00000001L, 0x00000002L),

				new KeyActionMappingsBase.ActionStateMapping(UltraListViewAction.ActivateNext                 ,0x00000001L, 0x00000002L),
				new KeyActionMappingsBase.ActionStateMapping(UltraListViewAction.ActivatePrevious             ,0x00000001L, 0x00000002L),
                                                                                                                                             
				new KeyActionMappingsBase.ActionStateMapping(UltraListViewAction.ActivateNextNoSelect         ,0x00000001L, 0x00000002L),
				new KeyActionMappingsBase.ActionStateMapping(UltraListViewAction.ActivatePreviousNoSelect     ,0x00000001L, 0x00000002L),
                                                                                                                                             
				new KeyActionMappingsBase.ActionStateMapping(UltraListViewAction.ActivateAbove                ,0x00000001L, 0x00000002L),
				new KeyActionMappingsBase.ActionStateMapping(UltraListViewAction.ActivateBelow                ,0x00000001L, 0x00000002L),
                                                                                                                                             
				new KeyActionMappingsBase.ActionStateMapping(UltraListViewAction.ActivateAboveNoSelect        ,0x00000001L, 0x00000002L),
				new KeyActionMappingsBase.ActionStateMapping(UltraListViewAction.ActivateBelowNoSelect        ,0x00000001L, 0x00000002L),

				new KeyActionMappingsBase.ActionStateMapping(UltraListViewAction.PageUp                       ,0x00000001L, 0x00000002L),
				new KeyActionMappingsBase.ActionStateMapping(UltraListViewAction.PageDown                     ,0x00000001L, 0x00000002L),

				new KeyActionMappingsBase.ActionStateMapping(UltraListViewAction.PageUpNoSelect               ,0x00000001L, 0x00000002L),
				new KeyActionMappingsBase.ActionStateMapping(UltraListViewAction.PageDownNoSelect             ,0x00000001L, 0x00000002L)
				});
		}
		#endregion // CreateActionStateMappingsCollection

		#endregion // Base Class Overrides

		#region UltraListViewKeyActionMappingEnumerator inner class

        /// <summary>
        /// Enumerator for the <see cref="UltraListViewKeyActionMappings"/> collection.
        /// </summary>
        public class UltraListViewKeyActionMappingEnumerator : DisposableObjectEnumeratorBase
        {
            #region Constructor

            /// <summary>
            /// Initializes a new <see cref="DisposableObjectEnumeratorBase"/> instance.
            /// </summary>
            /// <param name="mappings">The <see cref="UltraListViewKeyActionMappings"/> to enumerate.</param>
            public UltraListViewKeyActionMappingEnumerator( UltraListViewKeyActionMappings mappings )
                : base( (DisposableObjectCollectionBase)mappings ) { }
            #endregion //Constructor

            #region Base Class Overrides

            #region Current

            /// <summary>
            /// Returns the current item in the iteration.
            /// </summary>
            public UltraListViewKeyActionMapping Current
            {
                // Gives typed access to the element the base enumerator is positioned on, so
                // callers of the typed GetEnumerator do not have to cast.
                get
                {
                    // The base Current is reached through the explicit non-generic IEnumerator
                    // interface and then hard-cast, so an element of another type raises
                    // InvalidCastException here, while a null element comes back as null.
                    return (UltraListViewKeyActionMapping)((System.Collections.IEnumerator)this).Current;
                }
            }
            #endregion //Current

            #endregion //Base Class Overrides
        } // class UltraListViewKeyActionMappingEnumerator
		#endregion // UltraListViewKeyActionMappingEnumerator inner class
    }
}
