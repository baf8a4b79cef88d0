using System;
using System.Windows.Forms;
using Infragistics.Shared;



namespace Infragistics.Win.UltraWinExplorerBar
{
	#region UltraExplorerBarKeyActionMapping

	/// <summary>
	/// A class for mapping actions to keys in an UltraExplorerBar.
	/// </summary>
    /// <seealso cref="MouseActionMapping"/>
	/// <seealso cref="DefaultKeyActionMappings"/>
    public class UltraExplorerBarKeyActionMapping : KeyActionMappingBase
    {
        #region Constructor


        /// <summary>
        /// Creates an instance of an UltraExplorerBarKeyActionMapping object with the specified mapping properties.
        /// </summary>
        /// <param name="keyCode">The key that will trigger the new action</param>
        /// <param name="actionCode">The new behavior to execute</param>
        /// <param name="stateDisallowed">The state flags that may not exist for key action to be applicable</param>
        /// <param name="stateRequired">The state flags that must exist for key action to be applicable</param>
        /// <param name="specialKeysDisallowed">The special keys that must be up for key action to be applicable</param>
        /// <param name="specialKeysRequired">The special keys that must be down for key action to be applicable</param>
		/// <seealso cref="MouseActionMapping"/>
		public UltraExplorerBarKeyActionMapping(Keys keyCode,
                                                UltraExplorerBarAction actionCode,
                                                UltraExplorerBarStates stateDisallowed,
                                                UltraExplorerBarStates stateRequired,
                                                SpecialKeys specialKeysDisallowed,
                                                SpecialKeys specialKeysRequired) : base(    keyCode,
                                                                                            actionCode,
                                                                                            (long)stateDisallowed,
                                                                                            (long)stateRequired,
                                                                                            specialKeysDisallowed,
                                                                                            specialKeysRequired)
		{
		}

		#endregion //Constructor

		#region Base class overrides

		#region ActionCode

		/// <summary>
		/// Gets or sets the action code for the action mapping.
		/// </summary>
		/// <exception cref="ArgumentException">
		/// if the specified value is not a member of 
		/// UltraExplorerBarAction.
		/// </exception>
		public new UltraExplorerBarAction ActionCode
		{
			// Casts back from the base storage. No range check is done here, only in the setter.
			get { return (UltraExplorerBarAction)base.ActionCode; }
			set
			{
				// Values outside the enum are rejected when set, so the getter's cast yields a
				// defined action unless the constructor was passed an undefined one.
				if ( !Enum.IsDefined(typeof(UltraExplorerBarAction), value) )
					throw new ArgumentException(SR.GetString("LE_V2_Exception_21"));

				base.ActionCode = value;
			}
		}

		#endregion //ActionCode

		#region StateDisallowed

		/// <summary>
		/// Gets or sets the state of the object that will disallow the occurrence
		/// of the action.
		/// </summary>
		public new UltraExplorerBarStates StateDisallowed
		{
			get { return (UltraExplorerBarStates)base.StateDisallowed; }
			// The cast goes through int before long, so the flags are stored at int width, the
			// same way the constructor stores them.
			set	{ base.StateDisallowed = (long)(int)value; }
		}

		#endregion //StateDisallowed

		#region StateRequired

		/// <summary>
		/// Gets or sets the flags that that must exist for mouse action to be applicable
		/// </summary>
		public new UltraExplorerBarStates StateRequired
		{
			get { return (UltraExplorerBarStates)base.StateRequired; }
			// Stored the same way as StateDisallowed.
			set	{ base.StateRequired = (long)(int)value; }
		}

		#endregion //StateRequired

		#endregion //Base class overrides
	}

	#endregion //UltraExplorerBarKeyActionMapping
}
