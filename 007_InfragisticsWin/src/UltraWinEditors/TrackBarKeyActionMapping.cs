using System;


using Infragistics.Shared;



using System.Windows.Forms;
namespace Infragistics.Win.UltraWinEditors
{
	#region TrackBarKeyActionMapping Class

	/// <summary>
	/// Represents a mapping between a keyboard key, <see cref="TrackBarAction"/> code and required and disallowed editor states.
	/// </summary>
    /// <seealso cref="TrackBarKeyActionMappings"/>
    public class TrackBarKeyActionMapping : KeyActionMappingBase
	{
        #region Constructor

		/// <summary>
		/// Creates a instance of a <see cref="TrackBarKeyActionMapping"/> object.
		/// </summary>
		/// <param name="keyCode">Keyboard code</param>
		/// <param name="actionCode">Action code</param>
		/// <param name="stateDisallowed">Disallowed editor state</param>
		/// <param name="stateRequired">Required editor state</param>
		/// <param name="specialKeysDisallowed">Disallowed special keys</param>
		/// <param name="specialKeysRequired">Required special keys</param>
		public TrackBarKeyActionMapping( Keys keyCode, TrackBarAction actionCode, TrackBarState stateDisallowed, TrackBarState stateRequired, SpecialKeys specialKeysDisallowed, SpecialKeys specialKeysRequired ) : base( keyCode, actionCode, (long)stateDisallowed, (long)stateRequired, specialKeysDisallowed, specialKeysRequired ) { }

        #endregion //Constructor

        #region Properties

        /// <summary>
        /// Gets or sets the required editor state.
        /// </summary>
        public new TrackBarState StateRequired
        {
            get
            {
                // Values live in the base as a long bit mask; the cast back to TrackBarState keeps
                // only what the flags enum defines.
                return (TrackBarState)base.StateRequired;
            }
            set
            {
                // The setter narrows to int before the base stores it, so any state flag above the
                // 32-bit range is dropped on assignment.
                base.StateRequired = (int)value;
            }
        }

        /// <summary>
        /// Gets or sets the disallowed editor state.
        /// </summary>
        public new TrackBarState StateDisallowed
        {
            get
            {
                return (TrackBarState)base.StateDisallowed;
            }
            set
            {
                // Same int narrowing as StateRequired; a disallowed flag outside the int range is
                // lost here.
                base.StateDisallowed = (int)value;
            }
        }

        /// <summary>
        /// Gets or sets the action code.
        /// </summary>
        public new TrackBarAction ActionCode
        {
            get
            {
                return (TrackBarAction)base.ActionCode;
            }
            set
            {
                base.ActionCode = value;
            }
        }

        #endregion //Properties
	}

	#endregion //TrackBarKeyActionMapping Class

	#region TrackBarKeyActionMappings Class

	/// <summary>
	/// Manages a collection of <see cref="TrackBarKeyActionMapping"/> objects.
	/// </summary>
	public class TrackBarKeyActionMappings : KeyActionMappingsBase
	{
        #region Constructor

        /// <summary>
        /// Creates a instance of a TrackBarKeyActionMappings object.
		/// </summary>
		public TrackBarKeyActionMappings() : base( Enum.GetValues( typeof( TrackBarAction ) ).Length ) { }

        #endregion //Constructor

        #region Base Class Overrides

        /// <summary>
        /// Creates a collection of preferred action states.
        /// </summary>
        /// <returns>A collection that will be owned by the newly created mappings manager.</returns>
        protected override ActionStateMappingsCollection CreateActionStateMappingsCollection()
        {
            // One entry per action, in TrackBarAction order. The four step actions pass 8L as
            // their state argument while First and Last pass 0, so only the step actions carry
            // that state condition.
            ActionStateMapping[] actionMappings = 
            { 
                new ActionStateMapping( TrackBarAction.SmallDecrement, 8L, 0 ),
                new ActionStateMapping( TrackBarAction.SmallIncrement, 8L, 0 ),
                new ActionStateMapping( TrackBarAction.LargeDecrement, 8L, 0 ),
                new ActionStateMapping( TrackBarAction.LargeIncrement, 8L, 0 ),
                new ActionStateMapping( TrackBarAction.First, 0, 0 ),
                new ActionStateMapping( TrackBarAction.Last, 0, 0 ),
            };

            //Create an manager that will own the mappings
            return new ActionStateMappingsCollection( actionMappings );
        }

        /// <summary>
		/// Loads the default set of mappings.
		/// </summary>
        /// <exception cref="ArgumentException"><p>An element in the mappings collection may have an invalid action code.</p></exception>
		/// <exception cref="NotSupportedException">An attempt was made to load the set of defaults more than once.</exception>
        public override void LoadDefaultMappings()
        {
            // Each entry needs Alt to be up (disallowed special key) and requires no special key.
            // Every key appears twice per orientation, once for a null value and once for a set
            // value, so exactly one row matches any state.
            TrackBarKeyActionMapping[] mappings =
                {
                      #region Home, End, PageUp, PageDown, Left, Up, Right, Down, while the value is null
                    
                    new TrackBarKeyActionMapping( Keys.Left,  TrackBarAction.Last,  0,  TrackBarState.Horizontal | TrackBarState.NullValue, SpecialKeys.Alt, 0 ),
                    new TrackBarKeyActionMapping( Keys.Up,    TrackBarAction.Last,  0,  TrackBarState.Horizontal  | TrackBarState.NullValue, SpecialKeys.Alt, 0 ),
                    new TrackBarKeyActionMapping( Keys.Right, TrackBarAction.First, 0,  TrackBarState.Horizontal  | TrackBarState.NullValue, SpecialKeys.Alt, 0 ),
                    new TrackBarKeyActionMapping( Keys.Down,  TrackBarAction.First, 0,  TrackBarState.Horizontal  | TrackBarState.NullValue, SpecialKeys.Alt, 0 ),
                    new TrackBarKeyActionMapping( Keys.Next,  TrackBarAction.First, 0,  TrackBarState.Horizontal  | TrackBarState.NullValue, SpecialKeys.Alt, 0 ),
                    new TrackBarKeyActionMapping( Keys.Prior, TrackBarAction.Last,  0,  TrackBarState.Horizontal  | TrackBarState.NullValue, SpecialKeys.Alt, 0 ),
                    new TrackBarKeyActionMapping( Keys.Home,  TrackBarAction.First, 0,  TrackBarState.Horizontal  | TrackBarState.NullValue, SpecialKeys.Alt, 0 ),
                    new TrackBarKeyActionMapping( Keys.End,   TrackBarAction.Last,  0,  TrackBarState.Horizontal  | TrackBarState.NullValue, SpecialKeys.Alt, 0 ),
                    new TrackBarKeyActionMapping( Keys.Left,  TrackBarAction.First, 0,  TrackBarState.Vertical    | TrackBarState.NullValue, SpecialKeys.Alt, 0 ),
                    new TrackBarKeyActionMapping( Keys.Up,    TrackBarAction.First, 0,  TrackBarState.Vertical    | TrackBarState.NullValue, SpecialKeys.Alt, 0 ),
                    new TrackBarKeyActionMapping( Keys.Right, TrackBarAction.Last,  0,  TrackBarState.Vertical    | TrackBarState.NullValue, SpecialKeys.Alt, 0 ),
                    new TrackBarKeyActionMapping( Keys.Down,  TrackBarAction.Last,  0,  TrackBarState.Vertical    | TrackBarState.NullValue, SpecialKeys.Alt, 0 ),
                    new TrackBarKeyActionMapping( Keys.Next,  TrackBarAction.Last,  0,  TrackBarState.Vertical    | TrackBarState.NullValue, SpecialKeys.Alt, 0 ),
                    new TrackBarKeyActionMapping( Keys.Prior, TrackBarAction.First, 0,  TrackBarState.Vertical    | TrackBarState.NullValue, SpecialKeys.Alt, 0 ),
                    new TrackBarKeyActionMapping( Keys.Home,  TrackBarAction.Last,  0,  TrackBarState.Vertical    | TrackBarState.NullValue, SpecialKeys.Alt, 0 ),
                    new TrackBarKeyActionMapping( Keys.End,   TrackBarAction.First, 0,  TrackBarState.Vertical    | TrackBarState.NullValue, SpecialKeys.Alt, 0 ),

                    #endregion //Home, End, PageUp, PageDown, Left, Up, Right, Down, while the value is null


                    new TrackBarKeyActionMapping( Keys.Left,  TrackBarAction.SmallDecrement, TrackBarState.NullValue,  TrackBarState.Horizontal, SpecialKeys.Alt, 0 ),
				    new TrackBarKeyActionMapping( Keys.Up,    TrackBarAction.SmallDecrement, TrackBarState.NullValue,  TrackBarState.Horizontal, SpecialKeys.Alt, 0 ),
				    new TrackBarKeyActionMapping( Keys.Right, TrackBarAction.SmallIncrement, TrackBarState.NullValue,  TrackBarState.Horizontal, SpecialKeys.Alt, 0 ),
				    new TrackBarKeyActionMapping( Keys.Down,  TrackBarAction.SmallIncrement, TrackBarState.NullValue,  TrackBarState.Horizontal, SpecialKeys.Alt, 0 ),
				    new TrackBarKeyActionMapping( Keys.Next,  TrackBarAction.LargeIncrement, TrackBarState.NullValue,  TrackBarState.Horizontal, SpecialKeys.Alt, 0 ),
				    new TrackBarKeyActionMapping( Keys.Prior, TrackBarAction.LargeDecrement, TrackBarState.NullValue,  TrackBarState.Horizontal, SpecialKeys.Alt, 0 ),
				    new TrackBarKeyActionMapping( Keys.Home,  TrackBarAction.First,          TrackBarState.NullValue,  TrackBarState.Horizontal, SpecialKeys.Alt, 0 ),
				    new TrackBarKeyActionMapping( Keys.End,   TrackBarAction.Last,           TrackBarState.NullValue,  TrackBarState.Horizontal, SpecialKeys.Alt, 0 ),

				    new TrackBarKeyActionMapping( Keys.Left,  TrackBarAction.SmallIncrement, TrackBarState.NullValue,  TrackBarState.Vertical, SpecialKeys.Alt, 0 ),
				    new TrackBarKeyActionMapping( Keys.Up,    TrackBarAction.SmallIncrement, TrackBarState.NullValue,  TrackBarState.Vertical, SpecialKeys.Alt, 0 ),
				    new TrackBarKeyActionMapping( Keys.Right, TrackBarAction.SmallDecrement, TrackBarState.NullValue,  TrackBarState.Vertical, SpecialKeys.Alt, 0 ),
				    new TrackBarKeyActionMapping( Keys.Down,  TrackBarAction.SmallDecrement, TrackBarState.NullValue,  TrackBarState.Vertical, SpecialKeys.Alt, 0 ),                    
				    new TrackBarKeyActionMapping( Keys.Next,  TrackBarAction.LargeDecrement, TrackBarState.NullValue,  TrackBarState.Vertical, SpecialKeys.Alt, 0 ),
				    new TrackBarKeyActionMapping( Keys.Prior, TrackBarAction.LargeIncrement, TrackBarState.NullValue,  TrackBarState.Vertical, SpecialKeys.Alt, 0 ),
				    new TrackBarKeyActionMapping( Keys.Home,  TrackBarAction.Last,           TrackBarState.NullValue,  TrackBarState.Vertical, SpecialKeys.Alt, 0 ),
				    new TrackBarKeyActionMapping( Keys.End,   TrackBarAction.First,          TrackBarState.NullValue,  TrackBarState.Vertical, SpecialKeys.Alt, 0 ),
                };

            // Added in array order; per the documented contract, loading the defaults a second
            // time raises NotSupportedException.
            for ( int j = 0; j < mappings.Length; j++ )
                this.Add( mappings[j] );
        }

        #endregion //Base Class Overrides

        #region Indexer

        /// <summary>
        /// Gets or sets the <see cref="TrackBarKeyActionMapping"/> object at the specified index.
		/// </summary>
		/// <value>Setting the item at the specified index replaces the previous mapping object.</value>
		/// <returns><see cref="TrackBarKeyActionMapping"/> object for the specified index.</returns>
        public new TrackBarKeyActionMapping this[ int index ]
		{
			get
			{
				// Reading or writing by index first makes sure the mappings are loaded, so the
				// first access can trigger loading the defaults.
				this.VerifyMappingsAreLoaded( );
				return (TrackBarKeyActionMapping)this.GetItem( index );
			}
			set
			{
				this.VerifyMappingsAreLoaded( );
				// Replaces the entry in place with no type or null check beyond the property type.
				this.List[ index ] = value;
			}
		}

        #endregion //Indexer

        #region Methods

        /// <summary>
        /// Copies the <see cref="TrackBarKeyActionMapping"/> objects to an array, starting at a particular index.
		/// </summary>
		/// <param name="array">One-dimensional array that is the destination of the elements copied from the collection.</param>
		/// <param name="arrayIndex">Index in the array at which copying begins.</param>
		public void CopyTo( TrackBarKeyActionMapping[] array, int arrayIndex )
		{
			base.CopyTo( (Array)array, arrayIndex );
		}

        #endregion //Methods
	}

	#endregion //TrackBarKeyActionMappings Class
}
