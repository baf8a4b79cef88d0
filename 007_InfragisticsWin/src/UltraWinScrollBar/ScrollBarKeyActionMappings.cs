/*
 * Holds the scroll bar's key bindings as a typed collection of ScrollBarKeyActionMapping entries
 * on top of KeyActionMappingsBase. LoadDefaultMappings fills in the default navigation keys, and
 * CreateActionStateMappingsCollection supplies a state rule for each scroll action. The indexer
 * and GetEnumerator both call VerifyMappingsAreLoaded before they touch the contents. The nested
 * enumerator and the indexer cast the stored items back to ScrollBarKeyActionMapping, so callers
 * get typed results without casting.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinScrollBar
{
	/// <summary>
	/// A collection of ScrollBarKeyActionMapping objects.
	/// </summary>
	public class ScrollBarKeyActionMappings : Infragistics.Win.KeyActionMappingsBase
	{
        #region Constructor

        /// <summary>
        /// Passes the number of values defined in ScrollBarAction to the base constructor, so
        /// adding a value to that enum changes this count with no edit here.
        /// </summary>
        public ScrollBarKeyActionMappings()
            : base( Enum.GetValues( typeof( ScrollBarAction ) ).Length )
        {
        }

        #endregion Constructor

        #region LoadDefaultMappings

        /// <summary>
        /// This method sets the ScrollBarKeyActionMappings object to the default mappings. You may
        /// then add key mappings to and remove key mappings from the object.
        /// </summary> 
        public override void LoadDefaultMappings()
        {
            // Each of the eight defaults disallows the ThumbDrag state and the Alt key and
            // requires no state or special key. So a key does nothing while the thumb is being
            // dragged, and Alt+Left, for example, never fires SmallDecrement. Left and Up both map
            // to SmallDecrement, and Right and Down both map to SmallIncrement, so one binding set
            // serves horizontal and vertical bars alike.
            ScrollBarKeyActionMapping[] defaultMappings = new ScrollBarKeyActionMapping[]
            {
                new ScrollBarKeyActionMapping(  Keys.Left,		ScrollBarAction.SmallDecrement,			ScrollBarState.ThumbDrag,	ScrollBarState.None,			SpecialKeys.Alt,	SpecialKeys.None ), 
                new ScrollBarKeyActionMapping(  Keys.Right,		ScrollBarAction.SmallIncrement,			ScrollBarState.ThumbDrag,	ScrollBarState.None,			SpecialKeys.Alt,	SpecialKeys.None ),
                new ScrollBarKeyActionMapping(  Keys.Up,		ScrollBarAction.SmallDecrement,			ScrollBarState.ThumbDrag,	ScrollBarState.None,			SpecialKeys.Alt,	SpecialKeys.None ),
                new ScrollBarKeyActionMapping(  Keys.Down,		ScrollBarAction.SmallIncrement,			ScrollBarState.ThumbDrag,	ScrollBarState.None,			SpecialKeys.Alt,	SpecialKeys.None ),
				new ScrollBarKeyActionMapping(  Keys.PageUp,	ScrollBarAction.LargeDecrement,			ScrollBarState.ThumbDrag,	ScrollBarState.None,			SpecialKeys.Alt,	SpecialKeys.None ),
				new ScrollBarKeyActionMapping(  Keys.PageDown,	ScrollBarAction.LargeIncrement,			ScrollBarState.ThumbDrag,	ScrollBarState.None,			SpecialKeys.Alt,	SpecialKeys.None ),
                new ScrollBarKeyActionMapping(  Keys.Home,		ScrollBarAction.First,					ScrollBarState.ThumbDrag,	ScrollBarState.None,			SpecialKeys.Alt,	SpecialKeys.None ),
                new ScrollBarKeyActionMapping(  Keys.End,		ScrollBarAction.Last,					ScrollBarState.ThumbDrag,	ScrollBarState.None,			SpecialKeys.Alt,	SpecialKeys.None )
            };

            // Goes through Add one entry at a time, so each default mapping passes through the
            // base collection's normal add path.
            foreach (ScrollBarKeyActionMapping mapping in defaultMappings)
                this.Add(mapping);
        }

        #endregion LoadDefaultMappings

        #region Public Methods
		
		#region this[ int index ]
		/// <summary>
        /// ScrollBarKeyActionMappings indexer
		/// </summary>
		/// <param name="index">Index of the item to access.</param>
		public ScrollBarKeyActionMapping this[ int index ]
		{
			get 
			{ 
				// Runs before the lookup so that reading by index sees the same loaded contents as
				// enumeration.
				this.VerifyMappingsAreLoaded();
				// GetItem returns the base item type. The cast throws if the slot holds an object
				// that is not a ScrollBarKeyActionMapping.
				return (ScrollBarKeyActionMapping)base.GetItem(index);
			}
            set 
			{ 
				// Is called before the write, so assigning an index also goes through the same
				// load step as reading.
				this.VerifyMappingsAreLoaded();
				// Replaces the entry in the underlying List directly instead of going through Add.
				this.List[index] = value;
			}
		}
		#endregion This[ int index]

		#region CopyTo(..)

		/// <summary>
		/// Copies the contents of the ScrollBarKeyActionMappings object to an array of ScrollBarKeyActionMapping objects.
        /// </summary>
		public void CopyTo(ScrollBarKeyActionMapping[] array, int arrayIndex)
		{
			// Is a strongly typed wrapper that hands the array and start index straight to the
			// base CopyTo.
			base.CopyTo(array, arrayIndex);
		}
		#endregion CopyTo(..)
		
		#region GetEnumerator
		/// <summary>
		/// Retrieves a strongly-typed enumerator object that can enumerate the contents of the ScrollBarKeyActionMappings object.
		/// </summary>
		public new ScrollBarKeyActionMappingEnumerator GetEnumerator()
        {
            // Is called before the enumerator is built, so a foreach over the collection sees the
            // loaded mappings.
            this.VerifyMappingsAreLoaded();
            // The new modifier hides the base GetEnumerator, so foreach on a variable of this type
            // binds here and gets the typed Current.
            return new ScrollBarKeyActionMappingEnumerator( this );
        }

        /// <summary>
        /// Provides a strongly-typed enumerator object that can enumerate the contents of the ScrollBarKeyActionMappings object.
        /// </summary>
		public class ScrollBarKeyActionMappingEnumerator : DisposableObjectEnumeratorBase
		{
			#region Constructor
			/// <summary>
			/// Initializes a new ScrollBarKeyActionMappingEnumerator object.
			/// </summary>
			/// <param name="mappings">ScrollBarKeyActionMappings collection</param>
			public ScrollBarKeyActionMappingEnumerator( ScrollBarKeyActionMappings mappings ) : base( mappings )
			{
			}
			#endregion Constructor

			#region Current
			/// <summary>
			/// Current ScrollBarKeyActionMapping in the enumeration
			/// </summary>
			public new ScrollBarKeyActionMapping Current
			{
				get
				{
					// Reads the base value through the IEnumerator interface and casts it, so a
					// non-mapping item throws an invalid cast.
					return (ScrollBarKeyActionMapping)((IEnumerator)this).Current;
				}
			}
			#endregion Current
		}
		#endregion GetEnumerator

		#endregion Public Methods

        #region Protected Methods

        #region CreateActionStateMappingsCollection
        protected override Infragistics.Win.KeyActionMappingsBase.ActionStateMappingsCollection CreateActionStateMappingsCollection()
        {
            // Gives each of the six scroll actions the same rule as the default key mappings:
            // disallowed during ThumbDrag and requiring no state. This matches what
            // ScrollBarKeyActionMapping documents for StateDisallowed and StateRequired.
            Infragistics.Win.KeyActionMappingsBase.ActionStateMapping[] actionStateMappings =
				new Infragistics.Win.KeyActionMappingsBase.ActionStateMapping[]
            {
                new Infragistics.Win.KeyActionMappingsBase.ActionStateMapping( ScrollBarAction.SmallDecrement, (long)ScrollBarState.ThumbDrag, (long)ScrollBarState.None ),
                new Infragistics.Win.KeyActionMappingsBase.ActionStateMapping( ScrollBarAction.SmallIncrement, (long)ScrollBarState.ThumbDrag, (long)ScrollBarState.None ),
                new Infragistics.Win.KeyActionMappingsBase.ActionStateMapping( ScrollBarAction.LargeDecrement, (long)ScrollBarState.ThumbDrag, (long)ScrollBarState.None ),
                new Infragistics.Win.KeyActionMappingsBase.ActionStateMapping( ScrollBarAction.LargeIncrement, (long)ScrollBarState.ThumbDrag, (long)ScrollBarState.None ),
                new Infragistics.Win.KeyActionMappingsBase.ActionStateMapping( ScrollBarAction.First, (long)ScrollBarState.ThumbDrag, (long)ScrollBarState.None ),
                new Infragistics.Win.KeyActionMappingsBase.ActionStateMapping( ScrollBarAction.Last, (long)ScrollBarState.ThumbDrag, (long)ScrollBarState.None )
            };

            // Wraps the six entries in a new collection on every call, so nothing is cached here
            // between calls.
            return new ActionStateMappingsCollection( actionStateMappings );
        }
        #endregion CreateActionStateMappingsCollection

        #endregion Protected Methods
    }
}
