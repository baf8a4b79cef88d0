namespace Infragistics.Win
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Abstract base class for the key-action mapping objects defined for all of the embeddable UIElement
    /// classes that handles keyboard input. This class cannot be instantiated directly, and instances
    /// must be created by a subclass.
    /// </summary>
    public abstract class KeyActionMappingBase : Infragistics.Shared.DisposableObject
    {
		#region Private Variables

        /// <summary>
        /// Compared for exact equality in DoesMappingApply, so it must hold the bare key with
        /// modifier bits stripped; modifiers belong in the special-key fields.
        /// </summary>
        private Keys keyCode;
        /// <summary>
        /// Held as System.Enum so each control can use its own action enum; the collection compares
        /// codes with CompareTo, which throws if two codes are of different enum types.
        /// </summary>
        private System.Enum actionCode;

        /// <summary>
        /// Bit mask over the caller's state value: the mapping fails if any of these bits is set.
        /// Zero disallows nothing.
        /// </summary>
        private long stateDisallowed;
        /// <summary>
        /// Bit mask over the caller's state value: every bit here must be set. Zero requires
        /// nothing, so the mapping matches in any state.
        /// </summary>
        private long stateRequired;

        /// <summary>
        /// The constructors store these directly, skipping the 0..7 range check that the property
        /// setters apply.
        /// </summary>
        private SpecialKeys specialKeysDisallowed;
        private SpecialKeys specialKeysRequired;

        /// <summary>
        /// When true, GetActionMappings stops collecting after this mapping, so mappings later in
        /// the collection are never returned for the same key.
        /// </summary>
        private bool byPassTrailingActions = false;

        /// <summary>
        /// Stays Default unless set; what Default means is decided by whoever reads this value, not
        /// by this class.
        /// </summary>
        private DefaultableBoolean suppressKeyPressWhenHandled = DefaultableBoolean.Default;
		#endregion Private Variables

		#region Constructors

        /// <summary>
        /// Total constructor
        /// </summary>
        /// <param name="keyCode">The key code that this mapping activates on. The value may include special keys.</param>
        /// <param name="actionCode">The action code that the UIElement will carry out</param>
        /// <param name="stateDisallowed">The state condition that disallows action</param>
        /// <param name="stateRequired">The state condition required in order to perform the action.</param>
        /// <param name="specialKeysDisallowed">Special keys which must not be present with the key code to cause action.</param>
        /// <param name="specialKeysRequired">Special keys which must be present with the key code to cause action.</param>
        /// <param name="byPassTrailingActions">Indicates processing of actions should halt after calling this action.</param>
        protected KeyActionMappingBase( Keys keyCode, Enum actionCode,
            long stateDisallowed, long stateRequired,
            SpecialKeys specialKeysDisallowed, SpecialKeys specialKeysRequired, bool byPassTrailingActions)
        {
            // Both constructors share one initializer so the two overloads cannot drift apart in
            // which fields they set.
            this.Initialize(keyCode, actionCode, stateDisallowed, stateRequired,
                  specialKeysDisallowed, specialKeysRequired, byPassTrailingActions);
        }

        /// <summary>
        /// Convenience Constructor
        /// </summary>
        /// <remarks>
        /// This constructor assumes tha ByPass flag is initialized to false.
        /// </remarks>
        /// <param name="keyCode">The key code that this mapping activates on. The value may include special keys.</param>
        /// <param name="actionCode">The action code that the UIElement will carry out</param>
        /// <param name="stateDisallowed">The state condition that disallows action</param>
        /// <param name="stateRequired">The state condition required in order to perform the action.</param>
        /// <param name="specialKeysDisallowed">Special keys which must not be present with the key code to cause action.</param>
        /// <param name="specialKeysRequired">Special keys which must be present with the key code to cause action.</param>
        protected KeyActionMappingBase( Keys keyCode, Enum actionCode, long stateDisallowed, long stateRequired,
            SpecialKeys specialKeysDisallowed, SpecialKeys specialKeysRequired)
        {
            // The shorter overload passes false, so matching carries on past this mapping.
            this.Initialize(keyCode, actionCode, stateDisallowed, stateRequired,
                 specialKeysDisallowed, specialKeysRequired, false);
        }

        private void Initialize(Keys keyCode, Enum actionCode,
            long stateDisallowed, long stateRequired,
            SpecialKeys specialKeysDisallowed, SpecialKeys specialKeysRequired, bool byPassTrailingActions)
        {
            this.keyCode = keyCode;
            this.actionCode = actionCode;
            this.stateDisallowed = stateDisallowed;
            this.stateRequired = stateRequired;
            this.specialKeysDisallowed = specialKeysDisallowed;
            this.specialKeysRequired = specialKeysRequired;
            this.byPassTrailingActions = byPassTrailingActions;
        }

        /// <summary>
        /// Gets or sets flag indicating if processing of actions mappings should halt after processing this mapping.
        /// </summary>
        public bool ByPassTrailingActions
        {
            get
            {
                return byPassTrailingActions;
            }
            set
            {
                byPassTrailingActions = value;
            }
        }
        #endregion Constructors

		#region OnDispose

        /// <summary>
        /// Overridden. Called when the object is disposed.
        /// </summary>
        protected override void OnDispose()
        {
        }
        #endregion OnDispose

		#region KeyCode

        /// <summary>
        /// Gets or sets the key code that <see cref="KeyActionMappingBase.ActionCode"/> will be activated on
        /// </summary>
        public virtual Keys KeyCode
        {
            get { return this.keyCode; }
            set { this.keyCode = value; }
        }
        #endregion KeyCode

		#region ActionCode

        /// <summary>
        /// Gets or sets the action code that will be carried out when the specified key is pressed.
        /// </summary>
        public System.Enum ActionCode
        {
            get { return this.actionCode; }
            set { this.actionCode = value; }
        }
		#endregion ActionCode

		#region StateDisallowed

        /// <summary>
        /// Gets or sets the state condition that disallows performing action.
        /// </summary>
        public long StateDisallowed
        {
            get { return this.stateDisallowed; }
            set { this.stateDisallowed = value; }
        }
		#endregion StateDisallowed

		#region StateRequired

        /// <summary>
        /// Gets or sets the state condition reuired to perform action.
        /// </summary>
        public long StateRequired
        {
            get { return this.stateRequired; }
            set { this.stateRequired = value; }
        }
		#endregion StateRequired

		#region SpecialKeysDisallowed

        /// <summary>
        /// Gets or sets the Special Keys (Ctrl, Shift, Alt) that may not be pressed when the
        /// specified key is pressed. Note that this value must be a combination of the special
        /// keys -- specifying any other value will throw an ArgumentException.
        ///
        /// By specifying one or more special keys, an action may be triggered by some combination
        /// of keys. For example, to specify that an action occurs on CTRL+SHIFT+A, the KeyCode
        /// property should be set to Keys.A and <see cref="KeyActionMappingBase.SpecialKeysRequired"/>
        /// property should be set to SpecialKeys.Ctrl | SpecialKeys.Shift.
        /// </summary>
        public SpecialKeys SpecialKeysDisallowed
        {
            get { return this.specialKeysDisallowed; }
            set
            {
                // Only 0..7 is accepted, which is any mix of three single-bit flags. For example,
                // 8 or -1 throws.
                if ((int) value < 0 || (int) value > 7)
                    throw new System.ArgumentException();

                this.specialKeysDisallowed = value;
            }
        }
		#endregion SpecialKeysDisallowed

		#region SpecialKeysRequired

        /// <summary>
        /// Gets or sets the Special Keys (Ctrl, Shift, Alt) that must also be pressed when the
        /// specified key is pressed. Note that this value must be a combination of the special
        /// keys -- specifying any other value will throw an ArgumentException.
        ///
        /// By specifying one or more special keys, an action may be triggered by some combination
        /// of keys. For example, to specify that an action occurs on CTRL+SHIFT+A, the KeyCode
        /// property should be set to Keys.A and SpecialKeysRequired property should be set to
        /// SpecialKeys.Ctrl | SpecialKeys.Shift.
        /// </summary>
        public SpecialKeys SpecialKeysRequired
        {
            get { return this.specialKeysRequired; }
            set
            {
                // Same 0..7 rule as SpecialKeysDisallowed. A value set here is compared as a mask
                // in DoesMappingApply.
                if ((int) value < 0 || (int) value > 7)
                    throw new System.ArgumentException();

                this.specialKeysRequired = value;
            }
        }
        #endregion SpecialKeysRequired

		#region DoesMappingApply

        /// <summary>
        /// Determines whether the criteria specified by the parameters apply
        /// to this mapping object. If so, this method returns true.
        /// </summary>
        /// <param name="keyCode">The key pressed by the user that started the event</param>
        /// <param name="state">The current actionable state of the UIElement handling the event</param>
        /// <param name="specialKeys">The special keys pressed, if any</param>
        /// <returns>True if the criteria describes this mapping</returns>
        public bool DoesMappingApply(Keys keyCode, long state, SpecialKeys specialKeys)
        {
            // if the key codes are different, then there is no mapping
            if (keyCode != this.keyCode)
                return false;

            // does this UIElement's state match the required state condition for this mapping
            if ((state & this.stateRequired) != this.stateRequired)
                return false;

            // does this UIElement's state match the disallowed state condition for this mapping
            if ((state & this.stateDisallowed) != 0)
                return false;

            // were the required special keys pressed
            if ((specialKeys & this.specialKeysRequired) != this.specialKeysRequired)
                return false;

            // were any disallowed special keys pressed
            if ((specialKeys & this.specialKeysDisallowed) != 0)
                return false;

            // if we made it this far, we got a hit
            return true;
        }
		#endregion DoesMappingApply


        /// <summary>
        /// Gets or sets value which controls if the <see cref="KeyCode"/> value should also be consumed during a corresponding key press message.  The default is Default.
        /// </summary>
        public DefaultableBoolean SuppressKeyPressWhenHandled
        {
            get { return this.suppressKeyPressWhenHandled; }
            set { this.suppressKeyPressWhenHandled = value; }
        }


    }

}
