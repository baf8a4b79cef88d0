using System;
using Infragistics.Shared;
using System.Windows.Forms;
using System.Text;

namespace Infragistics.Win.UltraWinListView
{
    /// <summary>
    /// Represents a mapping between a <see cref="UltraListViewAction"/>, <see cref="UltraListViewStates"/>, <see cref="Keys"/>, and <see cref="SpecialKeys"/>.
    /// </summary>
    /// <remarks>
    /// Users can be restricted to actions allowed as determined by the properties. Include the enums from those you want
    /// <see cref="UltraListViewStates.None"/> from <see cref="StateDisallowed"/> will essentially disable these key mappings.
    /// </remarks>
    public class UltraListViewKeyActionMapping : KeyActionMappingBase
    {
		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		public UltraListViewKeyActionMapping( System.Windows.Forms.Keys keyCode,				
											  UltraListViewAction actionCode,
											  UltraListViewStates stateDisallowed,
											  UltraListViewStates stateRequired,
											  SpecialKeys specialKeysDisallowed,
											  SpecialKeys specialKeysRequired )
            : base( keyCode, actionCode, (long)stateDisallowed, (long)stateRequired, specialKeysDisallowed, specialKeysRequired ) { }

		#endregion // Constructor

		#region Base Class Overrides

		#region ActionCode

		/// <summary>
		/// The action to execute when the <b>Keys</b> and <see cref="SpecialKeys"/> combination is pressed.
		/// </summary>
		/// <exception cref="System.ArgumentException">The assigned value is not defined in the UltraListViewAction enumeration.</exception>
		public new UltraListViewAction ActionCode
		{
			get
            {
                // Every value is stored in the base as the shared action type; this cast is how
                // list view actions are read back.
                return (UltraListViewAction)base.ActionCode;
            }
			set
            {
                // Values not defined in UltraListViewAction are refused, so only actions the
                // control knows can be stored.
                if ( false == System.Enum.IsDefined( typeof( UltraListViewAction ), value ) )
			        throw new ArgumentException( SR.GetString( "LE_ArgumentException_13" ) );

                base.ActionCode = value;
            }
		}
		#endregion //ActionCode

		#region StateDisallowed

        /// <summary>
        /// Returns / sets the <see cref="UltraListViewStates"/> for this listview that is not allowed when the key action is executed.
        /// </summary>
        public new UltraListViewStates StateDisallowed
        {
            get
            {
                // The states are kept as a long in the base class; this cast only changes the type
                // and does not validate the value.
                return (UltraListViewStates)base.StateDisallowed;
            }
            set
            {
                // Values are stored unchecked, so any combination of UltraListViewStates flags is
                // accepted.
                base.StateDisallowed = (long)value;
            }
        }
		#endregion //StateDisallowed

		#region StateRequired

        /// <summary>
        /// Returns / sets the <see cref="UltraListViewStates"/> for this listview that is required when the key action is executed.
        /// </summary>
        public new UltraListViewStates StateRequired
        {
            get
            {
                // The states are kept as a long in the base class; this cast only changes the type
                // and does not validate the value.
                return (UltraListViewStates)base.StateRequired;
            }
            set
            {
                // All the required flags must be present for the mapping to apply; values are
                // stored unchecked.
                base.StateRequired = (long)value;
            }
        }
		#endregion //StateRequired
		#endregion //Base Class Overrides
    }
}
