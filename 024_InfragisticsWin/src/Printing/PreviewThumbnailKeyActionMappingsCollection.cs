using System;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Shared;

namespace Infragistics.Win.Printing
{
	/// <summary>
	/// A collection of key action mappings for the preview thumbnail control
	/// </summary>
	public class PreviewThumbnailKeyActionMappingsCollection : KeyActionMappingsBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="PreviewThumbnailKeyActionMappingsCollection"/> class.
		/// </summary>
		public PreviewThumbnailKeyActionMappingsCollection() : base( 10 )
		{
		}

		/// <summary>
		/// When called, empties the collection and adds the default key action mappings for the scrollable control.
		/// </summary>
		public override void LoadDefaultMappings()
		{
			// Each key appears with two sets of modifier rules that do not overlap. The plain key
			// forbids Shift, Ctrl and Alt, while the Ctrl+Shift form requires both, so only one
			// mapping matches a given key press. Every entry requires the Pages state, so no key
			// acts while no page is loaded.
			this.List.Clear();

			PreviewThumbnailKeyActionMapping[] mappings = new PreviewThumbnailKeyActionMapping[] {

					//  code         action               states		   
					//disallowed                        required              
					// specialKeysDisallowed  specialKeysRequired	

					// Prior - scroll page up        
					new PreviewThumbnailKeyActionMapping( Keys.Prior,
						UltraPrintPreviewThumbnailAction.ScrollPageUp,    
						UltraPrintPreviewThumbnailStates.None, UltraPrintPreviewThumbnailStates.Pages,
					    SpecialKeys.Shift|SpecialKeys.Ctrl|SpecialKeys.Alt, SpecialKeys.None),
											
					// Ctrl-Shift-Prior ScrollToTop              
					new PreviewThumbnailKeyActionMapping( Keys.Prior,
						UltraPrintPreviewThumbnailAction.ScrollToTop,    
						UltraPrintPreviewThumbnailStates.None, UltraPrintPreviewThumbnailStates.Pages,
						SpecialKeys.None, SpecialKeys.Shift|SpecialKeys.Ctrl ),

					// Next - scroll page down
					new PreviewThumbnailKeyActionMapping( Keys.Next,
						UltraPrintPreviewThumbnailAction.ScrollPageDown,    
						UltraPrintPreviewThumbnailStates.None, UltraPrintPreviewThumbnailStates.Pages,
					    SpecialKeys.Shift|SpecialKeys.Ctrl|SpecialKeys.Alt, SpecialKeys.None),

					// Ctrl-Shift-Next ScrollToBottom
					new PreviewThumbnailKeyActionMapping( Keys.Next,
						UltraPrintPreviewThumbnailAction.ScrollToBottom,    
						UltraPrintPreviewThumbnailStates.None, UltraPrintPreviewThumbnailStates.Pages,
						SpecialKeys.None, SpecialKeys.Shift|SpecialKeys.Ctrl ),

					// Home ScrollToTop
					new PreviewThumbnailKeyActionMapping( Keys.Home,
						UltraPrintPreviewThumbnailAction.ScrollToTop,    
						UltraPrintPreviewThumbnailStates.None, UltraPrintPreviewThumbnailStates.Pages,
					    SpecialKeys.None, SpecialKeys.None ),

					// End ScrollToBottom
					new PreviewThumbnailKeyActionMapping( Keys.End,
						UltraPrintPreviewThumbnailAction.ScrollToBottom,    
						UltraPrintPreviewThumbnailStates.None, UltraPrintPreviewThumbnailStates.Pages,
					    SpecialKeys.None, SpecialKeys.None ),

					// Up - Scroll up
					new PreviewThumbnailKeyActionMapping( Keys.Up,
						UltraPrintPreviewThumbnailAction.ScrollUp,	   
						UltraPrintPreviewThumbnailStates.None, UltraPrintPreviewThumbnailStates.Pages,
					    SpecialKeys.Shift|SpecialKeys.Ctrl|SpecialKeys.Alt, SpecialKeys.None),

					// Ctrl-Shift-Up ScrollToTop
					new PreviewThumbnailKeyActionMapping( Keys.Up,
						UltraPrintPreviewThumbnailAction.ScrollToTop,    
						UltraPrintPreviewThumbnailStates.None, UltraPrintPreviewThumbnailStates.Pages,
						SpecialKeys.None, SpecialKeys.Shift|SpecialKeys.Ctrl ),

					// Down - Scroll Down
					new PreviewThumbnailKeyActionMapping( Keys.Down,	 
						UltraPrintPreviewThumbnailAction.ScrollDown,
						UltraPrintPreviewThumbnailStates.None, UltraPrintPreviewThumbnailStates.Pages,
					    SpecialKeys.Shift|SpecialKeys.Ctrl|SpecialKeys.Alt, SpecialKeys.None),

					// Ctrl-Shift-Down ScrollToBottom
					new PreviewThumbnailKeyActionMapping( Keys.Down,	 
						UltraPrintPreviewThumbnailAction.ScrollToBottom,  
						UltraPrintPreviewThumbnailStates.None, UltraPrintPreviewThumbnailStates.Pages,
						SpecialKeys.None, SpecialKeys.Shift|SpecialKeys.Ctrl ),	

					// left goes to the previous page
					new PreviewThumbnailKeyActionMapping( Keys.Left,
						UltraPrintPreviewThumbnailAction.ScrollToPreviousPage,    
						UltraPrintPreviewThumbnailStates.None, UltraPrintPreviewThumbnailStates.Pages,
					    SpecialKeys.Shift|SpecialKeys.Ctrl|SpecialKeys.Alt, SpecialKeys.None),

					// right goes to the next page
					new PreviewThumbnailKeyActionMapping( Keys.Right, 
						UltraPrintPreviewThumbnailAction.ScrollToNextPage,    
						UltraPrintPreviewThumbnailStates.None, UltraPrintPreviewThumbnailStates.Pages,
					    SpecialKeys.Shift|SpecialKeys.Ctrl|SpecialKeys.Alt, SpecialKeys.None)
			};
		
			// Added in array order; when more than one mapping could match, the order can decide
			// which one runs.
			for ( int i=0; i < mappings.Length; i++ )
				this.Add( mappings[i] );

		}

		/// <summary>
		/// Returns or sets the item at the specified index.
		/// </summary>
		public PreviewThumbnailKeyActionMapping this[ int index ]
		{
			get
			{
				// The default mappings are loaded on first access, so indexing never sees an empty
				// collection that was never loaded.
				this.VerifyMappingsAreLoaded();
				return (PreviewThumbnailKeyActionMapping)this.GetItem( index );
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
		/// Returns an enumerator for the PreviewThumbnailKeyActionMappings
		/// </summary>
		public PreviewThumbnailKeyActionMappingEnumerator GetEnumerator()
		{
			this.VerifyMappingsAreLoaded();
			return new PreviewThumbnailKeyActionMappingEnumerator( this );
		}

		/// <summary>
		/// Indicates whether an action is allowed in a particular state
		/// </summary>
		/// <param name="actionCode">The action to check.</param>
		/// <param name="currentState">The current state of the control.</param>
		/// <returns>True if the action is allowed in the given state.</returns>
		public bool IsActionAllowed(UltraPrintPreviewThumbnailAction actionCode, UltraPrintPreviewThumbnailStates currentState )
		{
			// The typed state is widened to long to match how the base class stores state masks.
			return base.IsActionAllowed( actionCode, (long)currentState );
		}

		/// <summary>
		/// Copies the KeyActionMappingsCollection contents to an Array.
		/// </summary>
		/// <param name="array">The array into which to copy the list. This array must have a rank of 1 (single-dimensional) and its lower bound must be 0 (zero-based).</param>
		/// <param name="index">The zero-based index in array at which copying should begin. </param>
		public void CopyTo( PreviewThumbnailKeyActionMapping[] array, int index )
		{
			this.VerifyMappingsAreLoaded();
			base.CopyTo( array, index );
		}

		/// <summary>
		/// Creates a new ActionStateMappingsCollection.
		/// </summary>
		/// <returns>The action state mappings of the thumbnail control.</returns>
		protected override KeyActionMappingsBase.ActionStateMappingsCollection CreateActionStateMappingsCollection()
		{
			// This table is checked apart from the key mappings: an action runs only when all of
			// its required state bits are set. Moving to the first or previous page also needs
			// MultiplePages, and moving to the last or next page needs NotLastPage.
			return new ActionStateMappingsCollection
				(
				new KeyActionMappingsBase.ActionStateMapping[]{
						//  ActionCode      StatesAllowed   StatesRequired
						
						new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewThumbnailAction.ScrollPageUp, 0, (long)UltraPrintPreviewThumbnailStates.Pages ),
						new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewThumbnailAction.ScrollPageDown, 0, (long)UltraPrintPreviewThumbnailStates.Pages ),
						new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewThumbnailAction.ScrollToTop, 0, (long)UltraPrintPreviewThumbnailStates.Pages ),
						new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewThumbnailAction.ScrollToBottom, 0, (long)UltraPrintPreviewThumbnailStates.Pages ),
						new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewThumbnailAction.ScrollUp, 0, (long)UltraPrintPreviewThumbnailStates.Pages ),
						new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewThumbnailAction.ScrollDown, 0, (long)UltraPrintPreviewThumbnailStates.Pages ),
						new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewThumbnailAction.ScrollPageLeft, 0, (long)UltraPrintPreviewThumbnailStates.Pages ),
						new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewThumbnailAction.ScrollPageRight, 0, (long)UltraPrintPreviewThumbnailStates.Pages ),
						new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewThumbnailAction.ScrollToLeft, 0, (long)UltraPrintPreviewThumbnailStates.Pages ),
						new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewThumbnailAction.ScrollToRight, 0, (long)UltraPrintPreviewThumbnailStates.Pages ),
						new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewThumbnailAction.ScrollLeft, 0, (long)UltraPrintPreviewThumbnailStates.Pages ),
						new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewThumbnailAction.ScrollRight, 0, (long)UltraPrintPreviewThumbnailStates.Pages ),
						new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewThumbnailAction.ScrollToFirstPage, 0, (long)(UltraPrintPreviewThumbnailStates.Pages | UltraPrintPreviewThumbnailStates.MultiplePages) ),
						new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewThumbnailAction.ScrollToLastPage, 0, (long)(UltraPrintPreviewThumbnailStates.Pages | UltraPrintPreviewThumbnailStates.NotLastPage) ),
						new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewThumbnailAction.ScrollToPreviousPage, 0, (long)(UltraPrintPreviewThumbnailStates.Pages | UltraPrintPreviewThumbnailStates.MultiplePages) ),
						new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewThumbnailAction.ScrollToNextPage, 0, (long)(UltraPrintPreviewThumbnailStates.Pages | UltraPrintPreviewThumbnailStates.NotLastPage) ),
						new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewThumbnailAction.ZoomIn, 0, (long)(UltraPrintPreviewThumbnailStates.Pages) ),
						new KeyActionMappingsBase.ActionStateMapping( UltraPrintPreviewThumbnailAction.ZoomOut, 0, (long)(UltraPrintPreviewThumbnailStates.Pages) )
				}
				);
		}

		#region PreviewThumbnailKeyActionMappingEnumerator
		/// <summary>
		/// An enumerator for the <see cref="PreviewThumbnailKeyActionMappingsCollection"/>.
		/// </summary>
		public class PreviewThumbnailKeyActionMappingEnumerator : DisposableObjectEnumeratorBase
		{
			/// <summary>
			/// Initializes a new enumerator over the given mappings.
			/// </summary>
			/// <param name="mappings">The mappings to enumerate.</param>
			public PreviewThumbnailKeyActionMappingEnumerator( PreviewThumbnailKeyActionMappingsCollection mappings ) : base ( mappings ) {}

			/// <summary>
			/// Returns the current mapping.
			/// </summary>
			public PreviewThumbnailKeyActionMapping Current 
			{
				get
				{
					return (PreviewThumbnailKeyActionMapping)((System.Collections.IEnumerator)this).Current;
				}
			}
		}
		#endregion PreviewThumbnailKeyActionMappingEnumerator
	}
}
