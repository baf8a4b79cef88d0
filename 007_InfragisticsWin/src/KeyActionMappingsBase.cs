namespace Infragistics.Win
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    /// <summary>
    /// Abstract base class for the key-action mapping objects defined for all of the embeddable UIElement
    /// classes that handle keyboard input. This class cannot be instantiated directly, and instances
    /// must be created by a subclass.
    /// </summary>
    public abstract class KeyActionMappingsBase : Infragistics.Shared.DisposableObjectCollectionBase
    {
		#region Private Variables
        
        
        /// <summary>
        /// Built lazily on first use of ActionStateMappings and kept after that; Reset and Clear do
        /// not rebuild it.
        /// </summary>
        private ActionStateMappingsCollection actionStateMappingsCollection;
        private int initialCapacity;
        /// <summary>
        /// Set to true before LoadDefaultMappings runs. The Add calls made while loading defaults
        /// go back through VerifyMappingsAreLoaded, and this flag keeps them from loading the
        /// defaults a second time.
        /// </summary>
        private bool mappingsAlreadyLoaded;

		#endregion Private Variables


        #region CreateActionStateMappingsCollection

        /// <summary>
        /// Derived classes must implement this method to create the collection of action state mappings.
        /// The created collection is cached.
        /// </summary>
        /// <returns>The collection of action state mappings</returns>
        protected abstract ActionStateMappingsCollection CreateActionStateMappingsCollection( );

        #endregion // CreateActionStateMappingsCollection


        #region LoadDefaultMappings

        /// <summary>
        /// Derived classes must implement this method to load defaults into the mappings.
        /// </summary>
        public abstract void LoadDefaultMappings( );

        #endregion // LoadDefaultMappings


        #region Constructors

        /// <summary>
        /// Initializes the KeyActionMappingsBase object
        /// </summary>
        /// <param name="initialCapacity">The initial size of the mappings collection</param>
        protected KeyActionMappingsBase(  int initialCapacity )
		{
            this.initialCapacity = initialCapacity;
		}

        #endregion Constructors

        #region Count

        /// <summary>
        /// Returns the number of bindings in this collection
        /// </summary>
        public override int Count
        {
            get 
            {
                // Reading Count can fill the collection with defaults as a side effect, so even a
                // bare count fires the lazy load.
                this.VerifyMappingsAreLoaded();
                return base.Count; 
            }
        }

        #endregion Count

        #region InitialCapacity

        /// <summary>
        /// Returns size of the initial collection
        /// </summary>
        protected override int InitialCapacity
        {
            get { return this.initialCapacity; }
        }

        #endregion InitialCapacity

        #region IsReadOnly

        /// <summary>
        /// Returns true if this collection is read only. Collections of this type are read-write
        /// </summary>
        public override bool IsReadOnly
        {
            get { return false; }
        }

        #endregion IsReadOnly

        #region ActionStateMappings
        
        /// <summary>
        /// Exposes access to the collection of ActionStateMappingsCollection the UIElement must use
        /// to compare the current UIElement state with the conditions and corresponding action specified
        /// for each mapping object.
        /// </summary>
        protected ActionStateMappingsCollection ActionStateMappings
        {
            get
            {
                if ( this.actionStateMappingsCollection == null )
                {
                    // The factory runs at most once per instance unless it returns null, in which
                    // case it runs again on every access.
                    this.actionStateMappingsCollection         = this.CreateActionStateMappingsCollection();
                }

                return this.actionStateMappingsCollection;
            }
        }
        #endregion ActionStateMappings

        #region IsActionAllowed
        
		/// <summary>
        /// Determines whether the specified action may be carried out by the UIElement handling keyboard
        /// events. This method should be called by the element implementing keyboard user interaction
        /// to determine whether to carry out the action specified by the key pressed.
        /// </summary>
        /// <param name="actionCode">The code to evaluate against.</param>
        /// <param name="currentState">The current state of the UIElement and its owner</param>
        /// <returns>True if the specified action is allowed given the specified current state</returns>
        public bool IsActionAllowed( Enum actionCode, long currentState )
        {
            // A null collection from the factory means no action is ever allowed, rather than a
            // NullReferenceException.
            return this.ActionStateMappings == null ? false : this.ActionStateMappings.IsActionAllowed( actionCode, currentState );
        }

        #endregion IsActionAllowed

        #region Add

        /// <summary>
        /// Adds a KeyActionMappingBase to the end of the KeyActionMappingsBase
        /// </summary>
        /// <param name="mapping">The KeyActionMappingBase to add</param>
        ///
        /// <returns>The index at which the mapping was added</returns>
        public int Add( KeyActionMappingBase mapping ) 
        {
            // Defaults are loaded before the first user mapping goes in. Otherwise a later check
            // that finds the collection non-empty would skip them for good.
            this.VerifyMappingsAreLoaded();
			return List.Add( mapping);
        }

        #endregion Add

        #region Clear

        /// <summary>
        /// Removes all bindings from the collection.
		/// </summary>
        public void Clear() 
		{
			// Clear does not trigger the lazy load.
			List.Clear();
            // Marking the collection as loaded keeps an empty collection empty; without this the
            // next Count or lookup would bring the defaults back.
            mappingsAlreadyLoaded = true;
		}

        #endregion Clear

        #region GetActionMappings
        
        /// <summary>
        /// Returns an array of KeyActionMapping that match the given parameters.
        /// </summary>
        /// <param name="keyCode">The key pressed by the user that started the event</param>
        /// <param name="state">The current actionable state of the UIElement handling the event</param>
        /// <param name="specialKeyState">The special keys pressed, if any</param>
        /// <returns>An array of KeyActionMappingBase maching the specified criteria</returns>
        public KeyActionMappingBase[] GetActionMappings( Keys keyCode, long state, SpecialKeys specialKeyState )
        {
            this.VerifyMappingsAreLoaded();
            // An empty collection returns null instead of an empty array, so callers must check
            // for null. No match at all still returns an empty array.
            if ( this.Count < 1 )
                return null;

            // Three is only the starting size of the list; more matches are still collected.
            List<KeyActionMappingBase> arrFoundMappings = new List<KeyActionMappingBase>( 3 );

            foreach ( KeyActionMappingBase mapping in this )
            {
                if ( mapping.DoesMappingApply( keyCode, state, specialKeyState ) )
                {
                    arrFoundMappings.Add( mapping );
                    // Order matters: mappings before a bypassing one are still returned, and the
                    // bypassing mapping is the last entry in the result.
                    if ( mapping.ByPassTrailingActions )
                        break;
                }
            }

            return arrFoundMappings.ToArray( );
        }
        #endregion GetActionMappings

        #region GetCurrentSpecialKeyState
        /// <summary>
        /// Gets the current state of special keys such as Ctrl, Shift, and Alt.
        /// </summary>
        /// <returns></returns>
        public static SpecialKeys GetCurrentSpecialKeyState()
        {
            Keys modifierKeys = Control.ModifierKeys;
            // Built from Control.ModifierKeys as it is at the moment of the call, not from the key
            // event's own data.
            SpecialKeys currentSpecialKeys = 0;

            // These three masks are the Keys.Shift, Keys.Control and Keys.Alt modifier bits,
            // matching the flags tested in IsKeyMapped.
            if ((((int) modifierKeys) & 65536) != 0)
            {
                currentSpecialKeys |= SpecialKeys.Shift;
            }
            if ((((int) modifierKeys) & 0x20000) != 0)
            {
                currentSpecialKeys |= SpecialKeys.Ctrl;
            }
            if ((((int) modifierKeys) & 0x40000) != 0)
            {
                currentSpecialKeys |= SpecialKeys.Alt;
            }

            return currentSpecialKeys;

        }
        #endregion GetCurrentSpecialKeyState

        #region Insert

        /// <summary>
		/// Inserts a KeyActionMappingBase into the KeyActionMappings at the specified index.
		/// </summary>
		/// <param name="index">The index to insert at</param>
		/// <param name="mapping">The KeyActionMappingBase to insert</param>
		public void Insert(int index, KeyActionMappingBase mapping) 
		{
            this.VerifyMappingsAreLoaded();
            List.Insert( index, mapping );
		}

        #endregion Insert

        #region IsKeyMapped
        
		/// <summary>
        /// Determines whether the key parameter is mapped to some action in this collection of mappings.
        /// </summary>
        /// <param name="keyData">The key pressed by the user that started the event. May specify special keys</param>
        /// <param name="state">The current actionable state of the UIElement handling the event</param>
        /// <returns>True if the specified key is used somewhere in a mapping</returns>
        public bool IsKeyMapped( Keys keyData, long state )
        {
            this.VerifyMappingsAreLoaded();
            if ( this.Count < 1 )
                return false;

            // keyData can carry modifier bits, unlike the KeyCode values in the mappings, so they
            // are split off into SpecialKeys here before matching. For example, Ctrl+Shift+A
            // becomes Keys.A with Ctrl|Shift.
            SpecialKeys specialKeys = 0;
            // if there's a special key specified in the character passed then strip it off
            if ( ( keyData & Keys.Control ) != 0 )
            {
                keyData &= ~Keys.Control;
                specialKeys |= SpecialKeys.Ctrl;
            }
            if ( ( keyData & Keys.Shift ) != 0 )
            {
                keyData &= ~Keys.Shift;
                specialKeys |= SpecialKeys.Shift;
            }
            if ( ( keyData & Keys.Alt ) != 0 )
            {
                keyData &= ~Keys.Alt;
                specialKeys |= SpecialKeys.Alt;
            }

            // look for a mapping that applies to the given key params
            foreach ( KeyActionMappingBase mapping in this )
                if ( mapping.DoesMappingApply( keyData, state, specialKeys ) )
                    return true;

            return false;
        }
        #endregion IsKeyMapped
        
        #region Remove
        /// <summary>
		/// Removes the first occurrence of a specific KeyActionMappingBase from the collection.
		/// </summary>
		/// <param name="mapping">The KeyActionMappingBase to remove</param>
		public void Remove( KeyActionMappingBase mapping ) 
		{
			// Unlike the other mutators, this does not trigger the lazy load.
			List.Remove( mapping );
		}

        #endregion Remove

        #region Remove

        /// <summary>
		/// Removes the KeyActionMappingBase at the specified index from the KeyActionMappingsBase.
		/// </summary>
		/// <param name="index">The index to remove at</param>
		public void Remove(int index) 
		{
            this.VerifyMappingsAreLoaded();
            List.RemoveAt( index );
		}

        #endregion Remove

        #region RemoveRange

        /// <summary>
        /// Removes a range of indexes
        /// </summary>
        /// <param name="index">The index of the first item in the range</param>
        /// <param name="count">The number of items in the range</param>
        public void RemoveRange(int index, int count)
        {
            this.VerifyMappingsAreLoaded();
            List.RemoveRange(index, count);
        }

        #endregion RemoveRange

        #region Reset

        /// <summary>
        /// Clears all mappings, and resets the collection such that defaults will be added
        /// if requested. Use this method to reset all mappings to their defaults
        /// </summary>
        public void Reset()
        {
            this.Clear();
            // This must follow Clear, because Clear sets the flag to true. Reversing the order
            // would leave the collection empty with no defaults.
            this.mappingsAlreadyLoaded = false;
        }

        #endregion Reset

        #region VerifyMappingsAreLoaded

        /// <summary>
        /// Verifies the mappings have been populated
        /// </summary>
        protected void VerifyMappingsAreLoaded()
        {
            // Once the flag is set, an emptied collection stays empty until Reset.
            if (this.mappingsAlreadyLoaded)
                return;

            // Defaults load only into an empty collection; anything added before the first check
            // stops them from loading.
            if (base.Count < 1)
            {
                this.mappingsAlreadyLoaded = true;
                this.LoadDefaultMappings();
            }
        }
        #endregion VerifyMappingsAreLoaded


        #region ActionStateMapping

        /// <summary>
        /// Class that encapsulates the concept that a certain action will be carried out only when the
        /// combination of the specified state information is allowed. Note that because these values
        /// are enums, to use them they must be cast to the appropriate type by the consumer. The cast
        /// to this type must be made instead of the cast to the long (int64).
        /// </summary>
        protected class ActionStateMapping
        {
            private Enum actionCode;
            private long stateDisallowed;
            private long stateRequired;

            /// <summary>
            /// Initializes an ActionStateMapping
            /// </summary>
            /// <param name="actionCode">The action code to be carried out</param>
            /// <param name="stateDisallowed">The condition that disallows performing the specified action</param>
            /// <param name="stateRequired">The condition that must be met in order to carry out the action</param>
            public ActionStateMapping( Enum actionCode, long stateDisallowed, long stateRequired )
            {
                this.actionCode = actionCode;
                this.stateDisallowed = stateDisallowed;
                this.stateRequired = stateRequired;
            }

            /// <summary>
            /// Gets actionCode specified on the object as read-only.
            /// </summary>
            /// <value>The specified actionCode</value>
            public System.Enum ActionCode { get { return this.actionCode; } }

            /// <summary>
            /// Gets stateDisallowed specified on the object as read-only.
            /// </summary>
            /// <value>The specified stateDisallowed</value>
            public long StateDisallowed { get { return this.stateDisallowed; } }

            /// <summary>
            /// Gets stateRequired specified on the object as read-only.
            /// </summary>
            /// <value>The specified stateRequired</value>
            public long StateRequired { get { return this.stateRequired; } }

        }

        #endregion ActionStateMapping

        #region ActionStateMappingsCollection

        /// <summary>
        /// Class that contains the ActionStateMapping object for each action that will be carried out
        /// given a specific UIElement state.
        /// </summary>
        protected class ActionStateMappingsCollection : Infragistics.Shared.DisposableObjectCollectionBase
        {
            private int initialCapacity;

            /// <summary>
            /// Initializes an ActionStateMappingsCollection from the specified array of
            /// ActionStateMappings
            /// </summary>
            /// <param name="actionStateMappings">The array of action state mappings from which to initialize.</param>
            public ActionStateMappingsCollection( ActionStateMapping[] actionStateMappings )
            {
                // The capacity comes from the array length, so a null array throws a
                // NullReferenceException here.
                this.initialCapacity = actionStateMappings.Length;
                List.AddRange( actionStateMappings );
            }

            /// <summary>
            /// Determines whether the specified action code may be carried out given the specified UIElement state.
            /// </summary>
            /// <param name="actionCode">The action code to carry out</param>
            /// <param name="currentState">The current state of the UIElement and its owner</param>
            /// <returns>True if the specified action is allowed given the specified current state</returns>
            public bool IsActionAllowed( Enum actionCode, long currentState )
            {
                // The first entry with the same action whose required bits are all set and whose
                // disallowed bits are all clear allows the action. Several entries for one action
                // act as alternatives (logical OR).
                foreach ( ActionStateMapping mapping in this.List )
                    if ( mapping.ActionCode.CompareTo( actionCode ) == 0 &&
                        (currentState & mapping.StateRequired) == mapping.StateRequired &&
                        (currentState & mapping.StateDisallowed) == 0 )
                        return true;

                return false;
            }

            /// <summary>
            /// Returns the size of the initial collection
            /// </summary>
            protected override int InitialCapacity
            {
                get { return this.initialCapacity; }
            }

            /// <summary>
            /// Returns true if the collection is read only
            /// </summary>
            public override bool IsReadOnly
            {
                // Reported as read-only although the constructor fills the list; it is only a flag
                // to callers.
                get { return true; }
            }

        }
        #endregion ActionStateMappingsCollection
    }
}
