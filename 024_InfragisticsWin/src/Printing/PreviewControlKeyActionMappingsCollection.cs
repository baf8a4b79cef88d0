using System;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Shared;

namespace Infragistics.Win.Printing
{
	/// <summary>
	/// A collection of key action mappings for the preview control.
	/// </summary>
	public class PreviewControlKeyActionMappingsCollection : KeyActionMappingsBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="PreviewControlKeyActionMappingsCollection"/> class.
		/// </summary>
		public PreviewControlKeyActionMappingsCollection() : base( 10 )
		{
		}

		/// <summary>
		/// When called, empties the collection and adds the default key action mappings for the scrollable control.
		/// </summary>
		public override void LoadDefaultMappings()
		{
			// This follows the thumbnail table and adds Ctrl+Add and Ctrl+Subtract for zoom. Space
			// scrolls a page down only when MouseActionHand is set as well as Pages.
			this.List.Clear();

			PreviewControlKeyActionMapping[] mappings = new PreviewControlKeyActionMapping[] {

					//  code         action               states		   
					//disallowed                        required              
					// specialKeysDisallowed  specialKeysRequired	

					// Prior - scroll page up        
					new PreviewControlKeyActionMapping( Keys.Prior,
						UltraPrintPreviewControlAction.ScrollPageUp,    
						UltraPrintPreviewControlStates.None, UltraPrintPreviewControlStates.Pages,
					    SpecialKeys.Shift|SpecialKeys.Ctrl|SpecialKeys.Alt, SpecialKeys.None),
											
					// Ctrl-Shift-Prior ScrollToTop              
					new PreviewControlKeyActionMapping( Keys.Prior,
						UltraPrintPreviewControlAction.ScrollToTop,    
						UltraPrintPreviewControlStates.None, UltraPrintPreviewControlStates.Pages,
						SpecialKeys.None, SpecialKeys.Shift|SpecialKeys.Ctrl ),

					// Next - scroll page down
					new PreviewControlKeyActionMapping( Keys.Next,
						UltraPrintPreviewControlAction.ScrollPageDown,    
						UltraPrintPreviewControlStates.None, UltraPrintPreviewControlStates.Pages,
					    SpecialKeys.Shift|SpecialKeys.Ctrl|SpecialKeys.Alt, SpecialKeys.None),

					// Ctrl-Shift-Next ScrollToBottom
					new PreviewControlKeyActionMapping( Keys.Next,
						UltraPrintPreviewControlAction.ScrollToBottom,    
						UltraPrintPreviewControlStates.None, UltraPrintPreviewControlStates.Pages,
						SpecialKeys.None, SpecialKeys.Shift|SpecialKeys.Ctrl ),

					// Home ScrollToTop
					new PreviewControlKeyActionMapping( Keys.Home,
						UltraPrintPreviewControlAction.ScrollToTop,    
						UltraPrintPreviewControlStates.None, UltraPrintPreviewControlStates.Pages,
					    SpecialKeys.None, SpecialKeys.None ),

					// End ScrollToBottom
					new PreviewControlKeyActionMapping( Keys.End,
						UltraPrintPreviewControlAction.ScrollToBottom,    
						UltraPrintPreviewControlStates.None, UltraPrintPreviewControlStates.Pages,
					    SpecialKeys.None, SpecialKeys.None ),

					// Up - Scroll up
					new PreviewControlKeyActionMapping( Keys.Up,
						UltraPrintPreviewControlAction.ScrollUp,	   
						UltraPrintPreviewControlStates.None, UltraPrintPreviewControlStates.Pages,
					    SpecialKeys.Shift|SpecialKeys.Ctrl|SpecialKeys.Alt, SpecialKeys.None),

					// Ctrl-Shift-Up ScrollToTop
					new PreviewControlKeyActionMapping( Keys.Up,
						UltraPrintPreviewControlAction.ScrollToTop,    
						UltraPrintPreviewControlStates.None, UltraPrintPreviewControlStates.Pages,
						SpecialKeys.None, SpecialKeys.Shift|SpecialKeys.Ctrl ),

					// Down - Scroll Down
					new PreviewControlKeyActionMapping( Keys.Down,	 
						UltraPrintPreviewControlAction.ScrollDown,
						UltraPrintPreviewControlStates.None, UltraPrintPreviewControlStates.Pages,
					    SpecialKeys.Shift|SpecialKeys.Ctrl|SpecialKeys.Alt, SpecialKeys.None),

					// Ctrl-Shift-Down ScrollToBottom
					new PreviewControlKeyActionMapping( Keys.Down,	 
						UltraPrintPreviewControlAction.ScrollToBottom,  
						UltraPrintPreviewControlStates.None, UltraPrintPreviewControlStates.Pages,
						SpecialKeys.None, SpecialKeys.Shift|SpecialKeys.Ctrl ),	

					// Zoomin zooms in on the document
			
					// Control-Add	ZoomIn
					new PreviewControlKeyActionMapping( Keys.Add,
					    UltraPrintPreviewControlAction.ZoomIn,    
					    UltraPrintPreviewControlStates.None, UltraPrintPreviewControlStates.Pages,
					    SpecialKeys.None, SpecialKeys.Ctrl),

					// Control-Subtract	ZoomOut
					new PreviewControlKeyActionMapping( Keys.Subtract,
					    UltraPrintPreviewControlAction.ZoomOut,   
					    UltraPrintPreviewControlStates.None, UltraPrintPreviewControlStates.Pages,
					    SpecialKeys.None, SpecialKeys.Ctrl),

					// space	ScrollPageDown
					new PreviewControlKeyActionMapping( Keys.Space,
						UltraPrintPreviewControlAction.ScrollPageDown,   
						UltraPrintPreviewControlStates.None, UltraPrintPreviewControlStates.Pages | UltraPrintPreviewControlStates.MouseActionHand,
						SpecialKeys.Shift|SpecialKeys.Ctrl|SpecialKeys.Alt, SpecialKeys.None),

					// left goes to the previous page
					new PreviewControlKeyActionMapping( Keys.Left,
						UltraPrintPreviewControlAction.ScrollToPreviousPage,    
						UltraPrintPreviewControlStates.None, UltraPrintPreviewControlStates.Pages,
						SpecialKeys.Shift|SpecialKeys.Ctrl|SpecialKeys.Alt, SpecialKeys.None),

					// right goes to the next page
					new PreviewControlKeyActionMapping( Keys.Right, 
						UltraPrintPreviewControlAction.ScrollToNextPage,    
						UltraPrintPreviewControlStates.None, UltraPrintPreviewControlStates.Pages,
						SpecialKeys.Shift|SpecialKeys.Ctrl|SpecialKeys.Alt, SpecialKeys.None) }; 
			
			// Added in array order; when more than one mapping could match, the order can decide
			// which one runs.
			for ( int i=0; i < mappings.Length; i++ )
				this.Add( mappings[i] );

		}

		/// <summary>
		/// Returns or sets the item at the specified index.
		/// </summary>
		public PreviewControlKeyActionMapping this[ int index ]
		{
			get
			{
				// The default mappings are loaded on first access, so indexing never sees an empty
				// collection that was never loaded.
				this.VerifyMappingsAreLoaded();
				return (PreviewControlKeyActionMapping)this.GetItem( index );
			}
			set
			{
				this.VerifyMappingsAreLoaded();
				// Writes straight into the list with no type check, so the getter's cast fails
				// later if a mapping of another type is stored.
				this.List[ index ] = value;
			}
		}

		/// <summary>
		/// Returns an enumerator for the PreviewControlKeyActionMappings
		/// </summary>
		public PreviewControlKeyActionMappingEnumerator GetEnumerator()
		{
			this.VerifyMappingsAreLoaded();
			return new PreviewControlKeyActionMappingEnumerator( this );
		}

		/// <summary>
		/// Indicates whether an action is allowed in a particular state
		/// </summary>
		/// <param name="actionCode">The action to check.</param>
		/// <param name="currentState">The current state of the control.</param>
		/// <returns>True if the action is allowed in the given state.</returns>
		public bool IsActionAllowed(UltraPrintPreviewControlAction actionCode, UltraPrintPreviewControlStates currentState )
		{
			return base.IsActionAllowed( actionCode, (long)currentState );
		}

		/// <summary>
		/// Copies the KeyActionMappingsCollection contents to an Array.
		/// </summary>
		/// <param name="array">The array into which to copy the list. This array must have a rank of 1 (single-dimensional) and its lower bound must be 0 (zero-based).</param>
		/// <param name="index">The zero-based index in array at which copying should begin. </param>
		public void CopyTo( PreviewControlKeyActionMapping[] array, int index )
		{
			this.VerifyMappingsAreLoaded();
			base.CopyTo( array, index );
		}

		/// <summary>
		/// Creates a new ActionStateMappingsCollection.
		/// </summary>
		/// <returns>The action state mappings of the preview control.</returns>
		protected override KeyActionMappingsBase.ActionStateMappingsCollection CreateActionStateMappingsCollection()
		{
			// PreviousView and NextView each need a history flag as well as Pages. Moving to the
			// first or previous page needs MultiplePages, and moving to the last or next page
			// needs NotLastPage.
			return new ActionStateMappingsCollection
				(
				new KeyActionMappingsBase.ActionStateMapping[]{
						//  ActionCode      StatesAllowed   StatesRequired
						
						new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewControlAction.ScrollPageUp, 0, (long)UltraPrintPreviewControlStates.Pages ),
						new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewControlAction.ScrollPageDown, 0, (long)UltraPrintPreviewControlStates.Pages ),
						new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewControlAction.ScrollToTop, 0, (long)UltraPrintPreviewControlStates.Pages ),
						new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewControlAction.ScrollToBottom, 0, (long)UltraPrintPreviewControlStates.Pages ),
						new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewControlAction.ScrollUp, 0, (long)UltraPrintPreviewControlStates.Pages ),
						new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewControlAction.ScrollDown, 0, (long)UltraPrintPreviewControlStates.Pages ),
						new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewControlAction.ScrollPageLeft, 0, (long)UltraPrintPreviewControlStates.Pages ),
						new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewControlAction.ScrollPageRight, 0, (long)UltraPrintPreviewControlStates.Pages ),
						new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewControlAction.ScrollToLeft, 0, (long)UltraPrintPreviewControlStates.Pages ),
						new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewControlAction.ScrollToRight, 0, (long)UltraPrintPreviewControlStates.Pages ),
						new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewControlAction.ScrollLeft, 0, (long)UltraPrintPreviewControlStates.Pages ),
						new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewControlAction.ScrollRight, 0, (long)UltraPrintPreviewControlStates.Pages ),
						new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewControlAction.ZoomIn, 0, (long)UltraPrintPreviewControlStates.Pages ),
						new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewControlAction.ZoomOut, 0, (long)UltraPrintPreviewControlStates.Pages ),
						new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewControlAction.PreviousView, 0, (long)(UltraPrintPreviewControlStates.Pages|UltraPrintPreviewControlStates.PreviousViewExists) ),
						new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewControlAction.NextView, 0, (long)(UltraPrintPreviewControlStates.Pages|UltraPrintPreviewControlStates.NextViewExists) ),
						new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewControlAction.ClearViewHistory, 0, (long)UltraPrintPreviewControlStates.Pages ),
						new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewControlAction.ScrollToFirstPage, 0, (long)(UltraPrintPreviewControlStates.Pages | UltraPrintPreviewControlStates.MultiplePages) ),
						new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewControlAction.ScrollToLastPage, 0, (long)(UltraPrintPreviewControlStates.Pages | UltraPrintPreviewControlStates.NotLastPage) ),
						new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewControlAction.ScrollToPreviousPage, 0, (long)(UltraPrintPreviewControlStates.Pages | UltraPrintPreviewControlStates.MultiplePages) ),
						new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewControlAction.ScrollToNextPage, 0, (long)(UltraPrintPreviewControlStates.Pages | UltraPrintPreviewControlStates.NotLastPage) )
				}
				);
		}

		#region PreviewControlKeyActionMappingEnumerator
		/// <summary>
		/// An enumerator for the <see cref="PreviewControlKeyActionMappingsCollection"/>.
		/// </summary>
		public class PreviewControlKeyActionMappingEnumerator : DisposableObjectEnumeratorBase
		{
			/// <summary>
			/// Initializes a new enumerator over the given mappings.
			/// </summary>
			/// <param name="mappings">The mappings to enumerate.</param>
			public PreviewControlKeyActionMappingEnumerator( PreviewControlKeyActionMappingsCollection mappings ) : base ( mappings ) {}

			/// <summary>
			/// Returns the current mapping.
			/// </summary>
			public PreviewControlKeyActionMapping Current 
			{
				get
				{
					return (PreviewControlKeyActionMapping)((System.Collections.IEnumerator)this).Current;
				}
			}
		}
		#endregion PreviewControlKeyActionMappingEnumerator
	}
}
